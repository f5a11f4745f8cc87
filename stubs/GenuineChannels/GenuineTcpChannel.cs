// STAND-IN: a small replacement for the third-party Genuine Channels library, which no package
// registry serves. It holds only the members the DALC uses. A gtcp:// address is carried over the
// framework's TCP remoting channel to the same host and port, and the channel's event reports the
// connection's state as calls succeed or fail. A call that fails because the server cannot be
// reached fails with the SocketException of the connection attempt.
using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Messaging;
using Belikov.GenuineChannels.DotNetRemotingLayer;

namespace Belikov.GenuineChannels.DotNetRemotingLayer
{
	public enum GenuineEventType
	{
		Connecting,
		PhysicalSocketEstablished,
		DataTransferring,
		Disconnecting,
		GeneralConnectionClosed,
	}

	public class GenuineEventArgs : EventArgs
	{
		public GenuineEventArgs(GenuineEventType eventType)
		{
			EventType = eventType;
		}

		public GenuineEventType EventType { get; private set; }
	}
}

namespace Belikov.GenuineChannels
{
	public static class GenuineExceptions
	{
		/// <summary>
		/// The server answered after a restart, so the state of the earlier connection is gone.
		/// </summary>
		public class ServerHasBeenRestarted : Exception
		{
		}
	}
}

namespace Belikov.GenuineChannels.GenuineTcp
{
	public delegate void GenuineChannelsEventHandler(object sender, GenuineEventArgs e);

	public class GenuineTcpChannel : IChannelSender
	{
		private const string Scheme = "gtcp://";
		private readonly TcpClientChannel _tcp;
		private readonly string _sName;
		private bool _bConnected;

		public event GenuineChannelsEventHandler GenuineChannelsEvent;

		public GenuineTcpChannel(IDictionary properties, IClientChannelSinkProvider clientSinkProvider, IServerChannelSinkProvider serverSinkProvider)
		{
			_sName = properties["name"] as string ?? "gtcp";
			Hashtable props = new Hashtable(properties);
			props["name"] = _sName + "-tcp";
			_tcp = new TcpClientChannel(props, clientSinkProvider);
		}

		public string ChannelName { get { return _sName; } }

		public int ChannelPriority { get { return 1; } }

		public string Parse(string url, out string objectURI)
		{
			objectURI = null;
			return IsGenuine(url) ? _tcp.Parse(ToTcp(url), out objectURI) : null;
		}

		public IMessageSink CreateMessageSink(string url, object remoteChannelData, out string objectURI)
		{
			objectURI = null;
			if (!IsGenuine(url))
				return null;
			IMessageSink sink = _tcp.CreateMessageSink(ToTcp(url), null, out objectURI);
			return sink == null ? null : new StateSink(this, sink, new Uri(ToTcp(url)));
		}

		private static bool IsGenuine(string url)
		{
			return url != null && url.StartsWith(Scheme, StringComparison.OrdinalIgnoreCase);
		}

		private static string ToTcp(string url)
		{
			return "tcp://" + url.Substring(Scheme.Length);
		}

		private void Report(bool bOk)
		{
			GenuineEventType type;
			if (bOk && !_bConnected)
				type = GenuineEventType.PhysicalSocketEstablished;
			else if (!bOk && _bConnected)
				type = GenuineEventType.GeneralConnectionClosed;
			else
				return;
			_bConnected = bOk;
			if (GenuineChannelsEvent != null)
				GenuineChannelsEvent(this, new GenuineEventArgs(type));
		}

		/// <summary>
		/// Passes each call on to the TCP channel's sink and reports whether it got through.
		/// </summary>
		private class StateSink : IMessageSink, IClientChannelSink
		{
			private readonly GenuineTcpChannel _channel;
			private readonly IMessageSink _next;
			private readonly Uri _server;

			public StateSink(GenuineTcpChannel channel, IMessageSink next, Uri server)
			{
				_channel = channel;
				_next = next;
				_server = server;
			}

			/// <summary>
			/// The socket error when the server's port cannot be reached, else null: a call that
			/// failed for want of a connection fails with it, as on a plain socket.
			/// </summary>
			private SocketException Unreachable()
			{
				try
				{
					using (new TcpClient(_server.Host, _server.Port))
						return null;
				}
				catch (SocketException ex)
				{
					return ex;
				}
			}

			public IMessage SyncProcessMessage(IMessage msg)
			{
				IMessage ret;
				string sUri = msg.Properties["__Uri"] as string;
				if (IsGenuine(sUri))
					msg.Properties["__Uri"] = ToTcp(sUri);
				try
				{
					ret = _next.SyncProcessMessage(msg);
				}
				catch (Exception ex)
				{
					ret = new ReturnMessage(ex, (IMethodCallMessage)msg);
				}
				IMethodReturnMessage mrm = ret as IMethodReturnMessage;
				SocketException lost = mrm != null && (mrm.Exception is RemotingException || mrm.Exception is SocketException) ? Unreachable() : null;
				_channel.Report(lost == null);
				return lost == null ? ret : new ReturnMessage(lost, (IMethodCallMessage)msg);
			}

			public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink)
			{
				return _next.AsyncProcessMessage(msg, replySink);
			}

			public IMessageSink NextSink { get { return _next; } }

			public IClientChannelSink NextChannelSink { get { return _next as IClientChannelSink; } }

			public IDictionary Properties
			{
				get { return NextChannelSink == null ? null : NextChannelSink.Properties; }
			}

			public void ProcessMessage(IMessage msg, ITransportHeaders requestHeaders, Stream requestStream, out ITransportHeaders responseHeaders, out Stream responseStream)
			{
				NextChannelSink.ProcessMessage(msg, requestHeaders, requestStream, out responseHeaders, out responseStream);
			}

			public void AsyncProcessRequest(IClientChannelSinkStack sinkStack, IMessage msg, ITransportHeaders headers, Stream stream)
			{
				NextChannelSink.AsyncProcessRequest(sinkStack, msg, headers, stream);
			}

			public void AsyncProcessResponse(IClientResponseChannelSinkStack sinkStack, object state, ITransportHeaders headers, Stream stream)
			{
				NextChannelSink.AsyncProcessResponse(sinkStack, state, headers, stream);
			}

			public Stream GetRequestStream(IMessage msg, ITransportHeaders headers)
			{
				return NextChannelSink.GetRequestStream(msg, headers);
			}
		}
	}
}

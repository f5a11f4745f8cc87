/*
 * Wraps an IAppService so the data layer can reach the application server either in process
 * (CreateLocal) or over .NET Remoting (CreateRemote), where the URL scheme picks a plain TCP
 * client channel or a GenuineChannels TCP channel. Every operation forwards to _rmServer. The
 * query and commit calls wrap that in a loop that retries after remoting or server-restart
 * exceptions, sleeps between tries and rethrows once the retry budget is spent. Table and data set
 * payloads travel as compressed byte arrays through CDatasetUtils and are merged into the caller's
 * objects. Retries and channel state changes are reported through ConnectionInfoEvent. An instance
 * made with new has no _rmServer, so only the two factory methods yield a usable client.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging; 
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Net;
using Belikov.GenuineChannels;
using Belikov.GenuineChannels.DotNetRemotingLayer;
using Belikov.GenuineChannels.GenuineTcp;
 
using RALVONO.Staff.Shared;
using RALVONO.Staff.AppServer.Shared;

namespace RALVONO.Staff.DALC
{
	public class CRemotingClient
	{
		/// <summary>
		/// Remoting proxy or in-process service that every public method forwards to; set once by
		/// CreateRemote or CreateLocal and never replaced.
		/// </summary>
		private IAppService _rmServer;

		/// <summary>
		/// Retries allowed after the first attempt. With 1, a retrying method makes at most two
		/// calls: the first failure raises nTryCnt to 1, which is still within the limit, so it
		/// sleeps and tries again; a second failure raises it to 2 and the exception is rethrown.
		/// </summary>
		private int _nAllowedRetryCnt = 1;
		/// <summary>
		/// Milliseconds to wait after a RemotingException before retrying; after
		/// ServerHasBeenRestarted the loops wait a fixed 1000 ms instead.
		/// </summary>
		private int _nRetryDelay = 5000;

		public event BoolStringEventHandler ConnectionInfoEvent;
		/// <summary>
		/// Raises ConnectionInfoEvent with an online flag and a text; with no subscribers the null
		/// check makes this a no-op.
		/// </summary>
		private void OnConnectionInfoEvent(bool bOk,string sInfo)
		{
			if (ConnectionInfoEvent != null)
				ConnectionInfoEvent(this,new BoolStringEventArg(bOk,sInfo));
		}

		/// <summary>
		/// Accepts a server certificate only when the SSL policy check reported no errors at all.
		/// </summary>
		static bool customCertificateValidation(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error)
		{
			return error == System.Net.Security.SslPolicyErrors.None;
		}

		public static CRemotingClient CreateRemote(string sUrl)
		{
			// ServicePointManager is process-wide, so this callback applies to every certificate
			// check made through it in the process, not just this client's.
			System.Net.ServicePointManager.ServerCertificateValidationCallback += customCertificateValidation;

			CRemotingClient rc = new CRemotingClient();

			// The two scheme tests cannot both match: "gtcp..." does not start with "tcp", so a
			// URL gets either the TCP client channel or the GTCP channel, and any other scheme
			// gets neither.
			if (sUrl.StartsWith("tcp",StringComparison.CurrentCultureIgnoreCase))
			{
				try
				{
                    // The name combines a random number and the current time so that repeated
                    // calls register a new channel without a name clash; any registration failure
                    // is swallowed and the proxy is still created.
                    ChannelServices.RegisterChannel(new TcpClientChannel("Staff" + new Random().Next() + DateTime.Now.ToString(),null),false);
			    }
			    catch (Exception)
			    {}
            }
            
            if (sUrl.StartsWith("gtcp", StringComparison.CurrentCultureIgnoreCase))
            {
                rc.SetGTCPChannel();
            }

            // Activator.GetObject only builds a proxy and does not contact the server, so a bad
            // URL or a down server surfaces on the first forwarded call.
            rc._rmServer = (IAppService)Activator.GetObject(typeof(IAppService),sUrl);

            // Raises the proxy's sink timeouts to 180000 ms, which is three minutes, for both the
            // call and the connection attempt.
            System.Collections.IDictionary dict = ChannelServices.GetChannelSinkProperties(rc._rmServer);
            try
            {
                dict["timeout"] = 180000;
                dict["connectionTimeout"] = 180000;
            }
            catch (NotSupportedException)
            {
                // Mono gives the sink properties read-only; its channel keeps its own timeouts.
            }

			return rc;
		}

		/// <summary>
		/// Wraps a service already living in this process. No channel is set up and no timeouts
		/// apply; a null service throws at once.
		/// </summary>
		public static CRemotingClient CreateLocal(IAppService serv)
		{
			CRemotingClient rc = new CRemotingClient();
			rc._rmServer = serv;
			if (rc._rmServer == null)
				throw new Exception("Local Appserver not available in project.");
			return rc;
		}

		/// <summary>
		/// Registers a GenuineChannels TCP channel under the fixed name "StaffGTcp", first
		/// unregistering any earlier channel of that name so that re-registration does not clash.
		/// The event handler is bound to this instance, so only the newest client receives channel
		/// events. Every exception is swallowed.
		/// </summary>
		public void SetGTCPChannel()
		{
			try
			{
				var prev = ChannelServices.GetChannel("StaffGTcp");

				if (prev != null)
					ChannelServices.UnregisterChannel(prev);

				var props = new System.Collections.Hashtable();

				props["name"] = "StaffGTcp";
				var channel = new GenuineTcpChannel(props, null, null);
				
				ChannelServices.RegisterChannel(channel, false);
				channel.GenuineChannelsEvent += channel_GenuineChannelsEvent;
			}
			catch (Exception)
			{
			}
		}

        /// <summary>
        /// Converts a channel event into ConnectionInfoEvent. Connecting, Disconnecting,
        /// PhysicalSocketEstablished and DataTransferring count as online, and every other type
        /// counts as offline. The event type's name is passed on as the info text.
        /// </summary>
        private void channel_GenuineChannelsEvent(object sender, GenuineEventArgs e)
        {
            bool bOnline = false;
            switch (e.EventType)
            {
                case GenuineEventType.Connecting:
                case GenuineEventType.Disconnecting:
                case GenuineEventType.PhysicalSocketEstablished:
                case GenuineEventType.DataTransferring:
                    bOnline = true;
                    break;
                default:
                    bOnline = false;
                    break;
            }
            OnConnectionInfoEvent(bOnline, e.EventType.ToString());
        }

		public void Initialize()
		{
			_rmServer.Initialize();
		}

		public int TestConnection()
		{
			return _rmServer.GetStatus();
		}

		/// <summary>
		/// Sends a compressed copy of dt so the server knows the schema, then merges the
		/// decompressed reply into dt. A null reply throws StaffException, and there is no retry
		/// loop here.
		/// </summary>
		public void FillTable(DataTable dt,string sQuery)
		{
			// Denne metode forsøges ikke.
			byte[] vals = _rmServer.FillTable(CDatasetUtils.CompressDataTable(dt),sQuery);
			if (vals != null)
				dt.Merge(CDatasetUtils.DecompressDataTable(vals));
			else
				throw new StaffException("Forbindelsesfejl under serverforspørgsel");
		}

		/// <summary>
		/// Same round trip as the query overload, with the parameters passed through to the server
		/// unchanged.
		/// </summary>
		public void FillTable(DataTable dt, string sCommand, object[] parameters)
		{
			byte[] vals = _rmServer.FillTable(CDatasetUtils.CompressDataTable(dt),sCommand,parameters);
			if (vals != null)
				dt.Merge(CDatasetUtils.DecompressDataTable(vals));
			else
				throw new StaffException("Forbindelsesfejl under serverforspørgsel");
		}

        /// <summary>
        /// Loads the tables named in sTables into ds, retrying through the same loop as the other
        /// query calls. Only the data set name is sent, not its schema, unlike FillTable.
        /// </summary>
        public void FillDataSet(DataSet ds, string sCommand, object[] parameters, string[] sTables)
        {
            int nTryCnt = 0;
            // Saved so the caller's setting is restored after a successful merge and before the
            // final rethrow.
            bool bEnforceConstraints = ds.EnforceConstraints;
            while (nTryCnt <= _nAllowedRetryCnt)
            {
                try
                {
                    // Turned off so rows for several related tables can be merged in any order
                    // without key or relation checks failing partway through.
                    ds.EnforceConstraints = false;
                    byte[] vals = _rmServer.FillDataSet(ds.DataSetName, sCommand, parameters, sTables);
                    if (vals != null)
                    {
                        ds.Merge(CDatasetUtils.DecompressDataSet(vals));
                    }
                    else
                        throw new StaffException("Forbindelsesfejl under serverforspørgsel");
                    ds.EnforceConstraints = bEnforceConstraints;
                }
                catch (System.Runtime.Remoting.RemotingException)
                {
                    nTryCnt++;
                    if (nTryCnt <= _nAllowedRetryCnt)
                    {
                        OnConnectionInfoEvent(false, "Forbindelsen til serveren er tabt. Forsøger igen...");
                        System.Threading.Thread.Sleep(_nRetryDelay);
                    }
                    else
                    {
                        ds.EnforceConstraints = bEnforceConstraints;
                        throw;
                    }
                    // Goes back to the loop test; only a successful pass reaches the break below
                    // and ends the loop.
                    continue;
                }
                catch (Belikov.GenuineChannels.GenuineExceptions.ServerHasBeenRestarted)
                {
                    nTryCnt++;
                    if (nTryCnt <= _nAllowedRetryCnt)
                    {
                        OnConnectionInfoEvent(false, "Forbindelsen til serveren er tabt. Forsøger igen...");
                        System.Threading.Thread.Sleep(1000);
                    }
                    else
                    {
                        ds.EnforceConstraints = bEnforceConstraints;
                        throw;
                    }
                    continue;
                } 
                catch (ConstraintException )
                {
                }
                break;
            }
        }

		/// <summary>
		/// Returns the server's scalar result. Each RemotingException or ServerHasBeenRestarted
		/// uses up one retry and is rethrown when none are left.
		/// </summary>
		public object ExecuteScalarObject(string sCommand, object[] parameters)
		{
			int nTryCnt = 0;
			while (nTryCnt <= _nAllowedRetryCnt)
			{
				try
				{
					return _rmServer.ExecuteScalarObject(sCommand,parameters);
				}
                catch (System.Runtime.Remoting.RemotingException)
				{
					nTryCnt ++;
                    if (nTryCnt <= _nAllowedRetryCnt)
                    {
                        OnConnectionInfoEvent(false, "Forbindelsen til serveren er tabt. Forsøger igen...");
                        System.Threading.Thread.Sleep(_nRetryDelay);
                    }
                    else
                        throw;
					continue;
				}
                catch (Belikov.GenuineChannels.GenuineExceptions.ServerHasBeenRestarted)
				{
					nTryCnt++;
                    if (nTryCnt <= _nAllowedRetryCnt)
                    {
                        OnConnectionInfoEvent(false, "Forbindelsen til serveren er tabt. Forsøger igen...");
                        System.Threading.Thread.Sleep(1000);
                    }
                    else
                        throw;
					continue;
				}
			}
			// Reached only if the loop never runs, which needs a negative _nAllowedRetryCnt;
			// otherwise every path either returns or throws.
			return null;
		}

        /// <summary>
        /// Same retry pattern as the parameterised overload, sending raw SQL instead of a command
        /// with parameters.
        /// </summary>
        public object ExecuteScalarObject(string sSQL)
        {
            int nTryCnt = 0;
            while (nTryCnt <= _nAllowedRetryCnt)
            {
                try
                {
                    return _rmServer.ExecuteScalarObject(sSQL);
                }
                catch (System.Runtime.Remoting.RemotingException)
                {
                    nTryCnt++;
                    if (nTryCnt <= _nAllowedRetryCnt)
                    {
                        OnConnectionInfoEvent(false, "Forbindelsen til serveren er tabt. Forsøger igen...");
                        System.Threading.Thread.Sleep(_nRetryDelay);
                    }
                    else
                        throw;
                    continue;
                }
                catch (Belikov.GenuineChannels.GenuineExceptions.ServerHasBeenRestarted)
                {
                    nTryCnt++;
                    if (nTryCnt <= _nAllowedRetryCnt)
                    {
                        OnConnectionInfoEvent(false, "Forbindelsen til serveren er tabt. Forsøger igen...");
                        System.Threading.Thread.Sleep(1000);
                    }
                    else
                        throw;
                    continue;
                }
            }
            return null;
        }

		/// <summary>
		/// Commits the session's items with the shared retry pattern, using a success flag instead
		/// of return so that the post-step below runs once after the loop.
		/// </summary>
		public CDIUResult CommitDIURequest(int nUserID, int nWorkPlaceID, CCommitSession cre)
		{
            CDIUResult result = null;
            int nTryCnt = 0;
            bool success = false;
			while (nTryCnt <= _nAllowedRetryCnt && !success)
			{
				try
				{
                    result = _rmServer.CommitDIURequest(nUserID, nWorkPlaceID, cre.Items);
                    success = true;
				}
                catch (System.Runtime.Remoting.RemotingException)
				{
					nTryCnt ++;
                    if (nTryCnt <= _nAllowedRetryCnt)
                    {
                        OnConnectionInfoEvent(false, "Forbindelsen til serveren er tabt. Forsøger igen...");
                        System.Threading.Thread.Sleep(_nRetryDelay);
                    }
                    else
                        throw;
				}
                catch (Belikov.GenuineChannels.GenuineExceptions.ServerHasBeenRestarted)
				{
					nTryCnt++;
                    if (nTryCnt <= _nAllowedRetryCnt)
                    {
                        OnConnectionInfoEvent(false, "Forbindelsen til serveren er tabt. Forsøger igen...");
                        System.Threading.Thread.Sleep(1000);
                    }
                    else
                        throw;
				}
			}
            // Reached only after a call succeeded, since both catches rethrow on the last attempt;
            // the server's result is written back into the session before it is returned.
            cre.ApplyResults(result);
			return result;
		}

		/// <summary>
		/// This and the following forwarding methods have no retry loop, so a lost connection
		/// reaches the caller as the raw exception.
		/// </summary>
		public int ExecuteNonQuery(string sSQLQuery)
		{
			return _rmServer.ExecuteNonQuery(sSQLQuery);
		}

		public int ExecuteNonQueryOnMaster(string sCommand, object[] parameters)
		{
			return _rmServer.ExecuteNonQueryOnMaster(sCommand,parameters);
		}
        
		public int ExecuteNonQuery(string sCommand, object[] parameters)
		{
			return _rmServer.ExecuteNonQuery(sCommand,parameters);
		}

		public bool CreateMissingPlanOffer(int nMissingPlanID, int nUserID, int nGroupFilter, int nFunctionFilter, int nQualFilter)
		{
            return _rmServer.CreateMissingPlanOffer(nMissingPlanID, nUserID, nGroupFilter, nFunctionFilter, nQualFilter);
		}

		public bool CreatePlanExchangeRequest(int nDayPlanExtraID, int nUserID, int nGroupFilter, int nFunctionFilter, int nQualFilter)
		{
            return _rmServer.CreatePlanExchangeRequest(nDayPlanExtraID, nUserID, nGroupFilter, nFunctionFilter, nQualFilter);
		}

		public bool ApproveBid(int nRequestBidID, int nRequestID, int nUserID)
		{
			return _rmServer.ApproveBid(nRequestBidID, nRequestID, nUserID);
		}

		public bool DenyBid(int nRequestBidID, int nRequestID, int nUserID)
		{
			return _rmServer.DenyBid(nRequestBidID, nRequestID, nUserID);
		}

		public bool DeleteBid(int nRequestBidID, int nRequestID, int nUserID)
		{
			return _rmServer.DeleteBid(nRequestBidID, nRequestID, nUserID);
		}

		public bool ApproveRequest(int nRequestID, int nUserID)
		{
			return _rmServer.ApproveRequest(nRequestID, nUserID);
		}

		public bool DenyRequest(int nRequestID, int nUserID)
		{
			return _rmServer.DenyRequest(nRequestID, nUserID);
		}

        public void ActivateRSIResolveProcedure(int workplaceID)
        {
            _rmServer.BeginRSIResolveProcedure(workplaceID);
        }

		public DataTable GetParametersForServerReport(int reportID)
		{
			return _rmServer.GetParametersForServerReport(reportID);
		}

		public byte[] buildReport(int reportID, DataTable parameters, string fontfamily, string fontSize)
		{
			return _rmServer.buildReport(reportID, parameters, fontfamily, fontSize);
		}

		/// <summary>
		/// An empty batch returns null without calling the server. Unlike the other retrying
		/// methods, only RemotingException is retried here; ServerHasBeenRestarted passes straight
		/// through.
		/// </summary>
		public CBatchQueryResult ExecuteQueryBatch(CBatchQuerySession ses)
		{
			if (ses.Items.Count == 0)
				return null;
			var nTryCnt = 0;
			while(nTryCnt <= _nAllowedRetryCnt)
			{
				try
				{
					return _rmServer.ExecuteQueryBatch(ses.Items);
				}
				catch (System.Runtime.Remoting.RemotingException)
				{
					nTryCnt++;
					if (nTryCnt <= _nAllowedRetryCnt)
					{
						OnConnectionInfoEvent(false,"Forbindelsen til serveren er tabt. Forsøger igen...");
						System.Threading.Thread.Sleep(_nRetryDelay);
					}
					else
						throw;
					continue;
				}
			}
			return null;
		}

        /// <summary>
        /// Wraps the returned bytes in a MemoryStream positioned at 0; a null array makes the
        /// MemoryStream constructor throw.
        /// </summary>
        public Stream LoadBlob(string sBlobTable, string sIDCol, string sBlobCol, int nBlobID)
        {
            byte[] blob = _rmServer.LoadBlob(sBlobTable, sIDCol, sBlobCol, nBlobID);
            return new MemoryStream(blob);
        }

        /// <summary>
        /// Rewinds the stream and reads its whole length into one array before sending, so the
        /// stream must support Seek and Length.
        /// </summary>
        public int InsertBlob(string sBlobTable, string sIDCol, string sBlobCol, Stream stream)
        {
            stream.Seek(0, SeekOrigin.Begin);
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            return _rmServer.InsertBlob(sBlobTable, sIDCol, sBlobCol, bytes);
        }

        /// <summary>
        /// Reads the stream the same way as InsertBlob and sends the bytes to overwrite the blob
        /// with id nBlobID.
        /// </summary>
        public void ReplaceBlob(int nBlobID, string sBlobTable, string sIDCol, string sBlobCol, Stream stream)
        {
            stream.Seek(0, SeekOrigin.Begin);
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            _rmServer.ReplaceBlob(nBlobID, sBlobTable, sIDCol, sBlobCol, bytes);
        }

		public byte[] LoadMergedContractBlob(int nEmpID, int nEmploymentID, int nContractID, bool bConvert)
		{
			return _rmServer.LoadMergedContractBlob(nEmpID, nEmploymentID, nContractID, bConvert);
		}

		public void SendMail(CMailRequest req)
		{
			_rmServer.SendMail(req);
		}

        public CSMSResult SendSMS(CSMSRequest req)
        {
            return _rmServer.SendSMS(req);
        }

		public int StartServerJob()
		{
			return _rmServer.StartServerJob();
		}

		public CServerJobState GetServerJobState(int nJobID)
		{
			return _rmServer.GetServerJobState(nJobID);
		}

		public void CancelServerJob(int nJobID)
		{
			_rmServer.CancelServerJob(nJobID);
		}

        /// <summary>
        /// The match-type byte selects one of two server matching methods; any other value throws
        /// before the server is called.
        /// </summary>
        public CMatchFingerprintResult MatchFingerprint(byte nMatchType, int nWorkPlaceID, int nMatchingThreshold, byte[] btsTemplate)
        {
            switch (nMatchType)
            {
                case (byte)FingerprintMatchType.Infragistics :
                    {
                        return _rmServer.MatchFingerprint(nWorkPlaceID, nMatchingThreshold, btsTemplate);
                    }
                case (byte)FingerprintMatchType.SecuGen :
                    {
                        return _rmServer.MatchFingerprintSecuGen(nWorkPlaceID, nMatchingThreshold, btsTemplate);
                    }
                default :
                    throw new Exception("Fingerprint matching engine not set");
            }
        }

		public void ProvokeError()
		{
			_rmServer.ProvokeError();
		}

		public CPlansChangeResult AfterPlanChanges(CPlansRange pr)
		{
			return _rmServer.AfterPlanChanges(pr);
		}

		/// <summary>
		/// Calls GetStatus on a separate thread and waits at most 5000 ms. It returns true only if
		/// the call both finished in time and threw nothing, so a server that hangs yields false
		/// after five seconds instead of blocking the caller.
		/// </summary>
		public bool PingServer()
		{
			Exception pingException = null;

			System.Threading.Thread t = new System.Threading.Thread(delegate()
			{
				try
				{
					_rmServer.GetStatus();
				}
				catch (Exception ex)
				{
					pingException = ex;
				}
			});
			t.Start();
			// Join returns false on timeout. When it returns true the thread has ended, so
			// pingException has its final value.
			return t.Join(5000) && pingException == null;
		}

		/// <summary>
		/// The server sets nUserID through the ref parameter, and the int result is passed back
		/// unchanged.
		/// </summary>
		public int AttemptLogin(string sLoginData, ref int nUserID)
		{
			return _rmServer.AttemptLogin(sLoginData, ref nUserID);
		}
	}
}

/*
 * An exception that carries the SecuGen BSPError code alongside the message, so callers can branch
 * on the code.
 */
using SecuGen.SecuBSPPro.Windows;
using System;
using System.Runtime.Serialization;

namespace RALVONO.Staff.StaffSignIn
{
	[Serializable]
	public class SecuException : Exception
	{
		/// <summary>
		/// Set once by each constructor.
		/// </summary>
		public BSPError BSPError { get; private set; }

		public SecuException(BSPError error)
		{
			BSPError = error;
		}

		public SecuException(BSPError error, string message) : base(message)
		{
			BSPError = error;
		}

		public SecuException(BSPError error, string message, Exception inner) : base(message, inner)
		{
			BSPError = error;
		}

		/// <summary>
		/// The serialization constructor does not restore BSPError.
		/// </summary>
		protected SecuException(SerializationInfo info, StreamingContext context) : base(info, context)
		{ }
	}
}

using System;
using System.Collections;

namespace RALVONO.Staff.AppServer.Shared
{
	/// <summary>
	/// One changed table of a commit: the compressed changes, the order it is committed in and the
	/// index of the table in the commit session.
	/// </summary>
	[Serializable]
	public class CDIURequest
	{
		public byte[] dtc;
		public byte nCommitOrder;
		public short nReqID;
	}

	/// <summary>
	/// The server's answer to a commit: the new key of each row it inserted.
	/// </summary>
	[Serializable]
	public class CDIUResult
	{
		public ArrayList changes;
	}

	/// <summary>
	/// nTable is the index of the table in the commit session, nOld the key the client gave the row
	/// and nNew the key the server gave it.
	/// </summary>
	[Serializable]
	public class CDIUChange
	{
		public int nTable;
		public object nOld;
		public object nNew;
	}

	/// <summary>
	/// One query of a batch: a stored procedure with its @name/value parameters, or plain SQL.
	/// </summary>
	[Serializable]
	public class CBatchQueryElement
	{
		public bool bStoreProc;
		public bool bNonQuery;
		public object[] param;
		public string sCommand;
	}

	/// <summary>
	/// sMatchCode is the sign-in code of the matched employee, "" for no match.
	/// </summary>
	[Serializable]
	public class CMatchFingerprintResult
	{
		public string sMatchCode = "";
		public bool bErrors;
	}

	[Serializable]
	public class CBatchQueryResult
	{
	}

	[Serializable]
	public class CPlansRange
	{
	}

	[Serializable]
	public class CPlansChangeResult
	{
	}

	[Serializable]
	public class CMailRequest
	{
	}

	[Serializable]
	public class CSMSRequest
	{
	}

	[Serializable]
	public class CSMSResult
	{
	}

	[Serializable]
	public class CServerJobState
	{
	}
}

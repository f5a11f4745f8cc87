/*
 * Defines a typed DataSet of six tables built the same way as SignInDS. Each typed table creates
 * its own typed rows, and the rows read columns by name with casts that throw on DBNull.
 * TOfflineActions, TEmployeeInfo and TFingerprints are keyed on their ID columns, and
 * OfflineVariables holds an optional time that is read by position. TWorkfunctions and
 * TSignInUserMessages are plain tables and have no columns until some are added.
 */
using System;
using System.Data;

namespace RALVONO.Staff.Shared
{
	/// <summary>
	/// Typed data set the sign-in client keeps on disk for offline work: the queued offline actions,
	/// the employees and fingerprints to recognise, and the time the offline period began.
	/// </summary>
	[Serializable]
	public partial class SignInOfflineDS : DataSet
	{
		public SignInOfflineDS()
		{
			DataSetName = "SignInOfflineDS";
			// No relation is created between these tables. nEmpID in actions and fingerprints
			// points to TEmployeeInfo only by value, so removing an employee leaves its actions
			// and fingerprints in place.
			Tables.Add(new TOfflineActionsDataTable());
			Tables.Add(new TEmployeeInfoDataTable());
			Tables.Add(new TFingerprintsDataTable());
			Tables.Add(new TWorkfunctionsDataTable());
			Tables.Add(new OfflineVariablesDataTable());
			// TSignInUserMessages has no typed property and is reached only as
			// Tables["TSignInUserMessages"].
			Tables.Add(new TSignInUserMessagesDataTable());
		}

		public TOfflineActionsDataTable TOfflineActions { get { return (TOfflineActionsDataTable)Tables["TOfflineActions"]; } }
		public TEmployeeInfoDataTable TEmployeeInfo { get { return (TEmployeeInfoDataTable)Tables["TEmployeeInfo"]; } }
		public TFingerprintsDataTable TFingerprints { get { return (TFingerprintsDataTable)Tables["TFingerprints"]; } }
		public TWorkfunctionsDataTable TWorkfunctions { get { return (TWorkfunctionsDataTable)Tables["TWorkfunctions"]; } }
		public OfflineVariablesDataTable OfflineVariables { get { return (OfflineVariablesDataTable)Tables["OfflineVariables"]; } }

		public partial class TOfflineActionsDataTable : TypedTableBase<TOfflineActionsRow>
		{
			public TOfflineActionsDataTable()
			{
				TableName = "TOfflineActions";
				// The key has no auto-increment, so each queued action needs a unique
				// nOfflineActionID before AddTOfflineActionsRow. A missing key throws
				// NoNullAllowedException and a duplicate throws ConstraintException.
				PrimaryKey = new DataColumn[] { Columns.Add("nOfflineActionID", typeof(int)) };
				Columns.Add("bCompleted", typeof(bool));
				Columns.Add("dtActionTime", typeof(DateTime));
				Columns.Add("nInterpretCnt", typeof(int));
				Columns.Add("nActionType", typeof(byte));
				// Each action carries its own dtOfflineBeginTime, separate from the column of the
				// same name in OfflineVariables; nothing here keeps the two equal.
				Columns.Add("dtOfflineBeginTime", typeof(DateTime));
				Columns.Add("guidSignInClient", typeof(Guid));
				Columns.Add("nEmpID", typeof(int));
				Columns.Add("nFingerprintID", typeof(int));
				Columns.Add("nWorkFunctionID", typeof(int));
				Columns.Add("sClientVersion", typeof(string));
				// Spelled nWorkplaceID here, unlike nWorkPlaceID in SignInDS. DataColumnCollection
				// lookups by name fall back to ignoring case when there is no exact match, so
				// Columns["nWorkPlaceID"] also finds this column.
				Columns.Add("nWorkplaceID", typeof(int));
			}
			/// <summary>
			/// NewRow leaves every column DBNull. Since the getters throw on DBNull, set each
			/// column that later code reads before adding the row.
			/// </summary>
			public TOfflineActionsRow NewTOfflineActionsRow() { return (TOfflineActionsRow)NewRow(); }
			public void AddTOfflineActionsRow(TOfflineActionsRow row) { Rows.Add(row); }
			protected override Type GetRowType() { return typeof(TOfflineActionsRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TOfflineActionsRow(builder); }
		}

		public class TOfflineActionsRow : DataRow
		{
			internal TOfflineActionsRow(DataRowBuilder builder) : base(builder) { }
			public int nOfflineActionID { get { return (int)this["nOfflineActionID"]; } set { this["nOfflineActionID"] = value; } }
			public bool bCompleted { get { return (bool)this["bCompleted"]; } set { this["bCompleted"] = value; } }
			public DateTime dtActionTime { get { return (DateTime)this["dtActionTime"]; } set { this["dtActionTime"] = value; } }
			public int nInterpretCnt { get { return (int)this["nInterpretCnt"]; } set { this["nInterpretCnt"] = value; } }
			public byte nActionType { get { return (byte)this["nActionType"]; } set { this["nActionType"] = value; } }
			public DateTime dtOfflineBeginTime { get { return (DateTime)this["dtOfflineBeginTime"]; } set { this["dtOfflineBeginTime"] = value; } }
			public Guid guidSignInClient { get { return (Guid)this["guidSignInClient"]; } set { this["guidSignInClient"] = value; } }
			public int nEmpID { get { return (int)this["nEmpID"]; } set { this["nEmpID"] = value; } }
			public int nFingerprintID { get { return (int)this["nFingerprintID"]; } set { this["nFingerprintID"] = value; } }
			/// <summary>
			/// This is the only column here with a null setter. After calling it, the
			/// nFingerprintID getter throws InvalidCastException, so check IsNull("nFingerprintID")
			/// before reading.
			/// </summary>
			public void SetnFingerprintIDNull() { this["nFingerprintID"] = DBNull.Value; }
			public int nWorkFunctionID { get { return (int)this["nWorkFunctionID"]; } set { this["nWorkFunctionID"] = value; } }
			public string sClientVersion { get { return (string)this["sClientVersion"]; } set { this["sClientVersion"] = value; } }
			public int nWorkplaceID { get { return (int)this["nWorkplaceID"]; } set { this["nWorkplaceID"] = value; } }
		}

		public partial class TEmployeeInfoDataTable : TypedTableBase<TEmployeeInfoRow>
		{
			public TEmployeeInfoDataTable()
			{
				TableName = "TEmployeeInfo";
				// nEmpID is the key, so FindBynEmpID returns the employee or null. Adding a second
				// row for the same employee throws ConstraintException.
				PrimaryKey = new DataColumn[] { Columns.Add("nEmpID", typeof(int)) };
				Columns.Add("sName", typeof(string));
				Columns.Add("sSignInCode", typeof(string));
			}
			public TEmployeeInfoRow FindBynEmpID(int nEmpID) { return (TEmployeeInfoRow)Rows.Find(nEmpID); }
			protected override Type GetRowType() { return typeof(TEmployeeInfoRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TEmployeeInfoRow(builder); }
		}

		public class TEmployeeInfoRow : DataRow
		{
			internal TEmployeeInfoRow(DataRowBuilder builder) : base(builder) { }
			public int nEmpID { get { return (int)this["nEmpID"]; } set { this["nEmpID"] = value; } }
			public string sName { get { return (string)this["sName"]; } set { this["sName"] = value; } }
			public string sSignInCode { get { return (string)this["sSignInCode"]; } set { this["sSignInCode"] = value; } }
		}

		public partial class TFingerprintsDataTable : TypedTableBase<TFingerprintsRow>
		{
			public TFingerprintsDataTable()
			{
				TableName = "TFingerprints";
				// Only nFingerprintID is unique, so one nEmpID may appear in several fingerprint
				// rows.
				PrimaryKey = new DataColumn[] { Columns.Add("nFingerprintID", typeof(int)) };
				Columns.Add("nEmpID", typeof(int));
				Columns.Add("data", typeof(byte[]));
			}
			protected override Type GetRowType() { return typeof(TFingerprintsRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TFingerprintsRow(builder); }
		}

		public class TFingerprintsRow : DataRow
		{
			internal TFingerprintsRow(DataRowBuilder builder) : base(builder) { }
			public int nFingerprintID { get { return (int)this["nFingerprintID"]; } set { this["nFingerprintID"] = value; } }
			public int nEmpID { get { return (int)this["nEmpID"]; } set { this["nEmpID"] = value; } }
			public byte[] data { get { return (byte[])this["data"]; } set { this["data"] = value; } }
		}

		/// <summary>
		/// Work functions of the offline base data; no column is read by the client.
		/// </summary>
		public partial class TWorkfunctionsDataTable : DataTable
		{
			/// <summary>
			/// Derives from DataTable rather than TypedTableBase and defines no columns, so its
			/// rows are plain DataRow objects.
			/// </summary>
			public TWorkfunctionsDataTable() : base("TWorkfunctions") { }
		}

		public partial class OfflineVariablesDataTable : TypedTableBase<OfflineVariablesRow>
		{
			public OfflineVariablesDataTable()
			{
				TableName = "OfflineVariables";
				// The table has no key and no single-row rule. Reading this[0] throws
				// IndexOutOfRangeException when the table is empty, and any rows after the first
				// go unread by that access.
				Columns.Add("dtOfflineBeginTime", typeof(DateTime));
			}
			public DataColumn dtOfflineBeginTimeColumn { get { return Columns["dtOfflineBeginTime"]; } }
			public OfflineVariablesRow this[int index] { get { return (OfflineVariablesRow)Rows[index]; } }
			public OfflineVariablesRow NewOfflineVariablesRow() { return (OfflineVariablesRow)NewRow(); }
			public void AddOfflineVariablesRow(OfflineVariablesRow row) { Rows.Add(row); }
			protected override Type GetRowType() { return typeof(OfflineVariablesRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OfflineVariablesRow(builder); }
		}

		public class OfflineVariablesRow : DataRow
		{
			internal OfflineVariablesRow(DataRowBuilder builder) : base(builder) { }
			public DateTime dtOfflineBeginTime { get { return (DateTime)this["dtOfflineBeginTime"]; } set { this["dtOfflineBeginTime"] = value; } }
			/// <summary>
			/// Check IsdtOfflineBeginTimeNull before the dtOfflineBeginTime getter, which throws
			/// InvalidCastException on DBNull. A row from NewOfflineVariablesRow starts with this
			/// column null.
			/// </summary>
			public bool IsdtOfflineBeginTimeNull() { return IsNull("dtOfflineBeginTime"); }
		}

		/// <summary>
		/// Answers to the user controls given while offline; no column is read by the client.
		/// </summary>
		public partial class TSignInUserMessagesDataTable : DataTable
		{
			public TSignInUserMessagesDataTable() : base("TSignInUserMessages") { }
		}
	}
}

/*
 * Defines a typed DataSet of two keyed tables: TSettings maps a string key to a string value, and
 * TSignInUserControls holds rows keyed by nSignInUserControlID. Both tables create their own typed
 * rows, and the row getters cast the stored value, so a DBNull column throws InvalidCastException.
 */
using System;
using System.Data;

namespace RALVONO.Staff.Shared
{
	/// <summary>
	/// Typed data set of the sign-in client's settings: key/value rows and the user controls shown
	/// around a sign-in or sign-out.
	/// </summary>
	[Serializable]
	public partial class SignInSettingsDS : DataSet
	{
		public SignInSettingsDS()
		{
			DataSetName = "SignInSettingsDS";
			Tables.Add(new TSettingsDataTable());
			Tables.Add(new TSignInUserControlsDataTable());
		}

		public TSettingsDataTable TSettings { get { return (TSettingsDataTable)Tables["TSettings"]; } }
		public TSignInUserControlsDataTable TSignInUserControls { get { return (TSignInUserControlsDataTable)Tables["TSignInUserControls"]; } }

		public partial class TSettingsDataTable : TypedTableBase<TSettingsRow>
		{
			public TSettingsDataTable()
			{
				TableName = "TSettings";
				// sKey is the primary key, so FindBysKey returns null for an unknown key, and
				// AddTSettingsRow throws ConstraintException for a key already present. To change
				// a setting, find its row and set sValue. Keys are compared ignoring case because
				// CaseSensitive is left false, so "Port" and "port" count as the same key.
				PrimaryKey = new DataColumn[] { Columns.Add("sKey", typeof(string)) };
				Columns.Add("sValue", typeof(string));
			}
			public DataColumn sValueColumn { get { return Columns["sValue"]; } }
			public TSettingsRow FindBysKey(string sKey) { return (TSettingsRow)Rows.Find(sKey); }
			public TSettingsRow AddTSettingsRow(string sKey, string sValue)
			{
				TSettingsRow row = (TSettingsRow)NewRow();
				// A null sValue is stored as DBNull, and reading sValue from that row then throws
				// InvalidCastException.
				row.ItemArray = new object[] { sKey, sValue };
				Rows.Add(row);
				return row;
			}
			protected override Type GetRowType() { return typeof(TSettingsRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TSettingsRow(builder); }
		}

		public class TSettingsRow : DataRow
		{
			internal TSettingsRow(DataRowBuilder builder) : base(builder) { }
			public string sKey { get { return (string)this["sKey"]; } set { this["sKey"] = value; } }
			public string sValue { get { return (string)this["sValue"]; } set { this["sValue"] = value; } }
		}

		public partial class TSignInUserControlsDataTable : TypedTableBase<TSignInUserControlsRow>
		{
			public TSignInUserControlsDataTable()
			{
				TableName = "TSignInUserControls";
				// FindBynSignInUserControlID returns null for an unknown ID. nDisplayType and
				// nSort have no row properties and are reached only through the indexer; nothing
				// here orders the rows by nSort.
				PrimaryKey = new DataColumn[] { Columns.Add("nSignInUserControlID", typeof(int)) };
				Columns.Add("nDisplayType", typeof(byte));
				Columns.Add("nSort", typeof(int));
				Columns.Add("nControlType", typeof(byte));
				Columns.Add("sText", typeof(string));
				Columns.Add("nDelaySec", typeof(int));
				Columns.Add("sLogText", typeof(string));
				Columns.Add("bFlagApprove", typeof(bool));
			}
			/// <summary>
			/// Counts Rows, including rows marked Deleted.
			/// </summary>
			public int Count { get { return Rows.Count; } }
			public TSignInUserControlsRow FindBynSignInUserControlID(int nSignInUserControlID) { return (TSignInUserControlsRow)Rows.Find(nSignInUserControlID); }
			protected override Type GetRowType() { return typeof(TSignInUserControlsRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TSignInUserControlsRow(builder); }
		}

		public class TSignInUserControlsRow : DataRow
		{
			internal TSignInUserControlsRow(DataRowBuilder builder) : base(builder) { }
			public int nSignInUserControlID { get { return (int)this["nSignInUserControlID"]; } set { this["nSignInUserControlID"] = value; } }
			public byte nControlType { get { return (byte)this["nControlType"]; } set { this["nControlType"] = value; } }
			public string sText { get { return (string)this["sText"]; } set { this["sText"] = value; } }
			public int nDelaySec { get { return (int)this["nDelaySec"]; } set { this["nDelaySec"] = value; } }
			public string sLogText { get { return (string)this["sLogText"]; } set { this["sLogText"] = value; } }
			public bool bFlagApprove { get { return (bool)this["bFlagApprove"]; } set { this["bFlagApprove"] = value; } }
		}
	}
}

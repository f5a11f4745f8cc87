/*
 * Defines a typed DataSet of seven tables whose typed row classes read and write columns by name
 * through the DataRow indexer. The constructor adds every table and then links VSignIns to
 * VSignInBreaks on nSignInID, so each sign-in row can list its breaks through
 * GetVSignInBreaksRows. Each table overrides NewRowFromBuilder and GetRowType, so every row it
 * creates, loads or merges is an instance of its typed row class; the casts in the indexers,
 * finders and child-row lookups rely on this. Column getters unbox the stored value, so a DBNull
 * column throws InvalidCastException and callers check IsNull first, as GetSignInsRowByCode does.
 */
using System;
using System.Data;

namespace RALVONO.Staff.Shared
{
	/// <summary>
	/// Typed data set of the sign-in client: the sign-ins with their breaks, the result of a sign-in
	/// and the plan, workplaces and work functions to choose from.
	/// </summary>
	[Serializable]
	public partial class SignInDS : DataSet
	{
		public SignInDS()
		{
			DataSetName = "SignInDS";
			// Tables must be added before the relation below, because the relation gets its
			// columns through the VSignIns and VSignInBreaks properties, which return null for a
			// table not yet added.
			Tables.Add(new VSignInsDataTable());
			Tables.Add(new VSignInBreaksDataTable());
			Tables.Add(new VStatusDataTable());
			Tables.Add(new VResultDataTable());
			Tables.Add(new VPlanDataTable());
			Tables.Add(new VWorkPlacesDataTable());
			Tables.Add(new VWorkFunctionsDataTable());
			// The last argument false creates no unique or foreign key constraint, so a break
			// whose nSignInID matches no sign-in row can still be added; GetVSignInBreaksRows
			// simply never returns it.
			Relations.Add(new DataRelation("VSignIns_VSignInBreaks", VSignIns.Columns["nSignInID"], VSignInBreaks.Columns["nSignInID"], false));
		}

		/// <summary>
		/// Each property looks its table up by name on every call. The name must equal the
		/// TableName set in that table's constructor, or the cast of the missing table gives null.
		/// </summary>
		public VSignInsDataTable VSignIns { get { return (VSignInsDataTable)Tables["VSignIns"]; } }
		public VSignInBreaksDataTable VSignInBreaks { get { return (VSignInBreaksDataTable)Tables["VSignInBreaks"]; } }
		public VStatusDataTable VStatus { get { return (VStatusDataTable)Tables["VStatus"]; } }
		public VResultDataTable VResult { get { return (VResultDataTable)Tables["VResult"]; } }
		public VPlanDataTable VPlan { get { return (VPlanDataTable)Tables["VPlan"]; } }
		public VWorkPlacesDataTable VWorkPlaces { get { return (VWorkPlacesDataTable)Tables["VWorkPlaces"]; } }
		public VWorkFunctionsDataTable VWorkFunctions { get { return (VWorkFunctionsDataTable)Tables["VWorkFunctions"]; } }

		public partial class VSignInsDataTable : TypedTableBase<VSignInsRow>
		{
			public VSignInsDataTable()
			{
				TableName = "VSignIns";
				// Rows made on the client (offline sign-ins) get keys counting down from -1.
				DataColumn key = Columns.Add("nSignInID", typeof(int));
				key.AutoIncrement = true;
				key.AutoIncrementSeed = -1;
				key.AutoIncrementStep = -1;
				// Because nSignInID is the primary key, Rows.Find works on it, and adding a row
				// whose key already exists throws ConstraintException.
				PrimaryKey = new DataColumn[] { key };
				Columns.Add("nEmpID", typeof(int));
				Columns.Add("sLabel", typeof(string));
				Columns.Add("ndDate", typeof(int));
				Columns.Add("ntBegin", typeof(short));
				Columns.Add("nCurrentStatus", typeof(byte));
				Columns.Add("bOffline", typeof(bool));
				Columns.Add("sSignInCode", typeof(string));
				Columns.Add("nWorkFunctionID", typeof(int));
				Columns.Add("nWorkPlaceID", typeof(int));
			}
			/// <summary>
			/// Indexes straight into Rows, so rows marked Deleted are counted, and an index out of
			/// range throws IndexOutOfRangeException.
			/// </summary>
			public VSignInsRow this[int index] { get { return (VSignInsRow)Rows[index]; } }
			/// <summary>
			/// The new row already holds the next auto-increment key but is not in the table until
			/// AddVSignInsRow is called; until then Rows.Find and the enumeration do not see it.
			/// </summary>
			public VSignInsRow NewVSignInsRow() { return (VSignInsRow)NewRow(); }
			public void AddVSignInsRow(VSignInsRow row) { Rows.Add(row); }
			/// <summary>
			/// Rows.Remove takes the row out at once instead of marking it Deleted, so GetChanges
			/// reports no deletion for it afterwards.
			/// </summary>
			public void RemoveVSignInsRow(VSignInsRow row) { Rows.Remove(row); }
			/// <summary>
			/// Returns null when no row has this key.
			/// </summary>
			public VSignInsRow FindBynSignInID(int nSignInID) { return (VSignInsRow)Rows.Find(nSignInID); }
			/// <summary>
			/// The sign-in row whose sSignInCode is sCode, or null.
			/// </summary>
			public VSignInsRow GetSignInsRowByCode(string sCode)
			{
				// Linear scan in row order that returns the first match. Deleted rows are skipped
				// because reading their fields throws DeletedRowInaccessibleException, and rows
				// with a null code are skipped because the sSignInCode getter would throw
				// InvalidCastException. The comparison is ordinal and case-sensitive, so a null
				// sCode never matches and gives null.
				foreach (VSignInsRow row in this)
					if (row.RowState != DataRowState.Deleted && !row.IsNull("sSignInCode") && row.sSignInCode == sCode)
						return row;
				return null;
			}
			/// <summary>
			/// GetRowType lets the table build arrays of this row type, and NewRowFromBuilder makes
			/// NewRow, Load and Merge produce VSignInsRow objects rather than plain DataRow.
			/// </summary>
			protected override Type GetRowType() { return typeof(VSignInsRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VSignInsRow(builder); }
		}

		public class VSignInsRow : DataRow
		{
			internal VSignInsRow(DataRowBuilder builder) : base(builder) { }
			public int nSignInID { get { return (int)this["nSignInID"]; } set { this["nSignInID"] = value; } }
			public int nEmpID { get { return (int)this["nEmpID"]; } set { this["nEmpID"] = value; } }
			public string sLabel { get { return (string)this["sLabel"]; } set { this["sLabel"] = value; } }
			public int ndDate { get { return (int)this["ndDate"]; } set { this["ndDate"] = value; } }
			public short ntBegin { get { return (short)this["ntBegin"]; } set { this["ntBegin"] = value; } }
			public byte nCurrentStatus { get { return (byte)this["nCurrentStatus"]; } set { this["nCurrentStatus"] = value; } }
			public bool bOffline { get { return (bool)this["bOffline"]; } set { this["bOffline"] = value; } }
			public string sSignInCode { get { return (string)this["sSignInCode"]; } set { this["sSignInCode"] = value; } }
			public int nWorkFunctionID { get { return (int)this["nWorkFunctionID"]; } set { this["nWorkFunctionID"] = value; } }
			public int nWorkPlaceID { get { return (int)this["nWorkPlaceID"]; } set { this["nWorkPlaceID"] = value; } }
			public VSignInBreaksRow[] GetVSignInBreaksRows()
			{
				// The relation is looked up by the name given in the SignInDS constructor.
				// GetChildRows builds its array from the child table's GetRowType, which is why
				// the cast to VSignInBreaksRow[] holds. A sign-in without breaks gives an empty
				// array.
				return (VSignInBreaksRow[])GetChildRows(Table.ChildRelations["VSignIns_VSignInBreaks"]);
			}
		}

		public partial class VSignInBreaksDataTable : TypedTableBase<VSignInBreaksRow>
		{
			public VSignInBreaksDataTable()
			{
				TableName = "VSignInBreaks";
				// This key has no auto-increment. Each break therefore needs nSignInBreakID set
				// before it is added; a null key throws NoNullAllowedException and a duplicate
				// throws ConstraintException.
				PrimaryKey = new DataColumn[] { Columns.Add("nSignInBreakID", typeof(int)) };
				// This column is the child side of the VSignIns_VSignInBreaks relation. The row
				// class has no property for it, so it is read and written through the indexer.
				Columns.Add("nSignInID", typeof(int));
				Columns.Add("ntBegin", typeof(short));
			}
			protected override Type GetRowType() { return typeof(VSignInBreaksRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VSignInBreaksRow(builder); }
		}

		public class VSignInBreaksRow : DataRow
		{
			internal VSignInBreaksRow(DataRowBuilder builder) : base(builder) { }
			public int nSignInBreakID { get { return (int)this["nSignInBreakID"]; } set { this["nSignInBreakID"] = value; } }
			public short ntBegin { get { return (short)this["ntBegin"]; } set { this["ntBegin"] = value; } }
		}

		public partial class VStatusDataTable : TypedTableBase<VStatusRow>
		{
			public VStatusDataTable()
			{
				TableName = "VStatus";
				Columns.Add("dtLastCheck", typeof(DateTime));
			}
			/// <summary>
			/// VStatus, VResult and VPlan have no primary key and are read by position only;
			/// reading [0] on an empty table throws IndexOutOfRangeException.
			/// </summary>
			public VStatusRow this[int index] { get { return (VStatusRow)Rows[index]; } }
			protected override Type GetRowType() { return typeof(VStatusRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VStatusRow(builder); }
		}

		public class VStatusRow : DataRow
		{
			internal VStatusRow(DataRowBuilder builder) : base(builder) { }
			public DateTime dtLastCheck { get { return (DateTime)this["dtLastCheck"]; } set { this["dtLastCheck"] = value; } }
		}

		public partial class VResultDataTable : TypedTableBase<VResultRow>
		{
			public VResultDataTable()
			{
				TableName = "VResult";
				Columns.Add("nResult", typeof(int));
			}
			public VResultRow this[int index] { get { return (VResultRow)Rows[index]; } }
			protected override Type GetRowType() { return typeof(VResultRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VResultRow(builder); }
		}

		public class VResultRow : DataRow
		{
			internal VResultRow(DataRowBuilder builder) : base(builder) { }
			public int nResult { get { return (int)this["nResult"]; } set { this["nResult"] = value; } }
		}

		public partial class VPlanDataTable : TypedTableBase<VPlanRow>
		{
			public VPlanDataTable()
			{
				TableName = "VPlan";
				Columns.Add("nPlanTypeID", typeof(int));
				Columns.Add("ntBegin", typeof(short));
				Columns.Add("ntEnd", typeof(short));
				Columns.Add("sPlanType", typeof(string));
				Columns.Add("sWorkPlace", typeof(string));
				Columns.Add("sWorkFunction", typeof(string));
				Columns.Add("sRemark", typeof(string));
			}
			public VPlanRow this[int index] { get { return (VPlanRow)Rows[index]; } }
			protected override Type GetRowType() { return typeof(VPlanRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VPlanRow(builder); }
		}

		public class VPlanRow : DataRow
		{
			internal VPlanRow(DataRowBuilder builder) : base(builder) { }
			public int nPlanTypeID { get { return (int)this["nPlanTypeID"]; } set { this["nPlanTypeID"] = value; } }
			public short ntBegin { get { return (short)this["ntBegin"]; } set { this["ntBegin"] = value; } }
			public short ntEnd { get { return (short)this["ntEnd"]; } set { this["ntEnd"] = value; } }
			public string sPlanType { get { return (string)this["sPlanType"]; } set { this["sPlanType"] = value; } }
			public string sWorkPlace { get { return (string)this["sWorkPlace"]; } set { this["sWorkPlace"] = value; } }
			public string sWorkFunction { get { return (string)this["sWorkFunction"]; } set { this["sWorkFunction"] = value; } }
			public string sRemark { get { return (string)this["sRemark"]; } set { this["sRemark"] = value; } }
		}

		public partial class VWorkPlacesDataTable : TypedTableBase<VWorkPlacesRow>
		{
			public VWorkPlacesDataTable()
			{
				TableName = "VWorkPlaces";
				Columns.Add("nWorkPlaceID", typeof(int));
				Columns.Add("sLabel", typeof(string));
			}
			/// <summary>
			/// Count is Rows.Count, so rows marked Deleted are counted as well.
			/// </summary>
			public int Count { get { return Rows.Count; } }
			protected override Type GetRowType() { return typeof(VWorkPlacesRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VWorkPlacesRow(builder); }
		}

		public class VWorkPlacesRow : DataRow
		{
			internal VWorkPlacesRow(DataRowBuilder builder) : base(builder) { }
			public int nWorkPlaceID { get { return (int)this["nWorkPlaceID"]; } set { this["nWorkPlaceID"] = value; } }
			public string sLabel { get { return (string)this["sLabel"]; } set { this["sLabel"] = value; } }
		}

		public partial class VWorkFunctionsDataTable : TypedTableBase<VWorkFunctionsRow>
		{
			public VWorkFunctionsDataTable()
			{
				TableName = "VWorkFunctions";
				Columns.Add("nWorkFunctionID", typeof(int));
				Columns.Add("sLabel", typeof(string));
			}
			/// <summary>
			/// ItemArray fills the columns in the order they were added, ID first and then label.
			/// This table has no primary key, so adding the same ID twice gives two rows.
			/// </summary>
			public VWorkFunctionsRow AddVWorkFunctionsRow(int nWorkFunctionID, string sLabel)
			{
				VWorkFunctionsRow row = (VWorkFunctionsRow)NewRow();
				row.ItemArray = new object[] { nWorkFunctionID, sLabel };
				Rows.Add(row);
				return row;
			}
			protected override Type GetRowType() { return typeof(VWorkFunctionsRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VWorkFunctionsRow(builder); }
		}

		public class VWorkFunctionsRow : DataRow
		{
			internal VWorkFunctionsRow(DataRowBuilder builder) : base(builder) { }
			public int nWorkFunctionID { get { return (int)this["nWorkFunctionID"]; } set { this["nWorkFunctionID"] = value; } }
			public string sLabel { get { return (string)this["sLabel"]; } set { this["sLabel"] = value; } }
		}
	}
}

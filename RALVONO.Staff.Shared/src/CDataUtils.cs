/*
 * Static helpers for ADO.NET DataSet, DataTable and DataRow objects: fixed-width text dumps for
 * debugging, positional comparisons, and copies between rows and tables that skip protected
 * columns. They also build key expressions, parameterized SELECT text, combined row filters and
 * views, typed objects filled by reflection, and in-memory inner joins. No state is shared between
 * calls. Row-copy helpers decide which target columns to leave alone through the private
 * ProtectColumn test. Several public overloads only supply defaults and forward to one fuller
 * version.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Collections;
using System.Text;
using System.Security;

namespace RALVONO.Staff.Shared
{
	/// <summary>
	/// Holds only static members and no fields, so no instance or call order is needed.
	/// </summary>
	public class CDataUtils
	{
		/// <summary>
		/// Writes one grid per non-empty table: a header of column names, a dashed rule, then one
		/// line per row led by a state letter (A, D, X, M or U). Every cell is padded and then cut
		/// to exactly 10 characters, so "CustomerName" shows as "CustomerNa" and "Id" as "Id" plus
		/// 8 spaces. Any exception, such as a null ds, returns the fixed error text instead of
		/// propagating.
		/// </summary>
		[DebuggerStepThrough]
		public static string DataSetToString(DataSet ds)
		{
			try	
			{
				StringBuilder oStrBuild = new StringBuilder();
				// The DataSetName and the text of CDT.Now are joined with no separator between
				// them.
				oStrBuild.AppendLine("Dumping DataSet: " + ds.DataSetName + CDT.Now.ToString());
				oStrBuild.AppendLine("----------------"); 

				foreach (DataTable dt in ds.Tables)
				{
					// Tables with no rows are skipped completely, header included.
					if(dt.Rows.Count != 0)
					{
						oStrBuild.AppendLine("Table: " + dt.TableName); 
						// This two-character cell sits above the state-letter column of the data
						// lines, so the header and the rows line up.
						oStrBuild.Append("| ");
						foreach (DataColumn curCol in dt.Columns)
						{
							oStrBuild.Append("|");
							oStrBuild.Append(curCol.ColumnName.PadRight(10).Substring(0,10));
						}
						oStrBuild.Append("|*");
						oStrBuild.AppendLine();

						oStrBuild.Append("|-");
						foreach (DataColumn curCol in dt.Columns)
						{
							oStrBuild.Append("|" + "".PadRight(10, '-'));
						}
						oStrBuild.Append("|*");
						oStrBuild.AppendLine();

						foreach (DataRow curRow in dt.Rows)
						{
							switch (curRow.RowState)
							{
								case DataRowState.Added:
									oStrBuild.Append("|A");
									break;
								case DataRowState.Deleted:
									oStrBuild.Append("|D");
									break;
								case DataRowState.Detached:
									oStrBuild.Append("|X");
									break;
								case DataRowState.Modified:
									oStrBuild.Append("|M");
									break;
								case DataRowState.Unchanged:
									oStrBuild.Append("|U");
									break;
							}
							foreach (DataColumn curCol in dt.Columns)
							{	
								oStrBuild.Append("|");	
								// A deleted row throws when its current version is read, so its
								// Original values are printed instead.
								if (curRow.RowState == DataRowState.Deleted)
								{
									oStrBuild.Append(curRow[curCol, DataRowVersion.Original].ToString().PadRight(10).Substring(0,10));
								}
								else
								{
									oStrBuild.Append(curRow[curCol].ToString().PadRight(10).Substring(0,10));
								}
							}
							oStrBuild.Append("|*");	
							oStrBuild.AppendLine();	
						}
					}
				}
				return oStrBuild.ToString();
			}
			catch 	
			{
				return "Error dumping dataset";
			}
		}

		/// <summary>
		/// Uses the same grid format for a single table. An empty table returns an empty string
		/// rather than a header.
		/// </summary>
		[DebuggerStepThrough]
		public static string DataTableToString(DataTable dt)
		{
			try	
			{
				StringBuilder oStrBuild = new StringBuilder();
				oStrBuild.AppendLine("Dumping DataTable: " + dt.TableName + CDT.Now.ToString());
				oStrBuild.AppendLine("----------------"); 
				// The header is already built at this point, but returning here discards it.
				if(dt.Rows.Count == 0) 
					return "";

				oStrBuild.AppendLine("Table: " + dt.TableName); 
				oStrBuild.Append("| ");
				foreach (DataColumn curCol in dt.Columns)
				{
					oStrBuild.Append("|");
					oStrBuild.Append(curCol.ColumnName.PadRight(10).Substring(0,10));
				}
				oStrBuild.Append("|*");
				oStrBuild.AppendLine();

				oStrBuild.Append("|-");
				foreach (DataColumn curCol in dt.Columns)
				{
					oStrBuild.Append("|" + "".PadRight(10, '-'));
				}
				oStrBuild.Append("|*");
				oStrBuild.AppendLine();

				foreach (DataRow curRow in dt.Rows)
				{
					switch (curRow.RowState)
					{
						case DataRowState.Added:
							oStrBuild.Append("|A");
							break;
						case DataRowState.Deleted:
							oStrBuild.Append("|D");
							break;
						case DataRowState.Detached:
							oStrBuild.Append("|X");
							break;
						case DataRowState.Modified:
							oStrBuild.Append("|M");
							break;
						case DataRowState.Unchanged:
							oStrBuild.Append("|U");
							break;
					}
					foreach (DataColumn curCol in dt.Columns)
					{	
						oStrBuild.Append("|");	
						if (curRow.RowState == DataRowState.Deleted)
						{
							oStrBuild.Append(curRow[curCol, DataRowVersion.Original].ToString().PadRight(10).Substring(0,10));
						}
						else
						{
							oStrBuild.Append(curRow[curCol].ToString().PadRight(10).Substring(0,10));
						}
					}
					oStrBuild.Append("|*");	
					oStrBuild.AppendLine();	
				}
				return oStrBuild.ToString();
			}
			catch 	
			{
				return "Error dumping dataset";
			}
		}
		/// <summary>
		/// Prints raw cell text with no header, no state letter and no width limit. A row (1,
		/// "Ann") gives "|1|Ann|*". A deleted three-column row gives "|||" followed by "|*",
		/// because its values are skipped.
		/// </summary>
		public static string DataTableRowsToString(DataTable dt)
		{
			try	
			{
				StringBuilder oStrBuild = new StringBuilder();
				foreach (DataRow curRow in dt.Rows)
				{
					foreach (DataColumn curCol in dt.Columns)
					{	
						oStrBuild.Append("|");	
						if (curRow.RowState != DataRowState.Deleted)
						{
							oStrBuild.Append(curRow[curCol].ToString());
						}
					}
					oStrBuild.Append("|*");	
					oStrBuild.AppendLine();	
				}
				return oStrBuild.ToString();
			}
			catch 	
			{
				return "Error dumping dataset";
			}
		}

		/// <summary>
		/// Compares by position only: row count, then column count, then each cell with Equals in
		/// row order. Column names and types are never checked. Two null tables count as equal.
		/// Equals is type-exact, so an Int32 5 and an Int64 5 in the same cell position make the
		/// tables unequal.
		/// </summary>
		public static bool DataTablesAreEqual(DataTable dt1, DataTable dt2)
		{
			if (dt1 == null && dt2 == null)
				return true;
			if (dt1 == null || dt2 == null)
				return false;
			if( dt1.Rows.Count != dt2.Rows.Count ) 
				return false;
			if( dt1.Columns.Count != dt2.Columns.Count ) 
				return false;
			for(int r = 0; r < dt1.Rows.Count; r++) //rows
			{
				for (int c = 0; c < dt1.Columns.Count; c++) //columns
				{
					if (!(dt1.Rows[r][c].Equals(dt2.Rows[r][c])))
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns false only for Deleted and Detached rows.
		/// </summary>
		public static bool IsValidRow(DataRow rw)
		{
			if (rw.RowState == DataRowState.Added ||
				rw.RowState == DataRowState.Modified ||
				rw.RowState == DataRowState.Unchanged)
				return true;
			return false;
		}

		/// <summary>
		/// A step and seed of -1 make new rows take keys -1, -2, -3 and so on. Locally created keys
		/// therefore stay below zero, apart from any positive key values.
		/// </summary>
		public static void SetAutoIncrement(DataSet ds)
		{
			foreach (DataTable dt in ds.Tables)
			{
				foreach (DataColumn dc in dt.Columns)
				{
					if (dc.AutoIncrement)
					{
						dc.AutoIncrementStep = -1;
						dc.AutoIncrementSeed = -1;
					}
				}
			}
		}


		/// <summary>
		/// Only tables already in the set are switched to binary; tables added later keep their own
		/// setting.
		/// </summary>
		public static void SetRemotingFormat(DataSet ds)
		{
			ds.RemotingFormat = SerializationFormat.Binary;
			foreach (DataTable tbl in ds.Tables)
			{
				tbl.RemotingFormat = SerializationFormat.Binary;
			}
		}

		/// <summary>
		/// Stores oValue under the key sProperty in each named column's ExtendedProperties,
		/// replacing any earlier value. An unknown column name gives null from Columns[name], and
		/// the assignment then throws.
		/// </summary>
		public static void SetExtendedProperties(string sProperty, object oValue, DataTable dt, params string[] sColumns)
		{
			foreach (string sColumnName in sColumns)
			{
				dt.Columns[sColumnName].ExtendedProperties[sProperty] = oValue;
			}
		}

		/// <summary>
		/// Index-based form; an index outside the column range throws.
		/// </summary>
		public static void SetExtendedProperties(string sProperty, object oValue, DataTable dt, params int[] nColumnIdxs)
		{
			foreach (int nColumnIdx in nColumnIdxs)
			{
				dt.Columns[nColumnIdx].ExtendedProperties[sProperty] = oValue;
			}
		}

		/// <summary>
		/// The template row is looked up by primary key value 3. Values from nCopyFromIndex onward
		/// are copied, when there is such a row, into a new row that is not yet added to the table.
		/// </summary>
		public static DataRow CreateNewDefaultRow(DataTable dt, int nCopyFromIndex)
		{
			DataRow rw = dt.NewRow();
			// Find with one value needs a single-column primary key on dt, otherwise it throws. If
			// no row matches, the new row keeps the defaults NewRow gave it.
			DataRow rwDefault = dt.Rows.Find(3); //ObjectEmptyId
			if (rwDefault != null)
			{
				CopyRowValues(rwDefault, rw, nCopyFromIndex);
			}
			return rw;
		}

		/// <summary>
		/// Same template lookup, but it overwrites an existing row in place, searching that row's
		/// own table.
		/// </summary>
		public static void FillWithDefaultValues(DataRow dr, int nCopyFromIndex)
		{
			DataRow rwDefault = dr.Table.Rows.Find(3); //ObjectEmptyId
			if (rwDefault != null)
			{
				CopyRowValues(rwDefault, dr, nCopyFromIndex);
			}
		}

		/// <summary>
		/// Only DBNull cells in String columns that ProtectColumn allows are changed. With "-", a
		/// null Name becomes "-", while a null decimal column stays null.
		/// </summary>
		public static void SetStringNullsEqualTo(DataRow dr, string sStringValue)
		{
			for (int i = 0; i < dr.ItemArray.Length; i++)
			{
				if (dr[i] == DBNull.Value)
				{
					if (dr.Table == null || !ProtectColumn(dr.Table.Columns[i]))
					{
						if (dr.Table.Columns[i].DataType == typeof(System.String))
						{
							dr[i] = sStringValue;
						}
					}
				}
			}
		}

		/// <summary>
		/// Decimal counterpart: only DBNull cells in Decimal columns that ProtectColumn allows
		/// receive fValue.
		/// </summary>
		public static void SetDecimalNullsEqualTo(DataRow dr, decimal fValue)
		{
			for (int i = 0; i < dr.ItemArray.Length; i++)
			{
				if (dr[i] == DBNull.Value)
				{
					if (dr.Table == null || !ProtectColumn(dr.Table.Columns[i]))
					{
						if (dr.Table.Columns[i].DataType == typeof(System.Decimal))
						{
							dr[i] = fValue;
						}
					}
				}
			}
		}

		/// <summary>
		/// Turns a zero in a Decimal, Int32, Int16 or Byte column into DBNull; Int64 and other
		/// types are left alone. Decimal Equals compares by value, so a stored 0.00m matches
		/// (decimal)0 and is cleared. Each literal is cast to the column's type because boxed
		/// Equals is type-exact.
		/// </summary>
		public static void SetNullWhenZero(DataRow dr)
		{
			for (int i = 0; i < dr.ItemArray.Length; i++)
			{

				if (dr.Table == null || !ProtectColumn(dr.Table.Columns[i]))
				{
					if ((dr.Table.Columns[i].DataType == typeof(System.Decimal)) && (dr[i].Equals((decimal)0)) 
						|| ((dr.Table.Columns[i].DataType == typeof(System.Int32)) && (dr[i].Equals(0))) 
						|| ((dr.Table.Columns[i].DataType == typeof(System.Int16)) && (dr[i].Equals((Int16)0)) 
						|| ((dr.Table.Columns[i].DataType == typeof(System.Byte)) && (dr[i].Equals((byte)0)))))
					{
						dr[i] = DBNull.Value;
					}
				}
			}
		}
		/// <summary>
		/// Values come out in PrimaryKey order. A table with no key gives an empty array.
		/// </summary>
		public static object[] GetKeyValue(DataTable dt, DataRow rw)
		{
			object[] oKeys = new object[dt.PrimaryKey.Length];
			for (int x = 0; x < oKeys.Length; x++)
				oKeys[x] = rw[dt.PrimaryKey[x]];
			return oKeys;
		}
		/// <summary>
		/// Writes the values positionally into the key columns. More values than key columns
		/// throws, while fewer values leave the remaining key columns unchanged.
		/// </summary>
		public static void SetKeyValue(DataTable dt, DataRow rw, object[] oValues)
		{
			for (int x = 0; x < oValues.Length; x++)
				rw[dt.PrimaryKey[x]] = oValues[x];
		}

		/// <summary>
		/// For each key column, a "Column=value" part is formed with MakeSQLValue and passed to
		/// CStringUtils.AppendToString with " AND " as the separator.
		/// </summary>
		public static string GetKeyExpression(DataTable dt, DataRow rw)
		{
			string sRetVal = "";
			foreach (DataColumn dc in dt.PrimaryKey)
			{
				sRetVal = CStringUtils.AppendToString(sRetVal, dc.ColumnName + "=" + MakeSQLValue(dc, rw[dc]), " AND ", "");
			}
			return sRetVal;
		}

		/// <summary>
		/// String columns are quoted with inner quotes doubled, so O'Neil becomes 'O''Neil'. Values
		/// of every other type are written with their ToString text.
		/// </summary>
		public static string MakeSQLValue(DataColumn dcUpdate, object oValue)
		{
			if (dcUpdate.DataType == typeof(System.String))
				return "'" + oValue.ToString().Replace("'", "''") + "'";
			else
				return oValue.ToString();
		}
		/// <summary>
		/// Linear scan that returns the first non-deleted row whose cell Equals oSearchValue. A
		/// missing column returns null. Equals is type-exact, so searching an Int32 column with a
		/// long 5 finds nothing.
		/// </summary>
		public static DataRow FindRow(DataTable dt, string sColName, object oSearchValue)
		{
			if (!dt.Columns.Contains(sColName))
				return null;
			foreach (DataRow rw in dt.Rows)
			{
				if (rw.RowState != DataRowState.Deleted && rw[sColName].Equals(oSearchValue))
					return rw;
			}
			return null;
		}

		/// <summary>
		/// Two-column form. Deleted rows are skipped before their cells are read; there is no
		/// column-existence check.
		/// </summary>
		public static DataRow FindRow(DataTable dt, DataColumn col1, object oSearchValue1, DataColumn col2, object oSearchValue2)
		{
			foreach (DataRow rw in dt.Rows)
			{
				if (rw.RowState != DataRowState.Deleted && rw[col1].Equals(oSearchValue1) &&
					rw[col2].Equals(oSearchValue2))
					return rw;
			}
			return null;
		}
		/// <summary>
		/// Counts DBNull cells across every column of the row's table.
		/// </summary>
		public static int GetNullCount(DataRow rw)
		{
			int nCount = 0;
			foreach (DataColumn dc in rw.Table.Columns)
			{
				if (rw.IsNull(dc))
					nCount++;
			}
			return nCount;
		}

		/// <summary>
		/// True when every non-key column is null. A table whose columns are all key columns always
		/// gives true.
		/// </summary>
		public static bool IsNonKeyNull(DataRow rw)
		{
			foreach (DataColumn dc in rw.Table.Columns)
			{
				if (Array.IndexOf(rw.Table.PrimaryKey, dc) == -1) //not Key field
				{
					if (!rw.IsNull(dc))
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Copies by position from nCopyFromIndex up to the end of the shorter row, skipping
		/// protected target columns. With index 1, a 5-column source and a 4-column target,
		/// positions 1 to 3 are copied.
		/// </summary>
		public static void CopyRowValues(DataRow rwSource, DataRow rwTarget, int nCopyFromIndex)
		{
			if (rwTarget.Table == null)  //If no table, odds are it's detached
				return;
			
			for(int i=nCopyFromIndex; i < rwSource.ItemArray.Length && i < rwTarget.ItemArray.Length; i++)
			{
				if (!ProtectColumn(rwTarget.Table.Columns[i]))
				{
					rwTarget[i] = rwSource[i];
				}
			}
		}

		/// <summary>
		/// Copies every position except the two given ones; passing -1 excludes nothing. The loop
		/// is bounded by the source length only, so the target needs at least as many columns.
		/// </summary>
		public static void CopyRowValuesExcept(DataRow rwSource, DataRow rwTarget, int nExceptionIndex1, int nExceptionIndex2)
		{
			if (rwTarget.Table == null)  //If no table, odds are it's detached
				return;
			
			for(int i=0; i < rwSource.ItemArray.Length; i++)
			{
				if (i != nExceptionIndex1 && i != nExceptionIndex2 && !ProtectColumn(rwTarget.Table.Columns[i]))
				{
					rwTarget[i] = rwSource[i];
				}
			}
		}

		/// <summary>
		/// Matches by name, skipping the source's key columns and protected target columns. Every
		/// source column name must exist in the target, or ProtectColumn receives null and throws.
		/// </summary>
		public static void CopyRowValues(DataRow rwSource, DataRow rwTarget)
		{
			foreach (DataColumn dcSource in rwSource.Table.Columns)
			{
				if (!IsPrimaryKeyColumn(dcSource, rwSource.Table) && !ProtectColumn(rwTarget.Table.Columns[dcSource.ColumnName]))
				{
					rwTarget[dcSource.ColumnName] = rwSource[dcSource];
				}
			}
		}

		/// <summary>
		/// Compares column references, so a same-named column from another table is never matched.
		/// </summary>
		public static bool IsPrimaryKeyColumn(DataColumn dc, DataTable dt)
		{
			foreach (DataColumn dcKey in dt.PrimaryKey)
			{
				if (dc == dcKey)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Read-only columns that are not auto-increment are skipped by the copy helpers.
		/// Auto-increment columns are still written even when read-only.
		/// </summary>
		static bool ProtectColumn(DataColumn dc)
		{
			return dc.ReadOnly && !dc.AutoIncrement;
		}

		/// <summary>
		/// Stricter test used only by CopyRowByColumnName: it skips any column that is read-only or
		/// auto-increment.
		/// </summary>
		static bool ProtectColumn2(DataColumn dc)
		{
			return dc.ReadOnly || dc.AutoIncrement;
		}

		/// <summary>
		/// Copies nulls too.
		/// </summary>
		public static void CopyRowByColumnName(DataRow rwSource, DataRow rwTarget)
		{
			CopyRowByColumnName(rwSource, rwTarget, true);
		}

		/// <summary>
		/// Copies only columns present in both tables. When bCopyNulls is false, a null source
		/// value leaves the target value as it was. A null source row, or one with no table, does
		/// nothing.
		/// </summary>
		public static void CopyRowByColumnName(DataRow rwSource, DataRow rwTarget, bool bCopyNulls)
		{
			if (rwSource == null || rwSource.Table == null)
				return;

			foreach (DataColumn dc in rwSource.Table.Columns)
			{
				if (rwTarget.Table.Columns.Contains(dc.ColumnName) && !ProtectColumn2(rwTarget.Table.Columns[dc.ColumnName]))
				{
					if ((bCopyNulls) || (!rwSource.IsNull(dc)))
					{
						rwTarget[dc.ColumnName] = rwSource[dc];
					}
				}
			}
		}

		/// <summary>
		/// Copies only non-null source values from nCopyFromIndex on. When the target has no table,
		/// no protection check is made. The loop is bounded by the source length only.
		/// </summary>
		public static void CopyRowNonNullsValues(DataRow rwSource, DataRow rwTarget, int nCopyFromIndex)
		{
			if (rwSource == null)
				return;
			
			for(int i=nCopyFromIndex; i < rwSource.ItemArray.Length; i++)
			{
				if (rwTarget.Table == null || !ProtectColumn(rwTarget.Table.Columns[i]))
				{
					if (!rwSource.IsNull(i))
					{
						rwTarget[i] = rwSource[i];
					}
				}
			}
		}

		/// <summary>
		/// Name-based form that skips source key columns, protected target columns and null source
		/// values.
		/// </summary>
		public static void CopyRowNonNullsValues(DataRow rwSource, DataRow rwTarget)
		{
			if (rwSource == null)
				return;
			
			foreach (DataColumn dcSource in rwSource.Table.Columns)
			{
				if (!IsPrimaryKeyColumn(dcSource, rwSource.Table) && !ProtectColumn(rwTarget.Table.Columns[dcSource.ColumnName]) && !rwSource.IsNull(dcSource))
				{
					rwTarget[dcSource.ColumnName] = rwSource[dcSource];
				}
			}
		}

		/// <summary>
		/// Walks the target's columns and fills only its null cells from the same-named source
		/// columns. Every target column name must exist in the source, or the name indexer throws.
		/// </summary>
		public static void SetNullsToRowValues(DataRow rwSource, DataRow rwTarget)
		{
			if (rwSource == null)
				return;
			
			foreach (DataColumn dcTarget in rwTarget.Table.Columns)
			{
				if (rwTarget.IsNull(dcTarget))
				{
					rwTarget[dcTarget] =rwSource[dcTarget.ColumnName] ;
				}
			}
		}

		/// <summary>
		/// Select applies the default view's RowFilter but not its Sort, and excludes deleted rows.
		/// ImportRow keeps each row's values and RowState.
		/// </summary>
		public static void CopyTable(DataTable dtSource, DataTable dtTarget)
		{
			DataRow[] drs = dtSource.Select(dtSource.DefaultView.RowFilter);
			foreach (DataRow dr in drs)
			{
				dtTarget.ImportRow(dr);
			}
		}

		/// <summary>
		/// Same as above, but uses the caller's filter instead of the default view's.
		/// </summary>
		public static void CopyTable(DataTable dtSource, DataTable dtTarget, string sRowFilter)
		{
			DataRow[] drs = dtSource.Select(sRowFilter);
			foreach (DataRow dr in drs)
			{
				dtTarget.ImportRow(dr);
			}
		}

		/// <summary>
		/// Collects one column's values from matching rows in Select order. DBNull values are
		/// included.
		/// </summary>
		public static ArrayList GetValuesFromTable(DataTable dt, string sValueColumn, string sFilter)
		{
			ArrayList arrValues = new ArrayList();
			DataRow[] drFromTable = dt.Select(sFilter);
			foreach (DataRow dr in drFromTable)
			{
				arrValues.Add(dr[sValueColumn]);
			}
			return arrValues;

		}

		/// <summary>
		/// Combining "Active=1" with a default filter "Dept=2" gives "Active=1 AND (Dept=2)". If
		/// either filter is empty, the other is used alone. The view uses the default view's sort
		/// and shows current rows only.
		/// </summary>
		public static DataView CreateView(DataTable dt, string sRowFilter, bool bAppendDefaultFilter)
		{
			if (bAppendDefaultFilter)
			{
				if (sRowFilter.Length > 0 && dt.DefaultView.RowFilter.Length > 0)
					sRowFilter = sRowFilter + " AND (" + dt.DefaultView.RowFilter + ")";
				else
					sRowFilter += dt.DefaultView.RowFilter;
			}
			return new DataView(dt, sRowFilter, dt.DefaultView.Sort, DataViewRowState.CurrentRows);
		}

		/// <summary>
		/// Same filter merging as above, with a caller-chosen sort.
		/// </summary>
		public static DataView CreateView(DataTable dt, string sRowFilter, string sSort, bool bAppendDefaultFilter)
		{
			if (bAppendDefaultFilter)
			{
				if (sRowFilter.Length > 0 && dt.DefaultView.RowFilter.Length > 0)
					sRowFilter = sRowFilter + " AND (" + dt.DefaultView.RowFilter + ")";
				else
					sRowFilter += dt.DefaultView.RowFilter;
			}
			return new DataView(dt, sRowFilter, sSort, DataViewRowState.CurrentRows);
		}

		/// <summary>
		/// oKeyVal is concatenated as text into the filter, so a string key must already carry its
		/// quotes. Each matching link row's sRelCol value is looked up with Find in dtTarget, which
		/// needs a single-column key there. Link rows with no match are skipped.
		/// </summary>
		public static ArrayList GetRelationalRows(object oKeyVal, DataTable dtTarget, DataTable dtRelations, string sKeyCol, string sRelCol)
		{ //sKeyCol Is the column used for sorting(as Foreign Key for data table target)

			ArrayList alRelRows = new ArrayList();

			DataRow[] drRels = dtRelations.Select(sKeyCol + "=" + oKeyVal);

			foreach (DataRow rwRelation in drRels)
			{
				DataRow rwRelated = dtTarget.Rows.Find(rwRelation[sRelCol]);
				if (rwRelated != null)
				{
					alRelRows.Add(rwRelated);
				}
			}
			return alRelRows;			
		}
		public static string GetSelectSQL(string sTable, string sSelectColumn, ArrayList arrValues, out object[] parameters)
		{
			string sSelectWhere = "";
			ArrayList arrParams = new ArrayList();
			// With no values the condition "0=1" keeps the parentheses valid and returns no rows.
			if (arrValues.Count == 0)
			{
				sSelectWhere = "0=1";
			}
			foreach (object oValue in arrValues)
			{
				// For example, values 1 and 2 on column Id give "SELECT * FROM T WHERE (Id=@p0 OR
				// Id=@p1) " with the parameters "@p0", 1, "@p1", 2.
				string sParam = "@p" + arrParams.Count / 2;
				sSelectWhere = CStringUtils.AppendToString(sSelectWhere, sSelectColumn + "=" + sParam, " OR ");
				arrParams.Add(sParam);
				arrParams.Add(oValue);
			}
			parameters = arrParams.ToArray();
			return string.Format("SELECT * FROM {0} WHERE ({1}) ", sTable, sSelectWhere);
		}
		public static string GetSelectSQL(string sTable, string sParentTable, string sParentSelectColumn, string sChildParentCondition, ArrayList arrValues, out object[] parameters)
		{
			string sParentSelectWhere = "";
			ArrayList arrParams = new ArrayList();
			if (arrValues.Count == 0)
			{
				sParentSelectWhere = "0=1";
			}
			foreach (object oValue in arrValues)
			{
				string sParam = "@p" + arrParams.Count / 2;
				sParentSelectWhere = CStringUtils.AppendToString(sParentSelectWhere, sParentTable + "." + sParentSelectColumn + "=" + sParam, " OR ");
				arrParams.Add(sParam);
				arrParams.Add(oValue);
			}
			parameters = arrParams.ToArray();

			return string.Format("SELECT {0}.* FROM {0},{1} WHERE {2} AND ({3}) ", sTable, sParentTable, sChildParentCondition, sParentSelectWhere);
		}
		/// <summary>
		/// Markers placed in targetValues to tell CopyTable how to fill a target column; any other
		/// object there is written as a literal value.
		/// </summary>
		public enum CopyColumn
		{
			FromSourceByName,
			FromSourceByOrdial,
			FromSourceByNameToString,
			FromSourceByOrdialToString
		}

		/// <summary>
		/// targetValues needs one entry per target column ordinal. {FromSourceByName, 0,
		/// FromSourceByOrdialToString} fills column 0 from the same-named source column, column 1
		/// with the literal 0, and column 2 with the text of source column 2. A boxed 0 never
		/// Equals an enum marker, so it stays a literal. A null entry throws on Equals, so use
		/// DBNull.Value for a null literal.
		/// </summary>
		public static void CopyTable(DataTable dtSource, DataTable dtTarget, object[] targetValues)
		{
			foreach (DataRow sourceRow in dtSource.Rows)
			{
				DataRow targetRow = dtTarget.NewRow();
				foreach (DataColumn dc in dtTarget.Columns)
				{
					if (!ProtectColumn(dc))
					{
						if (targetValues[dc.Ordinal].Equals(CopyColumn.FromSourceByName))
							targetRow[dc] = sourceRow[dc.ColumnName];
						else if (targetValues[dc.Ordinal].Equals(CopyColumn.FromSourceByNameToString))
							targetRow[dc] = sourceRow[dc.ColumnName].ToString();
						else if (targetValues[dc.Ordinal].Equals(CopyColumn.FromSourceByOrdial))
							targetRow[dc] = sourceRow[dc.Ordinal];
						else if (targetValues[dc.Ordinal].Equals(CopyColumn.FromSourceByOrdialToString))
							targetRow[dc] = sourceRow[dc.Ordinal].ToString();
						else
							targetRow[dc] = targetValues[dc.Ordinal];
					}
				}
				// Rows.Add checks the table's constraints and leaves the row in the Added state.
				dtTarget.Rows.Add(targetRow);
			}
		}

		/// <summary>
		/// Same column rules, applied only to the source rows matching sRowFilter.
		/// </summary>
		public static void CopyTable(DataTable dtSource, DataTable dtTarget, string sRowFilter, object[] targetValues)
		{
			DataRow[] drs = dtSource.Select(sRowFilter);
			foreach (DataRow sourceRow in drs)
			{
				DataRow targetRow = dtTarget.NewRow();
				foreach (DataColumn dc in dtTarget.Columns)
				{
					if (!ProtectColumn(dc))
					{
						if (targetValues[dc.Ordinal].Equals(CopyColumn.FromSourceByName))
							targetRow[dc] = sourceRow[dc.ColumnName];
						else if (targetValues[dc.Ordinal].Equals(CopyColumn.FromSourceByNameToString))
							targetRow[dc] = sourceRow[dc.ColumnName].ToString();
						else if (targetValues[dc.Ordinal].Equals(CopyColumn.FromSourceByOrdial))
							targetRow[dc] = sourceRow[dc.Ordinal];
						else if (targetValues[dc.Ordinal].Equals(CopyColumn.FromSourceByOrdialToString))
							targetRow[dc] = sourceRow[dc.Ordinal].ToString();
						else
							targetRow[dc] = targetValues[dc.Ordinal];
					}
				}
				dtTarget.Rows.Add(targetRow);
			}
		}

		/// <summary>
		/// oKey is a reused key buffer: the caller fills every other key part, and slot
		/// nKeyOrdialInPrimaryKey is overwritten per target row. With source key (Group, EmpId),
		/// oKey {7, null} and ordinal 1, each target row's EmpId finds source row (7, EmpId). The
		/// buffer is left holding the last row's key, and unmatched target rows are untouched.
		/// </summary>
		public static void CopyRelatedColumn(DataTable dtSource, DataTable dtTarget, string sSourceCol, string sTargetCol, object[] oKey, int nKeyOrdialInPrimaryKey, string sKeyCol)
		{
			foreach (DataRow rw in dtTarget.Rows)
			{
				oKey[ nKeyOrdialInPrimaryKey ] = rw[sKeyCol];
				DataRow rwSource = dtSource.Rows.Find(oKey);
				if(rwSource != null)
				{
					rw[sTargetCol] = rwSource[ sSourceCol ];
				}
			}
		}
		/// <summary>
		/// Also writes oValue2IfExists into sValueIfExistsCol, but only for target rows that found
		/// a source row.
		/// </summary>
		public static void CopyRelatedColumn(DataTable dtSource, DataTable dtTarget, string sSourceCol, string sTargetCol, object[] oKey, int nKeyOrdialInPrimaryKey, string sKeyCol, string sValueIfExistsCol, object oValue2IfExists)
		{
			foreach (DataRow rw in dtTarget.Rows)
			{
				oKey[ nKeyOrdialInPrimaryKey ] = rw[sKeyCol];
				DataRow rwSource = dtSource.Rows.Find(oKey);
				if(rwSource != null)
				{
					rw[sTargetCol] = rwSource[ sSourceCol ];
					rw[sValueIfExistsCol] = oValue2IfExists;
				}
			}
		}
		/// <summary>
		/// Starts at the first column.
		/// </summary>
		public static string RowToString(DataRow rw, string sSeperator)
		{
			return RowToString(rw, sSeperator, 0);
		}
		/// <summary>
		/// The separator follows every value, the last one included, so (1, "A") with "," gives
		/// "1,A,". DBNull prints as empty text; "NULL" appears only for a null reference.
		/// </summary>
		public static string RowToString(DataRow rw, string sSeperator, byte nStartIdx)
		{
			if (rw == null)
				return "";
			StringBuilder str = new StringBuilder();
			for(int i = nStartIdx; i < rw.ItemArray.Length; i++)
			{
				if (rw.ItemArray[i] != null)
					str.Append(rw.ItemArray[i].ToString());
				else
					str.Append("NULL");
				str.Append(sSeperator);
			}
			return str.ToString();
		}
		/// <summary>
		/// Byte indexes name up to three columns to leave out. Passing an index past the last
		/// column, such as 255, excludes fewer.
		/// </summary>
		public static string RowToString(DataRow rw, string sSeperator, byte nExcl1, byte nExcl2, byte nExcl3)
		{
			if (rw == null)
				return "";
			StringBuilder str = new StringBuilder();
			for(byte i = 0; i < rw.ItemArray.Length; i++)
			{
				if (i!=nExcl1 && i!=nExcl2 && i!=nExcl3)
				{
					if (rw.ItemArray[i] != null)
						str.Append(rw.ItemArray[i].ToString());
					else
						str.Append("NULL");
					str.Append(sSeperator);
				}
			}
			return str.ToString();
		}

		/// <summary>
		/// Decides deletion from the value column's content, not from a flag column.
		/// </summary>
		public static bool SyncronizeRows(DataTable dtSyncSource, DataTable dtSyncTarget, 
			string sValueCol, object[] oTargetKey, int nTargetKeySyncOrdial, string sKeyCol)
		{
			return SyncronizeRows(dtSyncSource, dtSyncTarget, sValueCol, oTargetKey, nTargetKeySyncOrdial, sKeyCol, 
				false, "");
		}
		/// <summary>
		/// Decides deletion from the sDeleteBooleanCol column.
		/// </summary>
		public static bool SyncronizeRows(DataTable dtSyncSource, DataTable dtSyncTarget, 
			string sValueCol, object[] oTargetKey, int nTargetKeySyncOrdial, string sKeyCol, string sDeleteBooleanCol)
		{
			return SyncronizeRows(dtSyncSource, dtSyncTarget, sValueCol, oTargetKey, nTargetKeySyncOrdial, sKeyCol, 
				true, sDeleteBooleanCol);
		}

		/// <summary>
		/// For each source row, fills the key buffer and finds the target row, then either deletes
		/// it, adds a new one, or updates its value. Returns true if any of these happened. The
		/// oTargetKey buffer is changed in place, as in CopyRelatedColumn.
		/// </summary>
		private static bool SyncronizeRows(DataTable dtSyncSource, DataTable dtSyncTarget, 
			string sValueCol, object[] oTargetKey, int nTargetKeySyncOrdial, string sKeyCol, bool bMayUseResolved, string sDeleteBooleanCol)
		{
			bool bTableChanges = false;
			foreach (DataRow rwSync in dtSyncSource.Rows)
			{
				oTargetKey[ nTargetKeySyncOrdial ] = rwSync[sKeyCol];
				DataRow rw = dtSyncTarget.Rows.Find(oTargetKey);
				bool bDeleteRow;
				if (bMayUseResolved)
					bDeleteRow = !CConvertUtils.ToBool(rwSync[sDeleteBooleanCol],false);
				else
					bDeleteRow = rwSync.IsNull(sValueCol) || rwSync[sValueCol].Equals(string.Empty) || rwSync[sValueCol].Equals("NoValueString");
				if (bDeleteRow)
				{
					if (rw != null)
					{ //it's deleted on the other side
						rw.Delete();
						bTableChanges = true;
					}
				}
				else
				{
					if (rw == null)
					{ //new relation, copy
						rw = dtSyncTarget.NewRow();
						// The whole key buffer, including the caller's fixed parts, becomes the
						// new row's key.
						SetKeyValue(dtSyncTarget, rw, oTargetKey);
						rw[sValueCol] = rwSync[sValueCol];
						dtSyncTarget.Rows.Add(rw);
						bTableChanges = true;
					}
					else if (!rw[sValueCol].Equals(rwSync[sValueCol]))
					{
						rw[sValueCol] = rwSync[sValueCol]; 
						bTableChanges = true;
					}
				}
			}
			return bTableChanges;
		}

		/// <summary>
		/// Merges the filters as CreateView does. Select returns an array, so deleting rows does
		/// not disturb the loop. Added rows are removed outright; other rows are marked Deleted.
		/// </summary>
		public static void DeleteRows(DataTable dt, string sRowFilter, bool bAppendDefaultFilter)
		{
			if (bAppendDefaultFilter)
			{
				if (sRowFilter.Length > 0 && dt.DefaultView.RowFilter.Length > 0)
					sRowFilter = sRowFilter + " AND (" + dt.DefaultView.RowFilter + ")";
				else
					sRowFilter += dt.DefaultView.RowFilter;
			}
			foreach (DataRow rw in dt.Select(sRowFilter))
			{
				rw.Delete();
			}
		}

		/// <summary>
		/// Builds a typed array of row-count length. typeElement must be a reference type for the
		/// final cast to object[] to succeed.
		/// </summary>
		public static object[] DataTableToArray(DataTable dtEmp, Type typeElement)
		{
			Array aEmp = Array.CreateInstance(typeElement, dtEmp.Rows.Count);
			int i = 0;
			foreach (DataRow rwEmp in dtEmp.Rows)
			{
				object oEmp = DataRowToElement(rwEmp, typeElement);
				aEmp.SetValue(oEmp, i);
				i++;
			}
			return (object[])aEmp;
		}

		/// <summary>
		/// typeElement needs a public parameterless constructor. Each non-null column sets the
		/// public property with that exact name, or else the public field. Types must match
		/// exactly, so an Int32 column cannot set a long property. Null or unmatched columns leave
		/// the member at its default.
		/// </summary>
		public static object DataRowToElement(DataRow rw, Type typeElement)
		{
			object oEmp = System.Activator.CreateInstance(typeElement); 
			foreach (DataColumn dc in rw.Table.Columns)
			{
				if (rw[dc] != DBNull.Value)
				{
					PropertyInfo propEmp = typeElement.GetProperty(dc.ColumnName);
					if (propEmp != null)
					{
						propEmp.SetValue(oEmp, rw[dc], null);
					}
					else
					{
						FieldInfo fieldInfo = typeElement.GetField(dc.ColumnName);
						if (fieldInfo != null)
						{
							fieldInfo.SetValue(oEmp, rw[dc]);
						}
					}
				}
			}
			return oEmp;
		}

		public static void AddTableToTable(DataTable dtAddTarget, DataTable dtSource, bool bAddNewKeys)
		{
			if (dtAddTarget == null || dtSource == null)
				return;
			// Both tables need exactly one key column, because rows are matched on a single key
			// value.
			if (dtAddTarget.PrimaryKey == null || dtSource.PrimaryKey == null || dtAddTarget.PrimaryKey.Length != 1 || dtSource.PrimaryKey.Length != 1)
				throw new Exception("DataTables must contain exactly 1 primarykey to be merged");
			foreach (DataColumn dc in dtSource.Columns)
			{
				// Missing columns are added with only the source name and type, without
				// constraints.
				if (!dtAddTarget.Columns.Contains(dc.ColumnName))
					dtAddTarget.Columns.Add(dc.ColumnName, dc.DataType);
			}
			foreach (DataRow rwSource in dtSource.Rows)
			{
				// Only the source key value is used for the lookup in the target's key.
				DataRow rwTarget = dtAddTarget.Rows.Find(rwSource[ dtSource.PrimaryKey[0] ]);
				if (rwTarget == null)
				{
					// When bAddNewKeys is false, source rows absent from the target are ignored.
					if (!bAddNewKeys)
						continue;
					rwTarget = dtAddTarget.NewRow();
					rwTarget[dtAddTarget.PrimaryKey[0]] = rwSource[ dtSource.PrimaryKey[0] ];
					dtAddTarget.Rows.Add(rwTarget);
				}
				foreach (DataColumn dc in dtSource.Columns)
				{
					// Every source column, key included, overwrites the same-named target column.
					rwTarget[dc.ColumnName] = rwSource[dc];
				}
			}
		}

		/// <summary>
		/// Inner join. For each first-table row, one output row is produced per matching
		/// second-table row, and unmatched rows are dropped. Output columns are all of the first
		/// table's, then the second's, with clashing names given "_Second". First (Id, Name) and
		/// second (Id, Amount) give Id, Name, Id_Second, Amount.
		/// </summary>
		public static DataTable Join(DataTable dtFirst, DataTable dtSecond, 
			DataColumn[] dcFJC, DataColumn[] dcSJC)
		{
			DataTable ret = new DataTable("Join");
			using (DataSet set = new DataSet())
			{
				DataTableCollection t = set.Tables;
				// Copies are used because a table can belong to only one DataSet; the callers'
				// tables stay unchanged.
				t.AddRange(new[] {dtFirst.Copy(), dtSecond.Copy()});

				// The relation must use columns of the copies, so each given column is mapped to
				// its copy by name.
				DataColumn[] FJC = new DataColumn[dcFJC.Length];
				for (int i = 0; i < FJC.Length; i++)
					FJC[i] = set.Tables[0].Columns[dcFJC[i].ColumnName];
				DataColumn[] SJC = new DataColumn[dcSJC.Length];
				for (int i = 0; i < SJC.Length; i++)
					SJC[i] = set.Tables[1].Columns[dcSJC[i].ColumnName];

				// Passing false creates no constraints, so the first table's join columns need not
				// be unique. Join column types must still match, or the relation throws.
				DataRelation rel = new DataRelation(string.Empty, FJC, SJC, false);
				set.Relations.Add(rel);

				for (int i = 0; i < dtFirst.Columns.Count; i++)
				{
					ret.Columns.Add(dtFirst.Columns[i].ColumnName, dtFirst.Columns[i].DataType);
				}
				for (int i = 0; i < dtSecond.Columns.Count; i++)
				{
					if (!ret.Columns.Contains(dtSecond.Columns[i].ColumnName))
						ret.Columns.Add(dtSecond.Columns[i].ColumnName, dtSecond.Columns[i].DataType);
					else
						ret.Columns.Add(dtSecond.Columns[i].ColumnName + "_Second", dtSecond.Columns[i].DataType);
				}
				// Turns off notifications, index upkeep and constraint checks until EndLoadData.
				ret.BeginLoadData();
				foreach (DataRow r1 in set.Tables[0].Rows)
				{
					DataRow[] childs = r1.GetChildRows(rel);
					if (childs != null && childs.Length > 0)
					{
						object[] v1 = r1.ItemArray;

						foreach (DataRow child in childs)
						{
							object[] v2 = child.ItemArray;
							// Values follow the output column order: first row's values, then the
							// child's.
							object[] v = new object[v1.Length + v2.Length];
							Array.Copy(v1, 0, v, 0, v1.Length);
							Array.Copy(v2, 0, v, v1.Length, v2.Length);
							// Passing true accepts changes, so every output row is Unchanged.
							ret.LoadDataRow(v, true);
						}
					}
				}
				ret.EndLoadData();
			}
			return ret;
		}

		/// <summary>
		/// Single-column form of the column-array join.
		/// </summary>
		public static DataTable Join(DataTable dtFirst, DataTable dtSecond, DataColumn dcFJC, DataColumn dcSJC)
		{
			return Join(dtFirst, dtSecond, new[] {dcFJC}, new[] {dcSJC});
		}

		/// <summary>
		/// Name form; an unknown name gives a null column and the join then throws.
		/// </summary>
		public static DataTable Join(DataTable dtFirst, DataTable dtSecond, string sFJC, string sSJC)
		{
			return Join(dtFirst, dtSecond, new[] { dtFirst.Columns[sFJC] }, new[] { dtSecond.Columns[sSJC] });
		}

		public static DataRow CreateOrphanedRowClone(DataRow rw)
		{	//Create a orphaned copy of row in case you want to execute undo after a later save
			if (rw == null)
				return null;

			// Clone copies only the schema, so the new row stays detached. CopyRowValues skips key
			// columns and protected columns, so the clone's key columns keep their defaults.
			DataTable dtTemplate = rw.Table.Clone();
			DataRow rwClone = dtTemplate.NewRow();
			CopyRowValues(rw, rwClone);
			return rwClone;
		}
	}
}

/*
 * Resolves parent chains and descendant lists over self-referencing DataTables, and merges row
 * values along such chains. The chain builders return ArrayLists of key values, with the farthest
 * ancestor first. GetFullParentChain joins a single-parent walk with the multi-parent ancestors of
 * every key on that walk. The merge methods look each key up with Rows.Find in list order, so
 * later keys override earlier ones. ReduceHierarchyRow strips values that repeat the level
 * resolved before it. Rows.Find needs a primary key on the table, and the key is composite where a
 * second key part or a key array is passed.
 */
using System;
using System.Data;
using System.Collections;

namespace RALVONO.Staff.Shared {
	public class CHierarchiResolver {

		/* Generic hierarchi functions *****************************/

		public static ArrayList GetMultiParentChain(
			DataTable dtRelation, DataColumn colKey, object oKeyValue, DataColumn colParent, bool bIncludeThis
			) {
				ArrayList arrReturn = new ArrayList();
				if ( bIncludeThis ) {
					arrReturn.Add(oKeyValue);
				}
				// Rows whose key column equals the key are its parent links, one row per parent.
				// The filter is plain text built from the key's ToString(), such as "ID=5".
				DataRow[] rows = dtRelation.Select(colKey.ColumnName + "=" + oKeyValue.ToString());
				foreach ( DataRow row in rows ) {
					oKeyValue = row[colParent];
					// The recursion has no cycle check, so a loop in the relation table recurses
					// until the stack overflows. The parent's chain comes back farthest first and is
					// turned nearest first here, so that only the reversal below orders the list.
					ArrayList arrParentChain = GetMultiParentChain(dtRelation, colKey, oKeyValue, colParent, true);
					arrParentChain.Reverse();
					arrReturn.AddRange(arrParentChain);
					CArrayUtils.RemoveDuplicates(arrReturn);
				}
				// Reversal puts the farthest ancestors first and the starting key last.
				arrReturn.Reverse();
				// Example: 5 has parent 3, 3 has parent 1, and 1 has no row. The call for 1 gives
				// [1]. For 3 it builds [3,1] and returns [1,3]. For 5 with bIncludeThis it builds
				// [5,3,1] and returns [1,3,5].
				return arrReturn;
		}

		public static ArrayList GetSingleParentChain(
			DataTable dtRelation, DataColumn colKey, object oKeyValue, DataColumn colParent
			) {
				ArrayList arrReturn = new ArrayList();
				// Walks one parent link per row. If the starting key is not found through the
				// table's primary key, the result is empty.
				DataRow row = dtRelation.Rows.Find(oKeyValue);
				while ( row != null ) {
					// A row whose key equals the int 1 ends the walk before it is added, so that
					// row is never in the result. Because Equals runs on the boxed value, a key of
					// another numeric type does not match here.
					if ( row[colKey].Equals(1) ) {
						break;
					}
					if ( row[colKey] != DBNull.Value ) {
						arrReturn.Add(row[colKey]);
					}
					// A row that is its own parent is added and then ends the walk. A parent value
					// with no row ends the walk at the next Find.
					if ( row[colKey].Equals(row[colParent]) ) {
						break;
					}
					row = dtRelation.Rows.Find(row[colParent]);
				}
				// Example: 5→3→1 adds 5 and 3, stops at 1, and returns [3,5].
				arrReturn.Reverse();
				return arrReturn;
		}

		public static ArrayList GetSingleParentChain(DataTable dtRelation, string sColKey, object oKeyValue, string sColParent) {
			return GetSingleParentChain(dtRelation, dtRelation.Columns[sColKey], oKeyValue, dtRelation.Columns[sColParent]);
		}

		public static ArrayList GetFullParentChain(
			object oKeyValue,
			DataTable dtMultiRel, DataColumn colMultiKey, DataColumn colMultiParent,
			DataTable dtSingleRel, DataColumn colSingleKey, DataColumn colSingleParent
			) {
				ArrayList arrSingle = GetSingleParentChain(dtSingleRel, colSingleKey, oKeyValue, colSingleParent);
				ArrayList arrReturn = new ArrayList();
				// The multi-parent ancestors of each single-chain key come first, without the key
				// itself. The single chain is appended after them, so ancestors stand before the
				// keys that lead to them.
				foreach ( object o in arrSingle ) {
					arrReturn.AddRange(GetMultiParentChain(dtMultiRel, colMultiKey, o, colMultiParent, false));
				}
				arrReturn.AddRange(arrSingle);
				CArrayUtils.RemoveDuplicates(arrReturn);
				return arrReturn;
		}

		public static ArrayList GetFullParentChain(
			object oKeyValue,
			DataTable dtMultiRel, string sColMultiKey, string sColMultiParent,
			DataTable dtSingleRel, string sColSingleKey, string sColSingleParent
			) {
				return GetFullParentChain(
					oKeyValue,
					dtMultiRel, dtMultiRel.Columns[sColMultiKey], dtMultiRel.Columns[sColMultiParent],
					dtSingleRel, dtSingleRel.Columns[sColSingleKey], dtSingleRel.Columns[sColSingleParent]
					);

		}		
		public static ArrayList GetChildList(object oKeyValue, DataTable dtRelation, string sKeyCol, string sParentCol, bool bIncludeThis) {
			ArrayList arrReturn = new ArrayList();
			if ( bIncludeThis ) {
				arrReturn.Add(oKeyValue);
			}
			// Children are rows whose parent column equals the key. Each child is added with its
			// own descendants right after it, which gives a depth-first order.
			DataRow[] rows = dtRelation.Select(sParentCol + "=" + oKeyValue.ToString());
			foreach ( DataRow row in rows ) {
				oKeyValue = row[sKeyCol];
				arrReturn.AddRange(GetChildList(oKeyValue, dtRelation, sKeyCol, sParentCol, true));
				CArrayUtils.RemoveDuplicates(arrReturn);
			}
			return arrReturn;
		}

		/* Tabel specifics ******************************************/

		/// <summary>
		/// Merges column values, where merged row is by default the last row in the list
		/// (or the last non null row, if bMergeNulls == false)
		/// </summary>
		public static object GetMergedValue(DataColumn colValue, ArrayList arrKeys, DataTable dt, bool bMergeNulls) {
			object oReturn = null;
			// Keys are taken in list order, so the last key with a found row wins. With
			// bMergeNulls false, a DBNull does not override. Example: keys [1,3,5] with values
			// "a", DBNull and no row for 5 give "a", or DBNull when nulls merge. If no row is
			// found, the result is null.
			foreach ( object o in arrKeys ) {
				DataRow dr = dt.Rows.Find(o);
				if ( dr != null ) {
					if ( bMergeNulls || dr[colValue] != DBNull.Value ) {
						oReturn = dr[colValue];
					}
				}
			}
			return oReturn;
		}
        
		public static DataRow GetMergedRow(ArrayList arrKeys, DataTable dt, bool bMergeNulls) {
			DataRow dr;
			// NewRow gives a row with the table's schema and defaults that is not added to dt. The
			// caller decides whether to add it.
			DataRow rwReturn = dt.NewRow();
			foreach ( object o in arrKeys ) {
				dr = dt.Rows.Find(o);
				if ( dr != null ) {
					if ( bMergeNulls ) {
						CDataUtils.CopyRowValues(dr, rwReturn, 1);
					}
					else {
						CDataUtils.CopyRowNonNullsValues(dr, rwReturn, 1);
					}
				}
			}
			return rwReturn;
		}

		/// <summary>
		/// Merges column values, where merged row is by default the last row in the list
		/// (or the last non null row, if bMergeNulls == false)
		/// </summary>
		public static object GetMergedValue(DataColumn colValue, ArrayList arrKeys, DataTable dt, object oSecondKeyPart, bool bMergeNulls) {
			object oReturn = null;
			foreach ( object o in arrKeys ) {
				// Find takes the composite key in order: hierarchy key first, then oSecondKeyPart.
				DataRow dr = dt.Rows.Find(new object[] {o, oSecondKeyPart});
				if ( dr != null ) {
					if ( bMergeNulls || dr[colValue] != DBNull.Value ) {
						oReturn = dr[colValue];
					}
				}
			}
			return oReturn;
		}
        
		public static DataRow GetMergedRow(ArrayList arrKeys, DataTable dt, object oSecondKeyPart, bool bMergeNulls) {
			DataRow dr;
			DataRow rwReturn = dt.NewRow();
			foreach ( object o in arrKeys ) {
				dr = dt.Rows.Find( new object[] {o, oSecondKeyPart});
				if ( dr != null ) {
					if ( bMergeNulls ) {
						CDataUtils.CopyRowValues(dr, rwReturn, 2);
					}
					else {
						CDataUtils.CopyRowNonNullsValues(dr, rwReturn, 2);
					}
				}
			}
			return rwReturn;
		}
        
		public static void MergeTableRows(ArrayList arrKeys, DataTable dtSource, DataRow rwResult, object oSecondKeyPart, bool bMergeNulls) {
			DataRow dr;
			foreach ( object o in arrKeys ) {
				dr = dtSource.Rows.Find( new object[] { o, oSecondKeyPart } );
				if ( dr != null ) {
					if ( bMergeNulls ) {
						CDataUtils.CopyRowValues(dr, rwResult);
					}
					else {
						CDataUtils.CopyRowNonNullsValues(dr, rwResult);
					}
				}
			}
		}
        
		/// <summary>
		/// Writes each key into oDataKey at nHierarchyIndexInKey. The caller's array is therefore
		/// changed and still holds the last key after the call. The result tells whether any row
		/// matched.
		/// </summary>
		public static bool MergeTableRows(ArrayList arrKeys, DataTable dtSource, DataRow rwResult, object[] oDataKey, int nHierarchyIndexInKey, bool bMergeNulls) {
			DataRow dr;
			bool bRowsFound = false;
			foreach ( object o in arrKeys ) {
				oDataKey[nHierarchyIndexInKey] = o;
				dr = dtSource.Rows.Find(oDataKey);
				if ( dr != null ) {
					bRowsFound = true;
					if ( bMergeNulls ) {
						CDataUtils.CopyRowValues(dr, rwResult, 1);
					}
					else {
						CDataUtils.CopyRowNonNullsValues(dr, rwResult, 1);
					}
				}
			}
			return bRowsFound;
		}
		/// <summary>
		/// Clears each checked column whose value equals the one resolved before this level. It
		/// deletes rwThis when all checked columns matched, so only the differences stay. Object
		/// Equals makes two DBNull values count as equal. With no columns given, the row is
		/// deleted.
		/// </summary>
		public static void ReduceHierarchyRow(DataRow rwResolvedBeforeThis, DataRow rwThis, params string[] sCheckCols) {
			bool bDiffs = false;
			foreach ( string s in sCheckCols ){ 
				if ( rwThis[s].Equals(rwResolvedBeforeThis[s]) ) {
					rwThis[s] = DBNull.Value;
				}
				else {
					bDiffs = true;
				}
			}
			if ( !bDiffs ) {
				rwThis.Delete();
			}
		}

		/// <summary>
		/// Every source row whose hierarchy column equals a key is copied into a new target row. A
		/// key listed twice copies its rows twice.
		/// </summary>
		public static void AddRows(ArrayList arrKeys, DataTable dtSource, DataTable dtTarget, string sHierarchyCol) {
			foreach ( object o in arrKeys ) {
				DataRow[] rows = dtSource.Select(sHierarchyCol + "=" + o.ToString());
				foreach ( DataRow row in rows ) {
					DataRow rwNew = dtTarget.NewRow();
					CDataUtils.CopyRowValues(row, rwNew, 0);
					dtTarget.Rows.Add(rwNew);
				}
			}
		}
	}
}

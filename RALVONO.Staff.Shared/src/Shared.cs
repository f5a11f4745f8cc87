using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace RALVONO.Staff.Shared
{
    /// <summary>
    /// Transfers persistvalues from objecttree to datatable and vice versa
    /// </summary>
    public class CPersistTransfer
    {

        /// <summary>
        /// Transfers values from IPersistElements to a datatable with two columns KeyCol and ValueCol
        /// </summary>
        /// <param name="elements">Array of recursive objecttree elements with persistvalues to be transferred</param>
        /// <param name="findKey">2-element array with possible predefined journalkey for use in Find method - if second element is null</param>
        /// <param name="nKeyIdxInKey">index in fintKey array, where the (sKeyprefixelement + ValueLabel.Label) should be inserted</param>
        /// <param name="dcKey">Dataocolumn for keys</param>
        /// <param name="dcValue">Datacolumn for values</param>
        /// <param name="drDefaultOnNewRow">If a row already exists it is not overwritten, otherwise the values are copied from this defaultrow</param>
        public static void TransferValuesToDataTable(IPersistElement[] elements, DataTable dt, object[] findKey, int nKeyIdxInKey, DataColumn dcKey, DataColumn dcValue, DataRow drDefaultOnNewRow) {
            // Writes the element values as key/value rows; an empty value deletes its row instead
            // of storing an empty string.
            foreach (IPersistElement element in elements) {
                foreach (ValueLabel vl in element.PersistValues) {
                    // findKey is reused and changed in place; the other slots must already hold
                    // the rest of the primary key.
                    findKey[nKeyIdxInKey] = element.KeyPrefix + vl.Label;
                    DataRow dr = dt.Rows.Find(findKey);
                    // A null Value throws here, since ToString is called on it.
                    if (vl.Value.ToString().Equals(string.Empty)) { // if new value is "empty" then delete any existing values
                        if (dr != null) {
                            dr.Delete();
                        }
                    }
                    else {
                        if (dr == null) {
                            dr = dt.NewRow();
                            // Copies from column 0 on, so the default row must match dt's layout;
                            // the key and value columns are set afterwards.
                            CDataUtils.CopyRowValues(drDefaultOnNewRow, dr, 0);
                                        
                            dr[dcKey] = element.KeyPrefix + vl.Label;
                            dt.Rows.Add(dr);
                        }

                        // Only changed values are written, so unchanged rows keep their row state
                        // and do not show up as modified.
                        if ((!dr[dcValue].ToString().Equals(vl.Value.ToString()))) {
                            dr[dcValue] = vl.Value.ToString();
                        }
                    }
                }
            }
        }

        
        /// <summary>
        /// Transfers values from a datatable with two columns KeyCol and ValueCol to IPersistElements
        /// </summary>
        /// 
        /// <param name="elements"> recursive objecttree elements with persistvalues to be transferred</param>
        /// <param name="findKey">2-element array with possible predefined journalkey for use in Find method - if second element is null</param>
        /// <param name="nKeyIdx">index in fintKey array, where the (sKeyprefixelement + ValueLabel.Label) should be inserted</param>
        /// <param name="dcValue">Datacolumn from where to get values</param>
        /// <param name="vln">Determines what to put in ValueLabel if value does not exist in dt</param>

        public static void TransferValuesToObjects(IPersistElement[] elements, DataTable dt, object[] findKey, int nKeyIdx, DataColumn dcValue, ValueIfNotExist vln) {
            // A missing row leaves the value untouched unless vln is StringEmpty.
            foreach (IPersistElement element in elements) {
                ValueLabel[] values = element.PersistValues;
                foreach (ValueLabel vl in values) {
                    findKey[nKeyIdx] = element.KeyPrefix + vl.Label;
                    DataRow dr = dt.Rows.Find(findKey);
                    if (dr == null) {
                        if (vln == ValueIfNotExist.StringEmpty) {
                            vl.Value = string.Empty;
                        }           
                    }
                    else {
                        vl.Value = dr[dcValue].ToString();
                    }
                }
                // Assigning the array back lets PersistValues setters pick up edits made to the
                // returned values.
                element.PersistValues = values;
            }
        }
        
        /// <summary>
        /// Transfers values from a hashtable to IPersistElements
        /// </summary>
        /// 
        /// <param name="elements"> recursive objecttree elements with persistvalues to be transferred</param>
        /// <param name="htValues">Hashtable where keys are (IPersistElement.KeyPrefix + ValueLabel.Label)
        /// and values the value to be used in ValueLabel</param>        
        /// <param name="vln">Determines what to put in ValueLabel if value does not exist in htValues</param>
        public static void TransferValuesToObjects(IPersistElement[] elements, Hashtable htValues, ValueIfNotExist vln) {
            foreach (IPersistElement element in elements) {
                ValueLabel[] values = element.PersistValues;
                string sKey;
                object oTmp;
                foreach (ValueLabel vl in values) {
                    sKey = element.KeyPrefix + vl.Label;
                    oTmp = htValues[sKey];
                    // A key mapped to null counts as missing.
                    if (oTmp == null) {
                        if (vln == ValueIfNotExist.StringEmpty) {
                            vl.Value = string.Empty;
                        }           
                    }
                    else {
                        vl.Value = oTmp.ToString();
                    }
                }
                element.PersistValues = values;
            }
        }
    }

    /// <summary>
    /// Translates Datatable rows with two fields (key,value) to an arry of ValueLabels
    /// </summary>
    public class ValueLabel : IComparer, IComparable {
        private object _value;
        private string _label;
        public string Label {
            get { return _label; }
            set { _label = value; }
        }
        public object Value {
            get { return _value; }
            set { _value = value; }
        }

        public static ValueLabel[] MakeArray(ArrayList arrList) {
            ValueLabel[] vls = new ValueLabel[arrList.Count];
            arrList.CopyTo(vls);
            return vls;
        }

        public ValueLabel(object oValue, string sLabel) {
            this.Value = oValue;
            this.Label = sLabel;
        }
        public ValueLabel(object oValue) {
            this.Value = oValue;
            // oValue must not be null.
            this.Label = oValue.ToString();
        }




        public static List<ValueLabel> MakeList(DataTable dt, string sRowFilter, bool bAppendDefaultFilter, string sValueCol, string sLabelCol) {
            if (bAppendDefaultFilter) {
                // Both filters joined with AND. Example: "A=1" and "B=2" give "(A=1) AND (B=2)";
                // if one is empty the other is used alone.
                if (sRowFilter.Length > 0 && dt.DefaultView.RowFilter.Length > 0) {
                    sRowFilter = "(" + sRowFilter + ") AND (" + dt.DefaultView.RowFilter + ")";
                }
                else {
                    sRowFilter += dt.DefaultView.RowFilter;
                }
            }
            // Follows the default view's sort, so the list order matches what a bound view shows.
            DataRow[] rows = dt.Select(sRowFilter, dt.DefaultView.Sort);
            List<ValueLabel> retVal = new List<ValueLabel>(rows.Length);
            for (int i = 0; i < rows.Length; i++) {
                retVal.Add(new ValueLabel(rows[i][sValueCol], rows[i][sLabelCol].ToString()));
            }
            return retVal; 
            
        }

        public static List<ValueLabel> MakeList(ValueLabel[] vls) {
            List<ValueLabel> lst = new List<ValueLabel>(vls.Length);
            lst.AddRange(vls);
            return lst; 

        }

        public static ValueLabel[] MakeArray(params object[] oItems) {
            // Takes items as value, label pairs; an odd trailing item is ignored.
            ValueLabel[] vls = new ValueLabel[oItems.Length / 2];
            for (int i = 0; i < oItems.Length - 1; i += 2) {
                vls[i / 2] = new ValueLabel(oItems[i], oItems[i + 1].ToString());
            }

            return vls;

        }

        public static ValueLabel[] MakeArray(DataTable dt, string sRowFilter, bool bAppendDefaultFilter, string sValueCol, string sLabelCol) {
            if (bAppendDefaultFilter) {
                if (sRowFilter.Length > 0 && dt.DefaultView.RowFilter.Length > 0) {
                    sRowFilter = "(" + sRowFilter + ") AND (" + dt.DefaultView.RowFilter + ")";
                }
                else {
                    sRowFilter += dt.DefaultView.RowFilter;
                }
            }
            DataRow[] rows = dt.Select(sRowFilter, dt.DefaultView.Sort);
            ValueLabel[] vls = new ValueLabel[rows.Length];
            for (int i = 0; i < rows.Length; i++) {
                vls[i] = new ValueLabel(rows[i][sValueCol], rows[i][sLabelCol].ToString());
            }

            return vls;
        }
        /// <summary>
        /// Makes an array of valuelabels from an array of integers. maximum 40 items - to avoid 
        /// dropdown lists exceeding the size of the screen
        /// </summary>
        public static ValueLabel[] MakeArray(int nFirstInteger, int nLastInteger) {
            // The range excludes nLastInteger. Example: 3 and 6 give 3, 4, 5; equal or reversed
            // bounds give an empty array.
            if (nLastInteger <= nFirstInteger) {
                return new ValueLabel[0];
            }

            // Caps the result at 40 items, counted from nFirstInteger.
            if (nLastInteger > nFirstInteger + 40) {
                nLastInteger = nFirstInteger + 40;
            }

            ValueLabel[] vls = new ValueLabel[nLastInteger - nFirstInteger];
            for (int i = 0; i < nLastInteger - nFirstInteger; i++) {
                vls[i] = new ValueLabel(nFirstInteger + i);
            }
            return vls;
        }

        /// <summary>
        /// Transforms an arry of Xitems (eg Type = object) to a label/value array where labels are autmatically
        /// determined from the value by using its ToString() method
        /// </summary>
        public static ValueLabel[] MakeArrayAutoLabel(params object[] oItems) {
            ValueLabel[] vls = new ValueLabel[oItems.Length];
            for (int i = 0; i < oItems.Length; i++) {
                vls[i] = new ValueLabel(oItems[i], oItems[i].ToString());
            }
            return vls;
        }

        public static ValueLabel[] Combine(ValueLabel[] vls1, ValueLabel[] vls2) {
            ValueLabel[] total = new ValueLabel[vls1.Length + vls2.Length];
            vls1.CopyTo(total, 0);
            vls2.CopyTo(total, vls1.Length);
            return total;
        }
 


/// <summary>
        /// Returns value for a specified label;
        /// </summary>
        public static object FindValueByLabel(string sLabel, ValueLabel[] vls) {
            foreach (ValueLabel vl in vls) {
                if (vl.Label.Equals(sLabel)) {
                    return vl.Value;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns label for a specified value;
        /// </summary>
        public static string FindLabelByValue(object oValue, ValueLabel[] vls) {
            foreach (ValueLabel vl in vls) {
                // Null values are skipped here, while RemoveArrayElement throws on them.
                if (vl._value != null && vl._value.Equals(oValue)) {
                    return vl.Label;
                }
            }
            // Not found returns an empty string, not null.
            return "";
        }
        /// <summary>
        /// Could be used as datasource for datagrid columns
        /// </summary>
        public static string[] GetLabelArray(ValueLabel[] vls) {
            string[] arr = new string[vls.Length];
            for (int i = 0; i < vls.Length; i++) {
                arr[i] = vls[i].Label;
            }
            return arr;
        }
        public static object[] GetValueArray(ValueLabel[] vls) {
            object[] arr = new object[vls.Length];
            for (int i = 0; i < vls.Length; i++) {
                arr[i] = vls[i].Value;
            }
            return arr;
        }

        public static ValueLabel[] AddItem(ValueLabel vlNew, ValueLabel[] vls) {
            if (vls == null) {
                return new ValueLabel[1] { vlNew };
            }
            ValueLabel[] vlAll = new ValueLabel[vls.Length + 1];
            vls.CopyTo(vlAll, 0);
            vlAll[vls.Length] = vlNew;
            return vlAll;
        }
        public static ValueLabel[] RemoveArrayElement(object oRemoveValue, ValueLabel[] arr) {
            if (arr == null || arr.Length == 0) {
                return arr;
            }
            List<ValueLabel> lst = new List<ValueLabel>();
            foreach (ValueLabel vl in arr) {
                // Removes every item with an equal value, not just the first.
                if (!vl.Value.Equals(oRemoveValue)) {
                    lst.Add((vl));
                }
            }
            ValueLabel[] vlNew = new ValueLabel[lst.Count];
            lst.CopyTo(vlNew);
            return vlNew;
        }
        public override bool Equals(object obj) {
            // Throws if this instance's Value or Label is null.
            return (obj is ValueLabel && Value.Equals((obj as ValueLabel).Value) && Label.Equals((obj as ValueLabel).Label));
        }
        public override int GetHashCode() {
            return _value.GetHashCode() ^ _label.GetHashCode();
        }
        public override string ToString() {
            return _label.ToString();
        }
        public int Compare(object x, object y) { 
            // Orders the arguments themselves, so for ValueLabel items it compares by value
            // through CompareTo.
            return (x as IComparable).CompareTo(y);
        }

        public int CompareTo(object obj) {
            if (!(obj is ValueLabel)) {
                // Objects that are not ValueLabels compare as equal rather than throwing.
                return 0;
            }
            return (_value as IComparable).CompareTo((obj as ValueLabel).Value);
        }
    }
}

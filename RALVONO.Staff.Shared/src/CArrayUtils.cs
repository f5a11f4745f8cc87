/*
 * Static helpers for non-generic collections and System.Array: building small lists, dropping
 * duplicates, joining and splitting delimited strings, finding and sorting elements by a named
 * property through reflection, and producing grown, shrunk, combined or deep-copied arrays. No
 * state is shared; every method works only on its arguments. Array-changing methods never resize
 * in place. They return a new array, or hand back an input instance on the null, empty or
 * not-found paths, so callers must always use the return value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Reflection;
using System.Data;

namespace RALVONO.Staff.Shared
{
    /// <summary>
    /// Summary description for CArrayUtils.
    /// </summary>
    public class CArrayUtils
    {
        /// <summary>
        /// Returns a list holding only nFirstElement, with room reserved for nCapacity items so
        /// later Adds up to that count do not reallocate.
        /// </summary>
        public static List<int> MakeIntList(int nFirstElement, int nCapacity)
        {
            List<int> lst = new List<int>(nCapacity);
            lst.Add(nFirstElement);
            return lst;
        }

        public static void RemoveDuplicates(ArrayList arr)
        {
            // Walks from the end so a RemoveAt never shifts an index that is still to be visited.
            // Index 0 is skipped because the first element is always its own first occurrence.
            // Example: [a, b, a, c, b] becomes [a, b, c], keeping the earliest copy of each value
            // as decided by Equals.
            for (int i = arr.Count - 1; i > 0; i--)
            {
                if (arr.IndexOf(arr[i],0) != i)
                    arr.RemoveAt(i);

            }
        }

        /// <summary>
        /// Same backward scan as the ArrayList overload, but for any IList.
        /// </summary>
        public static void RemoveDuplicates(IList col)
        {
            for (int i = col.Count - 1; i > 0; i--)
            {
                if (col.IndexOf(col[i]) != i)
                    col.RemoveAt(i);

            }
        }

        public static string ArrayToString(IList arr, char cSeperator, bool bRemoveEndSeperator)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < arr.Count; i++)
            {
                sb.Append(arr[i].ToString());
                // The separator follows every element except the last when bRemoveEndSeperator is
                // true. Example: [1, 2, 3] with ';' gives "1;2;3", or "1;2;3;" when the flag is
                // false. An empty list gives "".
                if (i < arr.Count - 1 || !bRemoveEndSeperator)
                {
                    sb.Append(cSeperator);
                }
            }
            return sb.ToString();
        }

        public static ArrayList StringToArray(string sSource, char cSeperator)
        {
            // Split keeps empty pieces, so "a,,b" gives three entries, the middle one "". The
            // elements stay strings.
            string[] sarr = sSource.Split(cSeperator);
            ArrayList arr = new ArrayList(sarr.Length);
            arr.AddRange(sarr);
            return arr;
        }

        public static ArrayList StringToIntArray(string sSource, char cSeperator)
        {
            // An empty source gives an empty list rather than one empty piece, because Split("")
            // would return a single "".
            if (sSource.Length == 0)
                return new ArrayList(0);

            ArrayList arr = CArrayUtils.StringToArray(sSource, cSeperator);
            for (int i = 0; i < arr.Count; i++)
            {
                // Each piece is replaced in place by its Int32 value. An empty or non-numeric
                // piece, as in "1,,2", makes Convert.ToInt32 throw.
                arr[i] = Convert.ToInt32(arr[i]);
            }
            return arr;
        }

        public static Array RemoveArrayElement(object oRemove, Array arr,
            Type type, bool bThrowExceptionOnNotFound)
        {
            for (int i
                = 0; i < arr.Length; i++)
            {
                // Only the first element equal to oRemove is dropped. Example: removing 20 from
                // [10, 20, 30] finds i = 1, copies [10], then copies 3 - 1 - 1 = 1 element (30)
                // into index 1, giving [10, 30].
                if (arr.GetValue(i).Equals(oRemove))
                {
                    Array arrNew = Array.CreateInstance(type, arr.Length - 1);
                    Array.Copy(arr, 0, arrNew, 0, i);
                    Array.Copy(arr, i + 1, arrNew, i, arr.Length - i - 1);
                    return arrNew;
                }
            }


            if (bThrowExceptionOnNotFound)
            {
                throw new StaffExceptionInternal("Ukendt Element forsøgt fjernet fra liste.");
            }
            else
            {
                // When nothing matched and no exception is wanted, the same array instance comes
                // back unchanged.
                return arr;
            }
        }


        public static void SortArrayByProperty(bool bHighestFirst, Array arr, String sSortByProperty)
        {
            // Ordering is left entirely to CPropertyComparer, which receives the direction flag
            // and the property name.
            Array.Sort(arr, 0, arr.Length, new CPropertyComparer(bHighestFirst, sSortByProperty));
        }

        public static void SortArrayByProperty(bool bHighestFirst, ArrayList arr, String sSortByProperty)
        {
            arr.Sort(new CPropertyComparer(bHighestFirst, sSortByProperty));
        }

        public static Object FindElementByProperty(ArrayList arr, Object oSearchVal, String sProperty)
        {
            foreach (Object oElement in arr)
            {
                // The property is looked up on each element's runtime type, so mixed element types
                // are allowed. Elements that lack the property are skipped.
                PropertyInfo prop = oElement.GetType().GetProperty(sProperty);
                if (prop != null)
                {
                    // Equals on boxed values also compares type, so a property of type int never
                    // matches a search value passed as a long or a string. The first match wins,
                    // and null comes back when nothing matches.
                    if (prop.GetValue(oElement, null).Equals(oSearchVal))
                        return oElement;
                }
            }

            return null;
        }

        public static Object FindElementByProperty(Array arr, Object oSearchVal, String sProperty)
        {
            foreach (Object oElement in arr)
            {
                PropertyInfo prop = oElement.GetType().GetProperty(sProperty);
                if (prop != null)
                {
                    if (prop.GetValue(oElement, null).Equals(oSearchVal))
                        return oElement;
                }
            }

            return null;
        }

        public static Array DeepCopy(Array arr)
        {
            // Clone gives a shallow copy with the same element type and length. The loop then
            // replaces every slot with its own deep copy.
            Array arrNew = arr.Clone() as Array;

            for (int i = 0; i < arr.Length; i++)
            {
                IDeepCopyable dc = arr.GetValue(i) as IDeepCopyable;
                // Every element must implement IDeepCopyable. The first one that does not aborts
                // the whole copy with an exception.
                if (dc == null)
                    throw new StaffExceptionInternal("Objekt " + arr.GetValue(i).ToString() + " er ikke IDeepCopyable");

                arrNew.SetValue(dc.DeepCopy(), i);
            }

            return arrNew;
        }

        public static Array Combine(Array arr1, Array arr2)
        {
            // When one side is null the other is returned as-is, with no copy made.
            if (arr1 == null)
                return arr2;

            if (arr2 == null)
                return arr1;

            Type tp;
            // The result's element type is the runtime type of the first element found, not the
            // declared type of either array. For example, an object[] whose first item is a string
            // yields a string[], and CopyTo then throws if a later element is not a string. When
            // both arrays are empty the result is null.
            if (arr1.Length > 0)
            {
                tp = arr1.GetValue(0).GetType();
            }
            else  if (arr2.Length > 0)
            {
                tp = arr2.GetValue(0).GetType();
            }
            else
            {
                return null;
            }
            
            Array arr = Array.CreateInstance(tp, arr1.Length + arr2.Length);
            arr1.CopyTo(arr, 0);
            arr2.CopyTo(arr, arr1.Length);

            return arr;

        }

        public static Array AddElement(Array arr, Object oElement)
        {
            // The new array's element type is the runtime type of oElement.
            return AddElement(arr, oElement.GetType(), oElement);
        }

        public static Array AddElement(Array arr, Type tpArrayElement, Object oElement)
        {
            // A null element leaves the array untouched and returns the same instance.
            if (oElement == null)
                return arr;

            if (arr != null)
            {
                // A new array one slot longer is always built, with the old elements first and
                // oElement last. A null arr gives a one-element array.
                Array arrNew = Array.CreateInstance(tpArrayElement, arr.Length + 1);
                arr.CopyTo(arrNew, 0);
                arrNew.SetValue(oElement, arr.Length);
                return arrNew;
            }
            else
            {
                Array arrNew = Array.CreateInstance(tpArrayElement, 1);
                arrNew.SetValue(oElement, 0);
                return arrNew;
            }
        }

        public static List<T> CopyArray<T>(ArrayList arr)
        {
            List<T> lst = new List<T>();
            if (arr != null)
            {
                // The foreach casts every item to T, so any item of another type throws
                // InvalidCastException. A null ArrayList gives an empty list.
                foreach (T o in arr)
                {
                    lst.Add(o);
                }
            }
            return lst;
        }
        public static void FillElements<T>(List<T> lst, int nNewCnt, T value)
        {
            // Only pads up to nNewCnt and never shrinks a longer list. Every added slot holds the
            // same value, which means the same instance when T is a reference type.
            while (lst.Count < nNewCnt)
            {
                lst.Add(value);
            }
        }

        public static ArrayList MakeArray(object oObj)
        {
            ArrayList arr = new ArrayList();
            arr.Add(oObj);
            return arr;
        }
        public static void FillElements(Array arr, Object oVal)
        {
            // Indices run from 0 to GetLength - 1 in each dimension, with the first dimension
            // outermost. Ranks above 3 throw.
            switch (arr.Rank)
            {
                case 1:
                    for (int i = 0; i < arr.GetLength(0); i++)
                    {
                        arr.SetValue(oVal, i);
                    }
                    break;
                case 2:
                    for (int y = 0; y < arr.GetLength(0); y++)
                    {
                        for (int x = 0; x < arr.GetLength(1); x++)
                        {
                            arr.SetValue(oVal, y, x);
                        }
                    }
                    break;
                case 3:
                    for (int z = 0; z < arr.GetLength(0); z++)
                    {
                        for (int y = 0; y < arr.GetLength(1); y++)
                        {
                            for (int x = 0; x < arr.GetLength(2); x++)
                            {
                                arr.SetValue(oVal, z, y, x);
                            }
                        }
                    }
                    break;
                default:
                    throw new Exception("Fill elements only implemented for ranks 1..3");
            }
        }

        public static List<int> MakeIntList(DataRow[] rws, string sColumn)
        {
            List<int> arr = new List<int>();
            foreach (DataRow rw in rws)
            {
                // The unboxing cast needs each cell to hold a boxed Int32. DBNull or any other
                // numeric type throws InvalidCastException.
                arr.Add((int)rw[sColumn]);
            }
            return arr;
        }
    }
}

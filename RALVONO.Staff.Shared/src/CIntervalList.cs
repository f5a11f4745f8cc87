/*
 * Maps sorted keys to values so that each value holds from its key up to the next key. Lookups
 * scan linearly for the greatest key not above the query. SetItem keeps the list normalised by
 * merging neighbours with equal values, so two points share a value exactly when they fall under
 * the same key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace RALVONO.Staff.Shared
{
    /// <summary>
    /// This is an intervalliste where each value ranges up until the next key.
    /// Example: A CIntervalList contains these values:
    ///          Key: 8, Value: White
    ///          Key: 20, Value: Red
    ///          Key: 24, Value: Green
    ///          Key: 50, Value: White
    /// When value in the interval 8-20 (incl. 8, not 20) the colour is White.
    /// When value in the interval 20-24 the colour is Red, and so on.
    /// </summary>
    [DebuggerStepThrough()]
    public class CIntervalList : System.Collections.SortedList
    {
        public CIntervalList() : base()
        {
        }

        /// <summary>
        /// Returns True if there is an other key between oFromKey and oToKey, exclusive oFromKey and oToKey
        /// </summary>
        public bool IsAnyIntervalInside(IComparable oFromKey, IComparable oToKey)
        {
            if (Count == 0)
                return false;
            // -1 for a bound below the first key; the key at i2 lies inside unless it is oToKey.
            object oKey1 = GetKeyAt(oFromKey);
            object oKey2 = GetKeyAt(oToKey);
            int i1 = oKey1 == null ? -1 : IndexOfKey(oKey1);
            int i2 = oKey2 == null ? -1 : IndexOfKey(oKey2);
            // With keys 8,20,24,50: for 10..30 the indices are 0 and 2, so key 20 lies between and
            // the result is true. For 10..20 the indices are 0 and 1 and oToKey equals key 20, so
            // the result is false. For 10..22 key 20 lies strictly inside, so the result is true.
            if (i1 < i2 - 1 || i1 < i2 && oToKey.CompareTo(oKey2) != 0)
                return true;
            return false;
        }

        /// <summary>
        /// Returns True if the value is the same during the whole interval, oFromKey and oToKey is inclusive in the interval test
        /// </summary>
        public bool IsSameValueDuringInterval(IComparable oFromKey, IComparable oToKey)
        {
            if (Count == 0)
                return true;
            // Equal governing keys mean both bounds fall in one interval. For example, 10 and 19
            // both map to key 8, but 20 maps to its own key.
            return CUtils.SafeEquals(GetKeyAt(oFromKey), GetKeyAt(oToKey));
        }

        public void SetItem(IComparable oFromKey, IComparable oToKey, object oValue)
        {
            // The value currently in force at oToKey is captured as its own key before oFromKey is
            // written. If the order were reversed, a short range such as 22..23 would read the new
            // value back. Example: with 8 White, 20 Red, 24 Green, 50 White, calling
            // SetItem(22,30,Blue) yields 8 White, 20 Red, 22 Blue, 30 Green, 50 White.
            this[oToKey] = GetValueAt(oToKey);
            this[oFromKey] = oValue;
            int i1 = IndexOfKey(oFromKey);
            int i2 = IndexOfKey(oToKey);
            // Removes only the keys strictly between the two bounds. When the bounds are adjacent
            // the loop does nothing.
            for (int i = i2 - 1; i > i1; i--)
                RemoveAt(i);
            // Walks backwards and drops the later key of any equal neighbours, including two
            // nulls, so indices not yet visited stay valid.
            for (int i = Count - 2; i >= 0; i--)
            {
                object o1 = GetByIndex(i);
                object o2 = GetByIndex(i + 1);
                if (o1 == null)
                {
                    if (o2 == null)
                        RemoveAt(i + 1);
                }
                else
                {
                    if (o1.Equals(o2))
                        RemoveAt(i + 1);
                }
            }
        }

        public void SetItem(IComparable oFromKey, object oValue)
        {
            this[oFromKey] = oValue;
            int i1 = IndexOfKey(oFromKey);
            // Drops every later key, so the new value extends without an upper bound.
            for (int i = Count - 1; i > i1; i--)
                RemoveAt(i);
        }

        public object GetValueAt(IComparable oKey)
        {
            // Stays null when oKey lies below the first key or the list is empty. Otherwise it
            // returns the value of the greatest key not above oKey; for example, 22 gives Red.
            object oResult = null;
            foreach (System.Collections.DictionaryEntry oItem in this)
            {
                if (oKey.CompareTo(oItem.Key) == 0)
                    return oItem.Value;
                if (oKey.CompareTo(oItem.Key) < 0)
                    return oResult;
                oResult = oItem.Value;
            }
            return oResult;
        }

        public object GetKeyAt(IComparable oKey)
        {
            object oResult = null;
            foreach (System.Collections.DictionaryEntry oItem in this)
            {
                if (oKey.CompareTo(oItem.Key) == 0)
                    return oItem.Key;
                if (oKey.CompareTo(oItem.Key) < 0)
                    return oResult;
                oResult = oItem.Key;
            }
            return oResult;
        }

        public void RemoveAllFromKey(IComparable oFromKey)
        {
            object oKey = GetKeyAt(oFromKey);
            // Keeps the key whose interval contains oFromKey and removes all later keys, so that
            // value then runs on indefinitely. A bound below the first key gives -1 and clears
            // everything.
            int i = oKey == null ? -1 : IndexOfKey(oKey);
            for (int i2 = Count - 1; i2 > i; i2--)
                RemoveAt(i2);
        }

        public object GetFirstItem()
        {
            if (Count == 0)
                return null;
            return GetByIndex(0);
        }

        public object GetLastItem()
        {
            if (Count == 0)
                return null;
            return GetByIndex(Count - 1);
        }

        public object GetLastKey()
        {
            if (Count == 0)
                return null;
            return GetKey(Count - 1);
        }
    }
}

/*
 * Orders objects by the value of a named property that is read through reflection. A generic and a
 * non-generic form share the same logic. Values that are not IComparable, including nulls, compare
 * as equal. bHighestFirst reverses the order.
 */
using System;
using System.Reflection;

namespace RALVONO.Staff.Shared
{
    public class CPropertyComparer<T> : System.Collections.Generic.IComparer<T>
    {
        private string _sProperty;
        private bool _bHighestFirst;

        public CPropertyComparer(bool bHighestFirst, string sProperty)
        {
            _sProperty = sProperty;
            _bHighestFirst = bHighestFirst;
        }

        #region IComparer<T> Members

        public int Compare(T x, T y)
        {
            // The property is looked up on x's runtime type and then read from both arguments.
            PropertyInfo pi = x.GetType().GetProperty(_sProperty);
            object ox = pi.GetValue(x, null);
            object oy = pi.GetValue(y, null);
            if (!(ox is IComparable) || !(oy is IComparable))
                return 0;
            if (_bHighestFirst)
                return -((IComparable)ox).CompareTo(oy);
            return ((IComparable)ox).CompareTo(oy);
        }

        #endregion
    }

    public class CPropertyComparer : System.Collections.IComparer
    {
        private string _sProperty;
        private bool _bHighestFirst;

        public CPropertyComparer(bool bHighestFirst, string sProperty)
        {
            _sProperty = sProperty;
            _bHighestFirst = bHighestFirst;
        }


        public int Compare(object x, object y)
        {
            // Looks up the property on x's runtime type and reads it from y too, mirroring the
            // generic comparer.
            PropertyInfo pi = x.GetType().GetProperty(_sProperty);
            object ox = pi.GetValue(x, null);
            object oy = pi.GetValue(y, null);
            if (!(ox is IComparable) || !(oy is IComparable))
                return 0;
            if (_bHighestFirst)
                return -((IComparable)ox).CompareTo(oy);
            return ((IComparable)ox).CompareTo(oy);
        }
    }
}

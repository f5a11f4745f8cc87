/*
 * Holds two objects as one value for keys and sorting. The untyped pair is equal only when both
 * members are equal but orders by Object1 alone, so two pairs can compare as 0 yet be unequal. The
 * generic pair is read-only and defines == and Equals by member equality.
 */
using System;
using System.Collections;

namespace RALVONO.Staff.Shared {

	public class CObjectPair : IComparer, IComparable {
		private object _ob1;
		private object _ob2;

		public object Object1 {
			get {
				return _ob1;
			}
			set {
				_ob1 = value;
			}
		}

		public object Object2 {
			get {
				return _ob2;
			}
			set {
				_ob2 = value;
			}
		}

		public CObjectPair(object ob1, object ob2) {
			this._ob1 = ob1;
			this._ob2 = ob2;
		}

		public override bool Equals(object obj) {
			// Calls Equals on this pair's own members, so both must be non-null; GetHashCode XORs
			// the same two members to stay consistent with it.
			return (obj is CObjectPair && _ob1.Equals((obj as CObjectPair).Object1) && _ob2.Equals((obj as CObjectPair).Object2));
		}

		public override int GetHashCode() {
			return _ob1.GetHashCode() ^ _ob2.GetHashCode();
		}

		#region IComparable Members
		/// <summary>
		/// Ignores the instance: x must implement IComparable, so sorting pairs with any pair as
		/// comparer orders them by Object1.
		/// </summary>
		public int Compare(object x, object y) {
			return (x as IComparable).CompareTo(y);
		}

		public int CompareTo(object obj) {
			// Object1 must implement IComparable and obj must be a CObjectPair, otherwise this
			// call throws.
			return (_ob1 as IComparable).CompareTo(((CObjectPair)obj).Object1);
		}
		#endregion
	}

	public class CObjectPair<T1, T2> {
		private T1 _ob1;
		private T2 _ob2;

		public T1 Object1 {
			get {
				return _ob1;
			}
		}

		public T2 Object2 {
			get {
				return _ob2;
			}
		}

		public CObjectPair(T1 ob1, T2 ob2) {
			this._ob1 = ob1;
			this._ob2 = ob2;
		}

		public override bool Equals(object obj) {
			// Delegates to ==, which returns early for the same instance or a null before
			// comparing members with Equals.
			return obj is CObjectPair<T1, T2> && this == obj as CObjectPair<T1,T2>;
		}

		public override int GetHashCode() {
			return _ob1.GetHashCode() ^ _ob2.GetHashCode();
		}

        public static bool operator == (CObjectPair<T1, T2> a, CObjectPair<T1, T2> b) {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a._ob1.Equals(b._ob1) && a._ob2.Equals(b._ob2);
        }

        public static bool operator != (CObjectPair<T1, T2> a, CObjectPair<T1, T2> b) {
			return !(a == b);
		}
	}
}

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
			return (obj is CObjectPair && _ob1.Equals((obj as CObjectPair).Object1) && _ob2.Equals((obj as CObjectPair).Object2));
		}

		public override int GetHashCode() {
			return _ob1.GetHashCode() ^ _ob2.GetHashCode();
		}

		#region IComparable Members
		public int Compare(object x, object y) {
			return (x as IComparable).CompareTo(y);
		}

		public int CompareTo(object obj) {
			return (_ob1 as IComparable).CompareTo(obj);
		}
		#endregion
	}
}

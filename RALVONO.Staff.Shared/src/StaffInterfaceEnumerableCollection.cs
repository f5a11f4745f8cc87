using System.Collections.Generic;

namespace RALVONO.Staff.Shared
{
	/// <summary>
	/// Adds the non-generic ICollection members (Count, CopyTo, SyncRoot) to generic enumeration.
	/// </summary>
	public interface IEnumerableCollection<T> : IEnumerable<T>, System.Collections.ICollection
	{
		bool Contains(T item);
	}

	/// <summary>
	/// A node of a tree holding a T.
	/// </summary>
	public interface INode<T>
	{
	}

	public interface IEnumerableCollectionPair<T>
	{
		/// <summary>
		/// Nodes and Values are exposed as two separate collections.
		/// </summary>
		IEnumerableCollection<INode<T>> Nodes { get; }
		IEnumerableCollection<T> Values { get; }
	}
}

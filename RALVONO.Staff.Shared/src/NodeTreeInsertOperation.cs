/*
 * Tree insert positions with explicit values 0 to 3, so reordering the members keeps their values.
 */
namespace RALVONO.Staff.Shared
{
	public enum NodeTreeInsertOperation
	{
		Previous		= 0,
		Next			= 1,
		Child			= 2,
		Tree			= 3
	}
}

/*
 * Contract for items that expose a read-only integer ID.
 */
namespace RALVONO.Staff.Shared
{
	public interface IItemWithID
	{
		int ID { get; }
	}
}

/*
 * Contract for returning a deep copy as an untyped object that callers must cast.
 */
namespace RALVONO.Staff.Shared
{
	public interface IDeepCopy
	{
		object CreateDeepCopy();
	}
}

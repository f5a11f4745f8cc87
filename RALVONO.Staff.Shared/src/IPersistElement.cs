/*
 * Contract for elements whose values are read and replaced as a ValueLabel array under a read-only
 * key prefix.
 */
namespace RALVONO.Staff.Shared
{
	public interface IPersistElement
	{
		ValueLabel[] PersistValues { get; set; }
		string KeyPrefix { get; }
	}
}

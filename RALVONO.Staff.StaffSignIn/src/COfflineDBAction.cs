/*
 * Declares an empty public class with no members or behaviour.
 */
namespace RALVONO.Staff.StaffSignIn
{
	public class COfflineDBAction
	{
	}
}

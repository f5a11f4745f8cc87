/*
 * Declares an empty public class with no members or behaviour.
 */
using System.Runtime.Serialization.Json;

namespace RALVONO.Staff.StaffSignIn
{
	public class COfflineContainer
	{
	}
}

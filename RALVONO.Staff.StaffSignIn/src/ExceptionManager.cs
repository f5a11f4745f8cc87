/*
 * Exposes a static Publish method whose body takes no action.
 */
using System;

namespace RALVONO.Staff.StaffSignIn
{
	public class ExceptionManager
	{
		public static void Publish(Exception ex)
		{
		}

		public ExceptionManager()
		{
		}
	}
}

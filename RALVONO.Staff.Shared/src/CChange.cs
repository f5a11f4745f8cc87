namespace RALVONO.Staff.Shared
{
	/// <summary>
	/// Kinds of change committed to the server.
	/// </summary>
	public class CChange
	{
		public enum Type
		{
			SignInCounter = 1,
		}
	}
}

namespace RALVONO.Staff.Shared
{
	/// <summary>
	/// A run of whole days from Begin; Key is the packed date of its first day.
	/// </summary>
	public class CInterval
	{
		public CDT Begin;
		public int Days;

		public CInterval(CDT cdtBegin, int nDays)
		{
			Begin = cdtBegin;
			Days = nDays;
		}

		public int Key
		{
			get { return Begin.PackedDate; }
		}

		public CInterval Clone()
		{
			return new CInterval(Begin, Days);
		}
	}
}

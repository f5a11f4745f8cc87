/*
 * Pairs an integer Value with the interval returned by calling Clone on the given interval.
 */
namespace RALVONO.Staff.Shared
{
    public class CIntervalInt
    {
        public CInterval Interval;
        public int Value;

        public CIntervalInt(CInterval iv, int nValue)
        {
            Interval = iv.Clone();
            Value = nValue;
        }
    }
}

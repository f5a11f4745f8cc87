/*
 * Small enums for fingerprint match mode, color-sign style and status. Only ColorSignType starts
 * at 0, so a default value of the other two names no member.
 */
namespace RALVONO.Staff.Shared
{
	public enum FingerprintMatchType
	{
		None = 1,
		Infragistics = 4,
		SecuGen = 5,
	}
	public enum ColorSignType
	{
		RedBlackGreen = 0,
		RedGreen,
		RedIfNeg,
		RedIfNotANumber,
		RedIfNegOrNotANumber,
		GreenYellowRedCompare,
		BlackRedCompare
	}
	public enum StatusType
	{
		None = 1,
		Warning = 4,
	}
}

/*
 * Text element kinds numbered 1 to 5 without gaps.
 */
namespace RALVONO.Staff.Shared
{
	public enum TextElement
	{
		CustomCodeText = 1,
		UseCpr,
		UseLine,
		CellProperties,
		OutColumn
	}
}

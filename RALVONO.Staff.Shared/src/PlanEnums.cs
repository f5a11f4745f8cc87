/*
 * Enums for plan flag display style and plan modification base; both start at 1, so 0 is unnamed.
 */
namespace RALVONO.Staff.Shared
{
	public enum PlanFlagDisplayType
	{
		None = 1,
		Color,
		Text,
		Icon,
		Hatch,
	}
	public enum ModifyPlanBase
	{
		SourcePlan = 1,
		ComparePlan,
	}
}

/*
 * Enums for row date and plan conditions, run order, special logic and start conditions. Every
 * enum here starts at 1, so a zero-initialized field of any of them holds a value that names no
 * member.
 */
namespace RALVONO.Staff.Shared
{
	public enum RowDateConditionCondition
	{
		None = 1,
		Any,
		EmployedDuringPeriod,
		TerminatedInPeriod,
		EmployedOrTerminatedInPeriod,
		InsideContinuousEmployment,
		PeriodInContinuousEmployment,
		ContinuousEmploymentTooShort,
		ContinuousEmploymentLongEnough,
		EmployedOnStaffActiveDate,
		EmployedNotOnStaffActiveDate,
		NotEmployedDuringPeriod,
		EmployedOnDateOfContinuous,
		TerminatedOnDateOfContinuous
	}
	/// <summary>
	/// The three IncludeExclude enums in this file share the values None 1, Include 2 and Exclude
	/// 3, so a cast between them keeps the member.
	/// </summary>
	public enum RowDateConditionIncludeExclude
	{
		None = 1,
		Include,
		Exclude
	}
	public enum RowPlanConditionCondition
	{
		None = 1,
		EveryMonthInPeriodInclPeriodOpen,
		PlannedDayInEveryMonthInPeriod,
		NotPlannedDayInEveryMonthInPeriod,
		EmploySomeMonthsInPeriod,
		EmployNoneOfTheMonthsInPeriod
	}
	public enum RowPlanConditionCondition2
	{
		None = 1,
		EmployedMonths,
		NotEmployedMonths
	}
	public enum RowPlanConditionIncludeExclude
	{
		None = 1,
		Include,
		Exclude
	}
	public enum RowPlanConditionIncludeExclude2
	{
		None = 1,
		Include,
		Exclude
	}
	public enum RunType
	{
		Primary = 1,
		Secondary,
		Tertiary
	}
	public enum SpecialLogic
	{
		None = 1,
		ContiguousPeriodsPlantype,
		ContiguousPeriodsSick,
		PlantypeInstance,
		SickInstance,
		ExtraPayCategory_SplitWP_SplitDay,
		ExtraPayCategory_SplitWP,
		ExtraPayCategory_SplitDay,
		SplitDay,
		HrsAccountElement
	}
	/// <summary>
	/// Its values 1, 5 and 6 are the same as those of ExportElementPeriodEndConditionType; 2 to 4
	/// name no member.
	/// </summary>
	public enum StartCondition
	{
		None = 1,
		ElementsGreaterThanZero = 5,
		ElementsLessThanZero
	}
}

/*
 * Integer-backed enums for the options used across scheduling, pay export, rounding,
 * notifications, permissions and logging. Many enums start at 1 or jump to 4 or higher, so 0 and
 * some values in between have no member; default(T) of such an enum fails Enum.IsDefined, and
 * ToString prints it as a number. CalculateRuleFlag and ExchangePlanFlag carry Flags and are
 * combined bitwise; the rest hold single values. A member without an initializer takes the
 * previous value plus one, so inserting or reordering members shifts every later value.
 */
using System;

namespace RALVONO.Staff.Shared
{
	public enum BreakUnit
	{
		Minutes = 0,
		Quarters,
	}

	/// <summary>
	/// NotUsed, FictPlans and ForecastPlans take 0, 1 and 2; NorweganSalesPlans is set to 8, so 3
	/// to 7 name no member.
	/// </summary>
	public enum SourceType
	{
		NotUsed = 0,
		FictPlans,
		ForecastPlans,
		NorweganSalesPlans = 8,
	}

	public enum StatusMessageLocation
	{
		Nothing = 0,
		MainWindow,
		ApproveControl,
		ScheduleControl,
	}

	/// <summary>
	/// None comes last here with value 3, unlike most enums in this file, where None is 1.
	/// </summary>
	public enum ConstOrVariable
	{
		Constant = 1,
		Variable,
		None,
	}

	/// <summary>
	/// Each member is a distinct bit of a 16-bit short, so options combine with |; OnlyWeekDays |
	/// ZeroOnSick gives 2 + 16 = 18, and (flags &amp; OnlyWorkDays) != 0 tests one option.
	/// HasFlag(None) is always true, because None is 0.
	/// </summary>
	[System.Flags]
	public enum CalculateRuleFlag : short
	{
		None					= 0,
		ZeroNorm6And7			= 1,
		OnlyWeekDays			= 2,
		OnlyWorkDays			= 4,
		OnlyNormedDays			= 8,
		ZeroOnSick				= 16,
		UseDatabase				= 32,
	}

	/// <summary>
	/// Starts at SafeString = 1 and counts up without gaps, so PayType is 24.
	/// </summary>
	public enum ExtractParamType
	{
		SafeString = 1,
		Int,
		Decimal,
		Date,
		WorkPlaceNH,		// Non-hierarchic work places
		WorkPlaceH,			// Hierarchic work places
		Employee,
		PlanStatus,
		User,
		CommaValues,
		CommaQuotedValues,
		MonthDates,
		YearDates,
		WeekDates,
		NoYes,
		CustomSelect,
		EmpGroup,
		PlanFlag,
		WorkFunction,
		PlanType,
		SickType,
		WorkPlaceSetting,
		EmpType,
        PayType,
	}

	/// <summary>
	/// Every member has an explicit value from 1 to 12, so moving lines does not change any value.
	/// </summary>
	public enum OvertimePayType
	{
		None = 1,
		FullHK = 2,
		HalfHK = 3,
		FullNNFButcher = 4,
		HalfNNFButcher = 5,
		FullNNFBaker = 6,
		HalfNNFBaker = 7,
		FullDEA_3FService = 8,
		HalfDEA_3FService = 9,
		// From February 2008.
		ElevDEA_3fService = 10,
		Vottrup1 = 11,
		PostDk = 12,
	}

	/// <summary>
	/// None is 1, then File 3, Email 4 and SMS 5; 2 names no member.
	/// </summary>
	public enum NotificationTargetType
	{
		None = 1,
		File = 3,
		Email = 4,
		SMS = 5,
	}

	public enum NotificationTriggerType
	{
		None = 1,
		PlanChange = 4,
		ReleasePlans = 5,
		ReleasePlansWeb = 6,
		Message = 7,
		RequestAvailable = 8,
	}

	/// <summary>
	/// There is no None member: values run 4 to 6, then 10, then 15 to 21 (Date through
	/// NoPayApprove).
	/// </summary>
	public enum AutoNotificationType
	{
		Birthday = 4,
		Birthday18 = 5,
		BirthdayMod10 = 6,
		SickDayInRow = 10,
		Date = 15,
		MonthDay,
		NoScheduleDay,
		SeniorityDays,
		NoPlanned,
		NoRelease,
		NoPayApprove,
	}

	public enum CustomerContactState
	{
		Any = 1,
		NotSelected,
		Selected,
	}

	/// <summary>
	/// After None = 1, the members come in triples of Off, Up and Down per unit: hour 2–4, half
	/// hour 5–7, quarter 8–10.
	/// </summary>
	public enum HrsRounding
	{
		None    = 1,
		RoundHourOff,
		RoundHourUp,
		RoundHourDown,
		RoundHalfHourOff,
		RoundHalfHourUp,
		RoundHalfHourDown,
		RoundQuarterOff,
		RoundQuarterUp,
		RoundQuarterDown,
	}

	/// <summary>
	/// The 15- and 30-minute groups run Off, Up, Down (2–4, 5–7), but the 60-minute group runs Off,
	/// Down, Up (10–12), so an offset within a group does not mean the same direction in every
	/// group; Up is 16.
	/// </summary>
	public enum MinutesRounding
	{
		None		= 1,
		Round15Off,
		Round15Up,
		Round15Down,
		Round30Off,
		Round30Up,
		Round30Down,
		Round15Off6Up,
		Round15Off10Up,
		Round60Off,
		Round60Down,
		Round60Up,
		Round15OffMinus60,
		Round15Off4Up,
		Round15Off12Up,
		Up,
	}

	/// <summary>
	/// Every value is explicit; 2, 3, 7, 13 and 23 name no member.
	/// </summary>
	public enum PayExportType
	{
		None = 1,
		Lessor = 4,
		Multidata = 5,
		SBEnghave = 6,
		Simple = 8,
		FGroup = 9,
		Proloen = 10,
		C5 = 11,
		LessorPM = 12,
		LessorLovbjerg = 14,
		Dataloen = 15,
		Axapta = 16,
		Generic = 17,
		Pbj = 18,
		Agda = 19,
		MultiloenErhverv = 20,
		Loenservice = 21,
		AxaptaDA = 22,
		Aspect4 = 24,
		DagrofaPbj = 25
	}

	/// <summary>
	/// The values are 1, 2 and 4, but without Flags a combination such as 3 prints as a number.
	/// </summary>
	public enum LockProtection
	{
		DontOverwrite = 1,
		OverwriteUnlocked,
		OverwriteAll = 4,
	}

	public enum AssignGroupType
	{
		SinglePlan = 1,
		WeekGroup,
		EmpGroup,
	}

	public enum AssignPeriodType
	{
		GeneralRolling = 1,
		GeneralMonthly,
		SpecificWeek,
	}
	public enum NormTypeOnCorrection
	{
		AsTypeNorm = 1,
		AsNormPlanned,
		AsNormPerformed,
		AsGenerelPreAssigned,
	}
	/// <summary>
	/// OBSOLETE_Set keeps value 3, and SetAssign is 4.
	/// </summary>
	public enum AssignScheduleType
	{
		Employee = 1,
		Group = 2,
		OBSOLETE_Set = 3,
		SetAssign = 4,
	}

	public enum CompareStatusOrder
	{
		Planned = 1,
		Perfomed,
		PerfomdThenPlanned,
	}

	/// <summary>
	/// Month is 4 and Week is 5; 0 to 3 name no member.
	/// </summary>
	public enum NormBase
	{
		Month = 4,
		Week,
	}

	/// <summary>
	/// No and Yes equal Convert.ToInt32(false) and Convert.ToInt32(true), so
	/// (NoYes)Convert.ToInt32(b) maps a bool.
	/// </summary>
	public enum NoYes
	{
		No = 0,
		Yes = 1,
	}

	/// <summary>
	/// No and Yes share the values 0 and 1 with NoYes; ForFunctionners is 2.
	/// </summary>
	public enum ExtraPayOnSickOpt
	{
		No = 0,
		Yes,
		ForFunctionners,
	}

	public enum HrsOrDays
	{
		Hours = 1,
		Days = 2,
	}

	public enum EmpGroupType
	{
		None		= 1,
		SMSGroup	= 4,
	}

	public enum AssignPlanGrouping
	{
		None = 1,
		PlanFlag,
		WorkFunction,
		WorkPlace,
	}

	public enum DayLabelOpenOption
	{
		OpenAsNormal = 1,
		Closed,
		Custom,
	}

	public enum DayLabelRelation
	{
		SameWeek = 1,
		WeekBefore,
		WeekAfter,
		Weeks2Before,
		Weeks2After,
	}

	/// <summary>
	/// None, HolidayFull and HolidaySpecial have the same values (1, 4, 6) as in DayLabelType, so a
	/// cast between the two keeps them; All (2) and AllHolidays (3) exist only here, and 5 is
	/// unnamed in both.
	/// </summary>
	public enum DayLabelState
	{
		None = 1,
		All,
		AllHolidays,
		HolidayFull = 4,
		HolidaySpecial = 6,
	}

	public enum DayLabelType
	{
		None = 1,
		HolidayFull = 4,
		HolidaySpecial = 6,
	}

	/// <summary>
	/// False and True are 0 and 1, as in NoYes; Any adds a third value, 2.
	/// </summary>
	public enum BooleanAny
	{
		False = 0,
		True = 1,
		Any = 2,
	}

	/// <summary>
	/// DefaultNew is set to 3, the value it would take anyway.
	/// </summary>
	public enum Child
	{
		None = 1,
		All,
		DefaultNew = 3,
	}

	public enum OperatorCodeAssignType
	{
		Manual = 1,
		AvailCodes,
	}

	public enum EmpCodeAssignType
	{
		Manual = 1,
		AvailCodes,
		FGroup,
	}

	public enum EmpColorOption
	{
		NoColor = 1,
		EmpColor = 4,
		WorkFunctionColor,
		EmpThenWorkFunctionColor,
		WorkFunctionThenEmp,
	}

	/// <summary>
	/// NotScheduled is 1 and NotReleased 2, then UpToDate jumps to 9.
	/// </summary>
	public enum EmployeeScheduleStatus
	{
		NotScheduled				= 1,
		NotReleased,
		UpToDate = 9,
	}

	/// <summary>
	/// Each Idx member is its plain counterpart plus 4, e.g. IdxName (6) = Name (2) + 4; None is 0,
	/// so default(EmployeeSort) is None.
	/// </summary>
	public enum EmployeeSort
	{
		None						= 0,
		LabelResolved,
		Name,
		EmpID,
		EmpCode,
		IdxLabelResolved,
		IdxName,
        IdxEmpID,
        IdxEmpCode,
	}

	public enum EmployeeExportSpecialType
	{
		None						= 1,
		HPTerklesen					= 4,
	}

	//From ClientConfig Project
	public enum ClientConfigElement
	{
		CustomerID					= 0,
		CustomerLabel,
		ExpireDate,
	}

	/// <summary>
	/// Values run from Ok = 4 to InvalidRequest = 9; 0 to 3 name no member.
	/// </summary>
	public enum LoginResponse
	{
		Ok							= 4,
		UnknownUser,
		UnknownCode,
		BlockedUserNow,
		BlockedUserPrevious,
		InvalidRequest,
	}

	/// <summary>
	/// Starts at 0 and counts up without gaps to InternalPass2 = 16.
	/// </summary>
	public enum ConfigElement
	{
		DataVersion					= 0,
		SupportEmail,
		RequiredClientVersion,
		PatchNotesUrl, 
		OfflineTime,
		FGIServer,
		FGIUser,
		FGIPass,
		FGICmd,
		FGIConnect,
		CommandTimeout,
		SMSOrderText,
		SMSInfoUrl,
		GammaBaseDate,
		GammaDate,
		InternalPass,
		InternalPass2,
	}

	public enum PlanApproveStatus
	{
		NotApproved					= 1,
		ApprovedModified,
		ApprovedUnModified,
	}

	public enum PlanApproveType
	{
		SignIn						= 1,
		Pay,
	}

	public enum MessageStatus
	{
		Error						= 1,
		Warning,
		Info,
		Question,
		Working,
	}

	public enum EmailReportOptions
	{
		FullReportTo1 = 4,
		ReportToEachEmployee,
	}

	/// <summary>
	/// AlwaysDeny is 1 and AlwaysAllow 2, then UpdateData = 4 counts up to Logs = 32; 3 names no
	/// member.
	/// </summary>
	public enum PermissionReq
	{
		AlwaysDeny					= 1,
		AlwaysAllow,
		UpdateData					= 4,
		DoScheduling,
		SignInApprove,
		PayApprove,
		ViewPayData,
		LockUnlock,
		Functions,
		Planset,
		Qualifications,
		Users,
		WorkPlaceSettings,
		Calendar,
		PaySettings,
		Occupations,
		Contracts,
		PayExportTypes,
		PlanapproveSettings,
		EmpTypes,
		EmpTypeHoliday,
		EmpTypePlantypes,
		EmpTypeBudgets,
		EmpTypeExport,
		Login,
		PayExport,
		EmpGroups,
		SMS,
		Menus,
		ReleasePlans,
		Logs
	}

	/// <summary>
	/// Runs from None = 1 to LoginFail = 18 without gaps.
	/// </summary>
	public enum LogType
	{
		None						= 1,
		Login,
		Logout,
		HireEmp,
		FireEmp,
		ArchiveEmp,
		EmploymentChange,
		EmpMove,
		Schedule,
		Approve,
		Export,
		EmpDataChange,
		ExecuteView,
		EmailReport,
		DataExport,
		DataImport,
		SignInClientStatusChange,
		LoginFail
	}

	public enum ExchangeType
	{
		Exported					= 1,
		Imported,
	}

	public enum ExistingDataAction
	{
		Keep						= 4,
		Overwrite,
		Add,
	}

	/// <summary>
	/// All (3) is Exported | Imported, so (flags &amp; All) == All holds only when both bits are
	/// set.
	/// </summary>
	[System.Flags]
	public enum ExchangePlanFlag : short
	{
		None						= 0,
		Exported					= 1,
		Imported					= 2,
		All							= 3,
	}

	/// <summary>
	/// After Any = 1, each age threshold has an Under member at an even value and an AtLeast member
	/// at the next odd one, from Under18 2 / AtLeast18 3 to Under25 8 / AtLeast25 9.
	/// </summary>
	public enum AgeRequirement
	{
		Any							= 1,
		Under18,
		AtLeast18,
		Under20,
		AtLeast20,
		Under21,
		AtLeast21,
		Under25,
		AtLeast25,
	}

	public enum AllocationType
	{
		Constant					= 1,
		PerHr,
		PerHrWage,
	}

	public enum AutoBreakOption
	{
		None						= 1,
		AutoWithInfo				= 4,
		AutoWithoutInfo,
	}

	public enum BaseOccupation
	{
		None						= 1,
		ParttimeSales				= 4,
		ServiceEmployee,
	}

	/// <summary>
	/// Same values as BaseOccupation (1, 4, 5), with Any in the place of None at 1.
	/// </summary>
	public enum BaseOccupationRequirement
	{
		Any							= 1,
		ParttimeSales				= 4,
		ServiceEmployee,
	}

	public enum BudgetDataType
	{
		BudgetRevenue				= 1,
		ActualRevenue,
		PayBudget,
	}

	public enum CommisionType
	{
		Single						= 0,
		Multi,
	}

	public enum ConfidentialityType
	{
		None						= 1,
		OnlyUser					= 4,
		OnlyPayUser,
	}

	public enum ContractRequirements
	{
		None						= 0,
		ISO,
	}

	public enum DemandSum
	{
		None						= 1,
		QualSum,
		WorkFunctionSum,
		TotalSum,
	}

	/// <summary>
	/// Each NonZero member is its base member plus 1: OnWorkPlans 4/5, OnNonWork 6/7, OnAll 8/9;
	/// DontShow is 1.
	/// </summary>
	public enum DisplayHrsValue
	{
		DontShow					= 1,
		OnWorkPlans					= 4,
		OnWorkPlansNonZero,
		OnNonWork,
		OnNonWorkNonZero,
		OnAll						= 8,
		OnAllNonZero,
	}

	public enum DurationRequirement
	{
		Any							= 1,
		Under1Month,
		Over1Month,
	}

	/// <summary>
	/// NoBids is 0, so a default value is NoBids.
	/// </summary>
	public enum EmpBidStatus
	{
		NoBids						= 0,
		AllowBid					= 1,
		AllowUnbid					= 2,
	}

	public enum EmpBuyType
	{
		Single						= 0,
		Multi,
	}

	public enum EmpMessageReplyOptions
	{
		NoOptions					= 1,
		Ok							= 4,
		YesNo						= 5,
		Text						= 6,
	}

	public enum EmpMessageTargetType
	{
		Workplace					= 4,
		Group,
		Employee,
		PhoneNumber,
		Email,
	}

	public enum EmpNoteType
	{
		StandardNote				= 1,
		ContractNote,
		EmpStopNote,
	}

	public enum EmpPayPlaceOverrideType
	{
		None						= 1,
		WorkplaceAfdeling			= 4,
		WorkplaceAfdeling2,
		WorkplaceDivision,
		WorkplaceFirma,
	}

	public enum EmpRehireType
	{
		None						= 1,
		RehireSame					= 4,
	}

	public enum EmpType
	{
		Default						= 1,
		Custom,
		Global,
	}

	/// <summary>
	/// Primary, Secondary and Tertiary are 1 to 3, as in RunType and ExportElementFilePart; None is
	/// 9.
	/// </summary>
	public enum EmpWorkplaceRelation
	{
		Primary						= 1,
		Secondary,
		Tertiary,
		None						= 9,
	}

	public enum EmploymentDataHelperElement
	{
		HrsWage						= 1,
		MonthWage,
	}

	public enum ExportElementAmountSumType
	{
		Zero						= 1,
		One,
		MonthWage,
		HrsWage,
		SpecPayCur_Weekday,
		SpecPayCur_Sat,
		SpecPayCur_Sun,
		Commision,
		EmpBuy,
		ExtraPayCategory
	}

	/// <summary>
	/// Zero = 1 runs to NormDeviation = 13, values 14 to 16 are skipped, and OvtPayoutOneToOne = 17
	/// counts on to PayNormSumDividedSubSickHrsNormed = 38.
	/// </summary>
	public enum ExportElementCountSumType
	{
		Zero						= 1,
		One,
		PayNormSum,
		NormSum,
		DayCnt,
		PlanCnt,
		SickDayCnt,
		OneIfTypeAppear,
		SpecPayHrs_Weekday,
		SpecPayHrs_Sat,
		SpecPayHrs_Sun,
		Driven,
		NormDeviation,
		OvtPayoutOneToOne			= 17,
		VacFreeHrsTotal,
		PayNormSumDivided,
		Commision,
		EmpBuy,
		ExtraPayCategory,
		OvtStatus2,
		OvtDiff,
		OvtStatus1,
		OvtHrsWithdraw,
		SickHrsRaw,
		SickHrsNormed,
		VacHrsTotal,
		VacHrsDivWeekNorm,
		VacFreeHrsDivWeekNorm,
		CustomSQL,
		OvtPayoutRate,
		OvtPayoutRatePlusHrs,
		CompHrs,
		AssignNorm,
		AssignDiff,
		PayNormSumDividedSubSickHrsNormed,
	}

	/// <summary>
	/// None is 1, then NormGreaterThanZero = 5 counts up to NotFilterSicktype = 40; many conditions
	/// are paired with a negated member on the next value, e.g. HasCommision 23 and NotHasCommision
	/// 24.
	/// </summary>
	public enum ExportElementDayConditionType
	{
		None						= 1,
		NormGreaterThanZero			= 5,
		NormIsZero,
		MonToFri,
		MonToSat,
		PayAdd1Checked,
		PayAdd1Unchecked,
		SickNormal,
		SickPregnancy,
		SickChronic,
		SickPlanned,
		SickPartly,
		SickPregnancyPartly,
		SickAny,
		NotSick,
		UnderEduChecked,
		UnderEduUnChecked,
		ElementInBeginMonth,
		ElementInEndMonth,
		HasCommision,
		NotHasCommision,
		HasEmpBuy,
		NotHasEmpBuy,
		SickWorkInjury,
		ExportedPlan,
		NotExportedPlan,
		SickFlexTime,
		SickChild,
		SickAnyExChild,
		IsHoliday,
		NotIsHoliday,
		HasCompValue,
		NotHasCompValue,
		HasFilterSicktypePlan,
		NotHasFilterSicktypePlan,
		FilterSicktype,
		NotFilterSicktype,
	}

	public enum ExportElementFilePart
	{
		Primary						= 1,
		Secondary,
		Tertiary,
	}

	public enum ExportElementIntervalType
	{
		RegularPayInterval			= 2,
		AltPayInterval,
	}

	/// <summary>
	/// Values run 1 to 4, then NotHiredOrFiredDuringPeriod is 7, so 5 and 6 name no member.
	/// </summary>
	public enum ExportElementPeriodConditionType
	{
		None						= 1,
		HiredDuringPeriod,
		FiredDuringPeriod,
		HiredOrFiredDuringPeriod,
		NotHiredOrFiredDuringPeriod = 7,
	}

	/// <summary>
	/// Same values as StartCondition (1, 5, 6).
	/// </summary>
	public enum ExportElementPeriodEndConditionType
	{
		None						= 1,
		ElementsGreaterThanZero		= 5,
		ElementsLessThanZero,
	}

	public enum ExportElementRateSumType
	{
		Zero						= 1,
		One,
		MonthWage,
		HrsWage,
	}

	/// <summary>
	/// Same values 1 to 10 as SpecialLogic, member for member, though the first two members are
	/// spelled Continuous here and Contiguous there.
	/// </summary>
	public enum ExportElementSpecialType
	{
		None						= 1,
		ContinuousPeriodsPlantype,
		ContinuousPeriodsSick,
		PlantypeInstance,
		SickInstance,
		ExtraPayCategory_SplitWP_SplitDay,
		ExtraPayCategory_SplitWP,
		ExtraPayCategory_SplitDay,
		SplitDay,
		HrsAccountElement,
	}

	public enum ExportFileDivision
	{
		OneFile						= 1,
		PerWorkPlace,
	}

	public enum MovedEmpPayVisibility
	{
		None						= 1,
		ShowEmpSum,
		ShowTotalSum,
		ShowAll,
	}

	public enum NormDeviationType
	{
		None						= 1,
		Employment5Days				= 4,
		PreAssigned					= 6,
		AssignNorm3F,
		HPTDeviation,
	}

	public enum PaperOrientation
	{
		Portrait					= 0,
		Landscape,
	}

	public enum PayAdd1State
	{
		Any							= 1,
		NotSelected,
		Selected,
	}

	public enum PayElementIntervalType
	{
		Day							= 4,
		Week,
		Month,
	}

	/// <summary>
	/// Values are explicit and not in ascending order; Vertical = 3 is declared last, but
	/// Enum.GetValues, which sorts by value, returns it second, after None.
	/// </summary>
	public enum PlanFlagHatch
	{
		None						= 1,
		Cross						= 7,
		Dots						= 9,
		DiagonalLight				= 21,
		DiagonalDark				= 25,
		Waves						= 39,
		Bricks						= 41,
		Vertical					= 3,
	}

	public enum PlanTypeCompValueShift
	{
		None						= 1,
		First,
		Second,
	}

	/// <summary>
	/// FullTimeEmp, PartTimeEmp and StudyHandicapEmp are 1 to 3, then Operator is 6.
	/// </summary>
	public enum SignInType
	{
		FullTimeEmp					= 1,
		PartTimeEmp,
		StudyHandicapEmp,
		Operator					= 6,
	}

	/// <summary>
	/// None is 1, then 4 and 5, then DEA_3F_ServiceFreeHalfDay is 15.
	/// </summary>
	public enum SpecialPlanType
	{
		None						= 1,
		GammaAnnualSalary			= 4,
		GammaFreeHalfDay,
		DEA_3F_ServiceFreeHalfDay	= 15,
	}

	/// <summary>
	/// NotUsed is 0 and the next member 1; the count then restarts at 4 and runs to 10, so 2 and 3
	/// name no member.
	/// </summary>
	public enum TimeRegistrationSource
	{
		NotUsed						= 0,
		SBEnghave,
		Multidata					= 4,
		FGroup,
		Multidata_Norway_Variant1,
        SBEnghave_Norway,
		Scala_Variant1,
		Multidata_Norway_Variant2,
		TSY_Variant1,
	}

	public enum VacationDemand
	{
		Constant					= 1,
		DayCount,
		EmployeeCount,
	}

	/// <summary>
	/// Runs from Create = 1 to CountClockedinEmpCPRs = 26 without gaps.
	/// </summary>
	public enum SpecType
	{
		Create						= 1,
		CreateTimereg,
		ImportFgiD1,
		Update,
		Import,
		UpdateTimeReg,
		RehireTimeReg,
		InsertWorking,
		UpdateTimeRegOvertimeInfo,
		SalaryDataUpdate,
		IsPregnant,
		RegisterUser,
		IsOguidOrGenericEdu,
		GetClientData,
		ImportTask,
		EmpNameByCprNo,
		DKKToEUR,
		DoGetStartNormInfo,
		GetStartNormInfo,
		ImportPlanForecast,
		ApproveSalaryReport,
		PlanChangeForBA,
		UpdatePlanStatus,
		Import3FTimeReg,
		ChangeTimeRegValues,
		CountClockedinEmpCPRs,
	}

	/// <summary>
	/// Normal, Ferie and Sygdom are 0 to 2, then SearchRecordID is 4; 3 names no member.
	/// </summary>
	public enum TimeRegType
	{
		Normal						= 0,
		Ferie,
		Sygdom,
		SearchRecordID				= 4,
	}

	public enum ClientFileGroup
	{
		OracleClient				= 4,
	}

	public enum DataExportType
	{
		None						= 1,
		Lovbjerg					= 4,
		Pbj,
	}

	/// <summary>
	/// Values run from Request = 4 to Abandoned = 7.
	/// </summary>
	public enum GeneralReportTaskStatus
	{
		Request						= 4,
		Processing,
		Done,
		Abandoned,
	}

	/// <summary>
	/// None is 1, then EmployeeGridColumn 4 and WeekGridColumn 5.
	/// </summary>
	public enum GridColType
	{
		None						= 1,
		EmployeeGridColumn			= 4,
		WeekGridColumn,
	}
}

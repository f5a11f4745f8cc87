/*
 * Declares the namespace's shared named constants: user levels, trace categories, view tabs, user
 * and workplace setting keys, and codes for plans, reports, pay, vacation, sickness, sign-in,
 * requests, SMS and plan flags. Most members carry explicit numbers, so their values stay fixed
 * when members are added or reordered. A member without a number takes the previous member's value
 * plus one. Only TraceCategoryFlag is marked [Flags] and combines by bitwise OR. In the others,
 * values such as WeekDayEnum.Mon2Fri = 10 are plain codes, not unions of bits. Many enums have no
 * member with value 0, so an unassigned field of such a type, which defaults to 0, matches no
 * named member.
 */
using System;

namespace RALVONO.Staff.Shared
{
	#region interface items
	/// <summary>
	/// Values rise in declaration order from Min (4) to Max (255), so a later member always has the
	/// larger number, and Max still fits in one byte.
	/// </summary>
	public enum UserLevel
	{
		Min = 0x4,
		Simple = 0xa,
		PayExporter = 0xc,
		SignInApprover = 0xd,
		Scheduler = 0xf,
		StandardUser = 0x14,
		PayUser = 0x28,
		StoreAdmin = 0x3c,
		ChainAdmin = 0x64,
		LORVARENAdmin = 0xc8,
		RALVONO = 0xfa,
		Max = 0xff
	}

	/// <summary>
	/// Each member is a distinct bit, so categories combine with OR and are tested with AND; for
	/// example DataBase | Error is 2 | 8 = 10, and All sets bits 0 to 7, which is 255.
	/// </summary>
	[Flags]
		public enum TraceCategoryFlag
	{
		/// <summary>
		/// None is 0, so a mask with no category set equals None, and Enum.HasFlag(None) returns
		/// true for any value.
		/// </summary>
		None = 0,
		Cache = 1 << 0,
		DataBase = 1 << 1,
		Calculation = 1 << 2,
		Error = 1 << 3,
		ValueChange = 1 << 4,
		Method = 1 << 5,
		UI = 1 << 6,
		Threading = 1 << 7,

		All = Cache | DataBase | Calculation | Error | ValueChange | Method | UI | Threading,
	}

	public enum ScheduleStatusViewType
	{
		Scheduled = 0,
		Released = 1,
		PayApproved = 2
	}

	/// <summary>
	/// Numbers run 1 to 13 without gaps; there is no 0, so default(TabView) is not a named tab.
	/// </summary>
	public enum TabView
	{
		EmployeeView = 1,
		WeekView = 2,
		DemandView = 3,
		MeetView = 4,
		EmpAccountView = 5,
		ExchangeView = 6,
		PayView = 7,
		ReportView = 8,
		DebugView = 9,
		SchduleStatusView = 10,
		VacationView = 11,
		PayViewWeb = 12,
		RequestView = 13
	}

	/// <summary>
	/// Keys run contiguously from 4 to 44; a repeated number would make two keys equal, so a new
	/// key needs a number not yet used.
	/// </summary>
	public enum UserSetting
	{
		UITheme = 4,
		ShowBreak = 5,
		ShowAllWorkplacesNode = 6,
		WorkPlaceRelationDelimiter = 7,
		WorkPlaceRelationView_Reports = 8,
		WorkPlaceRelationView_Exchange = 9,
		WorkPlaceRelationView_MainTree = 10,
		WorkPlaceRelationView_GroupTree = 11,
		ShowWeeksBeforeToday = 12,
		EmployeeSort = 13,
		ShowFunctions = 14,
		ShowRemark = 15,
		ShowEmployeeView = 16,
		ShowDemandView = 17,
		ShowMeetView = 18,
		ShowPayView = 19,
		ShowScheduleStatusView = 20,
		ShowExchangeView = 21,
		ShowEmpAccountView = 22,
		ShowVacationView = 23,
		ShowReportView = 24,
		ShowDataEmployee = 25,
		ShowDataDemand = 26,
		UseDragDropPlans = 27,
		ShowViewView = 28,
		OBSOLETE_GridFont = 29,
		GridFontType = 30,
		GridFontSize = 31,
		SignInShowBreak = 32,
		Language = 33,
		ShowPlanFlags = 34,
		ShowAutoNotifications = 35,
		ShowBudgetView = 36,
		ShowMissingPlans = 37,
		ShowFunctionColors = 38,
		DisplaySickText = 39,
		DisplayHrsValue = 40,
		UserNow = 41,
		EmpColorOption = 42,
		ShowRequestView = 43,
		DefaultEmpDataView = 44,
	}

	/// <summary>
	/// Keys run contiguously from 0 to 191 with each number used once, so a new key must take an
	/// unused number such as 192, or it would alias an existing key.
	/// </summary>
	public enum WorkPlaceSetting
	{
		ScheduleAnchor = 0,
		ScheduleLength = 1,
		LabelDepartment = 2,
		LabelStore = 3,
		LabelChain = 4,
		LabelConcern = 5,
		Address = 6,
		PostCode = 7,
		City = 8,
		CVR = 9,
		PhoneNumber = 10,
		CustomerNotesUrl = 11,
		BreakUnit = 12,
		ModuleSignIn = 13,
		ModulePayExport = 14,
		LessorFirma = 15,
		LessorAfdeling = 16,
		PayExportFileNameFormat = 17,
		ContractRequirements = 18,
		TimeRounding = 19,
		HrsListRequirements = 20,
		TextEncoding = 21,
		EmpCodeUniqueType = 22,
		LessorExportFileDivision = 23,
		PayExportType = 24,
		AllowPayoutAdds = 25,
		AllowPayoutAddHrs = 26,
		AllowPayoutTotals = 27,
		ShowPlanAnimations = 28,
		ExpireDate = 29,
		EmpCodeAssign = 30,
		EnablePlansets = 31,
		DemandSumType = 32,
		Res2_0 = 33,
		Res2_1 = 34,
		Res2_2 = 35,
		Res3_0 = 36,
		Res3_1 = 37,
		Res5_0 = 38,
		Res5_1 = 39,
		Res5_2 = 40,
		Res8_0 = 41,
		Res8_1 = 42,
		Res12_0 = 43,
		Res12_1 = 44,
		Res12_2 = 45,
		Res13_0 = 46,
		Res15_0 = 47,
		StartAccept = 48,
		TCool = 49,
		NMax = 50,
		MaxGenerated = 51,
		LocalSearch = 52,
		EmpCodeMin = 53,
		EmpCodeMax = 54,
		SA_FGROUP = 55,
		Commisions = 56,
		AutoWageConvert = 57,
		CheckCPR = 58,
		PayExportFileNameFormat2 = 59,
		FGILastCheck = 60,
		AutoSumBudget = 61,
		SchTransferMin = 62,
		SchTransferMax = 63,
		VacUnit = 64,
		VacFreeUnit = 65,
		SMTPHost = 66,
		Email = 67,
		UseSignInCode = 68,
		UsePaySystemCode = 69,
		UseOperatorCode = 70,
		UsePayPlaceCode = 71,
		UseIncludeInExport = 72,
		Keyword = 73,
		PayAdd1 = 74,
		LessorDivision = 75,
		PayExportReqApprove = 76,
		CustomSetting1 = 77,
		CustomSetting2 = 78,
		UseCashierRight = 79,
		UseAccessPass = 80,
		UsePensionAsHired = 81,
		DataExportType = 82,
		DataExportDestination = 83,
		DataExportFormat = 84,
		HrsPayGetVacFree = 85,
		AllowSignInSelectable = 86,
		SMSBillAccount = 87,
		BillAccount = 88,
		SMSFrom = 89,
		SMSText1 = 90,
		CommisionType = 91,
		CommisionRemark = 92,
		RequireCPR = 93,
		EmpNotesUserLevel = 94,
		OperatorCodeAssign = 95,
		PayExportFormatString = 96,
		MemoryReleaseInterval = 97,
		PerformanceTestInterval = 98,
		PerfParam1 = 99,
		PerfParam2 = 100,
		PerfParam3 = 101,
		PerfParam4 = 102,
		PerfParam5 = 103,
		SupportInfo = 104,
		EmpBuys = 105,
		EmpBuyRemark = 106,
		EmpBuyType = 107,
		MovedEmpPayVisibility = 108,
		EmpRehireType = 109,
		UseFlexJob = 110,
		NormBase = 111,
		UseOvt15_OBS = 112,
		UseOvt50_OBS = 113,
		UseOvt70_OBS = 114,
		UseOvt100_OBS = 115,
		UseOvt150_OBS = 116,
		AddExtraPayToNorm = 117,
		UseEmploymentDataHelper = 118,
		Website = 119,
		LessorAfdeling2 = 120,
		Driven = 121,
		VacHrsManual = 122,
		UseBudgetData = 123,
		PayDataInWeekView = 124,
		DADataIntegration = 125,
		DAPlanTypeService = 126,
		AllowHrsWithdraw = 127,
		LockedPayApproveInterval = 128,
		UseOvt25_OBS = 129,
		PayAdd1Value = 130,
		DisplayOccupationOnReporting = 131,
		SMSSender = 132,
		SMSUser = 133,
		SMSCode = 134,
		DisableConditions = 135,
		ColorCodePeriodNorm = 136,
		MaxWebDate = 137,
		ModuleSMS = 138,
		SetPensionAuto = 139,
		DisablePlanTypes = 140,
		DisableEmpTypeSeries = 141,
		FunctioneerLimit = 142,
		PayDataWeekSumProcedure = 143,
		SealPlanned = 144,
		AutoRemarkPlantype = 145,
		HotFixPelvilia = 146,
		UseAutoOccupations = 147,
		UseBudgetEnd = 148,
		PayExportFileNameFormat3 = 149,
		DisableSickTypes = 150,
		PayHide = 151,
		FingerprintMatchType = 152,
		CustomerMessage = 153,
		RowSums = 154,
		OvertimeRates = 155,
		PeriodAnchor = 156,
		NewYearsHrs = 157,
		InternalDayLabelSetting = 158,
		SundayOpen = 159,
		InternalFeature = 160,
		PayExportFormatStringSecondary = 161,
		LockPayrateToType = 162,
		CustomFieldText = 163,
		HatchPartly = 164,
		EmpDataChangeLog = 165,
		DateOfAssignRates = 166,
		GridColProps = 167,
		AddMiscToPension = 168,
		RemoveMaturnatyFromReport = 169,
		ShowOtherPlansOnImported = 170,
		PingServerInterval = 171,
		EmpPayPlaceOverride = 172,
		DocLink = 173,
		IdleMins = 174,
		PaySets = 175,
		AutoBreaks = 176,
		DisableSumCols = 177,
		ColorCodeWeekNorm = 178,
		EmpStopNoteReasons = 179,
		ShowSignApprovedIcon = 180,
		NotificationReplyEmail = 181,
		EmpStopOverrideLevel = 182,
		AllowEmpDataChange = 183,
		EmpDataChangeEmail = 184,
		MobileSite = 185,
		RequestPlantype = 186,
		RequestMissingPlan = 187,
		RequestExchange = 188,
		ShowSignedIn = 189,
		ShowBirthdays = 190,
		WebBrowserDefaultExternal = 191
	}

	public enum SchedulerSatSunOpt
	{
		Do = 1,
		Dont = 2,
		DontCare = 3
	}

	/// <summary>
	/// None is 1 and OvertimeAccount is 4; the unnumbered members follow it, so TotalHrs is 5,
	/// CompHrs 6 and WeekString 7.
	/// </summary>
	public enum SumType
	{
		None = 1,
		OvertimeAccount = 4,
		TotalHrs,
		CompHrs,
		WeekString
	}

	public enum SumParameterType
	{
		SelectedInterval = 1,
		/// <summary>
		/// Takes the value 2 by following SelectedInterval.
		/// </summary>
		FromBegining
	}

	#endregion

	#region DB items
	public enum PlanType
	{
		Work = 4,
		Free = 5,
		School = 6,
		Vacation = 7,
		Course = 8,
		MaternatyLeave = 9,
		VacationFree = 10,
		Careday = 11,
		WalkFree = 12,
		PaternityLeave = 13,
		ChildSick_OBS = 14,
		VacationEmpPayed = 15,
		Convension = 17,
		Exam = 18,
		Networking = 19,
		Study = 20,
		Discharged = 21,
		FreeWithHrs = 22,
		NoShow = 23,
	}

	/// <summary>
	/// Monday is 0 and Sunday 6. In System.DayOfWeek, Sunday is 0, so casting a DayOfWeek straight
	/// to WeekDay moves every day by one, for example Sunday becomes Monday.
	/// </summary>
	public enum WeekDay
	{
		Monday = 0,
		Tuesday = 1,
		Wednesday = 2,
		Thursday = 3,
		Friday = 4,
		Saturday = 5,
		Sunday = 6,
	}

	/// <summary>
	/// Single days share WeekDay's numbers 0 to 6. The group values start at 8, leaving 7 unused,
	/// and are plain codes, so Mon2Fri (10) cannot be built by OR-ing the days.
	/// </summary>
	public enum WeekDayEnum
	{
		Monday = 0,
		Tuesday = 1,
		Wednesday = 2,
		Thursday = 3,
		Friday = 4,
		Saturday = 5,
		Sunday = 6,
		All = 8,
		Mon2Thur = 9,
		Mon2Fri = 10,
		Mon2Sat = 11,
		Sat2Sun = 12,
	}

	public enum PlanStatus
	{
		None = 1,
		All = 2,
		Planned = 4,
		Performed = 5,
		SignIn = 6,
		Proposed = 7,
		ManualEdit = 8,
	}

	/// <summary>
	/// Only EmployeeList is numbered and the rest count up from it, so PayList is 2 and
	/// EmployeeAssignPeriod 13; inserting a member mid-list renumbers everything after it.
	/// </summary>
	public enum ReportType
	{
		EmployeeList = 1,
		PayList,
		WorkPlaceList,
		HoursList,
		WeekPlans,
		EmployeePlans,
		EmployeeContract,
		EmployeeData,
		EmployeeAssign,
		DayList,
		AbsentList,
		EmployeeListWorkInfo,
		EmployeeAssignPeriod,
	}

	/// <summary>
	/// No member is numbered, so each value is its position, from Type = 0 to Localize = 9, and
	/// reordering the list changes the values.
	/// </summary>
	public enum ReportDesignSettings
	{
		Type,
		LandscapeOf,
		TypeName,
		RequiresPermission,
		TotalOf,
		ForceOrientation,
		FormType,
		CanHierarchyPrint,
		EmployeeSplittable,
		Localize,
	}


	public enum ReportFormType
	{
		Contract = 2,
		EmpEndForm = 3,
	}

	public enum ScheduleProcessType
	{
		Full = 1,
		NewEmployees = 2,
		Reschedule = 3,
	}

	public enum SettingType
	{
		Automation = 4,
		UI = 5,
		Modules = 6,
		Security = 7,
		Defaults = 8,
		Technical = 9,
		CalculationRules = 10,
		View = 11,
		PlanApproval = 12,
		Scheduling = 13,
	}

	/// <summary>
	/// Text is 1, then Date 2, Color 3 and Font 4.
	/// </summary>
	public enum SettingDisplayStyle
	{
		Text = 1,
		Date,
		Color,
		Font,
	}

	/// <summary>
	/// Sat and Sun take 2 and 3 after Mon2Fri = 1; these numbers differ from PayType, where Mon2Fri
	/// is 5.
	/// </summary>
	public enum TimePay
	{
		Mon2Fri=1,
		Sat,
		Sun,
	}


	#endregion

	#region calculation items
	public enum ShowRelatedPlanOption
	{
		DontShow = 0,
		ShowPlanIfDiff = 1,
		ShowPlanIfDiffNorm = 2,
		ShowIconIfDiff = 3,
		ShowIconIfDiffNorm = 4,
		ShowPlanAlways = 5
	}

	/// <summary>
	/// None is 0, then Linear 1, Changed 2 and Quadratic 3, so default(BreakPenalty) is None.
	/// </summary>
	public enum BreakPenalty
	{
		None = 0,
		Linear,
		Changed,
		Quadratic
	}

	public enum TempState
	{
		Any = 1,
		NotSelected = 2,
		Selected = 3
	}

	public enum WeekHrsRequirement
	{
		Any = 1,
		LessThan8Hours,
		MoreOrEqualTo8Hours
	}

	public enum VacationYear
	{
		Adding = 1,
		Subtracting = 2
	}

	/// <summary>
	/// Counts up from None = 1 to EmpAccountSystem = 6.
	/// </summary>
	public enum VacationSubtractType
	{
		None = 1,
		VarMonthPay,
		VarHrsPay,
		PayPeriodPay,
		Constant,
		EmpAccountSystem
	}

	/// <summary>
	/// Done is 10, not 2, so the states are not consecutive and Applied + 1 is no member.
	/// </summary>
	public enum ReimbursementState
	{
		None = 0,
		Applied=1,
		Done=10
	}

	public enum ReimbursementSpecialCalc
	{
		None = 1,
		RelativeBelow74 = 4
	}

	/// <summary>
	/// None is 0 and the kinds run 1 to 11 without gaps, so default(SickType) is None.
	/// </summary>
	public enum SickType
	{
		None = 0,
		Normal = 1,
		Pregnancy = 2,
		Chronic = 3,
		Planned = 4,
		Partly = 5,
		PregnancyPartly = 6,
		WorkInjury = 7,
		FlexTime = 8,
		ChildSick = 9,
		Reimbursement = 10,
		DagPenge = 11,
	}

	#endregion

	#region usercontrols
	public enum SignInStatus
	{
		Unknown = 1,
		SignedIn = 2,
		OnBreak = 3,
		SignedOut = 4
	}

	/// <summary>
	/// What an action queued while offline does, stored in TOfflineActions.nActionType.
	/// </summary>
	public enum SignInOfflineActionType
	{
		SIGN_IN = 1,
		SIGN_OUT = 2,
		BREAK_START = 3,
		BREAK_END = 4
	}

	public enum SignInControlControlType
	{
		Label = 4,
		Button = 5,
		CheckBox = 6,
		Text = 7,
	}

	public enum SignInControlDisplayType
	{
		PostSignIn = 4,
		PostSignOut = 5,
		SignInSplashLabel = 6,
		SignOutSplashLabel = 7,
	}

	public enum SkilledState
	{
		Any = 1,
		NotSkilled = 2,
		Skilled = 3
	}

	/// <summary>
	/// Never is 0, so default(ZeroNormOnSickOpt) is Never.
	/// </summary>
	public enum ZeroNormOnSickOpt
	{
		Never = 0,
		Always = 1,
		ForNonFunctionners = 2
	}

	public enum PlantypeAllowOnHoliday
	{
		NotPossible = 4,
		PossibleIfOpen = 5,
		AlwaysPossible = 6,
	}

	public enum PlantypeCompOnHoliday
	{
		AlwaysZero = 4,
		AddToNormOnly = 5,
		AddToNormAndType = 6,
	}


	public enum WorkFunctionView
	{
		ByPrimary = 4,
		ByWork = 5,
		ByPrimaryOrWork = 6,
	}

	public enum StoredReportFormat
	{
		PDF = 1,
		HTML = 2,
		Excel = 3,
		Word = 4
	}
	#endregion

	#region static gets
	public enum ShowBreak
	{
		DontShow = 0,
		ShowInMinutes = 1,
		ShowInQuarters = 2
	}

	public enum VersionType
	{
		Normal = 0,
		Alfa = 1,
		Beta = 2,
		Local = 3,
		Delta = 4,
		Gamma = 5,
		LivePreRelease = 6,
		Release = 7,
		AlfaTest = 8,
		BetaTest = 9,
		GammaTest = 10,
		DeltaTest = 11,
		Debug = 12,
		AppServerTCPTest = 13,
		VERSION_STAGING = 14,
		VERSION_TEST = 15,
		VERSION_UNSPECIFIED = 16,
		/// <summary>
		/// Set to Release, so both names have the value 7 and compare equal; Enum.ToString on 7 may
		/// return either name.
		/// </summary>
		VERSION_PRODUCTION = Release
	}

	/// <summary>
	/// Only Single is numbered (0), so SinglePlusParent is 1, and the values count up to
	/// SinglePlus3Parents at 5.
	/// </summary>
	public enum WorkPlaceLabelType
	{
		Single = 0,
		SinglePlusParent,
		FullParentString,
		ToNearestStoreLevel,
		SinglePlus2Parents,
		SinglePlus3Parents
	}

	public enum ValueIfNotExist
	{
		ValueCurrent = 1,
		StringEmpty = 2
	}

	public enum PayType
	{
		Text = 4,
		Mon2Fri = 5,
		PreHol2Hol = 6,
		SatClose = 7,
		SatOpen = 8,
		SunClose = 9,
		SunOpen = 10
	}

	/// <summary>
	/// GeneralWeekAvg is 2 and MonthBasedWeekAvg 3, following OneWeekDay = 1.
	/// </summary>
	public enum WeekNormCalc
	{
		OneWeekDay = 1,
		GeneralWeekAvg,
		MonthBasedWeekAvg
	}

	public enum UnitType
	{
		Time = 1,
		Currency = 2,
	}

	public enum RequestType
	{
		ExchangeRequest = 4,
		MissingPlanOffer = 5,
		PlantypeRequest = 6,
	}

	public enum RequestStatus
	{
		OpenForBids = 4,
		AwaitingApproval = 5,
		Denied = 6,
		Deleted = 7,
		Expired = 8,
		Approved = 9,
	}

	/// <summary>
	/// Numbers skip 5: Bid is 4 and Approved is 6, so the statuses are not consecutive.
	/// </summary>
	public enum RequestBidStatus
	{
		Bid = 4,
		Approved = 6,
		Denied = 7,
		Deleted = 8,
	}

	public enum SMSSenderType
	{
		None = 1,
		CPSMS_LORVAREN = 4,
		CPSMS_Custom = 5,
		EGSMS = 6,
	}

	public enum SMSContentType
	{
		DayPlan = 4,
		WeekendPlan = 5,
		NextWeekPlan = 6,
		Custom = 7
	}

	public enum SMSScheduleTimeType
	{
		DiffTime = 1,
		WeeklyTime = 2,
	}

	/// <summary>
	/// Numbers jump between groups: 4 and 5, then 11 to 14, then 21 and 22, then 31. Members
	/// therefore cannot be stepped through by adding one.
	/// </summary>
	public enum SMSDiffTimeType
	{
		Minutes15 = 4,
		Minutes30 = 5,
		Hours1 = 11,
		Hours2 = 12,
		Hours3 = 13,
		Hours5 = 14,
		Days1 = 21,
		Days2 = 22,
		Weeks1 = 31,
	}

	public enum SMSEmpSelectType
	{
		SingleEmployee = 4,
		EmployeeGroup = 5,
		WorkPlace = 6,
	}

	public enum QualPriority
	{
		Normal = 2,
		High = 3,
	}

	/// <summary>
	/// None is 1 and the icons run 4 to 35 without gaps; 2 and 3 are unused.
	/// </summary>
	public enum PlanFlagIcon
	{
		None = 1,
		Thumbnail = 4,
		RedX = 5,
		Lightning = 6,
		Soccerball = 7,
		Clock = 8,
		People = 9,
		Mail = 10,
		Star = 11,
		Smiley = 12,
		Warning = 13,
		Keys = 14,
		SickCross = 15,
		Sun = 16,
		Moon = 17,
		CashReg = 18,
		Exchange = 19,
		Money1 = 20,
		Money2 = 21,
		Money3 = 22,
		Request = 23,
		RequestAccepted = 24,
		PlanBid = 25,
		House = 26,
		FlagDK = 27,
		Checkmark = 28,
		Chain = 29,
		One = 30,
		Two = 31,
		Three = 32,
		Compare = 33,
		Phone1 = 34,
		Phone2 = 35,
	}

	public enum PlanRangeType
	{
		Scheduling = 4,
		DirectModification = 5,
		SignIn = 6,
		ForcedUpdate = 7,
		EmploymentChange = 8,
		Release = 9,
	}

	public enum PlanNormType
	{
		Constant = 1,
		EmployeeWeekNorm = 2,
	}

	public enum FunctionType
	{
		All = 1,
		Functioneer = 2,
		NonFunctioneer = 3
	}

	/// <summary>
	/// Normal is 0, so an unset value of this type is Normal.
	/// </summary>
	public enum InPerceptionType
	{
		Normal = 0,
		TimeShifted = 1,
		Both = 2
	}
	/// <summary>
	/// Percent is 0, so an unset value of this type is Percent.
	/// </summary>
	public enum InPerceptionDeviation
	{
		Percent = 0,
		Minutes = 1
	}

	#endregion
}

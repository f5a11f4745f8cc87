/*
 * Holds the numeric and string constants and the lookup tables that the rest of the code reads,
 * split between a small ConnectType class and the larger Const class. Special row IDs are either
 * positive values inside the reserved range that CUtils.IsPredfinedRowID checks, or negative
 * values outside it. The plan request label and color arrays are read by a type or status value
 * used directly as the index, so arrays that belong together must keep the same length and order.
 * The remaining string constants are fixed keys that other code uses to look things up.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace RALVONO.Staff.Shared
{
    /// <summary>
    /// Values of IAppService.GetStatus.
    /// </summary>
    public static class ConnectType
    {
        /// <summary>
        /// Only the online status gets a name here, so any other status value has to be written as
        /// a plain number.
        /// </summary>
        public const int Online = 2;
    }

    /// <summary>
    /// The const members are copied into calling assemblies when those are compiled, so a changed
    /// value reaches callers only after they are rebuilt. The static readonly members are read at
    /// run time.
    /// </summary>
    public class Const
    {
        /// <summary>
        /// This is a bitwise OR of TraceCategoryFlag members, so to test one category, AND it
        /// against this value and check for a non-zero result.
        /// </summary>
        public const TraceCategoryFlag CurrentTrace = (TraceCategoryFlag.DataBase | 
                                                       TraceCategoryFlag.Calculation |
                                                       TraceCategoryFlag.Error |
                                                       TraceCategoryFlag.ValueChange |
                                                       TraceCategoryFlag.Method | 
                                                       TraceCategoryFlag.UI |
                                                       TraceCategoryFlag.Threading );
        /// <summary>
        /// The values 1 to 3 fall inside 1 to PredefinedRows, which CUtils.IsPredfinedRowID treats
        /// as reserved.
        /// </summary>
        public const int None = 1;
        public const int All = 2;
        public const int DefaultNew = 3;
		
		public const string HashAlgorithm = "SHA512";

        public const string PrivatePass = "PRIVATE_PASS_PLACEHOLDER";
        public const string DebugTest = "LMSDEBUG";

        /// <summary>
        /// Row IDs 1 to 3 are reserved; see CUtils.IsPredfinedRowID.
        /// </summary>
        public const short PredefinedRows = 3;
        public const int PlanFlagSecretRemarkID = 4;
        public const int DataSetOverheadSize = 650;
        public const int DataTableOverheadSize = 1000;
        public const int DataRowOverheadSize = 80;

        /// <summary>
        /// Six is the most Monday-based calendar weeks a month can span. For example, a 31-day
        /// month that starts on a Sunday covers 1 + 28 + 2 days over six weeks.
        /// </summary>
        public const int LastWeekOfMonth = 6;

        /// <summary>
        /// 1440 minutes. It fits in short, which matches the short minute values that RoundTime
        /// works on.
        /// </summary>
        public const short MinutesInADay = 24 * 60;
        /// <summary>
        /// This has the same value as VacationEarnAnchor, but the two are separate constants, so
        /// changing one does not move the other.
        /// </summary>
        public const int DefaultAnchorDate = 20010101;
        
        /// <summary>
        /// Average weeks per month, used to convert weekly figures into monthly ones.
        /// </summary>
        public const decimal AvgWeeksInMonth = 4.34821M;
        /// <summary>
        /// This can serve as the upper bound for the decimal overload of CUtils.LimitValue.
        /// </summary>
        public const decimal MaxDec = 99999;

        /// <summary>
        /// The icon values are not contiguous, because 2 to 7 are left out.
        /// </summary>
        public const int IconCancel = 0;
        public const int IconOk = 1;
        public const int IconUp = 8;
        public const int IconDown = 9;
        public const int IconLock = 10;
        public const int IconUnLock = 11;

        /// <summary>
        /// These IDs are negative, so CUtils.IsPredfinedRowID returns false for them and they
        /// cannot collide with reserved or positive row IDs.
        /// </summary>
        public const int AwaySumID = -1;
        public const int BudgetRowID = -2;
        public const int DiffRowID = -3;

        /// <summary>
        /// AddNew and IndexLast have the values -1 and -2, the same as AwaySumID and BudgetRowID,
        /// so the number alone cannot tell these meanings apart.
        /// </summary>
        public const int AddNew = -1;
        /// <summary>
        /// AddNew_Min and AddNew_Max span the whole int range.
        /// </summary>
        public const int AddNew_Min = Int32.MinValue;
		public const int AddNew_Max = Int32.MaxValue;
        public const int IndexLast = -2;


        public const int VacationEarnAnchor = 20010101;
        /// <summary>
        /// This differs from VacationEarnAnchor only in the month and day digits.
        /// </summary>
        public const int VacationPayAnchor = 20010501;


        /// <summary>
        /// An index range of 0 to 254 must cover two days of entries, so any change has to agree
        /// with whatever produces and reads the schedule.
        /// </summary>
        public const int MultiplierScheduleLength = 255;   // Entries in the multiplier schedule from 00:00 - next day 23:59

        public const int GlobalCoolSec = 3;
        
        /// <summary>
        /// The culture is created once when the type is first used. da-DK writes a comma as its
        /// decimal separator, which is the form that CUtils.ComputeExpression turns into a point.
        /// </summary>
        public static readonly CultureInfo CultureDanish = CultureInfo.GetCultureInfoByIetfLanguageTag( "da-DK" );


        /// <summary>
        /// Index 0 is Monday, which matches the weekday numbering in TestWeekDayEnum.
        /// </summary>
        public static readonly string[] DayOfWeekString = { "Mandag", "Tirsdag",
                                                                           "Onsdag", "Torsdag",
                                                                           "Fredag", "Lørdag",  "Søndag" };


        /// <summary>
        /// Indexes 0 to 3 are empty placeholders, so the arrays are indexed directly by type or
        /// status value starting at 4. The matching string and color arrays must stay the same
        /// length and order.
        /// </summary>
        public static readonly string[] PlanRequestTypeString = { "", "", "", "", 
                                                                    "Byttevagt",
                                                                    "Vagtudbud",
                                                                    "Fraværsønske" };
        public static readonly string[] PlanRequestStatusString = { "", "", "", "", 
                                                                    "Udbud",
                                                                    "Afventer godkendelse",
                                                                    "Afvist",
                                                                    "Slettet",
                                                                    "Udløbet",
                                                                    "Godkendt" };
        /// <summary>
        /// Each color sits at the same index as its label in PlanRequestStatusString, and both
        /// arrays hold ten entries.
        /// </summary>
        public static readonly Color[] PlanRequestStatusColor = { Color.White, Color.White, Color.White, Color.White,
                                                                    Color.Navy,     // Udbud
                                                                    Color.Goldenrod, // Afventer godkendelse
                                                                    Color.Tomato,   // Afvist
                                                                    Color.DarkGray, // Slettet
                                                                    Color.DarkGray, // Udløbet
                                                                    Color.Green }; // Godkendt

        /// <summary>
        /// Both bid arrays hold eight entries. Index 5 here is "Godkendt", but in
        /// PlanRequestStatusString it is "Afventer godkendelse", so a bid status must never be used
        /// to index the request status arrays.
        /// </summary>
        public static readonly string[] PlanRequestBidStatusString = { "", "", "", "", 
                                                                    "Bud",
                                                                    "Godkendt",
                                                                    "Afvist",
                                                                    "Slettet" };
        public static readonly Color[] PlanRequestBidStatusColor = { Color.White, Color.White, Color.White, Color.White,
                                                                    Color.Navy, // Bud
                                                                    Color.Green,   // Godkendt
                                                                    Color.Tomato,   // Afvist
                                                                    Color.DarkGray }; // Slettet


        public const int ServiceUser = 5364;

        /// <summary>
        /// The values do not always echo the names: PlanApprovalKey is "Planapproval" with a
        /// lower-case a, and EmpLogKey is "Log". Compare against the constants rather than against
        /// text guessed from a name.
        /// </summary>
        public const string CorrectionKey = "Correction";
        public const string TotalKey = "Totals";
        public const string ErasePlanKey = "ErasePlan";
        public const string DeleteKey = "Delete";
        public const string SaveKey = "Save";
        public const string AddKey = "Add";
        public const string SchedulingKey = "Scheduling";
        public const string EmploymentKey = "Employment";
        public const string ChangeKey = "Change";
        public const string NewPlanKey = "NewPlan";
        public const string SelectedPlanKey = "SelectedPlan";
        public const string CursorKey = "Cursor";
        public const string MRUToolsKey = "MRUTools";
        public const string UserGroupsKey = "UserGroups";
        public const string PlanApprovalKey = "Planapproval";
        public const string AboutKey = "About";
        public const string PayKey = "Pay";
        public const string EmployeesKey = "Employees";
        public const string DemandKey = "Demand";
        public const string HolidayKey = "Holiday";
        public const string AllKey = "All";
        public const string DayOffsetKey = "DayOffset";
        public const string HiddenKey = "Hidden";
        public const string FixedKey = "Fixed";
        public const string PlanTypeKey = "PlanType";
        public const string WorkPlaceKey = "WorkPlace";
        public const string WorkFunctionKey = "WorkFunction";
        public const string PlanViolations = "PlanViolations";

        public const string DragType = "DragType";
        public const string LockState = "LockState";

        /// <summary>
        /// FunctionsKey is "WorkFunctions" with an s, while WorkFunctionKey is "WorkFunction", so
        /// the two keys look alike but are different.
        /// </summary>
        public const string FunctionsKey = "WorkFunctions";
        public const string MoveDownKey = "MoveDown";
        public const string MoveUpKey = "MoveUp";
        public const string EmpNotesKey = "EmpNotes";

        public const string NoValueString = "NoValueString";

        public const string RegSectionWindows = "Windows";
        public const string RegSectionSizing = "Sizing";
        public const string RegSectionReports = "Reports";
        public const string RegSectionFiles = "Files";
        public const string RegSectionVisible = "Visible";

        public const string CopyAssignFromEmpKey = "CopyAssignFromEmp";
        public const string SaveFullPlanGroup = "SaveFullPlanGroup";
        public const string QualificationKey = "Qualification";
        public const string AssignSetKey = "AssignSet";
        public const string PlanFlagKey = "PlanFlag";
        public const string SickTypeKey = "SickType";
        public const string ReimbursementSetKey = "ReimbursementSet";
        public const string EmpLogKey = "Log";

        /// <summary>
        /// These values differ from MoveUpKey and MoveDownKey, so the roll-all actions and the
        /// single move actions can be told apart by key.
        /// </summary>
        public const string RollAllUpKey = "RollAllUp";
        public const string RollAllDownKey = "RollAllDown";

    }
}

/*
 * Wraps one DateTime and adds the calendar rules the staff code relies on: Monday-first weekdays,
 * ISO-style week numbers and week years, whole-unit differences, and packed forms. In a packed
 * date the date is a yyyymmdd integer, and a packed time is minutes counted from a day's start.
 * Values enter through the constructors or the From* factories, which turn unreadable packed input
 * into the InvalidDate sentinel instead of throwing. Equality, ordering and hashing all use the
 * full tick value, so two CDTs on the same day at different times are neither equal nor ordered
 * alike.
 */
namespace RALVONO.Staff.Shared {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using MultiLang;

    /// <summary>
    /// Only the constructors assign _dt; every Add method, Date and the navigation properties
    /// return a new CDT, so an instance keeps its value once built.
    /// </summary>
    [Serializable]
    public class CDT : IComparer, IComparable, IFormattable {
        /// <summary>
        /// Splits a yyyymmdd integer by division: 20240315 gives 2024, (20240315 - 20240000) / 100
        /// = 3 and 15. It then adds ntPackedTime minutes, so (20240315, 510) is 15 March 2024
        /// 08:30. Unlike FromPackedDate there is no catch here, so an impossible date such as
        /// 20240231 throws from the DateTime constructor.
        /// </summary>
        public CDT(Int32 ndPackedDate, Int32 ntPackedTime) {
            Int32 nYear = ndPackedDate / 10000;
            Int32 nMonth = (ndPackedDate - nYear * 10000) / 100;
            Int32 nDay = ndPackedDate % 100;
            _dt = new DateTime(nYear, nMonth, nDay).AddMinutes(ntPackedTime);
        }

        /// <summary>
        /// Builds the date of day nDay (0 = Monday) in week nWeek of nYear, where week 1 is the
        /// week holding the year's first Thursday; negative input yields InvalidDate instead of an
        /// exception.
        /// </summary>
        public CDT(Int32 nYear, Int32 nWeek, Int32 nDay) {
            if (nYear < 0 || nWeek < 0 || nDay < 0) {
                _dt = InvalidDate.DateTime;
                return;
            }

            // Get monday in first week of year
            try {
                DateTime dtFirst = new DateTime(nYear, 1, 1);
                Int32 nDiff = (Int32)dtFirst.DayOfWeek - 1;
                if (nDiff == -1) {
                    nDiff = 6;
                }

                // nDiff is 1 January's Monday-based weekday, and nDiff2 is how many days after 1
                // January the first Thursday falls; for 2020, 1 January is a Wednesday, so nDiff =
                // 2 and nDiff2 = 1.
                Int32 nDiff2 = 3 - nDiff;
                if (nDiff2 < 0) {
                    nDiff2 += 7;
                }

                // Stepping back 3 days from that Thursday gives week 1's Monday, then whole weeks
                // and nDay are added. For 2020 week 1 day 0 this is AddDays(0 + 1 - 3 + 0) = -2,
                // Monday 30 December 2019. For 2022, which starts on a Saturday, nDiff2 = 5 and
                // the offset is +2, giving Monday 3 January 2022.
                _dt = dtFirst.AddDays((nWeek - 1) * 7 + nDiff2 - 3 + nDay);
            } catch (Exception) {
                // A year outside DateTime's 1..9999 range, or an AddDays result beyond it, throws
                // and is mapped to InvalidDate here.
                _dt = InvalidDate.DateTime;
            }
        }

        public CDT(DateTime dtDate) {
            // Rebuilding from Ticks keeps the instant but yields DateTimeKind.Unspecified, so the
            // stored value carries no Local or Utc marking.
            _dt = new DateTime(dtDate.Ticks);
        }

        public Int32 Year {
            get {
                return _dt.Year;
            }
        }


        public Int32 Month {
            get {
                return _dt.Month;
            }
        }


        /// <summary>
        /// Returns 0 for Monday through 6 for Sunday; MondayInWeek and the day-name lookups below
        /// index with this value.
        /// </summary>
        public Byte DayOfWeekIndex {
            get {
                Int32 nDay = (Int32)_dt.DayOfWeek - 1;
                if (nDay == -1) {
                    nDay = 6; // Sunday = 0 in .Net but we start with monday so sunday is 6
                }
                return (Byte)nDay;
            }
        }


        /// <summary>
        /// Casts the 0..6 index straight to WeekDayEnum, so that enum's values must follow the same
        /// Monday-first order.
        /// </summary>
        public WeekDayEnum DayOfWeekRALVONO {
            get {
                return (WeekDayEnum)DayOfWeekIndex;
            }
        }


        /// <summary>
        /// Counts 7-day blocks from the 1st, not calendar weeks: days 1-7 are week 1, and the 15th
        /// gives 1 + 14 / 7 = 3.
        /// </summary>
        public Int32 WeekOfMonth {
            get {
                return 1 + ((DayOfMonth - 1) / 7);
            }
        }


        public Int32 DayOfMonth {
            get {
                return _dt.Day;
            }
        }


        public Int32 DayOfYear {
            get {
                return _dt.DayOfYear;
            }
        }


        /// <summary>
        /// Inverse of FromPackedDate and drops the time: 15 March 2024 at any hour gives 2024*10000
        /// + 3*100 + 15 = 20240315. Comparing packed dates as integers orders them the same way as
        /// the dates.
        /// </summary>
        public Int32 PackedDate {
            get {
                return _dt.Year * 10000 + _dt.Month * 100 + _dt.Day;
            }
        }


        public DateTime DateTime {
            get {
                return _dt;
            }
        }


        public CDT Date {
            get {
                return new CDT(_dt.Date);
            }
        }


        /// <summary>
        /// Tests the exact instant 1 January 1970 00:00, so any other time on that day is not
        /// reported as invalid.
        /// </summary>
        public bool IsInvalidDate {
            get {
                return Equals(InvalidDate);
            }
        }


        /// <summary>
        /// Steps back DayOfWeekIndex days and clears the time; a Sunday (index 6) moves back 6
        /// days, and a Monday returns itself at midnight.
        /// </summary>
        public CDT MondayInWeek {
            get {
                return new CDT(_dt.AddDays(-DayOfWeekIndex).Date);
            }
        }


        public CDT FirstInMonth {
            get {
                return new CDT(_dt.AddDays(1 - DayOfMonth).Date);
            }
        }


        public CDT FirstInYear {
            get {
                return new CDT(_dt.AddDays(1 - DayOfYear).Date);
            }
        }


        /// <summary>
        /// True when the date 7 days later falls in another month, i.e. the day is among the
        /// month's last 7 days, such as 25 to 31 in a 31-day month.
        /// </summary>
        public bool IsLastWeekOfMonth {
            get {
                return Month != AddWeeks(1).Month;
            }
        }


        public string DebugValue {
            get {
                return _dt.ToString("d. MMMM yyyy (HH:mm)");
            }
        }


        public CDT NextDay {
            get {
                return AddDays(1);
            }
        }


        public CDT PreviousDay {
            get {
                return AddDays(-1);
            }
        }


        public CInterval DayInterval {
            get {
                return new CInterval(this, 1);
            }
        }


        /// <summary>
        /// Turns the date into a continuous day count, then folds it by repeated remainders into an
        /// offset dd whose dd / 7 + 1 is the week. Subtracting nDayNumber % 7 gives all seven days
        /// from Monday to Sunday the same d, and so the same week. Trace for Monday 4 January 2021:
        /// a = 1, y = 6820, m = 10, and nDayNumber = 2459219, a multiple of 7. Then (2459219 +
        /// 31741) % 146097 % 36524 % 1461 = 6, nRem = 0 and dd = 6, so the week is 6 / 7 + 1 = 1.
        /// </summary>
        public Int32 WeekNumber {
            get {
                // calculate a day number.
                Int32 a = (14 - _dt.Month) / 12;
                Int32 y = _dt.Year + 4800 - a;
                Int32 m = _dt.Month + 12 * a - 3;
                Int32 nDayNumber = _dt.Day + ((153 * m + 2) / 5) + 365 * y + y / 4 - y / 100 + y / 400 - 32045;

                // Calculate week number
                Int32 d = (nDayNumber + 31741 - (nDayNumber % 7)) % 146097 % 36524 % 1461;
                Int32 nRem = d / 1460;
                Int32 dd = ((d - nRem) % 365) + nRem;
                return (dd / 7) + 1;
            }
        }


        /// <summary>
        /// Week 1 can start in late December and weeks 52-53 can run into January, so only those
        /// cases shift the year. Monday 30 December 2024 is week 1 and gives 2025, and Sunday 3
        /// January 2021 is week 53 and gives 2020.
        /// </summary>
        public Int32 WeekYear {
            get {
                // Special case for dec
                if (WeekNumber == 1 && Month == 12) {
                    return Year + 1;
                }

                if (WeekNumber > 51 && Month == 1) {
                    return Year - 1;
                }

                return Year;
            }
        }


        public static Int32 MinPackedDate {
            get {
                return 19500101;
            }
        }


        public static Int32 MaxPackedDate {
            get {
                return 20700101;
            }
        }

        public static CDT MinDate {
            get {
                return FromPackedDate(MinPackedDate);
            }
        }

        public static CDT MaxDate {
            get {
                return FromPackedDate(MaxPackedDate);
            }
        }

        public static CDT DummyDate {
            get {
                return FromPackedDate(19900101);
            }
        }


        /// <summary>
        /// Built once when the type is initialised; if Const.DefaultAnchorDate is not a valid
        /// packed date, it holds InvalidDate rather than failing.
        /// </summary>
        public static readonly CDT DefaultAnchorDate = FromPackedDate(Const.DefaultAnchorDate);


        /// <summary>
        /// Sentinel for missing or unreadable dates. Each access returns a new instance, so test
        /// for it with IsInvalidDate, Equals or ==, never by reference.
        /// </summary>
        public static CDT InvalidDate {
            get {
                return FromPackedDate(19700101);
            }
        }


        public static CDT Now {
            get {
                return new CDT(DateTime.Now);
            }
        }

        public static CDT Today {
            get {
                return CDT.Now.Date;
            }
        }


        /// <summary>
        /// Includes the time of day; use DateDifference for whole calendar days.
        /// </summary>
        public static TimeSpan operator -(CDT cdt1, CDT cdt2) {
            return cdt1._dt - cdt2._dt;
        }


        /// <summary>
        /// Two nulls are equal, one null is unequal, and otherwise the full tick values are
        /// compared. The ordering operators below have no null check and need both operands
        /// non-null.
        /// </summary>
        public static bool operator ==(CDT cdt1, CDT cdt2) {
            if ((object)cdt1 == null || (object)cdt2 == null) {
                return (object)cdt1 == null && null == (object)cdt2;
            }

            return cdt1._dt.Equals(cdt2._dt);
        }


        public static bool operator !=(CDT cdt1, CDT cdt2) {
            return !(cdt1 == cdt2);
        }


        public static bool operator >(CDT cdt1, CDT cdt2) {
            return cdt1._dt > cdt2._dt;
        }


        public static bool operator >=(CDT cdt1, CDT cdt2) {
            return cdt1._dt >= cdt2._dt;
        }


        public static bool operator <(CDT cdt1, CDT cdt2) {
            return cdt1._dt < cdt2._dt;
        }


        public static bool operator <=(CDT cdt1, CDT cdt2) {
            return cdt1._dt <= cdt2._dt;
        }


        /// <summary>
        /// Follows the same tick-based rule as ==, and GetHashCode hashes the same DateTime, so
        /// CDTs work as dictionary keys; any non-CDT, including null, is unequal.
        /// </summary>
        public override bool Equals(object obj) {
            return obj is CDT && _dt.Equals((obj as CDT).DateTime);
        }


        public override Int32 GetHashCode() {
            return _dt.GetHashCode();
        }


        public override string ToString() {
            return _dt.ToString("dd/MM/yyyy");
        }


        /// <summary>
        /// Gives whole calendar days from cdt1 to cdt2, ignoring time: 1 March 23:00 to 2 March
        /// 01:00 is 1. The result is negative when cdt2 is earlier.
        /// </summary>
        public static Int32 DateDifference(CDT cdt1, CDT cdt2) {
            return (cdt2.Date - cdt1.Date).Days;
        }


        /// <summary>
        /// Counts completed years, as for an age: 10 May 2000 to 9 May 2024 gives 24 - 1 = 23,
        /// because the anniversary has not yet been reached.
        /// </summary>
        public static Int32 YearDifference(CDT cdt1, CDT cdt2) {
            Int32 nReturn = cdt2.Year - cdt1.Year;
            if (cdt1.Month > cdt2.Month || (cdt1.Month == cdt2.Month && cdt1.DayOfMonth > cdt2.DayOfMonth)) {
                nReturn--;
            }

            return nReturn;
        }


        /// <summary>
        /// Rounds the day difference down to whole weeks rather than toward zero. 10 days gives 1;
        /// -3 days gives DivRem 0 remainder -3 and becomes -1; -10 gives -1 remainder -3 and
        /// becomes -2.
        /// </summary>
        public static Int32 WeekDifference(CDT cdt1, CDT cdt2) {
            Int32 nRem;
            Int32 nReturn = Math.DivRem(DateDifference(cdt1, cdt2), 7, out nRem);
            if (nReturn <= 0 && nRem < 0) {
                nReturn -= 1;
            }

            return nReturn;
        }


        /// <summary>
        /// Counts completed months: the raw month count drops by one when the end day of month is
        /// below the start day. So 31 January to 28 February gives 1 - 1 = 0, and 15 January to 15
        /// February gives 1.
        /// </summary>
        public static Int32 MonthDifference(CDT cdt1, CDT cdt2) {
            Int32 nReturn = cdt2.Year * 12 + cdt2.Month - (cdt1.Year * 12 + cdt1.Month);
            if (cdt1.DayOfMonth > cdt2.DayOfMonth) {
                nReturn--;
            }

            return nReturn;
        }


        /// <summary>
        /// 4 January always lies in week 1, so its Monday is week 1's first day, matching what the
        /// (year, week, day) constructor computes for day 0.
        /// </summary>
        public static CDT GetMondayInFirstWeekOfYear(Int32 nYear) {
            return FromDate(nYear, 1, 4).MondayInWeek;
        }


        /// <summary>
        /// 28 December always lies in the year's last week, so its WeekNumber is 52 or 53.
        /// </summary>
        public static Int32 GetWeeksInYear(Int32 nYear) {
            return FromDate(nYear, 12, 28).WeekNumber;
        }


        public static CDT FromPackedDateString(string sPackedDate) {
            return FromPackedDate(CConvertUtils.ToInt(sPackedDate));
        }


        /// <summary>
        /// Turns 0 and any impossible value, such as 20240231 or a negative number, into
        /// InvalidDate instead of an exception; the split matches the packed constructor.
        /// </summary>
        public static CDT FromPackedDate(Int32 ndPackedDate) {
            try {
                if (ndPackedDate == 0) {
                    return InvalidDate;
                }

                Int32 nYear = ndPackedDate / 10000;
                Int32 nMonth = (ndPackedDate - nYear * 10000) / 100;
                Int32 nDay = ndPackedDate % 100;
                return new CDT(new DateTime(nYear, nMonth, nDay));
            } catch {
                return InvalidDate;
            }
        }


        /// <summary>
        /// Places a minute count on the fixed DummyDate, so values of a day or more roll into
        /// following days: 1500 becomes 2 January 1990 01:00.
        /// </summary>
        public static CDT FromPackedTime(Int16 ntPackedTime) {
            return DummyDate.AddMinutes(ntPackedTime);
        }


        public static CDT FromDate(Int32 nYear, Int32 nMonth, Int32 nDayOfMonth) {
            return new CDT(new DateTime(nYear, nMonth, nDayOfMonth));
        }


        /// <summary>
        /// Accepts ddmmyyyy, ddmmyy or dmmyyyy, with optional dashes and spaces. "15-03-24" becomes
        /// "150324", is widened to "15032024" (two-digit years always go into the 2000s) and is
        /// passed on as "20240315". Any other length after stripping throws.
        /// </summary>
        public static CDT FromDDMMYYYY(string sDate) {
            // Strip any '-' and ' ' characters
            string s = sDate.Replace("-", "");
            s = s.Replace(" ", "");

            // If short from ddmmyy add century
            if (s.Length == 6) {
                s = s.Substring(0, 4) + "20" + s.Substring(4, 2);
            }

            // If short from dmmyyyy add 0 before
            if (s.Length == 7) {
                s = "0" + s;

            }
            if (s.Length != 8) {
                throw new Exception("Invalid date format " + sDate);
            }

            return FromPackedDateString(s.Substring(4, 4) + s.Substring(2, 2) + s.Substring(0, 2));
        }


        /// <summary>
        /// Makes no range check, so 8:30 packs to 510 and 25:00 to 1500; the Int16 cast bounds the
        /// result.
        /// </summary>
        public static Int16 PackTime(Int32 nHours, Int32 nMinutes) {
            return (Int16)(nHours * 60 + nMinutes);
        }


        /// <summary>
        /// Brings a packed time that ran past midnight back into one day, e.g. MinutesInADay + 120
        /// shows as 120.
        /// </summary>
        public static Int16 PackedTimeDisplay(Int16 ntPackedTime) {
            return (Int16)(ntPackedTime % Const.MinutesInADay);
        }


        /// <summary>
        /// A null argument makes the other one the result, or null if both are. For equal values
        /// Max returns cdt1 and Min returns cdt2.
        /// </summary>
        public static CDT Max(CDT cdt1, CDT cdt2) {
            if (cdt1 == null) {
                return cdt2;
            }

            if (cdt2 == null) {
                return cdt1;
            }

            return cdt2 > cdt1 ? cdt2 : cdt1;
        }


        public static CDT Min(CDT cdt1, CDT cdt2) {
            if (cdt1 == null) {
                return cdt2;
            }

            if (cdt2 == null) {
                return cdt1;
            }

            return cdt1 < cdt2 ? cdt1 : cdt2;
        }


        /// <summary>
        /// Returns one of the given instances, not a copy, and both bounds must be non-null. The
        /// lower bound is tested first, so if cdtMin is later than cdtMax, every value below cdtMin
        /// comes back as cdtMin.
        /// </summary>
        public CDT Clip(CDT cdtMin, CDT cdtMax) {
            if (this < cdtMin) {
                return cdtMin;
            }

            if (this > cdtMax) {
                return cdtMax;
            }

            return this;
        }


        public CDT AddDays(double fDays) {
            return new CDT(_dt.AddDays(fDays));
        }


        public CDT AddTimeSpan(TimeSpan ts) {
            return new CDT(_dt.Add(ts));
        }


        public CDT AddMonths(Int32 nMonths) {
            return new CDT(_dt.AddMonths(nMonths));
        }


        public CDT AddWeeks(Int32 nWeeks) {
            return new CDT(_dt.AddDays(7 * nWeeks));
        }


        public CDT AddYears(Int32 nYears) {
            return new CDT(_dt.AddYears(nYears));
        }


        public CDT AddHours(double fValue) {
            return new CDT(_dt.AddHours(fValue));
        }


        public CDT AddMinutes(double fMinutes) {
            return new CDT(_dt.AddMinutes(fMinutes));
        }


        public bool IsDateEqual(CDT cdt) {
            return _dt.Date == cdt._dt.Date;
        }


        /// <summary>
        /// Packs this time as minutes from the start of cdtStart's day, as for a shift beginning at
        /// cdtStart. The same day, or no start, gives hour * 60 + minute, and the next day adds
        /// MinutesInADay, so 02:00 after a 22:00 start gives MinutesInADay + 120. An end before the
        /// start day, or two or more days later, throws StaffExceptionUserMessage.
        /// </summary>
        public Int16 GetPackedTime(CDT cdtStart) {
            if (cdtStart == null || IsDateEqual(cdtStart)) {
                return (Int16)(_dt.Hour * 60 + _dt.Minute);
            }

            if (PackedDate < cdtStart.PackedDate) {
                throw new StaffExceptionUserMessage(ml.ml_string(23, "Kan ikke beregne vagt. Start tiden skal være mindre end den tid den forsøger at beregne."));
            }

            if (DateDifference(cdtStart, this) > 1) {
                throw new StaffExceptionUserMessage(ml.ml_string(23, "Vagten er for lang. Det må ikke være mere end 24 timer fra start til slut på vagten."));
            }

            return (Int16)(Const.MinutesInADay + _dt.Hour * 60 + _dt.Minute);
        }


        public string ToString(string sFormat) {
            return _dt.ToString(sFormat);
        }


        /// <summary>
        /// FromPackedTime followed by HH:mm wraps past midnight, so exactly MinutesInADay is
        /// special-cased to "24:00". A larger value shows the next day's clock time, e.g.
        /// MinutesInADay + 90 as "01:30".
        /// </summary>
        public static string ToTimeString(Int16 ntPacked) {
            return ntPacked == Const.MinutesInADay ? "24:00" : CDT.FromPackedTime(ntPacked).ToString("HH:mm");
        }


        /// <summary>
        /// Keeps hours above 24 instead of wrapping: 1500 shows as "25:00".
        /// </summary>
        public static string ToTimeStringWithOverflow(Int16 ntPacked) {
            return string.Format("{0:00}:{1:00}", ntPacked / 60, ntPacked % 60);
        }


        /// <summary>
        /// True when the date is within 6 days of today in either direction, the range in which
        /// SmartDayString uses a relative phrase.
        /// </summary>
        public bool HasSmartDayString {
            get {
                return Math.Abs(DateDifference(Today, this)) < 7;
            }
        }


        /// <summary>
        /// Picks a phrase by whole-day distance from today. It uses fixed text for 0, -1 and +1, a
        /// prefixed weekday name for -6..-2 and +2..+6, and the weekday name plus " d.MMM"
        /// otherwise. Const.DayOfWeekString is indexed by the Monday-based DayOfWeekIndex, so its
        /// entry 0 must be Monday.
        /// </summary>
        public string SmartDayString {
            get {
                Int32 nDiff = DateDifference(Today, this);
                switch (nDiff) {
                    case 0: return "I dag";
                    case -1: return "I går";
                    case -6:
                    case -5:
                    case -4:
                    case -3:
                    case -2: return "I " + Const.DayOfWeekString[DayOfWeekIndex] + "s";
                    case +1: return "I morgen";
                    case +2:
                    case +3:
                    case +4:
                    case +5:
                    case +6: return "På " + Const.DayOfWeekString[DayOfWeekIndex];
                    default: return Const.DayOfWeekString[DayOfWeekIndex] + ToString(" d.MMM");
                }
            }
        }


        /// <summary>
        /// Uses the same distance cases as SmartDayString, but every branch appends ", den" and the
        /// full " d.MMM yyyy" date.
        /// </summary>
        public string SmartDayStringFullDate {
            get {
                Int32 nDiff = DateDifference(Today, this);
                switch (nDiff) {
                    case 0: return "I dag, den" + ToString(" d.MMM yyyy");
                    case -1: return "I går, den" + ToString(" d.MMM yyyy");
                    case -6:
                    case -5:
                    case -4:
                    case -3:
                    case -2: return "I " + Const.DayOfWeekString[DayOfWeekIndex] + "s, den" + ToString(" d.MMM yyyy");
                    case +1: return "I morgen, den" + ToString(" d.MMM yyyy");
                    case +2:
                    case +3:
                    case +4:
                    case +5:
                    case +6: return "På " + Const.DayOfWeekString[DayOfWeekIndex] + ", den" + ToString(" d.MMM yyyy");
                    default: return Const.DayOfWeekString[DayOfWeekIndex] + ", den" + ToString(" d.MMM yyyy");
                }
            }
        }


        /// <summary>
        /// A CDT argument is ordered by its DateTime. Any other IComparable is asked to compare
        /// itself to this CDT, and the sign is reversed. Anything else throws
        /// StaffExceptionInternal.
        /// </summary>
        public int CompareTo(object obj) {
            if (obj is CDT) {
                return _dt.CompareTo((obj as CDT).DateTime);
            }

            if (obj is IComparable) {
                return -(obj as IComparable).CompareTo(this);
            }

            throw new StaffExceptionInternal("CDT cannot compare to object of type " + obj.GetType().ToString());
        }


        /// <summary>
        /// Uses no instance state, so any CDT can serve as the comparer for a sort; both arguments
        /// must be non-null CDTs, otherwise an ArgumentException is thrown.
        /// </summary>
        public int Compare(object x, object y) {
            if (x == null || y == null || !(x is CDT) || !(y is CDT)) {
                throw new ArgumentException("Must compare 2 CDT's");
            }

            return (x as CDT).CompareTo(y as CDT);
        }


        /// <summary>
        /// Lets composite formatting such as string.Format("{0:dd.MM}", cdt) apply the format to
        /// the CDT; the provider is ignored, so the current culture applies.
        /// </summary>
        string IFormattable.ToString(string format, IFormatProvider formatProvider) {
            return ToString(format);
        }


        private DateTime _dt;
    }
}

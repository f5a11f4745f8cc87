/*
 * Turns typed text into the program's numeric forms: week lists, break lengths, work intervals,
 * clock times packed as minutes since midnight, and number ranges, plus a few pattern checks.
 * ParseWorkInterval splits its input and hands each piece to ParseSingleWorkInterval. That method
 * uses BreakStringToByte for the optional break and ParseTime for begin and end. Week and number
 * parsing throw with a message on bad input, while interval and time parsing report failure
 * through bValid or a false return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MultiLang;

namespace RALVONO.Staff.Shared {
    public class CParseUtils {
        /// <summary>
        /// Accepts comma-separated weeks and ranges: "2,4-6,5" collects 2, 4, 5, 6, 5 before
        /// duplicates are removed. With nYear &gt; 0 each week is also checked against
        /// GetWeeksInYear, so 53 fails in a 52-week year. With nYear &lt;= 0 single weeks have no
        /// upper limit, while ranges still stop at 53.
        /// </summary>
        public static List<int> ParseWeeksString(string sParse, int nYear) {
            List<Int32> rl = new List<int>();
            string sx;
            int nx = 0;
            while (nx >= 0 ) {
                nx = sParse.IndexOf(',');
                if (nx >= 0) {
                    sx = sParse.Substring(0, nx);
                }
                else {
                    sx = sParse;
                }

                // When no comma was found, nx is -1 and Substring(0) keeps the whole string, but
                // the loop then ends, so the last piece is handled exactly once.
                sParse = sParse.Substring(nx + 1);
                int ndash = sx.IndexOf('-');
                if (ndash == -1 ) {
                    int nWeek = CConvertUtils.ToInt(sx);
                    // && binds tighter than ||, so a week is rejected when it is below 1, or when
                    // a year is given and the week exceeds that year's week count.
                    if (nWeek < 1 || nYear > 0 && nWeek > CDT.GetWeeksInYear(nYear)) {
                        string s = string.Format(ml.ml_string(24, "Uge nummer {0} findes ikke i år {1}."), nWeek, nYear);
                        throw new StaffException(s);
                    }

                    rl.Add(nWeek);
                }
                else {
                    int n1 = CConvertUtils.ToInt(sx.Substring(0, ndash));
                    int n2 = CConvertUtils.ToInt(sx.Substring(ndash + 1));
                    if (n1 < 1 || n2 < 1 || n1 > n2 || n2 > 53 || nYear > 0 && n2 > CDT.GetWeeksInYear(nYear)) {
                        string s = ml.ml_string(25, "Ugenummeret er ikke udformet korrekt. Skriv for eksempel 2,4-17,21 for at angive flere uger.");
                        throw new StaffException(s);
                    }

                    for (int i = n1; i <= n2; i++) {
                        rl.Add(i);
                    }
                }
            }

            CArrayUtils.RemoveDuplicates(rl);
            return rl;
        }


        /// <summary>
        /// Converts a typed break length to minutes, so in quarters "2" becomes 30;
        /// CUtils.LimitValue gets the bounds 0 and 250 before the Byte cast.
        /// </summary>
        public static Byte BreakStringToByte(BreakUnit bru, string sText) {
            int nValue = CConvertUtils.ToInt(sText, 0);
            if (bru == BreakUnit.Quarters) {
                nValue *= 15;
            }

            CUtils.LimitValue(ref nValue, 0, 250);
            return (Byte)nValue;
        }


        /// <summary>
        /// Reverses BreakStringToByte for display. Quarters use integer division, so 40 minutes
        /// shows as "2", and any other unit yields an empty string.
        /// </summary>
        public static string BreakToStringValue(BreakUnit bru, Byte nValue) {
            switch (bru) {
                case BreakUnit.Minutes:
                    return nValue.ToString();
                case BreakUnit.Quarters:
                    return (nValue / 15).ToString();
            }

            return "";
        }


        /// <summary>
        /// Holds one parsed interval. ntBegin and ntEnd are minutes since midnight, and ntEnd is
        /// raised past a day when the interval crosses midnight. nBreak is in minutes, and bValid
        /// stays false when the text could not be parsed.
        /// </summary>
        public class IntervalResult {
            public Int16 ntBegin;
            public Int16 ntEnd;
            public Byte nBreak;
            public bool bValid;
            public bool bBreakSet;  // Break is set
        }

        /// <summary>
        /// Splits on commas and line breaks and keeps only valid pieces, silently dropping the
        /// rest. Each interval must not begin before the previous one ends, otherwise the whole
        /// result is an empty list, so "8-12,11-16" yields nothing while "8-12,12-16" yields two.
        /// </summary>
        public static List<IntervalResult> ParseWorkInterval(string sInput, MinutesRounding rounding, BreakUnit brUnitType, ShowBreak showBreak) {
            sInput = sInput.Trim();

            List<IntervalResult> r = new List<IntervalResult>();
            string[] ss = sInput.Split(new string[] { ",", Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in ss) {
                IntervalResult ir = ParseSingleWorkInterval(s, rounding, brUnitType, showBreak);
                if (ir.bValid) {
                    r.Add(ir);
                }
            }

            if (r.Count > 1) {
                for (int i = 1; i < r.Count; i++) {
                    if (r[i].ntBegin < r[i - 1].ntEnd) {
                        return new List<IntervalResult>(0);
                    }
                }
            }

            return r;
        }


        /// <summary>
        /// Strips one surrounding [ ], drops anything after the first ')', then splits on '-' and
        /// spaces. "[8:00-16:30 (30)]" gives the tokens "8:00", "16:30" and "(30)". Two tokens mean
        /// no break, three mean the third is the break, and any other count is invalid.
        /// </summary>
        private static IntervalResult ParseSingleWorkInterval(string sInput, MinutesRounding rounding, BreakUnit brUnitType, ShowBreak showBreak) {
            IntervalResult ir = new IntervalResult();
            ir.bValid = false;
            sInput = sInput.Trim();
            if (sInput.Length == 0) {
                return ir;
            }

            if (sInput[0] == '[' && sInput[sInput.Length - 1] == ']') {
                sInput = sInput.Substring(1, sInput.Length - 2);
            }

            int nIdx = sInput.IndexOf(')');
            if (nIdx > 0) {
                sInput = sInput.Substring(0, nIdx + 1);
            }

            string[] ss = sInput.Split("- ".ToCharArray());
            ss = CStringUtils.StripEmptyStrings(ss);

            // Break is optional
            if (ss.Length < 2 || ss.Length > 3) {
                return ir;
            }

            if (ss.Length == 3) {
                // A break in parentheses uses the unit chosen by showBreak when that is
                // ShowInMinutes or ShowInQuarters, and brUnitType otherwise; a bare third token
                // always uses brUnitType.
                if (ss[2].IndexOf('(') >= 0) {
                    string sBreak = ss[2].Replace("(", String.Empty);
                    sBreak = sBreak.Replace(")", String.Empty);

                    BreakUnit bru = brUnitType;

                    if (showBreak == ShowBreak.ShowInMinutes) {
                        bru = BreakUnit.Minutes;
                    }
                    else if (showBreak == ShowBreak.ShowInQuarters) {
                        bru = BreakUnit.Quarters;
                    }
                    ir.nBreak = BreakStringToByte(bru, sBreak);
                }
                else {
                    ir.nBreak = BreakStringToByte(brUnitType, ss[2]);
                }

                ir.bBreakSet = true;
            }
            else {
                ir.bBreakSet = false;
                ir.nBreak = 0;
            }

            // The begin time may not be 24:00 but the end time may, and neither accepts hours
            // above 24.
            if (!ParseTime(ss[0], rounding, false, false, ref ir.ntBegin)) {
                return ir;
            }

            if (!ParseTime(ss[1], rounding, true, false, ref ir.ntEnd)) {
                return ir;
            }

            ir.bValid = true;
            // An end earlier than the begin is read as falling on the next day: "22-6" gives begin
            // 1320 and end 360 + MinutesInADay.
            if (ir.ntBegin > ir.ntEnd) {
                ir.ntEnd += Const.MinutesInADay;
            }

            return ir;
        }


        /// <summary>
        /// Accepts hour and minute separated by one of . : ; , or space, or digits alone: "0929"
        /// and "929" both become 9:29, and one or two digits are whole hours. Minutes must be 0 to
        /// 59; hour 24 needs bAllow24, and higher hours need bAllowOver24HrsValue. The value passes
        /// through CUtils.RoundTime before being stored. On any failure, including text that makes
        /// Convert.ToInt16 throw, nTime is left unchanged and false is returned.
        /// </summary>
        public static bool ParseTime(string sTime, MinutesRounding rounding, bool bAllow24, bool bAllowOver24HrsValue, ref Int16 nTime) {
            try {
                sTime = sTime.Trim();

                if (sTime.Length == 0) {
                    return false;
                }

                sTime = sTime.Replace(';', '.');
                sTime = sTime.Replace(':', '.');
                sTime = sTime.Replace(',', '.');
                sTime = sTime.Replace(' ', '.');

                // Should only contain 1 '.' if any.
                Int32 nx = sTime.IndexOf('.');
                if (nx != sTime.LastIndexOf('.')) {
                    return false;
                }

                if (nx < 0) {
                    // No '.' allow 929 for 09:29 etc.
                    if (sTime.Length > 4) {
                        return false;
                    }

                    if (sTime.Length == 4) {
                        sTime = sTime.Insert(2, ".");
                    }
                    else if (sTime.Length == 3) {
                        sTime = sTime.Insert(1, ".");
                    }
                    else {
                        sTime += ".00";
                    }

                    nx = sTime.IndexOf('.');
                }


                Int16 nHour = Convert.ToInt16(sTime.Substring(0, nx));
                Int16 nMinute = Convert.ToInt16(sTime.Substring(nx + 1));

                // We only allow 24:00 here
                if (nHour == 24 && !bAllow24) {
                    return false;
                }

                // Allowed overflow values
                if (nHour > 24 && !bAllowOver24HrsValue) {
                    return false;
                }

                if (nHour < 0) {
                    return false;
                }

                if (nMinute >= 60 || nMinute < 0) {
                    return false;
                }

                nTime = CUtils.RoundTime((Int16)(nHour * 60 + nMinute), rounding);
            } catch {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Parse number range like 1-4,8,45-99
        /// </summary>
        /// <param name="sInput"></param>
        /// <returns></returns>
        public static ArrayList ParseNumbersRange(string sInput, int nMinNumber, int nMaxNumber) {
            // The pre-check succeeds if a digit sequence occurs anywhere, so other characters are
            // skipped by the Matches loop. Each match is "n", "n-m", an open "n-" running to
            // nMaxNumber, or "-m" starting at nMinNumber. Values already present are not added
            // again, and the list is sorted, so "-2,5-6,1" with minimum 1 gives 1, 2, 5, 6. A
            // reversed range such as "5-3" adds nothing.
            if (!Regex.Match(sInput, @"([0-9]+(-)?([0-9]+)?)|(-[0-9]+)").Success) {
                throw new Exception("Ugyldig input streng");
            }
            ArrayList al = new ArrayList();
            Regex r = new Regex(@"([0-9]+(-)?([0-9]+)?)|(-[0-9]+)");
            Regex r2 = new Regex(@"-");
            MatchCollection matches = r.Matches(sInput);
            foreach (Match m in matches) {
                string[] splitted = r2.Split(m.Value);
                if (splitted.Length == 1) {
                    int n = Convert.ToInt32(m.Value);
                    if (!al.Contains(n)) {
                        al.Add(n);
                    }
                }
                else if (splitted.Length == 2) {
                    if (splitted[1] == "") {//Fx 1-
                        for (int n = Convert.ToInt32(splitted[0]); n <= nMaxNumber; n++) {
                            if (!al.Contains(n)) {
                                al.Add(n);
                            }
                        }
                    }
                    else if (splitted[0] == "") {//Fx -2
                        for (int n = nMinNumber; n <= Convert.ToInt32(splitted[1]); n++) {
                            if (!al.Contains(n)) {
                                al.Add(n);
                            }
                        }
                    }
                    else {//Fx 1-3
                        for (int n = Convert.ToInt32(splitted[0]); n <= Convert.ToInt32(splitted[1]); n++) {
                            if (!al.Contains(n)) {
                                al.Add(n);
                            }
                        }
                    }
                }
            }
            al.Sort();

            return al;

        }

        /// <summary>
        /// Tjecks if the string contains only numbers
        /// </summary>
        /// <param name="sParse"></param>
        /// <returns></returns>
        public static bool IsNumber(string sParse) {
            // Only ASCII digits count, and an empty string returns true.
            for (int i = sParse.Length - 1; i >= 0; i--) {
                if (sParse[i] > '9' || sParse[i] < '0') {
                    return false;
                }
            }

            return true;
        }


        public static bool IsSafeAlpha(string sParse) {
            try {
                // Allows ASCII letters and digits, æøå in both cases, space, dot and comma. The
                // empty string matches, and a null argument ends in the catch and returns false.
                return Regex.IsMatch(sParse, @"^[a-zA-Z0-9æøåÆØÅ .,]*$");
            } catch { }
            return false;
        }

        // http://www.codeproject.com/KB/validation/ValidationWords2.aspx
        public static bool IsValidEmail(string sInput) {
            // The pattern is not anchored, so an address-shaped part anywhere in the text is
            // enough; a space anywhere rejects the input.
            return Regex.IsMatch(sInput, @"\b[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,4}\b", RegexOptions.IgnoreCase) && !sInput.Contains(" ");
        }
    }
}

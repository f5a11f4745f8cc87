/*
 * Static helpers used across the program: clamping and rounding numbers, reading birth dates and
 * ages from CPR strings, null and DBNull handling, pairwise lookup tables, '|' separated keys,
 * reflection-based property copying and search, name splitting, expression evaluation through
 * DataTable.Compute, and machine-specific app settings. The methods keep no state. The
 * MinutesRounding overload of RoundTime forwards to the byte overload, the two CPR methods share
 * one cleaning and century rule, and the MakeKey overloads build strings that ExtractIntsFromKey
 * splits back into ints.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Reflection;
using System.Data;
using System.Security.Cryptography;
using System.Resources;

namespace RALVONO.Staff.Shared {
     /// <summary>
     /// Makes the debugger step over these methods instead of into them.
     /// </summary>
     [DebuggerStepThrough()]
     public class CUtils {
          static public float Square( float fVal ) {
               return fVal * fVal;
          }

          static public int Square( int nVal ) {
               return nVal * nVal;
          }

          /// <summary>
          /// Removes spaces and hyphens, then pads a 9-character result with a leading zero, e.g.
          /// "12 34 56-789" becomes "123456789" and then "0123456789". Null input throws.
          /// </summary>
          static public string CleanCPR( string sCPR ) {
               sCPR = sCPR.Replace( " ", "" ).Replace( "-", "" );
               // For CPR numbers without leading zeroes
               if ( sCPR.Length == 9 )
                    sCPR = "0" + sCPR;           
               return sCPR;
          }

          /// <summary>
          /// Takes the day from characters 0-1, the month from 2-3 and the year from 4-5 of the
          /// cleaned string. It returns 0 for input shorter than 6 characters, for anything not 10
          /// characters after cleaning, and for any exception while parsing or building the date,
          /// including null input.
          /// </summary>
          static public int GetAgeFromCPR( string sCPR, CDT cdtCompareDate ) {
               try {
                    if ( sCPR.Length < 6 ) {
                         return 0;
                    }

                    sCPR = sCPR.Replace( " ", "" ).Replace( "-", "" );
                    // For CPR numbers without leading zeroes
                    if ( sCPR.Length == 9 )
                         sCPR = "0" + sCPR;

                    if ( sCPR.Length != 10 )
                         return 0;

                    // Uses the century of the compare date plus the two year digits, and steps
                    // back 100 if that lands after the compare year. With compare year 2024,
                    // digits 85 give 2085 and then 1985, while digits 10 stay 2010.
                    int nYear = 100 * (cdtCompareDate.Year / 100) + CConvertUtils.ToByte( sCPR.Substring( 4, 2 ), 0 );
                    if ( nYear > cdtCompareDate.Year )
                         nYear -= 100;
                    CDT cdtBirthDay = CDT.FromDate( nYear, CConvertUtils.ToByte( sCPR.Substring( 2, 2 ), 0 ), CConvertUtils.ToByte( sCPR.Substring( 0, 2 ), 0 ) );
                    return CDT.YearDifference( cdtBirthDay, cdtCompareDate );

               } catch {
                    return 0;
               }
          }

          /// <summary>
          /// Applies the same cleaning and century rule as GetAgeFromCPR, but against CDT.Today,
          /// and returns the birth date's PackedDate instead of an age. 0 signals failure.
          /// </summary>
          public static int GetBirthdayFromCPR( string sCPR ) {
               try {
                    if ( sCPR.Length < 6 ) {
                         return 0;
                    }

                    sCPR = sCPR.Replace( " ", "" ).Replace( "-", "" );
                    // For CPR numbers without leading zeroes
                    if ( sCPR.Length == 9 )
                         sCPR = "0" + sCPR;

                    if ( sCPR.Length != 10 )
                         return 0;

                    int nYear = 100 * (CDT.Today.Year / 100) + CConvertUtils.ToByte( sCPR.Substring( 4, 2 ), 0 );
                    if ( nYear > CDT.Today.Year )
                         nYear -= 100;
                    CDT cdtBirthDay = CDT.FromDate( nYear, CConvertUtils.ToByte( sCPR.Substring( 2, 2 ), 0 ), CConvertUtils.ToByte( sCPR.Substring( 0, 2 ), 0 ) );
                    return cdtBirthDay.PackedDate;

               } catch {
                    return 0;
               }
          }


          /// <summary>
          /// Clamps in place to the inclusive range. The lower bound is tested first, so if nMin
          /// exceeds nMax a value ends at whichever bound's test it hits first.
          /// </summary>
          static public void LimitValue( ref byte nValue, byte nMin, byte nMax ) {
               if ( nValue < nMin )
                    nValue = nMin;
               else if ( nValue > nMax )
                    nValue = nMax;
          }

          static public void LimitValue( ref int nValue, int nMin, int nMax ) {
               if ( nValue < nMin )
                    nValue = nMin;
               else if ( nValue > nMax )
                    nValue = nMax;
          }

          /// <summary>
          /// Same clamping as the ref overloads, but returns the result and leaves the argument
          /// untouched.
          /// </summary>
          static public int LimitValue( int nValue, int nMin, int nMax ) {
               if ( nValue < nMin )
                    return nMin;
               else if ( nValue > nMax )
                    return nMax;
               return nValue;
          }

          static public void LimitValue( ref decimal fValue, decimal fMin, decimal fMax ) {
               if ( fValue < fMin )
                    fValue = fMin;
               else if ( fValue > fMax )
                    fValue = fMax;
          }

          /// <summary>
          /// Two nulls are equal. Otherwise o1.Equals decides, so DBNull.Value is not treated as
          /// null here, unlike in IsNull.
          /// </summary>
          public static bool SafeEquals( object o1, object o2 ) {
               return o1 == null ? o2 == null : o1.Equals( o2 );
          }

          /// <summary>
          /// Returns 0 when either operand is null or DBNull, when the divisor converts to 0, or
          /// when conversion or division throws (a non-numeric string or overflow). Otherwise "7"
          /// and 2 give 3.5.
          /// </summary>
          public static decimal SafeDivide( object o1, object o2 ) {
               try {
                    if ( IsNull( o1 ) || IsNull( o2 ) || Convert.ToDecimal( o2 ) == 0 )
                         return 0;
                    return Convert.ToDecimal( o1 ) / Convert.ToDecimal( o2 );
               } catch {
               }
               return 0;
          }

          /// <summary>
          /// The tolerance is inclusive: 1.00 and 1.05 with tolerance 0.05 count as equal.
          /// </summary>
          public static bool IsDecimalEqual( decimal d1, decimal d2, decimal fTolerance ) {
               return Math.Abs( d1 - d2 ) <= fTolerance;
          }


          // *** DEBUG Only functions
          [Conditional( "DEBUG" )]
          public static void DebugOut( TraceCategoryFlag cat, string sOutput ) {
          }


          /// <summary>
          /// True only for 1 through Const.PredefinedRows inclusive. Zero and negative ids are
          /// never predefined.
          /// </summary>
          public static bool IsPredfinedRowID( int nRowID ) {
               return nRowID > 0 && nRowID <= Const.PredefinedRows;
          }


          public static bool IsNull( object oValue ) {
               return oValue == null || oValue == DBNull.Value;
          }

          /// <summary>
          /// Converts null into DBNull.Value. Any other value, DBNull included, passes through
          /// unchanged.
          /// </summary>
          public static object ObjectOrDBNull( object oValue ) {
               return oValue == null ? DBNull.Value : oValue;
          }


          // Switches the contents of two variables
          public static void Switch( ref object o1, ref object o2 ) {
               object oTemp = o1;
               o1 = o2;
               o2 = oTemp;
          }

          public static Hashtable MakeHashtable( params object[] oItems ) {
               // Reads oItems as key, value, key, value. A trailing odd item is ignored because of
               // the Length - 1 bound, and a repeated key keeps its last value through the
               // indexer.
               Hashtable hash = new Hashtable( oItems.Length / 2 );
               for ( int i = 0; i < oItems.Length - 1; i += 2 )
                    hash[oItems[i]] = oItems[i + 1];
               return hash;
          }

          /// <summary>
          /// convert holds pairs of from, to values, and the first pair whose from equals nSource
          /// wins, e.g. Translate(2, 1, 10, 2, 20) returns 20. A trailing odd value is never
          /// matched, and no match throws StaffException.
          /// </summary>
          public static int Translate( int nSource, params int[] convert ) {
               for ( int i = 0; i < convert.Length - 1; i += 2 ) {
                    if ( convert[i] == nSource )
                         return convert[i + 1];
               }
               throw new StaffException( "Unknown type" );
          }

          /// <summary>
          /// Copies every public property that is both readable and writable on the source's
          /// runtime type, using the source's PropertyInfo. oTarget must therefore be an instance
          /// of the type declaring each property, otherwise SetValue throws.
          /// </summary>
          public static void CopyAllProperties( object oSource, object oTarget ) {
               PropertyInfo[] properties = oSource.GetType().GetProperties();
               foreach ( PropertyInfo props in properties ) {
                    if ( props.CanWrite && props.CanRead ) {
                        props.SetValue(oTarget, props.GetValue(oSource, null), null);
                    }
               }
          }

          /// <summary>
          /// Runs a depth-limited recursive search. For each non-null public property value, sNest
          /// is extended with the property name, the path is added to arrRes when the value's
          /// ToString contains sValue, and the search descends into that value with nNest + 1.
          /// Recursion stops once nNest exceeds nMaxNest, which also bounds self-referencing object
          /// graphs. Getters that throw are skipped.
          /// </summary>
          public static void FindPropertyWithValue( object oObj, string sValue, ArrayList arrRes, int nNest, string sNest, int nMaxNest ) {
               if ( nNest > nMaxNest )
                    return;
               PropertyInfo[] properties = oObj.GetType().GetProperties();
               foreach ( PropertyInfo props in properties ) {
                    object oValue = null;
                    try {
                         oValue = props.GetValue(oObj, null);
                    } catch {
                    }

                    if ( oValue != null ) {
                         sNest += props.Name.ToString();
                         if ( oValue.ToString().LastIndexOf( sValue ) >= 0 )
                              arrRes.Add( sNest );
                         FindPropertyWithValue( oValue, sValue, arrRes, nNest + 1, sNest, nMaxNest );
                    }
               }
          }


          /// <summary>
          /// Forwards to the byte overload, so the enum is matched by its numeric value.
          /// </summary>
          public static short RoundTime( short ntTime, MinutesRounding round ) {
               return RoundTime( ntTime, (byte)round );
          }

          /// <summary>
          /// Pairs each directional mode with its mirror: Down with Up, 4Up with 12Up and 6Up with
          /// 10Up. In RoundTime the offsets of each mirrored pair sum to 14 (11 + 3, 9 + 5). Modes
          /// without a direction, and any unlisted value, come back unchanged.
          /// </summary>
          public static MinutesRounding ReverseRoundingType( MinutesRounding rnd ) {
               switch ( rnd ) {
                    case MinutesRounding.None:
                    return rnd;

                    case MinutesRounding.Round15Off:
                    return rnd;

                    case MinutesRounding.Round15Down:
                    return MinutesRounding.Round15Up;

                    case MinutesRounding.Round15Up:
                    return MinutesRounding.Round15Down;

                    case MinutesRounding.Round15Off4Up:
                    return MinutesRounding.Round15Off12Up;

                    case MinutesRounding.Round15Off6Up:
                    return MinutesRounding.Round15Off10Up;

                    case MinutesRounding.Round15Off10Up:
                    return MinutesRounding.Round15Off6Up;

                    case MinutesRounding.Round15Off12Up:
                    return MinutesRounding.Round15Off4Up;

                    case MinutesRounding.Round30Off:
                    return rnd;

                    case MinutesRounding.Round30Up:
                    return MinutesRounding.Round30Down;

                    case MinutesRounding.Round30Down:
                    return MinutesRounding.Round30Up;

                    case MinutesRounding.Round60Off:
                    return rnd;

                    case MinutesRounding.Round60Down:
                    return MinutesRounding.Round60Up;

                    case MinutesRounding.Round60Up:
                    return MinutesRounding.Round60Down;

                    case MinutesRounding.Round15OffMinus60:
                    return rnd;
               }
               return rnd;
          }

          /// <summary>
          /// Each case adds an offset, does C# integer division by the step and multiplies back, so
          /// the offset sets where a value moves to the next step. Round15Off4Up adds 11: 49 gives
          /// 60 / 15 = 4, so 60, while 48 gives 59 / 15 = 3, so 45. Division truncates toward zero,
          /// so negative values move toward zero. Unknown codes return ntTime unchanged.
          /// </summary>
          public static short RoundTime( short ntTime, byte nMinutesRounding ) {
               switch ( nMinutesRounding ) {
                    case (byte)MinutesRounding.None:
                    return ntTime;

                    case (byte)MinutesRounding.Round15Down:
                    return (short)(15 * ((ntTime + 7) / 15));

                    case (byte)MinutesRounding.Round15Up:
                    return (short)(15 * (ntTime / 15));

                    case (byte)MinutesRounding.Round15Off:
                    return (short)(15 * ((ntTime + 14) / 15));

                    case (byte)MinutesRounding.Round15Off4Up:
                    return (short)(15 * ((ntTime + 11) / 15));

                    case (byte)MinutesRounding.Round15Off10Up:
                    return (short)(15 * ((ntTime + 5) / 15));

                    case (byte)MinutesRounding.Round15Off12Up:
                    return (short)(15 * ((ntTime + 3) / 15));

                    case (byte)MinutesRounding.Round15Off6Up:
                    return (short)(15 * ((ntTime + 9) / 15));

                    case (byte)MinutesRounding.Round30Off:
                    return (short)(30 * ((ntTime + 15) / 30));

                    case (byte)MinutesRounding.Round30Up:
                    return (short)(30 * ((ntTime + 29) / 30));

                    case (byte)MinutesRounding.Round30Down:
                    return (short)(30 * (ntTime / 30));

                    case (byte)MinutesRounding.Round60Off:
                    // Adds 30, so an exact half goes up: 90 gives 150 / 60 = 2, so 120.
                    return (short)(60 * ((ntTime + 30) / 60));

                    case (byte)MinutesRounding.Round60Down:
                    return (short)(60 * (ntTime / 60));

                    case (byte)MinutesRounding.Round60Up:
                    return (short)(60 * ((ntTime + 59) / 60));

                    case (byte)MinutesRounding.Round15OffMinus60:
                    // Adds 7 before dividing by 15 and then subtracts 60, e.g. 128 gives 135 / 15
                    // = 9, so 135 and then 75. Small inputs give negative results.
                    return (short)(15 * ((ntTime + 7) / 15) - 60);
               }
               // No change
               return ntTime;
          }


          /// <summary>
          /// Each mode scales by 1, 2 or 4, floors, and scales back, e.g. RoundHalfHourOff on 7.3
          /// computes Floor(0.5 + 14.6) = 15 and returns 7.5. decimal.Floor goes toward negative
          /// infinity, so negative values move down, unlike the truncation in RoundTime. Unknown
          /// codes return fHrs unchanged.
          /// </summary>
          public static decimal RoundHrs( decimal fHrs, byte nHrsRounding ) {
               switch ( nHrsRounding ) {
                    case (byte)HrsRounding.None:
                    return fHrs;

                    case (byte)HrsRounding.RoundHourOff:
                    // An exact half goes up: 7.5 becomes 8.
                    return decimal.Floor( fHrs + 0.5M );

                    case (byte)HrsRounding.RoundHourDown:
                    return decimal.Floor( fHrs );

                    case (byte)HrsRounding.RoundHourUp:
                    // Adding 0.999 rounds up only when the fraction is above 0.001, e.g. 7.0005
                    // stays 7. RoundHalfHourUp and RoundQuarterUp behave the same way after scaling.
                    return decimal.Floor( fHrs + 0.999M );

                    case (byte)HrsRounding.RoundHalfHourOff:
                    return decimal.Floor( 0.5M + 2M * fHrs ) / 2M;

                    case (byte)HrsRounding.RoundHalfHourDown:
                    return decimal.Floor( 2M * fHrs ) / 2M;

                    case (byte)HrsRounding.RoundHalfHourUp:
                    return decimal.Floor( 0.999M + 2M * fHrs ) / 2M;

                    case (byte)HrsRounding.RoundQuarterOff:
                    // 7.13 gives Floor(0.5 + 28.52) = 29, and 29 / 4 = 7.25.
                    return decimal.Floor( 0.5M + 4M * fHrs ) / 4M;

                    case (byte)HrsRounding.RoundQuarterDown:
                    return decimal.Floor( 4M * fHrs ) / 4M;

                    case (byte)HrsRounding.RoundQuarterUp:
                    return decimal.Floor( 0.999M + 4M * fHrs ) / 4M;
               }
               return fHrs;
          }


          /// <summary>
          /// A null object never matches. Otherwise the object is converted with
          /// CConvertUtils.ToInt, and the enum goes through Convert.ToInt32, which throws for an
          /// enum value outside int range.
          /// </summary>
          public static bool TestEnumInt( object oCompare, Enum eValue ) {
               if ( oCompare == null )
                    return false;
               return CConvertUtils.ToInt( oCompare ) == Convert.ToInt32( eValue );
          }

          public static bool TestEnumInt( int nCompare, Enum eValue ) {
               return nCompare == Convert.ToInt32( eValue );
          }

          public static bool IsBetween( int nValue, int nMin, int nMax ) {
               return nValue >= nMin && nValue <= nMax;
          }


          /// <summary>
          /// Joins each item's ToString with CStringUtils.AppendToString using '|' as separator. A
          /// null item throws on ToString, and an item whose text contains '|' comes back as extra
          /// tokens from ExtractIntsFromKey.
          /// </summary>
          public static string MakeKey( params object[] items ) {
               string sKey = "";
               foreach ( object oItem in items ) {
                    sKey = CStringUtils.AppendToString( sKey, oItem.ToString(), "|" );
               }
               return sKey;
          }

          public static string MakeKey( params int[] nItems ) {
               string sKey = "";
               foreach ( int nItem in nItems ) {
                    sKey = CStringUtils.AppendToString( sKey, nItem.ToString(), "|" );
               }
               return sKey;
          }


          public static string MakeKey( List<int> lstItems ) {
               string sKey = "";
               foreach ( int nItem in lstItems ) {
                    sKey = CStringUtils.AppendToString( sKey, nItem.ToString(), "|" );
               }
               return sKey;
          }

          /// <summary>
          /// Converts each '|' token with CConvertUtils.ToInt, so the array has one entry per
          /// separator plus one. An empty key still yields one entry.
          /// </summary>
          public static int[] ExtractIntsFromKey( string sKey ) {
               string[] sTokens = sKey.Split( '|' );
               int[] res = new int[sTokens.Length];
               for ( int i = 0; i < sTokens.Length; i++ )
                    res[i] = CConvertUtils.ToInt( sTokens[i] );

               return res;
          }

          /// <summary>
          /// nDayOfWeek counts Monday as 0 through Sunday as 6. Being a byte it is never negative,
          /// so the range modes need only an upper bound. Values above 6 match only All, and
          /// unknown enum values give false.
          /// </summary>
          public static bool TestWeekDayEnum( byte nDayOfWeek, WeekDayEnum wdEnum ) {
               switch ( wdEnum ) {
                    case WeekDayEnum.Monday:
                    return nDayOfWeek == 0;
                    case WeekDayEnum.Tuesday:
                    return nDayOfWeek == 1;
                    case WeekDayEnum.Wednesday:
                    return nDayOfWeek == 2;
                    case WeekDayEnum.Thursday:
                    return nDayOfWeek == 3;
                    case WeekDayEnum.Friday:
                    return nDayOfWeek == 4;
                    case WeekDayEnum.Saturday:
                    return nDayOfWeek == 5;
                    case WeekDayEnum.Sunday:
                    return nDayOfWeek == 6;
                    case WeekDayEnum.All:
                    return true;
                    case WeekDayEnum.Mon2Thur:
                    return nDayOfWeek <= 3;
                    case WeekDayEnum.Mon2Fri:
                    return nDayOfWeek <= 4;
                    case WeekDayEnum.Mon2Sat:
                    return nDayOfWeek <= 5;
                    case WeekDayEnum.Sat2Sun:
                    return nDayOfWeek == 5 || nDayOfWeek == 6;
               }
               return false;
          }

          /// <summary>
          /// Splits the trimmed name on single spaces. One word becomes the first name, and two
          /// become first and last. With three or more, the first and last words are kept and
          /// everything between them becomes the middle name, e.g. "Aa Bb Cc" gives Substring(3, 2)
          /// = "Bb". Consecutive spaces produce empty tokens, so "Aa  Cc" takes the default case
          /// with an empty middle name.
          /// </summary>
          static public void ExtractName( string sName, out string sFirstName, out string sMiddleName, out string sLastName ) {
               string sSimpleName = sName.Trim();
               string[] anName = sSimpleName.Split( new char[] { ' ' } );

               switch ( anName.Length ) {
                    case 0:
                    sFirstName = sSimpleName;
                    sMiddleName = sLastName = "";
                    break;

                    case 1:
                    sFirstName = anName[0];
                    sMiddleName = sLastName = "";
                    break;

                    case 2:
                    sFirstName = anName[0];
                    sMiddleName = "";
                    sLastName = anName[1];
                    break;

                    default:
                    sFirstName = anName[0];
                    sLastName = anName[anName.Length - 1];
                    sMiddleName = sSimpleName.Substring( sFirstName.Length + 1, sSimpleName.Length - sFirstName.Length - sLastName.Length - 2 );
                    break;
               }
          }


          /// <summary>
          /// Compares the boxed values with Equals, so the types must match: an int 0 and a long 0
          /// are not equal. On a match the result is DBNull.Value, otherwise v1 unchanged.
          /// </summary>
          public static object NullIfEqual( ValueType v1, ValueType v2 ) {
               if (v1.Equals(v2))
                    return DBNull.Value;
               return v1;
          }


          /// <summary>
          /// Each Value must be a CInterval, otherwise the as cast gives null and the Key access
          /// throws. Labels are copied into a new array and the input array is left as is.
          /// </summary>
          public static ValueLabel[] ConvertIntervalsToKeys( ValueLabel[] vls ) {
               ValueLabel[] vlsRes = new ValueLabel[vls.Length];
               for ( int i = 0; i < vls.Length; i++ )
                    vlsRes[i] = new ValueLabel( ( vls[i].Value as CInterval ).Key, vls[i].Label );
               return vlsRes;
          }

          /// <summary>
          /// Evaluates with DataTable.Compute and no filter. Commas become dots first and
          /// semicolons become commas after, so ',' works as the decimal separator and ';' as the
          /// argument separator; swapping the two Replace calls would turn the new commas into dots
          /// as well. E.g. "1,5 * 2" becomes "1.5 * 2" and evaluates to 3. Any failure is rethrown
          /// as StaffException carrying the expression and the inner exception.
          /// </summary>
          public static object ComputeExpression( string sExpression ) {
               try {
                    DataTable tbl = new DataTable();
                    return tbl.Compute( sExpression.Trim().Replace( ',', '.' ).Replace( ';', ',' ), "" );

               } catch ( Exception ex ) {
                    throw new StaffException( "Fejl under udregning af formatstrengen: " + sExpression, ex );
               }
          }

          /// <summary>
          /// Retrieves a setting from the appSettings section of the application config file. The function initially scan for and
          /// retrieves a setting with a name attached the current machine name. If this setting is not found the function looks after
          /// a standard setting. With this mechanism it is possible for the same RALVONO/Staff instance to behave slightly different
          /// between client PC's.
          /// </summary>
          /// <param name="sSetting">The name of the requested setting</param>
          /// <returns>The value of the setting</returns>
          public static string GetResolvedAppSetting( string sSetting ) {
               // When the same exe is run on multiple machines it is possible to turn
               // features on and off on individual machine basis.
               // Look first after: "[MACHINE_NAME] SettingsName" and if that does not exist
               // look after "SettingsName" alone.
               string sMachineSetting = ConfigurationManager.AppSettings["[" + Environment.MachineName + "]" + sSetting];
               // Only a missing key (null) falls back to the plain setting. An empty
               // machine-specific value is returned as is, and null comes back when neither key
               // exists.
               if ( sMachineSetting == null )
                    return ConfigurationManager.AppSettings[sSetting];
               else
                    return sMachineSetting;
          }
     }
}

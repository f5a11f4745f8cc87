/*
 * Converts loosely typed values, such as DBNull cells or user-typed text, to int, short, byte,
 * bool, decimal, float and enum, and formats numbers and percentages as text. The To* converters
 * share one pattern: null, DBNull or a value whose ToString is empty gives the caller's default,
 * strings are parsed, other values go through Convert, and any exception is turned into the
 * default. It also turns a Font into Base64 text and back through BinaryFormatter, with a binder
 * limiting the types read back, and round-trips DataSets and DataTables as XML strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.Xml;
using System.Globalization;

namespace RALVONO.Staff.Shared
{
    /// <summary>
    /// Summary description for CConvertUtils.
    /// </summary>
    public class CConvertUtils
    {
        /// <summary>
        /// Used when reading a Font back. It resolves only Font, FontStyle and GraphicsUnit, and
        /// only from an assembly whose name starts with "System.Drawing". Any other type named in
        /// the stream throws SerializationException, which stops deserialization.
        /// </summary>
        private sealed class FontSerializationBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (assemblyName != null && assemblyName.StartsWith("System.Drawing")
                    && (typeName == typeof(Font).FullName
                        || typeName == typeof(FontStyle).FullName
                        || typeName == typeof(GraphicsUnit).FullName))
                {
                    return typeof(Font).Assembly.GetType(typeName);
                }
                throw new SerializationException("Type not allowed: " + typeName);
            }
        }

        public static List<string> MakeList(string sMsg)
        {
            List<string> lst = new List<string>();
            lst.Add(sMsg);
            return lst;
        }

        public static string Font2String64(Font f)
        {
            System.Runtime.Serialization.IFormatter bf = new BinaryFormatter();

            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, f);
            ms.Close();

            // ToArray still works after Close on a MemoryStream, so the whole serialized Font
            // becomes one Base64 string.
            return Convert.ToBase64String(ms.ToArray());
        }

        public static Font String642Font(string sFont)
        {
            // An empty string means no font was stored and yields null.
            if (sFont.Length == 0)
                return null;

            try
            {
                Byte[] b;
                Font f;

                System.Runtime.Serialization.IFormatter bf = new BinaryFormatter();
                // The binder must be set before Deserialize so that every type in the stream
                // passes through BindToType.
                bf.Binder = new FontSerializationBinder();

                b = Convert.FromBase64String(sFont);

                MemoryStream ms = new MemoryStream(b);

                f = (Font)bf.Deserialize(ms);
                ms.Close();

                return f;
            }
            catch (ArgumentNullException)
            {
                System.Console.WriteLine("Base 64 string is null.");
            }
            catch (FormatException)
            {
                System.Console.WriteLine("Base 64 string length is not 4 or is not an even multiple of 4.");
            }
            catch (Exception x)
            {
                System.Console.WriteLine(x.Message);
            }
            // Every failure, whether bad Base64, a rejected type or a broken stream, is written to
            // the console and ends in null rather than an exception.
            return null;
        }

        #region Converter til forskellige typer fra object

        /// <summary>
        /// Walks the InnerException chain and returns the first exception that is a StaffException,
        /// or null when the chain has none.
        /// </summary>
        public static StaffException GetStaffException(Exception ex)
        {
            if (ex == null)
                return null;

            if (ex is StaffException)
            {
                return ex as StaffException;
            }
            else
            {
                return GetStaffException(ex.InnerException);
            }
        }



        public static string FormatObject(object oValue, string sFormat)
        {
            // Only Decimal, Int32, float and double use sFormat. Any other value falls through to
            // a plain ToString and ignores the format.
            if (oValue is Decimal)
                return ((Decimal)oValue).ToString(sFormat);

            if (oValue is Int32)
                return ((Int32)oValue).ToString(sFormat);

            if (oValue is float)
                return ((float)oValue).ToString(sFormat);

            if (oValue is double)
                return ((double)oValue).ToString(sFormat);

            return oValue.ToString();


        }
        public static int ToInt(Object oVal, int nDefaultValue)
        {
            // null, DBNull and values whose text is empty all return the default before any
            // parsing is tried.
            if (oVal == null || oVal == DBNull.Value || oVal.ToString() == String.Empty)
                return nDefaultValue;

            try
            {
                if (oVal is string)
                {
                    double d = nDefaultValue;
                    // NumberStyles.Integer allows only sign and surrounding whitespace, so "3.5"
                    // or "1,000" fail and return the default. The parsed double is therefore
                    // always whole, and Convert.ToInt32 has no fraction to round.
                    if (!double.TryParse((string)oVal, NumberStyles.Integer, CultureInfo.CurrentCulture, out d))
                        return nDefaultValue;
                    return Convert.ToInt32(d);
                }
                else
                {
                    // Non-strings go through Convert.ToInt32, which rounds fractional numbers to
                    // the nearest even integer (2.5 gives 2). Values outside the int range throw,
                    // and the catch turns that into the default.
                    return Convert.ToInt32(oVal);
                }
            }
            catch
            {
                return nDefaultValue;
            }
        }

        public static int ToInt(CDT cdt, int nDefaultValue)
        {
            if (cdt == null)
                return nDefaultValue;

            // A CDT becomes its PackedDate. A null CDT gives the default.
            return cdt.PackedDate;
        }


        public static int ToInt(Object oVal)
        {
            return ToInt(oVal, 0);
        }
        public static int ToInt(Object oVal, int nMin, int nMax, int nDefaultValue)
        {
            if (oVal == null || oVal == DBNull.Value || oVal.ToString() == String.Empty)
                return nDefaultValue;

            try
            {
                if (oVal is string)
                {
                    double d = nDefaultValue;
                    if (!double.TryParse((string)oVal, NumberStyles.Integer, CultureInfo.CurrentCulture, out d))
                        return nDefaultValue;
                    // The parsed value is clamped into [nMin, nMax]. Example: ToInt("500", 0, 100,
                    // -1) gives 100, while ToInt("abc", 0, 100, -1) gives -1. A number beyond the
                    // int range throws before clamping and so gives the default, not nMax.
                    return Math.Min(nMax, Math.Max(nMin, Convert.ToInt32(d)));
                }
                else
                {
                    return Math.Min(nMax, Math.Max(nMin, Convert.ToInt32(oVal)));
                }
            }
            catch
            {
                return nDefaultValue;
            }
        }
        public static short ToShort(Object oVal, short nDefaultValue)
        {
            if (oVal == null || oVal == DBNull.Value || oVal.ToString() == String.Empty)
                return nDefaultValue;

            try
            {
                if (oVal is string)
                {
                    double d = nDefaultValue;
                    if (!double.TryParse((string)oVal, NumberStyles.Integer, CultureInfo.CurrentCulture, out d))
                        return nDefaultValue;
                    // Same parsing as ToInt, but Convert.ToInt16 throws beyond -32768..32767, so
                    // "40000" gives the default.
                    return Convert.ToInt16(d);
                }
                else
                {
                    return Convert.ToInt16(oVal);
                }
            }
            catch
            {
                return nDefaultValue;
            }
        }
        public static short ToShort(Object oVal, short nMin, short nMax, short nDefaultValue)
        {
            if (oVal == null || oVal == DBNull.Value || oVal.ToString() == String.Empty)
                return nDefaultValue;

            try
            {
                if (oVal is string)
                {
                    double d = nDefaultValue;
                    if (!double.TryParse((string)oVal, NumberStyles.Integer, CultureInfo.CurrentCulture, out d))
                        return nDefaultValue;
                    // Clamping happens after the Int16 conversion. Values beyond the short range
                    // therefore give the default rather than the nearer bound.
                    return Math.Min(nMax, Math.Max(nMin, Convert.ToInt16(d)));
                }
                else
                {
                    return Math.Min(nMax, Math.Max(nMin, Convert.ToInt16(oVal)));
                }

            }
            catch
            {
                return nDefaultValue;
            }
        }
        public static short ToShort(Object oVal)
        {
            return ToShort(oVal, 0);
        }
        public static byte ToByte(Object oVal, byte nDefaultValue)
        {
            if (oVal == null || oVal == DBNull.Value || oVal.ToString() == String.Empty)
                return nDefaultValue;

            try
            {
                if (oVal is string)
                {
                    double d = nDefaultValue;
                    if (double.TryParse((string)oVal, NumberStyles.Integer, CultureInfo.CurrentCulture, out d))
                    {
                        // Convert.ToByte throws outside 0..255, so "300" or "-1" gives the
                        // default.
                        return Convert.ToByte(d);
                    }
                    else
                    {
                        return nDefaultValue;
                    }
                }
                else
                {
                    return Convert.ToByte(oVal);
                }
            }
            catch
            {
                return nDefaultValue;
            }
        }
        public static byte ToByte(Object oVal)
        {
            return ToByte(oVal, 0);
        }

        public static bool ToBool(Object oValue, bool bDefaultValue)
        {
            if (oValue == null || oValue == DBNull.Value || oValue.ToString() == String.Empty)
                return bDefaultValue;

            try
            {
                // Convert.ToBoolean accepts "True" and "False" in any case, and any nonzero number
                // as true. Text such as "yes" throws and gives the default.
                return Convert.ToBoolean(oValue);
            }
            catch
            {
                return bDefaultValue;
            }
        }

        public static bool ToBool(Object oValue)
        {
            return ToBool(oValue, false);
        }

        public static decimal ToDecimal(string sParse)
        {
            // Blank input gives 0. Otherwise the text is split on spaces and every numeric token
            // is added up, so "10 20" gives 30.
            if (sParse.Trim() == String.Empty)
            {
                return 0;
            }
            else
            {
                decimal d = 0;
                foreach (string x in sParse.Split(' '))
                {
                    string sX = x.Trim();
                    if (sX == "")
                    {
                        continue;
                    }
                    // Normalises mixed separators so that the last of '.' and ',' is taken as the
                    // decimal mark. Example: "1,234.5" has '.' after ',', so commas are dropped
                    // and '.' becomes ',', giving "1234,5". "1.234,5" has ',' after '.', so
                    // periods are dropped, giving "1234,5" again.
                    if (sX.IndexOf('.') >= 0)
                    {
                        if (sX.IndexOf(',') >= 0)
                        {
                            //Skal have fjernet, for at parse virker.
                            if (sX.IndexOf('.') >= sX.IndexOf(','))
                            {
                                sX = sX.Replace(",", "");
                            }
                            else
                            {
                                sX = sX.Replace(".", "");
                            }
                        }
                        sX = sX.Replace('.', ',');
                    }
                    // Tokens that do not start with a digit, '-' or ',' are skipped rather than
                    // failing the whole parse.
                    if (Char.IsNumber(sX, 0) || sX[0] == '-' || sX[0] == ',')
                    {
                        try
                        {
                            decimal dx;
                            // A token that TryParse rejects adds nothing, and the sum of the
                            // others is still returned.
                            if (decimal.TryParse(sX, NumberStyles.Any, Const.CultureDanish, out dx))
                            {
                                d += dx;
                            }
                        }
                        catch (FormatException)
                        {
                        }
                    }
                }
                return d;
            }
        }

        public static decimal ToDecimalFromPercentString(string sInput)
        {
            // The decimal constructor with value 1 and scale 2 is 0.01, so "50%" parses to 50 and
            // gives 0.50.
            return ToDecimal(sInput.Replace("%", "")) * new decimal(1, 0, 0, false, 2);
        }

        public static string ToPercentString(decimal fValue, bool bShowPercentMark)
        {
            if (bShowPercentMark)
            {
                // The "%" custom format multiplies by 100, so 0.256 gives "26%".
                return fValue.ToString("0%");
            }
            else
            {
                return fValue.ToString("0%").Replace("%", "");
            }
        }

        public static string ToPercentString(decimal fValue, int nDigitCnt, bool bShowPercentMark)
        {
            if (bShowPercentMark)
            {
                // nDigitCnt sets the number of decimals shown after multiplying by 100. For
                // example, 0.256 with 1 gives "25.6%". Counts above 3 are treated as 3.
                switch (nDigitCnt)
                {
                    case 0:
                        return fValue.ToString("0%");
                    case 1:
                        return fValue.ToString("0.0%");
                    case 2:
                        return fValue.ToString("0.00%");
                    case 3:
                        return fValue.ToString("0.000%");
                    default:
                        return fValue.ToString("0.000%");
                }
            }
            else
            {
                switch (nDigitCnt)
                {
                    case 0:
                        return fValue.ToString("0%").Replace("%", "");
                    case 1:
                        return fValue.ToString("0.0%").Replace("%", "");
                    case 2:
                        return fValue.ToString("0.00%").Replace("%", "");
                    case 3:
                        return fValue.ToString("0.000%").Replace("%", "");
                    default:
                        return fValue.ToString("0.000%").Replace("%", "");
                }
            }
        }

        public static string ToDecimalString(decimal fValue)
        {
            // Shows at most two decimals and drops trailing zeros: 3.456 gives "3.46" and 3 gives
            // "3".
            return fValue.ToString("0.##");
        }

        public static string ToDecimalString(decimal fValue, byte nDigitCnt)
        {
            if (nDigitCnt == 0)
                return fValue.ToString("0");
            else
                return fValue.ToString("0." + CStringUtils.Repeat('0', nDigitCnt));
        }

        public static decimal ToDecimal(Object oDecimal, decimal fDecimalValue)
        {
            if (oDecimal == null || oDecimal == DBNull.Value || oDecimal.ToString() == String.Empty)
                return fDecimalValue;

            try
            {
                if (oDecimal is string)
                {
                    decimal decNewVal;
                    // A string is parsed with the current culture's settings. An unparsable string
                    // gives the default.
                    if (Decimal.TryParse(oDecimal as string, out decNewVal))
                        return decNewVal;

                    return fDecimalValue;
                }
                else
                {
                    return Convert.ToDecimal(oDecimal);
                }
            }
            catch
            {
                return fDecimalValue;
            }
        }

        public static decimal ToDecimal(Object oDecimal)
        {
            return ToDecimal(oDecimal, 0);
        }

        public static float ToFloat(string sParse)
        {
            float f;
            // Periods are turned into commas before parsing with Const.CultureDanish.
            // NumberStyles.Float has no thousands separator, so grouped input fails. Failure gives
            // 0.
            if (!float.TryParse(sParse.Replace('.', ','), NumberStyles.Float, Const.CultureDanish, out f))
                return 0;
            else
                return f;
        }

        public static Enum ToEnum(Type tpEnum, string sParse, Enum eDefaultValue)
        {
            // Enum.Parse accepts member names or numeric text. Unknown names, and any exception
            // from Parse, give eDefaultValue.
            if (sParse == String.Empty)
                return eDefaultValue;

            try
            {
                return (Enum)Enum.Parse(tpEnum, sParse);
            }
            catch
            {
                return eDefaultValue;
            }
        }

        public static object ToEnum(Type tpEnum, object oValue, Enum eDefaultValue)
        {
            if (oValue == null || oValue == DBNull.Value)
                return eDefaultValue;

            // The value goes through ToInt with default 0, so text that is not numeric maps to the
            // member for 0 rather than to eDefaultValue.
            return ToEnum(tpEnum, ToInt(oValue), eDefaultValue);
        }

        public static object ToEnum(Type tpEnum, Int32 nValue, Enum eDefaultValue)
        {
            try
            {
                // Enum.ToObject does not check that nValue is a defined member, so any int yields
                // an enum value. The catch is reached only when tpEnum is not an enum type.
                return Enum.ToObject(tpEnum, nValue);
            }
            catch
            {
                return eDefaultValue;
            }


        }

        public static byte[] StreamToBytes(System.IO.Stream str)
        {
            // The stream is rewound first, so it must be seekable, and its whole content is read
            // from the start.
            str.Seek(0, System.IO.SeekOrigin.Begin);
            return RALVONO.Staff.AppServer.Shared.CDatasetUtils.ReadFullStream(str);
        }


        public static System.IO.Stream BytesToStream(Byte[] bts)
        {
            System.IO.MemoryStream str = new System.IO.MemoryStream(bts.Length);
            str.Write(bts, 0, bts.Length);
            str.Flush();
            // Rewinding after the write lets the caller read from the first byte.
            str.Seek(0, System.IO.SeekOrigin.Begin);
            return str;
        }

        public static string DataSetToString(DataSet dsData)
        {
            MemoryStream stream = new MemoryStream();
            // WriteXml here writes data only, without a schema. The bytes are then decoded as
            // UTF-8 into the returned string.
            dsData.WriteXml(stream);
            XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8);

            stream = (MemoryStream)writer.BaseStream;

            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetString(stream.ToArray());
        }

        public static DataSet ToDataSet(string strXmlData)
        {
            StringReader theReader = new StringReader(strXmlData);
            DataSet dsData = new DataSet();
            dsData.ReadXml(theReader);
            return dsData;
        }

        public static string DataTableToString(DataTable dsData)
        {
            MemoryStream stream = new MemoryStream();
            // The schema is written along with the data so that ToDataTable can rebuild the
            // columns when reading the string back.
            dsData.WriteXml(stream, XmlWriteMode.WriteSchema);
            XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8);

            stream = (MemoryStream)writer.BaseStream;

            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetString(stream.ToArray());
        }

        public static DataTable ToDataTable(string strXmlData)
        {
            StringReader theReader = new StringReader(strXmlData);
            DataTable dsData = new DataTable();
            dsData.ReadXml(theReader);
            return dsData;
        }


        #endregion
    }
}

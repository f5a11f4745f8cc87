/*
 * Formats packed integer dates for composite formatting. Only boxed ints are treated as dates.
 * Other arguments use their ToString, and out-of-range values or failed conversions produce an
 * empty string.
 */
using System;
using System.Data.SqlTypes;
using System.Security.Cryptography;
using System.Xml.XPath;

namespace RALVONO.Staff.Shared
{
    public class CPackedDateFormatProvider : System.ICustomFormatter, System.IFormatProvider
    {
        public string Format(string format, object arg, System.IFormatProvider formatProvider)
        {
            if (arg.GetType() != typeof(int))
                return arg.ToString();
            if ((int)arg < CDT.MinPackedDate || (int)arg > CDT.MaxPackedDate)
                return "";
            try
            {
                return CDT.FromPackedDate((int)arg).ToString(format);
            }
            catch (Exception)
            {
                return "";
            }
        }

        public object GetFormat(Type formatType)
        {
            // Returns itself for every requested type, so String.Format routes every placeholder
            // through Format.
            return this;
        }

    }

}

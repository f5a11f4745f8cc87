using System;
using System.Collections.Specialized;
using System.Collections;
#if DEBUG
#endif

namespace RALVONO.Staff.Shared
{
    /// <summary>
    /// How long does something take.
    /// </summary>
    public class CDebugTime
    {
        private static ArrayList _lstTime;

        public static void Mark(string sText)
        {
            if (_lstTime == null)
                    _lstTime = new ArrayList();
            
            _lstTime.Add(new ValueLabel(DateTime.Now, sText));
        }

        public static void Mark()
        {
            Mark("Mark");
        }

        public static void Start()
        {
            _lstTime = null;
            Mark("Start");
        }
        private static StringCollection GetResults()
        {
            StringCollection lst = new StringCollection();

            if (_lstTime == null || _lstTime.Count == 0)
                return lst;

            DateTime tmLast = (DateTime) ((ValueLabel) _lstTime[0]).Value;
            double dTotal = ((DateTime)((ValueLabel)_lstTime[_lstTime.Count - 1]).Value - tmLast).TotalMilliseconds;

            foreach (ValueLabel vl in _lstTime)
            {
                TimeSpan ts = (DateTime)vl.Value - tmLast;
                tmLast = (DateTime)vl.Value;

                lst.Add(vl.Label + " - " + ts.TotalMilliseconds.ToString("# (") + (ts.TotalMilliseconds / dTotal).ToString("P") + ")");
            }

            lst.Add("Total - " + dTotal.ToString());

            return lst;
        }
        public static void DumpToDebug()
        {
            StringCollection lst = GetResults();
            foreach (string x in lst)
            {
            }
        }
        public static void DumpToOutput()
        {
            StringCollection lst = GetResults();
            foreach (string x in lst)
            {
                System.Console.WriteLine(x);
            }
        }
        public static string DumpToString()
        {
            StringCollection lst = GetResults();
            string s = String.Empty;
            foreach (string x in lst)
            {
                s += x + System.Environment.NewLine;
            }

            return s;
        }

    }
}

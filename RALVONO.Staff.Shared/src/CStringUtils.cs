/*
 * Static string helpers for fixed-width truncation, joining with separators, flattening exception
 * chains, trimming paths, and cutting text around the first, nth or last occurrence of a
 * character. None of them keep state. When the character is missing, the left-of helpers return
 * the whole input, while the right-of helpers and Between return an empty string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;
using MultiLang;

namespace RALVONO.Staff.Shared
{
    /// <summary>
    /// Summary description for CStringUtils.
    /// </summary>
    public class CStringUtils
    {
        public static string Left(string sInput, byte nWidth, bool bPadded)
        {
            if (bPadded)
            {
                // PadLeft adds spaces on the left up to nWidth, then Substring cuts to exactly
                // nWidth. Example: "ab" with 5 gives "   ab", and "abcdefg" with 3 gives "abc".
                return sInput.PadLeft(nWidth).Substring(0, nWidth);
            }
            else
            {
                if (sInput.Length < nWidth)
                    return sInput;

                return sInput.Substring(0, nWidth);
            }
        }

        public static string AppendToString(string sString, string sAppendText, string sBetween, string sEndText)
        {
            if (sString.Length == 0)
            {
                return sAppendText + sEndText;
            }
            else
            {
                // sString must already end with sEndText, whose length is cut off before the new
                // text goes in. Example: "a;" plus "b" with "," between and ";" at the end gives
                // "a,b;". An empty start gives just "b;".
                return sString.Substring(0, sString.Length - sEndText.Length) + sBetween + sAppendText + sEndText;
            }
        }

        public static string AppendToString(string sString, string sAppendText, string sBetween)
        {
            if (sString.Length == 0)
            {
                return sAppendText;
            }
            else
            {
                return sString + sBetween + sAppendText;
            }
        }

        public static void AppendToStringbuilder(StringBuilder sb, string sAppendText, string sBetween)
        {
            // The separator is added only when the builder already holds text, so the first item
            // gets no leading separator.
            if (sb.Length > 0)
                sb.Append(sBetween);
            
            sb.Append(sAppendText);
        }

        public static string GetFullExceptionString(Exception ex)
        {
            if (ex == null)
                return String.Empty;
            
            if (ex.InnerException == null)
            {
                return ex.Message;
            }
            else
            {
                // Messages are joined outermost first, giving "Outer. Inner. Innermost".
                return ex.Message + ". " + GetFullExceptionString(ex.InnerException);
            }
        }

        public static string[] StripEmptyStrings(string[] strs)
        {
            ArrayList arr = new ArrayList(strs.Length);

            foreach (string str in strs)
            {
                if (str.Length > 0)
                    arr.Add(str);
            }

            // When nothing was removed, the original array instance is returned rather than a
            // copy.
            if (arr.Count == strs.Length)
                return strs;

            string[] aNew = new string[arr.Count];
            arr.CopyTo(aNew);
            return aNew;
        }

        public static string RemoveLastSubdir(string sDir)
        {
            // Cuts at the last '\' or '/'. Example: "C:\a\b" gives "C:\a", and "C:\a\" gives
            // "C:\a". Text without a separator is returned unchanged.
            int nPos = sDir.LastIndexOfAny("\\/".ToCharArray());
            if (nPos < 0)
            {
                return sDir;
            }

            return sDir.Substring(0, nPos);
        }

        public static string LeftOf( string src, char c )
    {
        string s = src;
        // find the left-of segment
        int idx = src.IndexOf( c );
        // Note if the character can't be found, the entire string is
        // used and no character is removed from the end.
        // Set substring equal to the entire string
        if (idx != -1)
        {
            s = src.Substring(0, idx);
        }
    return s;
    }

        public static string LeftOf( string src, char c, int n)
    {
        string s = src;
        //find the left-of segment
         //start search from beginning
        int idx = -1;

        // Each search starts just past the previous match. Example: "a.b.c" with '.' and n = 2
        // stops at index 3 and gives "a.b". With n = 3 the third search returns -1, so the whole
        // string comes back. n <= 0 also gives the whole string.
        while(n > 0)
        {
           //find next match from last match found
            idx = src.IndexOf(c, idx + 1);
           //if IndexOf == -1, there are no more.  Break out of loop
            if(idx == -1) break; 
            n--;
        }

        // Note if the character can't be found, the entire string is
        // used and no character is removed from the end.
        // Set substring equal to the entire string
        if (idx != -1)
        {
          //get substring of everything to the left of idx if match
          //was found in loop above
          s = src.Substring ( 0, idx );
        }
         return s;
   }

        public static string RightOf( string src, char c )
    {
        string s = string.Empty;
        // find the right-of segment
        int idx = src.IndexOf( c );
        // Set substring to value to exclude the c 
        if (idx != -1) s = src.Substring(idx + 1);  
         return s ;
   }

        public static string RightOf( string src, char c, int n)
    {
        string s = string.Empty;
         // find the right-of segment
        int idx = -1;
      
     // Same nth-match loop as LeftOf. "a.b.c" with '.' and n = 2 gives "c". Fewer than n matches
     // give an empty string.
     for(; n > 0; n--)
         {
        // find next match from last match found
            idx = src.IndexOf( c, idx + 1 ); 
        //if IndexOf == -1, there are no more.  Break out of loop
        if(idx == -1) break; 
         }
        // Set substring to value to exclude the c 
        if (idx != -1) s = src.Substring(idx + 1); 

         return s;
      }

        public static string LeftOfRightmostOf( string src, char c )
    {
        string s = src;
        // find the left-of segment
        int idx = src.LastIndexOf( c );
        // Note if the character can't be found, the entire string is
        // used and no character is removed from the end.
        // Set substring to value to exclude the c.
        if ( idx != -1 ) 
        {
            // Cuts at the last occurrence, so "a.b.c" gives "a.b".
            s = src.Substring( 0, idx );
        }
         return s;
    }

        public static string RightOfRightmostOf( string src, char c )
    {
        string s = string.Empty;
        // find the right-of segment
        int idx = src.LastIndexOf( c );
        // Set substring to value to exclude the c 
        if ( idx != -1 ) 
        {
            // "a.b.c" gives "c". A missing character gives an empty string.
            s = src.Substring ( idx + 1 );
        }
        return s;
    }

        public static string Between( string src, char start, char end)
        {
            string sRet = string.Empty;

    // find start value of between string and adjust index (+1) so
    // we don't include the actual start value
    int idx = src.IndexOf( start );
    if ( idx != -1 ) 
    {
        idx++;
        // find end value of between string starting at idx (start
        // of between strings
        int idxEnd = src.IndexOf( end, idx ) ;
        if ( idxEnd != -1 )
        {
          sRet = src.Substring(idx, idxEnd - idx);
        } // idxEnd != 1
    } // idx != -1

        return sRet;
    }

        public static int Count( string src, char find)
        {
            int count = 0;

            foreach ( char c in src )
            {
              if (c == find) count++;
            }

            return count;
        }

        public static char Rightmost( string src)
        {
            char cRet = (char)0; 
           if ( src.Length > 0 )
           {
               // An empty string gives the null character '\0' instead of throwing.
               cRet = src[src.Length-1];
           }
           return cRet;
        }

        public static string Repeat(char p, byte nDigitCnt)
        {
            StringBuilder sb = new StringBuilder(nDigitCnt);
            // The byte parameter limits the count to 255 repeats.
            sb.Append(p, nDigitCnt);
            return sb.ToString();
        }

        public static string Repeat(string sText, byte nCnt)
        {
            StringBuilder sb = new StringBuilder(nCnt);

            for (int i = 0; i < nCnt; i++)
            {
                sb.Append(sText);
            }
            return sb.ToString();
        }

        public static string YesNo(bool bYes)
        {
            if (bYes)
                return ml.ml_string(26, "Ja");
            else
                return ml.ml_string(27, "Nej");
        }

        public static string CombineNonEmptyStrings(string sSeperator, params string[] sStrings)
        {
            StringBuilder sb = new StringBuilder();

            if (sStrings.Length > 0)
            {
                // The first string is kept if its Length is above zero, even when it is only
                // spaces. Later strings are tested after Trim but appended untrimmed. Example: (",
                // ", "a", " ", "b") gives "a, b".
                if (sStrings[0].Length > 0)
                    sb.Append(sStrings[0]);

            }

            for (int i = 1; i < sStrings.Length; i++)
            {
                if (sStrings[i].Trim().Length > 0)
                {
                    if (sb.Length > 0)
                        sb.Append(sSeperator);
                    sb.Append(sStrings[i]);
                }
            }

            return sb.ToString();



        }

        public static string StripEndChars(string sTarget)
        {
            char[] charsToTrim = { ' ', '.', ',', ';', ':', '-', '_', '=', '%', '#', '!', '?' };
            // Only trailing punctuation and spaces are removed. Example: "Total: " gives "Total".
            return sTarget.TrimEnd(charsToTrim);
        }

        public static string StringCoalesce(params string[] ssStrings)
        {
            foreach (string sString in ssStrings)
            {
                // Returns the first string with any characters, whitespace included. If all are
                // empty, it returns "".
                if (sString.Length > 0)
                    return sString;
            }
            return "";
        }
    }
}

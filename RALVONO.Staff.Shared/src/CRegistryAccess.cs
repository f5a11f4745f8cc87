/*
 * Wraps one per-user registry key, HKCU\Software\company\app, which is opened when the object is
 * built and held for its lifetime. An optional category names a subkey. Getters open that subkey
 * read-only, and setters create it if it is missing. Deleting a value means writing an empty
 * string, and the readers treat that the same as absent. Any registry error is rethrown wrapped
 * with the value name.
 */
using System;
using System.Data;
using System.Diagnostics;
using Microsoft.Win32;

namespace RALVONO.Staff.Shared
{
    public class CRegistryAccess
    {
        private RegistryKey _rtKey;
        public string AppKey
        {
            [DebuggerStepThrough]
            get { return _sApp; }
        }

        private string _sApp = "";
        public CRegistryAccess(string sCompanyName, string sAppName)
        {
            _sApp = sAppName;
            // The Software and company keys are disposed once the app key is opened or created,
            // while _rtKey stays open.
            using (RegistryKey rkSoftware = Registry.CurrentUser.OpenSubKey("Software", true))
            using (RegistryKey rkCompany = rkSoftware.CreateSubKey(sCompanyName))
                _rtKey = rkCompany.CreateSubKey(sAppName);
        }

        public void DeleteBaseKey()
        {
            try
            {
                if (_rtKey == null)
                    return;
                // Removes the values of the base key only; subkeys are left in place.
                foreach (string sValue in _rtKey.GetValueNames())
                    _rtKey.DeleteValue(sValue);
            }
            catch (Exception oErr)
            {
                throw new Exception("Fejl ved DeleteBaseKey.", oErr);
            }
        }

        [DebuggerStepThrough]
        public bool HasRegistryKey(string sKey)
        {
            try
            {
                var rtKey = _rtKey;
                if ((rtKey != null))
                {
                    var oValue = rtKey.GetValue(sKey);
                    // An empty string counts as absent, matching the way DeleteRegistryKey clears
                    // values.
                    if (oValue != null && oValue.ToString() != "")
                        return true;
                }
                return false;
            }
            catch (Exception oEx)
            {
                throw new Exception("[Has Key: " + sKey + "]", oEx);
            }
        }

        [DebuggerStepThrough]
        public void DeleteRegistryKey(string sCategory, string sKey)
        {
            // A value that is already empty or missing is not touched.
            if (GetStringRegistryValue(sCategory, sKey, "") == "")
                return;

            try
            {
                RegistryKey rtKey = _rtKey;
                if (rtKey != null)
                {
                    if ((sCategory.Length > 0))
                        rtKey = rtKey.OpenSubKey(sCategory, true);
                    if (rtKey != null)
                        rtKey.SetValue(sKey, "");
                }
            }
            catch (Exception oEx)
            {
                throw new Exception("[Delete Key: " + sKey + "]", oEx);
            }
        }

        [DebuggerStepThrough]
        public void DeleteRegistryKey(string sKey)
        {
            DeleteRegistryKey("", sKey);
        }

        [DebuggerStepThrough]
        public string GetStringRegistryValue(string sCategoryKey, string sKey, string sDefaultValue)
        {
            try
            {
                RegistryKey rtKey = _rtKey;
                if (rtKey != null)
                {
                    if ((sCategoryKey.Length > 0))
                        rtKey = rtKey.OpenSubKey(sCategoryKey);
                    if (rtKey != null)
                        using (rtKey != _rtKey ? rtKey : null)
                            return rtKey.GetValue(sKey, sDefaultValue).ToString();
                }
            }
            catch (Exception oEx)
            {
                throw new Exception("[GetString Key: " + sKey + "]", oEx);
            }
            return sDefaultValue;
        }

        [DebuggerStepThrough]
        public string GetStringRegistryValue(string sKey)
        {
            return GetStringRegistryValue("", sKey, "");
        }

        [DebuggerStepThrough]
        public int GetIntRegistryValue(string sCategoryKey, string sKey, int nDefaultValue)
        {
            try
            {
                RegistryKey rtKey = _rtKey;
                if (rtKey != null)
                {
                    if ((sCategoryKey.Length > 0))
                        rtKey = rtKey.OpenSubKey(sCategoryKey);
                    if (rtKey != null)
                    using (rtKey != _rtKey ? rtKey : null)
                    {
                        var oValue = rtKey.GetValue(sKey, nDefaultValue);
                        // A DWORD returns directly. A string is parsed, so "7" gives 7, while an
                        // empty or non-numeric string falls through to nDefaultValue.
                        if (oValue is int)
                            return (int) oValue;
                        int nValue;
                        if (int.TryParse(oValue.ToString(), out nValue))
                            return nValue;
                    }
                }
            }
            catch (Exception oEx)
            {
                throw new Exception("[GetInt Key: " + sKey + "]", oEx);
            }
            return nDefaultValue;
        }

        [DebuggerStepThrough]
        public int GetIntRegistryValue(string sKey)
        {
            return GetIntRegistryValue("", sKey, 0);
        }

        [DebuggerStepThrough]
        public int GetIntRegistryValue(string sKey, int nDefaultValue)
        {
            return GetIntRegistryValue("", sKey, nDefaultValue);
        }

        [DebuggerStepThrough]
        public bool GetBoolRegistryValue(string sCategory, string sKey, bool bDefault)
        {
            // The default only chooses the fallback int, 1 or 0. Any stored value above zero reads
            // as true.
            if (bDefault)
                return (GetIntRegistryValue(sCategory, sKey, 1) > 0);
            return (GetIntRegistryValue(sCategory, sKey, 0) > 0);
        }

        [DebuggerStepThrough]
        public bool GetBoolRegistryValue(string sKey)
        {
            return (GetIntRegistryValue("", sKey, 0) > 0);
        }

        [DebuggerStepThrough]
        public string GetConfigValue(ClientConfigElement config)
        {
            // Uses the config element's ToString text as the value name in the base key.
            return GetStringRegistryValue(config.ToString());
        }

        public void SetStringRegistryValue(string sCategoryKey, string sKey, string sValue)
        {
            try
            {
                RegistryKey rtKey = _rtKey;
                if (rtKey != null)
                {
                    // CreateSubKey opens the category or creates it, so writes never fail on a
                    // missing category.
                    if ((sCategoryKey.Length > 0))
                        rtKey = rtKey.CreateSubKey(sCategoryKey);
                    rtKey.SetValue(sKey, sValue, RegistryValueKind.String);
                }
            }
            catch (Exception oEx)
            {
                throw new Exception("[SetString: " + sKey + "]", oEx);
            }
        }

        public void SetIntRegistryValue(string sCategoryKey, string sKey, int nValue)
        {
            try
            {
                var rtKey = _rtKey;
                if ((rtKey != null))
                {
                    if ((sCategoryKey.Length > 0))
                        rtKey = rtKey.CreateSubKey(sCategoryKey);
                    // Stored as a DWORD, so GetIntRegistryValue reads it back without parsing.
                    rtKey.SetValue(sKey, nValue, RegistryValueKind.DWord);
                }
            }
            catch (Exception oEx)
            {
                throw new Exception("[SetInt Key: " + sKey + "]", oEx);
            }
        }

        public void SetBoolRegistryValue(string sCategoryKey, string sKey, bool bValue)
        {
            if (bValue)
                SetIntRegistryValue(sCategoryKey, sKey, 1);
            else
                SetIntRegistryValue(sCategoryKey, sKey, 0);
        }

        public void SetStringRegistryValue(string sKey, string sValue)
        {
            SetStringRegistryValue("", sKey, sValue);
        }

        public void SetIntRegistryValue(string sKey, int nValue)
        {
            SetIntRegistryValue("", sKey, nValue);
        }


    }
}

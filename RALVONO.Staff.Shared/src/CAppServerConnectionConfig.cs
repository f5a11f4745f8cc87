/*
 * Reads and writes the application-server connection settings stored as values under one
 * CRegistryAccess key. URL entries are numbered: for an id n, AppServerUrl{n} holds a format
 * template and AppServerUrl{n}Label holds its display text. AppServerPreferenceList gives the
 * order in which ids are offered. AppServerCurrent selects the active id, and
 * GetCurrentUrlResolved fills that id's template with a version string and a port. Setting
 * UrlUserOverride also sets or clears AppServerCurrent, which keeps the two in step.
 */
using System;

namespace RALVONO.Staff.Shared
{
    public class CAppServerConnectionConfig
    {
        private CRegistryAccess _reg;
        public CAppServerConnectionConfig(CRegistryAccess reg)
        {
            _reg = reg;
        }

        public bool IsCurrentUrlSet
        {
            // A missing or cleared value reads back as 0 through GetIntRegistryValue's default, so
            // only ids above zero count as set.
            get { return _reg.GetIntRegistryValue("AppServerCurrent") > 0; }
        }

        public int CurrentUrl
        {
            get { return _reg.GetIntRegistryValue("AppServerCurrent"); }
            set { _reg.SetIntRegistryValue("AppServerCurrent", value); }
        }

        public int UrlServerOverride
        {
            get { return _reg.GetIntRegistryValue("AppServerServerOverride"); }
            set { _reg.SetIntRegistryValue("AppServerServerOverride", value); }
        }
        public string CurrentLabel
        {
            get { return _reg.GetStringRegistryValue("AppServerUrl" + CurrentUrl + "Label"); }
        }
        public int UrlTestStatus
        {
            get { return _reg.GetIntRegistryValue("AppServerUrlTestStatus"); }
            set { _reg.SetIntRegistryValue("AppServerUrlTestStatus", value); }
        }
        public string getUrlLabelByUrlID(int id)
        {
            return _reg.GetStringRegistryValue("AppServerUrl" + id + "Label");
        }

        public int DefaultUrlID
        {
            get
            {
                // Takes the first labelled option in preference order. With no labelled option the
                // list is empty and the index access throws.
                return (int)GetUrlOptions()[0].Value;
            }
        }

        public string GetCurrentUrlResolved(string sAppServerVersionString)
        {
            if (!IsCurrentUrlSet)
                throw new Exception("Current Connection Url is not set");

            // AppServerCurrent is written as a DWORD, and the string getter returns its decimal
            // text, which completes the AppServerUrl{n} value name.
            return GetUrlResolved(sAppServerVersionString, _reg.GetStringRegistryValue("AppServerCurrent"));
        }

        public string GetUrlResolved(string sAppServerVersionString, string sUrlID)
        {
            string sPort = _reg.GetStringRegistryValue("Port" + sAppServerVersionString);
            // A missing version-specific port reads as an empty string, so a fixed default port is
            // used instead.
            if (sPort == "")
                sPort = "52731";
            // The template receives 0 as {0}, the version string as {1} and the port as {2}.
            return string.Format(_reg.GetStringRegistryValue("AppServerUrl" + sUrlID), 0, sAppServerVersionString, sPort);
        }

        public System.Collections.Generic.List<ValueLabel> GetUrlOptions()
        {
            System.Collections.Generic.List<ValueLabel> listUrlOptions = new System.Collections.Generic.List<ValueLabel>();

            string preferencelist = _reg.GetStringRegistryValue("AppServerPreferenceList");
            foreach (int iUrlOption in CArrayUtils.StringToIntArray(preferencelist, ','))
            {
                string label = _reg.GetStringRegistryValue("AppServerUrl" + iUrlOption + "Label");
                // Ids with no label are dropped, so an id becomes selectable only once its label
                // value exists.
                if (label.Length > 0)
                    listUrlOptions.Add(new ValueLabel(iUrlOption, label));
            }
            return listUrlOptions;
        }

        public int UrlUserOverride
        {
            get { return _reg.GetIntRegistryValue("AppServerUserOverride"); }
            set
            {
                // Zero clears both values. DeleteRegistryKey writes empty strings, which the int
                // getters read back as 0, so IsCurrentUrlSet then turns false.
                if (value == 0)
                {
                    _reg.DeleteRegistryKey("AppServerUserOverride");
                    _reg.DeleteRegistryKey("AppServerCurrent");
                }
                else
                {
                    _reg.SetIntRegistryValue("AppServerUserOverride", value);
                    _reg.SetIntRegistryValue("AppServerCurrent",value);
                }


            }

        }


    }
}

/*
 * Picks the application server URL for the client and copies configuration into the registry
 * wrapper. When no override has settled the choice, SetAppServerCurrent times each URL option with
 * RunSimpleTest and keeps the fastest. UpdateRegistryWithWebserviceData and CheckCustomerID reach
 * a remoting service whose address is read from the registry value ClientConfigServiceUrl.
 * UpdateRegistryWithAppSettings copies the application config file's settings into the registry.
 * Progress messages go to StatusChanged subscribers.
 */
using System;
using System.Data;
using RALVONO.Staff.Shared;
using RALVONO.Staff.DALC;
namespace RALVONO.Staff.ClientHelper
{
    public class CSharedClientHelper
    {
        public event StringEventHandler StatusChanged;

        /// <summary>
        /// Does nothing when no handler is attached, so the URL tests run the same with or without
        /// a listener.
        /// </summary>
        private void NotifyStatusChanged(string sStatus)
        {
            if (StatusChanged != null)
                StatusChanged(this, new StringEventArg(sStatus));
        }

        /// <summary>
        /// Takes the first entry of the URL option list, without testing, and sets its value as the
        /// current URL.
        /// </summary>
        public void SetAppServerCurrentFromDefault(CRegistryAccess reg)
        {
            CAppServerConnectionConfig urlConfig = new CAppServerConnectionConfig(reg);
            var urlOptions = urlConfig.GetUrlOptions();
            urlConfig.CurrentUrl = (int)urlOptions[0].Value;
        }

        /// <summary>
        /// Sets the server override first and then the user override, so a user override wins when
        /// both are above zero. Timing tests run only while UrlTestStatus is 0. Throws a
        /// StaffException if no current URL is set at the end.
        /// </summary>
        public void SetAppServerCurrent(CRegistryAccess reg, string sAppServerVersionString)
        {
            CAppServerConnectionConfig urlConfig = new CAppServerConnectionConfig(reg);
            if (urlConfig.UrlServerOverride > 0)
                urlConfig.CurrentUrl = urlConfig.UrlServerOverride;
            if (urlConfig.UrlUserOverride > 0)
                urlConfig.CurrentUrl = urlConfig.UrlUserOverride;
            
            if (urlConfig.UrlTestStatus == 0) //If url is post-fitted, don't check (can be override by user)
            {
                var urlOptions = urlConfig.GetUrlOptions();
                int nTestCounter = 0;
                int nBestUrlPingTimeMiliSec = int.MaxValue;
                int nMiliSec;
                CDALC oDalc;
                foreach (ValueLabel url in urlOptions)
                {
                    nTestCounter++;
                    this.NotifyStatusChanged(string.Format("Finder bedste forbindelse...Det kan tage et par minutter. Tester mulighed {0}/{1}", nTestCounter, urlOptions.Count));
                    // A failed connection or test leaves this at int.MaxValue. That never beats
                    // the starting best of int.MaxValue, so a failing option is never chosen.
                    nMiliSec = int.MaxValue;
                    try
                    {
                        oDalc = new CDALC(urlConfig.GetUrlResolved(sAppServerVersionString, url.Value.ToString()), false);
                        nMiliSec = RunSimpleTest(oDalc);
                    }
                    catch
                    {
                        //Keep trying...
                    }
                    // The comparison is strict, so on a tie the earlier option stays. With times
                    // of 300, failed and 120 ms, the third option is chosen.
                    if (nMiliSec < nBestUrlPingTimeMiliSec)
                    {
                        urlConfig.CurrentUrl = (int)url.Value;
                        nBestUrlPingTimeMiliSec = nMiliSec;
                        urlConfig.UrlTestStatus = 1;
                    }
                }
            }
            if (! urlConfig.IsCurrentUrlSet)
                throw new StaffException("Ingen af de mulige forbindelser ser ud til at virke fra denne PC.");
        }
        
        /// <summary>
        /// Returns the milliseconds spent filling a fixed employee dataset, or int.MaxValue if the
        /// ping fails or anything throws. The ping itself is not included in the timing.
        /// </summary>
        public int RunSimpleTest(CDALC dalc)
        {
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();

            try
            {
                if (! dalc.RemotingClient.PingServer())
                    return int.MaxValue;

                sw.Start();
                DataSet ds = new DataSet();
                ds.DataSetName = "EmployeeDS";
                dalc.FillDataSet(ds, "ralvono_GetWorkPlaceEmployees58", new object[] { "@nWorkPlaceID", 5 },
                    new string[] { "TEmployees", "TRelEmp_Qual", "TEmpVacationData", "TEmp_PayPeriod", "TEmployments", "TEmpWorkplaces", "TRelEmp_Group" });
                sw.Stop();
            }
            catch (Exception)
            {
                return int.MaxValue;
            }
            return (int)sw.Elapsed.TotalMilliseconds;
        }

        public void UpdateRegistryWithWebserviceData(CRegistryAccess reg, string sOrgID, string sCustomerID)
        {
            // The registry flag SkipClientConfigCheck turns off the whole service sync.
            if (reg.GetBoolRegistryValue("SkipClientConfigCheck"))
                return;
            string sClientConfigServiceUrl = string.Format(reg.GetStringRegistryValue("ClientConfigServiceUrl"));
            reg.SetStringRegistryValue("ClientConfigServiceUrl", sClientConfigServiceUrl);
            IClientConfigService oClientConfigService = (IClientConfigService)Activator.GetObject(typeof(IClientConfigService), sClientConfigServiceUrl);

            DataTable dtConfigData = oClientConfigService.GetCustomerData(sOrgID, sCustomerID);
            if (dtConfigData != null)
            {
                string sKey, sToValue, sFromPath, sFromValue;
                // Uses column 0 as the registry key and column 1 as the target value, both under
                // the root path "". Only keys whose value differs from the target are touched.
                foreach (DataRow dr in dtConfigData.Rows)
                {
                    sKey = dr[0].ToString();
                    sToValue = dr[1].ToString();
                    sFromPath = "";
                    sFromValue = reg.GetStringRegistryValue(sFromPath, sKey, "");
                    if (sFromValue != sToValue)
                    {
                        if (sFromValue == "" || sKey != "TopWorkPlace") //fungerer som en "hvis ikke eksisterer opret med denne værdi" funktionalitet
                        {
                            reg.SetStringRegistryValue(sFromPath, sKey, sToValue);
                        }
                        // An empty target removes the key. This applies even to TopWorkPlace,
                        // where the set step above was skipped.
                        if (sToValue == "")
                        {
                            reg.DeleteRegistryKey(sFromPath, sKey);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks the same remoting service whether the organisation and customer pair is valid.
        /// </summary>
        public bool CheckCustomerID(CRegistryAccess reg, string sOrgID, string sCustomerID)
        {
            string sClientConfigServiceUrl = reg.GetStringRegistryValue("ClientConfigServiceUrl");
            IClientConfigService oClientConfigService = (IClientConfigService)Activator.GetObject(typeof(IClientConfigService), sClientConfigServiceUrl);
            return oClientConfigService.CheckCustomer(sOrgID, sCustomerID);
        }
 
        public void UpdateRegistryWithAppSettings(CRegistryAccess reg)
        {
            string[] keys = System.Configuration.ConfigurationManager.AppSettings.AllKeys;
            if (keys == null )
                return;

            // Each app setting is written under the root path "" with its own key, replacing any
            // value already stored there.
            foreach (string key in keys)
            {
                reg.SetStringRegistryValue("", key, System.Configuration.ConfigurationManager.AppSettings[key]);
            }
        }

    }
}

/*
 * Starts the sign-in client and keeps it running. Main runs a fixed chain of startup steps on the
 * UI thread, then RunMainLoop shows the configured sign-in form and builds it again whenever a
 * restart is asked for. The steps share the CSignInApp singleton, its registry wrapper and data
 * layer, and a static splash form that helper status events open and InitConnectionTest closes. A
 * SocketException at the base of the connection test switches the client to offline state. A first
 * run needs a working connection, and only online runs auto-update and check that this PC's GUID
 * is approved; ClientRunCnt, raised after each successful connection test, marks a first run while
 * it is 0.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Security.Principal;
using System.Security.Permissions;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Deployment.Application;

using RALVONO.Staff.Shared;
using RALVONO.Staff.ClientHelper;

namespace RALVONO.Staff.StaffSignIn
{
    public class CMain
    {

        public CMain()
        {
        }

        /// <summary>
        /// Order matters: command-line values enter AppSettings before InitFirstRun copies app
        /// settings to the registry. Any unhandled failure ends the process with a message.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Exceptions from any step end here with a message, including those rethrown from the
            // connection test and from RunMainLoop, and Main then returns, which closes the app.
            try
            {
                InitCommandLineParams();

                // Must run before any form is created, since visual styles and the
                // unhandled-exception mode apply only to windows made afterwards.
                InitVisualStartup();

                bool bFirstRun;
                // False comes only from a cancelled first-run ID dialog; the app then quits
                // without a message.
                if (!InitFirstRun(out bFirstRun)) return;

                // A failure here only warns, and startup goes on with the values the registry
                // already holds.
                InitClientConfig();

                RemoveOldVersion();

                CheckForShortcut();

                // Sets the current app server ahead of the connection test below.
                InitServerConnectionSelection();

                try
                {
                    // Initializes data and tests the server; ClientRunCnt is raised only when both
                    // succeed.
                    InitConnectionTest();
                    CSignInApp.GetInstance.IsOffline = false;
                }
                catch (Exception ex)
                {
                    // Only a socket failure at the root of the exception chain means offline; any
                    // other failure goes to the outer catch and stops startup.
                    if (ex.GetBaseException() is SocketException)
                    {
                        CSignInApp.GetInstance.IsOffline = true;
                    }
                    else
                        throw;
                }

                // A first run while offline shows that the first start needs internet access, then
                // quits.
                if (bFirstRun && CSignInApp.GetInstance.IsOffline)
                {
                    MessageBox.Show("Under første opstart skal SignIn klienten have adgang til internettet.");
                    return;
                }

                if (bFirstRun)
                {
                    // Lets the user set the sign-in settings once, right after the first
                    // successful connection test.
                    SetFirstRunSettings();
                }

                if (!CSignInApp.GetInstance.IsOffline)
                {
                    // Loaded before InitAutoUpdate, whose AutoUpdate reads AutoUpdateVersionLimit
                    // from these settings.
                    CSignInApp.GetInstance.Settings.Load(CSignInApp.GetInstance.Registry, CSignInApp.GetInstance.DALC);
                    // True means an update was installed and a restart issued, so this process
                    // must end.
                    if (InitAutoUpdate()) return;
                    // False means the user cancelled the approval-code prompt.
                    if (!InitValidation()) return;
                }

                // Reached online after validation, or offline on a later run; offline runs skip
                // both update and validation.
                RunMainLoop();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fejl under opstart af SignIn. Programmet kan ikke fortsætte. " + ex.Message);
            }
        }

        private static void InitVisualStartup()
        {
            // With ThrowException, exceptions in form event handlers leave Application.Run and
            // reach the catch blocks in RunMainLoop instead of the WinForms error dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
            Application.EnableVisualStyles();
            Application.DoEvents();
        }

        private static bool InitFirstRun(out bool bFirstRun)
        {
            var app = CSignInApp.GetInstance;
            var helper = new CSharedClientHelper();
            helper.StatusChanged += helper_StatusChanged;
            // Read before the app settings are copied in; a stored count of 0 makes this launch a
            // first run.
            bFirstRun = (app.Registry.GetIntRegistryValue("ClientRunCnt")) == 0;
            helper.UpdateRegistryWithAppSettings(app.Registry);

            if (bFirstRun)
            {
                // The ID dialog appears only when neither ID is stored and SkipClientConfigCheck
                // is off, so preconfigured machines skip it.
                if (!app.Registry.GetBoolRegistryValue("SkipClientConfigCheck") &&
                    app.Registry.GetStringRegistryValue("CustomerID").Length == 0 &&
                    app.Registry.GetStringRegistryValue("OrganizationID").Length == 0)
                {
                    using (FirstRunForm frm = new FirstRunForm())
                    {
                        // Cancel (button2) ends startup; OK is set by the form only after it
                        // accepted an organization.customer pair.
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            return false;
                        }

                        app.Registry.SetStringRegistryValue("CustomerID", frm.CustomerID);
                        app.Registry.SetStringRegistryValue("OrganizationID", frm.OrganizationID);
                    }
                }

                // A fresh GUID is written on every launch that counts as a first run;
                // InitValidation later in the same launch sends it to the server.
                app.Registry.SetStringRegistryValue("SignInClientGUID", Guid.NewGuid().ToString());

                Application.DoEvents();
            }
            return true;
        }

        private static void InitClientConfig()
        {
            try
            {
                var app = CSignInApp.GetInstance;
                var helper = new CSharedClientHelper();
                helper.StatusChanged += helper_StatusChanged;
                // Pulls configuration for the stored organization and customer IDs from the web
                // service into the registry, with progress shown on the splash.
                helper.UpdateRegistryWithWebserviceData(app.Registry,
                                                        app.Registry.GetStringRegistryValue("OrganizationID"),
                                                        app.Registry.GetStringRegistryValue("CustomerID"));

            }
            catch
            {
                // Any failure only warns, and Main goes on with the current registry values.
                MessageBox.Show(MultiLang.ml.ml_string(23, "Advarsel. Klient konfigurations servicen kunne ikke kontaktes. Dette er ikke kritisk, men hvis problemet foresætter bør du kontakte teknisk service."));
            }

        }


        private static void InitServerConnectionSelection()
        {
            var app = CSignInApp.GetInstance;
            var helper = new CSharedClientHelper();
            helper.StatusChanged += helper_StatusChanged;
            // Writes the current app server choice into the registry from the app's server version
            // string.
            helper.SetAppServerCurrent(app.Registry, app.AppServerVersionString);
        }


        private static void InitConnectionTest()
        {
            var app = CSignInApp.GetInstance;
            // Closes any splash left by helper status messages so it does not stay over the
            // dialogs and forms that follow; nulling it lets helper_StatusChanged open a new one
            // later.
            if (_frmSplash != null)
            {
                _frmSplash.Close();
                _frmSplash = null;
            }

            // Both calls may throw; Main treats a SocketException at the base of the chain as
            // offline.
            app.InitializeData();
            app.DALC.TestConnection();
            // Raised only after both calls succeeded, e.g. 0 becomes 1, which makes the next
            // launch a regular one.
            app.Registry.SetIntRegistryValue("ClientRunCnt", 1 + app.Registry.GetIntRegistryValue("ClientRunCnt"));
        }

        private static void SetFirstRunSettings()
        {
            var app = CSignInApp.GetInstance;
            // The settings form works on the app instance and is disposed when the dialog closes,
            // whether it closed with OK or not.
            using (var frm = new SignInSettingsForm(app))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                    return;
            }
        }

        private static bool InitAutoUpdate()
        {
            var app = CSignInApp.GetInstance;
            bool bUpdate = false;
            // The SkipAutoUpdate registry flag turns updates off.
            if (!app.Registry.GetBoolRegistryValue("SkipAutoUpdate"))
            {
                try
                {
                    // AutoUpdate returns true only after it has called Application.Restart.
                    bUpdate = AutoUpdate();
                }
                catch
                {
                    // A failure warns and counts as no update, so startup continues.
                    MessageBox.Show(MultiLang.ml.ml_string(24, "Advarsel. Auto-opdaterings servicen kunne ikke kontaktes. Dette er ikke kritisk, men hvis problemet foresætter bør du kontakte teknisk service."));
                }
            }
            return bUpdate;
        }

        private static bool InitValidation()
        {
            var app = CSignInApp.GetInstance;
            // The GUID written by InitFirstRun identifies this PC; the Guid constructor throws if
            // the stored text is not a GUID, which ends startup through Main's catch.
            Guid sGuidTest = new Guid(app.Registry.GetStringRegistryValue("SignInClientGUID"));
            // If the server accepts this GUID, no code is asked for.
            if (!app.DALC.TryLoginGuid(sGuidTest))
            {
                bool bDone = false;
                // Repeats until a code is accepted or the dialog is cancelled.
                while (!bDone)
                {
                    using (FirstRunForm frm = new FirstRunForm())
                    {
                        frm.PasswordChar = '*';
                        // The code is masked as it is typed, and the false flag makes OK close the
                        // form without the customer-ID check, so the typed text comes back
                        // unchanged in FullInput.
                        frm.SetInfo(MultiLang.ml.ml_string(26, "Denne PC har ikke før været godkendt til brug af Staff. Indtast kode udleveret af WelnoRa."),
                                    MultiLang.ml.ml_string(5, "Kode"),
                                    MultiLang.ml.ml_string(27, "Hvis du ikke har en kode kan du kontakte IxriVik Hotline på 1234 5678"), false);

                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            return false;
                        }

                        // A rejected code shows a message, and the loop opens a fresh dialog.
                        if (!app.DALC.TryLoginPass(frm.FullInput))
                        {
                            MessageBox.Show(MultiLang.ml.ml_string(28, "Koden er ikke godkendt. Indtast en godkendt kode."));
                        }
                        else
                        {
                            bDone = true;
                        }
                    }
                }

                // Registers this PC's GUID only after a code was accepted.
                app.DALC.AcceptLoginGuid(sGuidTest);
            }

            return true;
        }

        /// <summary>
        /// Shared splash: helper_StatusChanged creates or updates it, and InitConnectionTest closes
        /// and clears it.
        /// </summary>
        static SplashMessageForm _frmSplash;

        private static void RunMainLoop()
        {
            // Each pass loads settings for the current online or offline state, shows one sign-in
            // form, then decides whether to go round again.
            bool bRestart = true;
            SignInBaseForm frm = null;

            while (bRestart)
            {
                try
                {
                    // Cleared first, so an ordinary exception while settings load ends the loop
                    // with a message.
                    bRestart = false;
                    var app = CSignInApp.GetInstance;
                    #region Load settings depending on working state
                    if (app.Settings.UseOfflineSystem)
                    {
                        // Online with the offline system: settings are refreshed from the server,
                        // offline actions are synced, and offline data is saved to disk for later
                        // offline passes.
                        if (!app.IsOffline)
                        {
                            //Check if we were offline or just went online again
                            app.Settings.Load(app.Registry, app.DALC);
                            app.saveSettingsToDisk();

                            // Read and cleared before use, so a later pass logs the same offline
                            // period only once; the message reports this time as the start and now
                            // as the end.
                            DateTime? offlineEndTime = app.Container.GetOfflineTime();
                            app.Container.ClearOfflineTime();
                            if (offlineEndTime != null)
                            {
                                // Name and value alternate for the stored procedure: user 1, this
                                // client's GUID, the status-change log type, a message with both
                                // times as dd-MM-yyyy HH:mm:ss and the count of offline actions,
                                // and the allowed workplace.
                                object[] arLogActionParams =
                                {
                                    "@nUserID", 1, "@guidInst", app.Settings.GuidClient, "@nLogType", (byte)LogType.SignInClientStatusChange, "@sMsg", "Auto: Signin klient har været i offline tilstand fra " + offlineEndTime.Value.ToString("dd-MM-yyyy HH:mm:ss") + " til " + DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + ". " + app.Container.OfflineActions.Rows.Count + " signin aktioner er blevet registreret i den periode", "@nWorkPlaceID", app.Settings.AllowedWorkPlaceID
                                };
                                app.DALC.ExecuteNonQuery("ralvono_DoLogAction", arLogActionParams);
                            }

                            // Uploads only when offline actions exist; the local copies are then
                            // erased and the server resolve step runs for the top workplace.
                            if (app.Settings.UseOfflineSystem && app.Container.OfflineActions.Rows.Count > 0 && !app.IsOffline)
                            {
                                app.Container.UploadOfflineEntries();

                                //Erase old offline entries so we don't have to fetch them again next time
                                app.Container.EraseOfflineEntriesFromLocalDataset();
                                app.DALC.ActivateRSIResolveProcedure(app.Settings.TopWorkPlaceID);
                            }
                            // Refreshes the offline dataset for the top workplace and saves user
                            // data so an offline pass can load it.
                            app.Container.UpdateOfflineDataSet(app.Settings.TopWorkPlaceID);
                            app.Container.saveUserDataToDisk();
                        }
                        else // Load from offline files if we don't have access to the server
                        {
                            // Offline: settings come from the registry only, and user and sign-in
                            // data from the files written during online passes.
                            app.Settings.Load(app.Registry);
                            app.Container.loadUserDataFromDisk();
                            app.Container.loadVSignInDataFromDisk();
                        }
                    }
                    else
                    {
                        // Without the offline system, settings always come from the registry and
                        // the server.
                        app.Settings.Load(app.Registry, app.DALC);
                    }
                    #endregion //Load settings depending on working state

                    #region Terminating client
                    // Offline without the offline system cannot run. The catch below rethrows
                    // because IsOffline is true, ending the app through Main's catch.
                    if (app.IsOffline && !app.Settings.UseOfflineSystem)
                                throw new SocketException();
                    #endregion //Terminating client

                    // Set before the form is built, so an ordinary exception from here on restarts
                    // the loop instead of ending it; the catch keeps this value unless the error
                    // is a connection error.
                    bRestart = true;
                    frm = null;
                    // The interface type picks the form; an unknown type shows a status message
                    // and leaves the loop without running a form.
                    if (app.Settings.InterfaceType == InterfaceType.Keyboard)
                        frm = new SignInCodeEnteringForm(app);
                    else if (app.Settings.InterfaceType == InterfaceType.ScreenTouch)
                        frm = new SignInTouchForm(app);
                    else if (app.Settings.InterfaceType == InterfaceType.FingerPrint)
                        frm = new SignInFingerForm(app);
                    else
                    {
                        helper_StatusChanged(null, new StringEventArg("Interface Settings not understood. Verify settings"));
                        break;
                    }

                    // The form is disposed once its message loop ends, even when Application.Run
                    // throws.
                    using (frm)
                    {
                        // The saved position and state are applied before the form is shown.
                        LoadDesktopState(app, frm);
                        Application.Run(frm);
                        // After a normal close, the form's RestartRequested decides whether
                        // another pass follows.
                        bRestart = frm.RestartRequested;
                        SaveDesktopState(app, frm);
                    }
                }
                catch (StaffExceptionFatal ex)
                {
                    // A fatal Staff exception decides by itself whether the app restarts.
                    bRestart = ex.AllowAppAutoRestart;
                }
                catch (Exception ex)
                {
                    // Connection errors are a SocketException at the base of the chain or a
                    // data-layer exception.
                    if (ex.GetBaseException() is SocketException ||
                        ex is StaffExceptionDataLayer)
                    {
                        // No server call is expected while offline, so this is treated as fatal
                        // and ends in Main's catch.
                        if (CSignInApp.GetInstance.IsOffline)
                        {
                            throw new Exception("A connection was attempted during Offline state.", ex);
                        }
                        ConnectionProblem cp;
                        // Saves the window position of the last form, if one was created.
                        if (frm != null)
                        {
                            SaveDesktopState(CSignInApp.GetInstance, frm);
                            cp = new ConnectionProblem();
                        }
                        else
                        {
                            cp = new ConnectionProblem();
                        }
                        // The user can quit, switch to offline (the loop restarts and loads from
                        // disk), find the server again (the loop restarts online) or otherwise
                        // stop. Under Mono the message loop that the exception
                        // ended leaves its quit message queued; it is taken first so this loop runs.
                        Application.DoEvents();
                        Application.Run(cp);
                        if (cp.ConnectionResolution == ConnectionProblem.ConnectionResolutionEnum.Quit)
                        {
                            bRestart = false;
                        }
                        else if (cp.ConnectionResolution == ConnectionProblem.ConnectionResolutionEnum.Offline)
                        {
                            CSignInApp.GetInstance.IsOffline = true;
                            bRestart = true;
                        }
                        else
                            bRestart = cp.ConnectionResolution == ConnectionProblem.ConnectionResolutionEnum.Standard;
                    }

                    // Any error that does not lead to a restart is reported before the loop ends.
                    if (!bRestart)
                    {
                        MessageBox.Show("Fejl under opstart af SignIn. Programmet kan ikke fortsætte. " + ex.Message);
                    }
                }

                if (bRestart)
                {
                    // Between passes the old form's resources are collected, and the loop waits
                    // one second before building a new form.
                    GC.Collect();
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        public static void SaveDesktopState(CSignInApp app, SignInBaseForm form)
        {
            // Stores location, size and window state as ints; any failure is swallowed so callers,
            // including the connection-error path, carry on.
            try
            {
                app.Registry.SetIntRegistryValue("WndX", form.Location.X);
                app.Registry.SetIntRegistryValue("WndY", form.Location.Y);
                app.Registry.SetIntRegistryValue("WndWidth", form.Size.Width);
                app.Registry.SetIntRegistryValue("WndHeight", form.Size.Height);
                app.Registry.SetIntRegistryValue("WindowState", (int)form.WindowState);
            }
            catch (Exception)
            {
            }
        }


        public static void LoadDesktopState(CSignInApp app, SignInBaseForm form)
        {
            try
            {
                // A nonzero saved state is applied alone, without position or size, because
                // FormWindowState.Normal is 0 and only minimized or maximized are nonzero.
                int iWndState = app.Registry.GetIntRegistryValue("WindowState", 0);
                if (iWndState != 0)
                {
                    form.UseGivenpositioningValues = true;
                    form.OverrideWindowState = (FormWindowState)iWndState;
                }
                else
                {
                    // -99 stands for a value that was never saved; one saved coordinate is enough
                    // to restore the window.
                    int iLastX = app.Registry.GetIntRegistryValue("WndX", -99);
                    int iLastY = app.Registry.GetIntRegistryValue("WndY", -99);
                    if (iLastX >= 0 ||
                        iLastY >= 0)
                    {
                        Rectangle rcWorkArea = SystemInformation.WorkingArea;
                        // Size is capped to the working area, e.g. a saved width of 2000 on a
                        // 1920-wide area becomes 1920.
                        Size szAppWindow = new Size(
                            Math.Min(rcWorkArea.Width, app.Registry.GetIntRegistryValue("WndWidth", form.Size.Width)),
                            Math.Min(SystemInformation.WorkingArea.Height, app.Registry.GetIntRegistryValue("WndHeight", form.Size.Height)));
                        // LimitValue gets the range from 0 to the room left, e.g. width 800 on a
                        // 1920-wide area gives 0 to 1120 for a saved X of 1500; a window that
                        // fills the area gives 0 to 0.
                        CUtils.LimitValue(ref iLastX, 0, SystemInformation.WorkingArea.Width - szAppWindow.Width);
                        CUtils.LimitValue(ref iLastY, 0, SystemInformation.WorkingArea.Height - szAppWindow.Height);
                        form.UseGivenpositioningValues = true;
                        // Math.Max keeps both coordinates at 0 or above whatever LimitValue
                        // leaves.
                        form.OverrideLocation = new Point(Math.Max(0, iLastX), Math.Max(0, iLastY));
                        form.OverrideSize = szAppWindow;
                    }
                }


            }
            catch (Exception)
            {
            }

        }


        static void helper_StatusChanged(object sender, StringEventArg arg)
        {
            // The first status message opens the splash and later ones only change its text;
            // DoEvents lets it repaint while the caller keeps the UI thread busy.
            if (_frmSplash == null)
            {
                _frmSplash = new SplashMessageForm(MessageStatus.Working, arg.Label, 60);
                _frmSplash.Show();
            }
            else
            {
                _frmSplash.MessageText = arg.Label;
            }
            Application.DoEvents();
        }



        /// <summary>
        /// Auto Update
        /// </summary>
        /// <returns></returns>
        public static bool AutoUpdate()
        {
            // Only ClickOnce network-deployed installs can update; other runs return false.
            if (!ApplicationDeployment.IsNetworkDeployed)
            {
                return false;
            }

            try
            {
                if (CSignInApp.GetInstance.Settings.AutoUpdateVersionLimit.Length > 0)
                {
                    if (ApplicationDeployment.CurrentDeployment.CurrentVersion >= new Version(CSignInApp.GetInstance.Settings.AutoUpdateVersionLimit))
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            try
            {
                // Asks the deployment server for an update; any failure here or in the download
                // means no update, and startup continues.
                if (ApplicationDeployment.CurrentDeployment.CheckForUpdate())
                {

                    if (CSignInApp.GetInstance.Settings.AutoUpdateVersionLimit.Length > 0)
                    {
                        UpdateCheckInfo info = ApplicationDeployment.CurrentDeployment.CheckForDetailedUpdate();
                        if (info.AvailableVersion >= new Version(CSignInApp.GetInstance.Settings.AutoUpdateVersionLimit))
                            return false;
                    }

                    // The splash is optional: errors while showing or closing it do not stop the
                    // update.
                    SplashMessageForm frm = null;
                    try
                    {
                        frm = new SplashMessageForm(MessageStatus.Working, MultiLang.ml.ml_string(29, "Ny opdatering fundet. Henter opdatering..."), 9999);
                        frm.Show();
                        Application.DoEvents();
                    }
                    catch (Exception)
                    { }
                    // Blocks until the new version is downloaded and installed.
                    ApplicationDeployment.CurrentDeployment.Update();
                    try
                    {
                        if (frm != null)
                            frm.Close();
                    }
                    catch (Exception)
                    { }
                    // Restart starts the new version, and the true result tells Main to end this
                    // process.
                    Application.Restart();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }

        private static void CheckForShortcut()
        {
            try
            {
                // Acts only on the first run of a newly installed ClickOnce version.
                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;
                    if (ad.IsFirstRun)
                    {
                        string sNewName = "StaffSignIn3.appref-ms";
                        // An existing desktop file with this name is left as it is.
                        string sFinalName = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\" + sNewName;

                        // Create a shortcut name if not exists
                        if (File.Exists(sFinalName))
                            return;

                        // Copy (overwrite existing one)

                        string sStartFrom = Environment.GetFolderPath(Environment.SpecialFolder.Programs) + @"\IxriVik AS\StaffSignIn3.appref-ms";
                        // The Start menu application reference is copied to the desktop only if it
                        // exists; any error is ignored.
                        if (!File.Exists(sStartFrom))
                            return;

                        File.Copy(sStartFrom, sFinalName, true);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private static void RemoveOldVersion()
        {
           
            try
            {
                // SkipRemoveOld opts a machine out, and the catch below sets it after any failure
                // so later launches do not try the removal again.
                bool bSkipRemove = CSignInApp.GetInstance.Registry.GetBoolRegistryValue("SkipRemoveOld");
                if (bSkipRemove) 
                    return;

                string sCompanyName = "IxriVik AS";
                string sProductName = "StaffSignIn";

                string sUninstallPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), sCompanyName);
                sUninstallPath = Path.Combine(sUninstallPath, sProductName) + ".appref-ms";

                // An application reference for the older StaffSignIn name in the Start menu
                // programs folder means that install is still present.
                if (File.Exists(sUninstallPath))
                {
                    MessageBox.Show("Der er fundet en tidligere version af SignIn på denne computer. Du bliver nu bedt om at fjerne den først. Herefter vil den nye SignIn automatisk starte.");

                    // Opens the ClickOnce maintenance dialog for the old application through
                    // dfshim and waits for it to close before startup goes on.
                    Process sh = new Process();
                    sh.StartInfo.FileName = "rundll32.exe";
                    sh.StartInfo.Arguments = "dfshim.dll,ShArpMaintain StaffSignIn.application, Culture=neutral, PublicKeyToken=c2aa42556f15b378, processorArchitecture=msil";
                    sh.Start();
                    sh.WaitForExit();
                }
            }
            catch (Exception)
            {
                try
                {
                    // Errors while writing the flag are ignored as well.
                    CSignInApp.GetInstance.Registry.SetBoolRegistryValue("", "SkipRemoveOld", true);
                }
                catch
                { }
            }
        }

        private static void InitCommandLineParams()
        {
            string[] cmds = Environment.GetCommandLineArgs();
            // The values stay in memory for this run. On .NET Framework AppSettings is one cached,
            // writable collection. Mono builds a new read-only copy of the running configuration's
            // appSettings section on each call, so there the values go into that section, reached
            // through Mono's non-public ConfigurationManager.ConfigurationSystem and its Configuration.
            KeyValueConfigurationCollection monoAppSettings = null;
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Reflection reaches Mono's non-public configuration system; if those members are
                // absent this throws, and startup ends in Main's catch.
                object configSystem = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null, null);
                monoAppSettings = ((Configuration)configSystem.GetType().GetProperty("Configuration",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(configSystem, null)).AppSettings.Settings;
            }
            // Only arguments shaped as /Key=Value are used, e.g. "/Key=42" gives key "Key" and
            // value "42"; arguments without a leading '/' or without '=' are skipped.
            foreach (string sCmd in cmds)
            {
                if (!string.IsNullOrEmpty(sCmd) && sCmd[0] == '/')
                {
                    int nEqual = sCmd.IndexOf('=');

                    // An '=' right after the slash, as in "/=x", still passes here and gives an
                    // empty key.
                    if (nEqual >= 1)
                    {
                        string sKey = sCmd.Substring(1, nEqual - 1);
                        string sValue = sCmd.Substring(nEqual + 1);

                        // A later argument with the same key replaces an earlier one on both
                        // runtimes; on Mono, Remove then Add does the replacement.
                        if (monoAppSettings == null)
                            ConfigurationManager.AppSettings[sKey] = sValue;
                        else
                        {
                            monoAppSettings.Remove(sKey);
                            monoAppSettings.Add(sKey, sValue);
                        }
                    }
                }
            }
        }
    }
}

/*
 * Keeps a single shared instance that wires a data-access connection, the sign-in container and
 * settings loaded from a local XML file, and watches for a return to online service.
 * InitializeData must run before the properties that read the connection, container or settings
 * are used, since it creates all three. Setting IsOffline to true starts a background worker that
 * polls the connection every ten seconds; when it succeeds, the completion handler clears the flag
 * and raises OnlineStatusChanged. With the offline system enabled, a form timer refreshes and
 * saves offline user data once a day at midnight.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;

using RALVONO.Staff.DALC;
using RALVONO.Staff.Shared;

namespace RALVONO.Staff.StaffSignIn
{
    public class CSignInApp : IDisposable
    {
        #region Delegates

        public delegate void OnlineStatusChangedDelegate();

        #endregion

        #region Members

        /// <summary>
        /// Eagerly created when the type is first used; together with the private constructor this
        /// is the only instance.
        /// </summary>
        public static readonly CSignInApp GetInstance = new CSignInApp();

        /// <summary>
        /// Being const, the version checks in InitializeData are fixed when the code is compiled,
        /// so no test branch is taken with Release.
        /// </summary>
        const VersionType _versionType = VersionType.Release;

        bool _isOffline = false;

        readonly System.Windows.Forms.Timer _tmrUpdateOfflineDataSet = new Timer();

        readonly BackgroundWorker bgwCheckOnlineStatus = new BackgroundWorker();

        CDALC _dalc = null;

        CSignInContainer _contSignIns = null;

        CSignInSettings _settings = null;

        #region Constants

        #region File Paths

        const String settingsFile = "settings.old";

        readonly CRegistryAccess _regAccess = new CRegistryAccess("IT Gruppen AS", "SignIn");

        #endregion

        #endregion

        #endregion

        #region Constructor / Destructor

        // Empty private constructor to avoid instantiation of multiple objects 
        private CSignInApp()
        {

        }

        /// <summary>
        /// Dispose(false) releases nothing, so only this path frees the timer, worker, settings and
        /// container.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean bDisposing)
        {
            if (bDisposing)
            {
                if (_tmrUpdateOfflineDataSet != null)
                {
                    _tmrUpdateOfflineDataSet.Dispose();
                }

                if (bgwCheckOnlineStatus != null)
                {
                    bgwCheckOnlineStatus.Dispose();
                }

                if (_settings != null)
                {
                    _settings.Dispose();
                }

                if (_contSignIns != null)
                {
                    _contSignIns.Dispose();
                }
            }
        }

        /// <summary>
        /// Order matters: the container is built from the data-access object, and the settings
        /// object must exist before loadSettingsFromDisk fills it. UseOfflineSystem is therefore
        /// read from the file's values, not from the defaults.
        /// </summary>
        public void InitializeData()
        {
            CAppServerConnectionConfig connectionConfig = new CAppServerConnectionConfig(Registry);
            // Resolved from the registry-backed configuration; kept unless the version type
            // selects one of the fixed endpoints below.
            string connection = connectionConfig.GetCurrentUrlResolved(AppServerVersionString);

            // On test versions, use test database
            if (AppVersionType == VersionType.AlfaTest)
            {
                connection = "http://203.0.113.24/AppServerVAlfa/AppServer.soap";
            }
            else if (AppVersionType == VersionType.BetaTest)
            {
                connection = "http://203.0.113.24/AppServerVBeta/AppServer.soap";
            }
            else if (AppVersionType == VersionType.GammaTest)
            {
                connection = "http://203.0.113.24/AppServerVGamma/AppServer.soap";
            }
            else if (AppVersionType == VersionType.DeltaTest)
            {
                connection = "http://203.0.113.24/AppServerVDelta/AppServer.soap";
            }
            else if (AppVersionType == VersionType.Debug)
            {
                connection = "http://localhost/AppServer/AppServer.soap";
            }
            else if (AppVersionType == VersionType.AppServerTCPTest)
            {
                connection = "gtcp://203.0.113.24:52732/AppServerTcp.soap";
            }

            // Initialize App.
            _dalc = new CDALC(connection, false);
            _contSignIns = new CSignInContainer(_dalc);
            _settings = new CSignInSettings();

            loadSettingsFromDisk();

            if (_settings.UseOfflineSystem)
            {
                _tmrUpdateOfflineDataSet.Tick += new EventHandler(_tmrUpdateOfflineDataSet_Tick);
                setUpdateUserDataTimerToNextDay();

                _contSignIns.loadUserDataFromDisk();
            }

            bgwCheckOnlineStatus.DoWork += new DoWorkEventHandler(bgwCheckOnlineStatus_Work);
            bgwCheckOnlineStatus.RunWorkerCompleted += bgwCheckOnlineStatus_WorkCompleted;


        }
        #endregion

        #region Events

        public event OnlineStatusChangedDelegate OnlineStatusChanged;

        #endregion

        #region Properties

        public VersionType AppVersionType
        {
            get { return _versionType; }
        }

        public Boolean IsOffline
        {
            get { return _isOffline; }
            // Setting false only stores the flag. Setting true while the offline system is enabled
            // records the current time and starts polling, which is skipped if a poll is already
            // running.
            set
            {
                _isOffline = value;

                if (Settings.UseOfflineSystem)
                {
                    if (value)
                    {
                        Container.SetOfflineTime(DateTime.Now);
                        startCheckOnlineStatusTimer();

                    }
                }
            }
        }

        public CRegistryAccess Registry
        {
            get { return _regAccess; }
        }

        public CDALC DALC
        {
            get { return _dalc; }
        }

        public CSignInContainer Container
        {
            get { return _contSignIns; }
        }

        public CSignInSettings Settings
        {
            get { return _settings; }
        }

        public string AppServerVersionString
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return "V77si";
            }
        }
        #endregion

        #region Load/Save

        /// <summary>
        /// FileMode.Create truncates any existing file, and the relative name resolves against the
        /// process's current directory. Any failure is swallowed, so a failed save gives no sign.
        /// </summary>
        public void saveSettingsToDisk()
        {
            try
            {
                using (FileStream file = new FileStream(settingsFile, FileMode.Create))
                {
                    using (StreamWriter writer = new StreamWriter(file))
                    {
                        writer.Write(_settings.getSettingsInXML());
                        writer.Flush();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A missing or unreadable file leaves the settings object with the values it already had,
        /// and no error is reported.
        /// </summary>
        public void loadSettingsFromDisk()
        {
            try
            {
                if (File.Exists(settingsFile))
                {
                    using (FileStream data = new FileStream(settingsFile, FileMode.Open))
                    {
                        _settings.loadSettingsFromXML(data);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Methods

        private void startCheckOnlineStatusTimer()
        {
            if (!bgwCheckOnlineStatus.IsBusy)
            {
                bgwCheckOnlineStatus.RunWorkerAsync();

            }
        }

        /// <summary>
        /// Arms the timer for the next local midnight. At 18:30:00, midnight is 5.5 hours away,
        /// giving an interval of 19,800,000 ms; the longest wait, at exactly midnight, is
        /// 86,400,000 ms and fits in an int.
        /// </summary>
        private void setUpdateUserDataTimerToNextDay()
        {
            DateTime curTime = DateTime.Now;
            DateTime nextDay = new DateTime(curTime.Year, curTime.Month, curTime.Day, 0, 0, 0);
            nextDay = nextDay.AddDays(1);

            TimeSpan timeToNextDay = nextDay.Subtract(curTime);

            // Stopping before changing Interval makes the new countdown start from now.
            _tmrUpdateOfflineDataSet.Stop();
            _tmrUpdateOfflineDataSet.Interval = (int)timeToNextDay.TotalMilliseconds;

            _tmrUpdateOfflineDataSet.Start();
        }

        /// <summary>
        /// While offline the refresh is skipped, but the timer is still re-armed for the following
        /// midnight. If the update throws, the exception leaves before the re-arm, and the timer
        /// keeps running on its previous interval.
        /// </summary>
        void _tmrUpdateOfflineDataSet_Tick(object sender, EventArgs e)
        {
            if (IsOffline == false)
            {
                try
                {
                    _contSignIns.UpdateOfflineDataSet(_settings.TopWorkPlaceID);
                    _contSignIns.saveUserDataToDisk();
                }
                catch (Exception)
                {
                    throw;
                }
            }

            setUpdateUserDataTimerToNextDay();
        }

        void bgwCheckOnlineStatus_Work(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // Stays false unless a connection test succeeds, so the completion handler always
            // finds a bool when the work ends normally.
            doWorkEventArgs.Result = false;

            while (!doWorkEventArgs.Cancel)
            {
                try
                {
                    System.Threading.Thread.Sleep(10000);

                    // A failed test is turned into a SocketException so it shares the retry path
                    // with real socket errors.
                    if (DALC.TestConnection() != ConnectType.Online)
                    {
                        throw new SocketException();
                    }

                    doWorkEventArgs.Result = true;
                    break;
                }
                catch (Exception exception)
                {
                    // Socket failures, including wrapped ones, loop for another ten-second wait;
                    // any other exception ends the worker and reaches the completion handler as
                    // its Error.
                    if (exception.GetBaseException() is SocketException == false)
                    {
                        throw exception;
                    }
                }

            }
        }

        /// <summary>
        /// Runs once the worker ends. If the worker failed, reading Result throws and control goes
        /// to the catch block.
        /// </summary>
        void bgwCheckOnlineStatus_WorkCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            try
            {

                bool online = (bool)runWorkerCompletedEventArgs.Result;

                // With no subscribers the flag is not cleared, so IsOffline stays true even after
                // the connection has come back.
                if (OnlineStatusChanged != null)
                {
                    if (online == true)
                    {
                        IsOffline = false;
                        OnlineStatusChanged();
                    }
                }

            }
            catch (Exception)
            {
                try
                {
                    // The inner catch swallows any failure from CancelAsync, such as the exception
                    // it raises when the worker does not support cancellation.
                    bgwCheckOnlineStatus.CancelAsync();
                }
                catch (Exception)
                {


                }
            }


        }



        #endregion
    }
}

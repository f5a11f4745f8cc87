namespace RALVONO.Staff.StaffSignIn
{
    using System;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using System.Net.Sockets;
    using System.Data;
    using Microsoft.Win32;
    using RALVONO.Staff.DALC;
    using RALVONO.Staff.Shared;
    using System.Reflection;
    using MultiLang;

    /// <summary>
    /// XP WinForm
    /// </summary>
    public class SignInBaseForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Names the four mutually exclusive views that DisplayPanel can bring up inside the
        /// dynamic output area.
        /// </summary>
        protected enum DisplayPanelEnum
        {
            SignedIn,
            WorkPlaceOrFunction,
            CustomUserControls,
            OfflineOptions
        }

        /// <summary>
        /// Holds at most one splash window; a new splash closes the previous one before it is
        /// created.
        /// </summary>
        private SplashMessageForm _frmSplash = null;
        /// <summary>
        /// Sign-in code kept from the moment the option panel is built until an option button is
        /// clicked, because bt_Click no longer has the original input.
        /// </summary>
        private string _sCurrentCode = "";
        /// <summary>
        /// Work function passed to every CreateNewSignIn call; 1 is the starting value, ResetState
        /// puts it back to 1, and bt_Click overwrites it with the chosen function's id.
        /// </summary>
        private int _nCurrentWF = 1;
        /// <summary>
        /// Maps a key value (Keys.A, Keys.B, ...) to the option button labelled with that letter,
        /// so KeyDown can click it; cleared whenever the option panel is left.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, Button> _dcOptionButtons = new System.Collections.Generic.Dictionary<int,Button>(20);
        /// <summary>
        /// Turned off in Load on Windows NT major version 5 or lower, which makes the Paint handler
        /// return without drawing the gradient.
        /// </summary>
        private bool _bGradientBackground = true;
        /// <summary>
        /// True only while FormClosing signs everyone out, so the sign-out and end-break handlers
        /// show no splash for each employee.
        /// </summary>
        private bool _bForcedSignOut = false;
        /// <summary>
        /// True only while CMain.AutoUpdate runs, so a FormClosing raised in that window skips both
        /// the close confirmation and the sign-out of everyone.
        /// </summary>
        private bool _bAutoRestarting = false;
        /// <summary>
        /// SignInApp, ContSignIns and Settings are only set by the CSignInApp constructor; the
        /// parameterless constructor leaves them unset.
        /// </summary>
        protected CSignInApp SignInApp;
        protected CSignInContainer ContSignIns;
        protected CSignInSettings Settings = null;

        /// <summary>
        /// Added to DateTime.Now by the clock; e.g. server 10:00:30 and local 10:00:00 give 30, so
        /// the clock shows the server's time.
        /// </summary>
        private int _nOffsetSecs = 0; // Server time offset from local time
        /// <summary>
        /// Copied from Settings in Load and consumed once in Shown, after which it is cleared.
        /// </summary>
        private bool _bSendToBackground = false;
        private bool _restartNeeded = false;
        /// <summary>
        /// While true, ResetState returns at once, so no refresh can pull the screen away from the
        /// panel that was frozen.
        /// </summary>
        private bool _freezeDynamicPanelView = false;

        /// <summary>
        /// Interval and Tick handler are assigned in ReflectSettings from Settings.UpdateInterval,
        /// not at creation.
        /// </summary>
        private System.Windows.Forms.Timer _tmrUpdateSignIns; // For update from mySql, API
        private System.Windows.Forms.Timer _tmrUpdateClient; // For auto update of client

        private System.Windows.Forms.Timer _tmrClock;
        /// <summary>
        /// Acts as a one-shot countdown for the user-control panel; while it is enabled,
        /// DisplayPanel keeps that panel visible whatever view is asked for.
        /// </summary>
        private System.Windows.Forms.Timer _tmrUserControlDelay;
        private System.Windows.Forms.Timer _tmrUpdateServerTime;
        /// <summary>
        /// Employee matched by code in the offline branch of AttemptSignInOut; offlineOptionClick
        /// writes the action for this employee.
        /// </summary>
        private int _lastOfflineEmployeeID;
        /// <summary>
        /// Fingerprint id for the pending offline action; -1 means no fingerprint, and
        /// offlineOptionClick resets it to -1 after use.
        /// </summary>
        private int _lastOfflineFingerprintID;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Label lbUpdating;
        private System.Windows.Forms.Label lbClock;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.FlowLayoutPanel panelSignedIn;
        private System.Windows.Forms.Button btUpdate;
        private System.Windows.Forms.Panel panelFooter;
        private System.Windows.Forms.Panel panelClock;
        private System.Windows.Forms.Panel panelUserControls;
        private System.Windows.Forms.Label lbProductVersion;
        protected System.Windows.Forms.Panel panelInputPanel;
        private System.Windows.Forms.Panel panelDynamicControlsOutput;
        private System.Windows.Forms.Panel panelFooterUpdate;
        private System.Windows.Forms.Panel panelFooterLogo;
        protected System.Windows.Forms.Panel panelFooterCustom;
        private System.Windows.Forms.Panel panelSelectOption;
        private System.Windows.Forms.FlowLayoutPanel flowSelectOptionBody;
        private System.Windows.Forms.Button btSelectOptionCancel;
        private System.Windows.Forms.Panel panelSelectWorkplaceCaption;
        private System.Windows.Forms.Label lbSelectOption;
        private System.Windows.Forms.Panel panelOfflineOptions;
        private System.Windows.Forms.Label lbOfflineSelectionExplanation;
        private System.Windows.Forms.Button btOfflineSignOut;
        private System.Windows.Forms.Button btOfflineBreakOut;
        private System.Windows.Forms.Button btOfflineBreakIn;
        private System.Windows.Forms.Button btOfflineSignIn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btOfflineCancel;

        /// <summary>
        /// Adds extended window style 0x02000000 to the window's creation parameters, which makes
        /// Windows paint the form and its children composited, bottom to top, with double
        /// buffering.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;    // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary>
        /// Set to true before the form closes itself because server settings differ or the online
        /// status changed, so it can be read after the form has closed to tell such a close from a
        /// user close.
        /// </summary>
        public bool RestartRequested
        {
            get { return _restartNeeded; }
            private set { _restartNeeded = value; }
        }

        /// <summary>
        /// When true, Load applies OverrideWindowState and, only for the Normal state,
        /// OverrideLocation and OverrideSize, and then sets this flag back to false so they apply
        /// once.
        /// </summary>
        public bool UseGivenpositioningValues { get; set; }

        public Point OverrideLocation { get; set; }

        public FormWindowState OverrideWindowState { get; set; }

        public Size OverrideSize { get; set; }


        /// <summary>
        /// Default constructor
        /// </summary>
        public SignInBaseForm()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Construct with the main application container
        /// </summary>
        /// <param name="csia"></param>
        public SignInBaseForm(CSignInApp csia)
            : this()
        {
            // The parameterless constructor runs first, so all designer controls exist before the
            // application objects are stored.
            SignInApp = csia;
            ContSignIns = csia.Container;
            Settings = csia.Settings;
        }

        /// <summary>
        /// Asks the container for changes since its last check, limited to the top workplace;
        /// callers rebuild the signed-in panel only when this returns true.
        /// </summary>
        private bool UpdateSignIns()
        {
            return ContSignIns.UpdateSignIns(ContSignIns.LastCheckTime, Settings.TopWorkPlaceID);
        }

        /// <summary>
        /// Reports whether someone is in the middle of typing a code, either in a signed-in entry's
        /// password box or in the subclass's own input, so the polling timer skips its refresh
        /// then.
        /// </summary>
        private bool EnteringCode
        {
            get
            {
                // The loop casts every child to SignedInControl, which holds because
                // RefreshSignedInPanel adds only that type to this panel.
                foreach (SignedInControl sic in panelSignedIn.Controls)
                    if (sic.EnteringPassword)
                        return true;

                return IsEnteringCode();
            }
        }

        /// <summary>
        /// Forms to overide this method to tell the code to not allow the form to modify the interface.
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsEnteringCode()
        {
            // Default for forms that have no code input of their own; subclasses override it to
            // report when their input is busy.
            return false;
        }

        /// <summary>
        /// Returns the screen to the signed-in list and forgets any pending option selection;
        /// subclasses may override to reset their own input as well.
        /// </summary>
        protected virtual void ResetState()
        {
            // A frozen view is left as it is, including the option buttons and stored code.
            if (_freezeDynamicPanelView == true)
                return;

            DisplayPanel(DisplayPanelEnum.SignedIn);
            // Clearing the map stops letter keys from clicking buttons that are no longer on
            // screen.
            _dcOptionButtons.Clear();
            _sCurrentCode = "";
            _nCurrentWF = 1;
        }

        /// <summary>
        /// Same as the overload below with fingerprint id -1, meaning the code did not come from a
        /// fingerprint.
        /// </summary>
        protected bool AttemptSignInOut(string sCode, out string sError, ref bool bResetTouchState)
        {
            return AttemptSignInOut(sCode, out sError, ref bResetTouchState, -1);
        }

        /// <summary>
        /// Online, a signed-in employee is signed out unless on a break, and anyone else is signed
        /// in through CreateNewSignIn, with the option panel shown when a work function or
        /// workplace must be chosen. Offline, the code is only looked up and the offline option
        /// buttons are shown, leaving the actual action to offlineOptionClick. It returns false
        /// only with an error text; bResetTouchState is set to false when an option or offline
        /// panel has been shown and must stay up.
        /// </summary>
        protected bool AttemptSignInOut(string sCode, out string sError, ref bool bResetTouchState, int fingerprintID)
        {
            if (SignInApp.IsOffline == true)
            {
                // Stored before the lookup, so even an unmatched code overwrites the fingerprint
                // of any earlier attempt.
                _lastOfflineFingerprintID = fingerprintID;

                foreach (SignInOfflineDS.TEmployeeInfoRow row in SignInApp.Container.OfflineDataSet.TEmployeeInfo)
                {
                    // The first row whose code matches exactly (case-sensitive) wins.
                    if (row.sSignInCode.Equals(sCode) == true)
                    {
                        _lastOfflineEmployeeID = row.nEmpID;
                        sError = "";
                        bResetTouchState = false;
                        DisplayPanel(DisplayPanelEnum.OfflineOptions);
                        return true;
                    }
                }

                // On no match bResetTouchState is left as the caller passed it.
                sError = "SignIn kode ikke genkendt (Offline)";
                return false;
            }

            #region Already signed? Sign out!

            // Looks up an open sign-in for this code within the top workplace, refreshed from the
            // container.
            CSignIn csi = ContSignIns.GetUpdatedSignInWithCode(sCode, Settings.TopWorkPlaceID);

            if (csi != null)
            {
                // A running break must be ended first, so sign-out is refused with a message
                // instead.
                if (csi.IsOnBreak == true)
                {
                    sError = ml.ml_string(31, "Medarbejderen er på pause. Denne skal afsluttes før Sign Ud");
                    return false;
                }
                else
                    csi.SignOut(Settings.IgnoreSigninsLessThan, 15 * 60);
            }
            #endregion
            #region Not signed? Create new sign in if password matches. If password not matches, ask for WF in TouchScreen interface

            else // not signed in
            {
                // Workplace 1 is passed here; when the container needs a real workplace it answers
                // WorkPlaceRequired and the code below supplies one.
                int nRes = ContSignIns.CreateNewSignIn(sCode, Settings.GuidClient, Settings.AllowedWorkPlaceID,
                                              Settings.TopWorkPlaceID, 1, _nCurrentWF);

                switch (nRes)
                {
                    // Sign-in succeeded; nothing more is done here and the method ends with true
                    // below.
                    case (int)CSignInContainer.SignInResult.SignedInOK:

                        break;
                    case (int)CSignInContainer.SignInResult.CodeNotValid:
                        sError = ml.ml_string(32, "Kodeord er ikke genkendt");
                        return false;

                    // The employee must pick a work function before the sign-in can be created.
                    case (int)CSignInContainer.SignInResult.WorkFunctionRequired:

                        // Reloads the work function list so the buttons built below reflect the
                        // server.
                        SignInApp.Container.UpdateWorkFunctions(SignInApp.Settings.TopWorkPlaceID);

                        // Only the touch interface can ask for a choice; it builds one button per
                        // function and returns with the panel showing.
                        if (Settings.InterfaceType == InterfaceType.ScreenTouch)
                        {
                            // The Tag string tells bt_Click which kind of choice the buttons stand
                            // for.
                            panelSelectOption.Tag = "SELECT WORKFUNCTION";
                            _sCurrentCode = sCode;
                            _nCurrentWF = 1;
                            flowSelectOptionBody.Controls.Clear();
                            // Letters start at A and advance once per button, so the first button
                            // reads "A)   label", the second "B)   label", and so on.
                            Keys nInitialKey = Keys.A;
                            _dcOptionButtons.Clear();

                            Font fo = lbSelectOption.Font;
                            lbSelectOption.Text = "Vælg funktion";

                            foreach (SignInDS.VWorkFunctionsRow row in SignInApp.Container.VWorkFunctions)
                            {
                                // Work function ids below 3 get no button.
                                if (row.nWorkFunctionID >= 3)
                                {
                                    Button btWorkFunction = new Button();
                                    btWorkFunction.Size = new Size(200, 38);
                                    btWorkFunction.UseVisualStyleBackColor = true;
                                    btWorkFunction.Text = nInitialKey.ToString() + ")   " + row.sLabel;
                                    btWorkFunction.Tag = row.nWorkFunctionID;
                                    btWorkFunction.Font = fo;
                                    btWorkFunction.Click += new System.EventHandler(this.bt_Click);
                                    // Work function 3 gets a taller button (50 instead of 38
                                    // pixels).
                                    if (row.nWorkFunctionID == 3)
                                    {
                                        btWorkFunction.Height = 50;
                                    }
                                    flowSelectOptionBody.Controls.Add(btWorkFunction);
                                    // Keyed by the letter's key value, which is what KeyDown looks
                                    // up.
                                    _dcOptionButtons[(int)nInitialKey] = btWorkFunction;
                                    nInitialKey++;
                                } // end if
                            }
                            // Clear removed the cancel button, so it is added again to sit after
                            // the options.
                            flowSelectOptionBody.Controls.Add(btSelectOptionCancel);

                            DisplayPanel(DisplayPanelEnum.WorkPlaceOrFunction);
                            // Tells the caller not to reset, which would hide the option panel
                            // that was just shown.
                            bResetTouchState = false;
                            sError = "";
                            return true;

                        }
                        // Keyboard and fingerprint interfaces cannot ask for a work function, so
                        // an error splash is shown and the state reset; the switch then breaks and
                        // the method still ends with true and an empty error.
                        if (Settings.InterfaceType == InterfaceType.Keyboard)
                        {
                            this.ShowSplashMessage(MessageStatus.Error, "SignIn med arbejdsfunktion kræver ny opsætning. Kontakt Nordlys Software.");
                            this.ResetState();
                        }
                        if (Settings.InterfaceType == InterfaceType.FingerPrint)
                        {
                            this.ShowSplashMessage(MessageStatus.Error, "SignIn med arbejdsfunktion kræver ny opsætning. Kontakt Nordlys Software.");
                            this.ResetState();
                        }
                        break;

                    // The employee has no planned shift at this workplace and a workplace must be
                    // chosen.
                    case (int)CSignInContainer.SignInResult.WorkPlaceRequired:

                        // Reloads the workplace list before deciding whether a choice is needed.
                        SignInApp.Container.UpdateWorkPlaces(SignInApp.Settings.TopWorkPlaceID, true);
                        // With exactly one workplace the sign-in is retried with TopWorkPlaceID as
                        // the workplace; the retry's result is not examined here.
                        if (SignInApp.Container.VWorkPlaces.Count == 1)
                        {
                            ContSignIns.CreateNewSignIn(sCode, Settings.GuidClient, Settings.AllowedWorkPlaceID,
                                Settings.TopWorkPlaceID, Settings.TopWorkPlaceID, _nCurrentWF);
                        }
                        else
                        {
                            // The touch interface builds one button per workplace, with no id
                            // filter, using the same letter scheme as the work function list.
                            if (Settings.InterfaceType == InterfaceType.ScreenTouch)
                            {
                                panelSelectOption.Tag = "SELECT WORKPLACE";
                                // _nCurrentWF is not reset here, so a work function chosen in an
                                // earlier step is carried into bt_Click's CreateNewSignIn.
                                _sCurrentCode = sCode;
                                flowSelectOptionBody.Controls.Clear();
                                Keys nInitialKey = Keys.A;
                                _dcOptionButtons.Clear();

                                Font fo = lbSelectOption.Font;
                                lbSelectOption.Text = "Vælg arbejdssted";

                                foreach (SignInDS.VWorkPlacesRow row in SignInApp.Container.VWorkPlaces)
                                {
                                    Button btWorkPlace = new Button();
                                    btWorkPlace.Size = new Size(200, 38);
                                    btWorkPlace.UseVisualStyleBackColor = true;
                                    btWorkPlace.Text = nInitialKey.ToString() + ")   " + row.sLabel;
                                    btWorkPlace.Tag = row.nWorkPlaceID;
                                    btWorkPlace.Font = fo;
                                    btWorkPlace.Click += new System.EventHandler(this.bt_Click);
                                    flowSelectOptionBody.Controls.Add(btWorkPlace);
                                    _dcOptionButtons[(int)nInitialKey] = btWorkPlace;
                                    nInitialKey++;
                                }
                                flowSelectOptionBody.Controls.Add(btSelectOptionCancel);

                                // bResetTouchState is set to false so the panel stays up, but
                                // unlike the work function path the method continues to the common
                                // true return.
                                DisplayPanel(DisplayPanelEnum.WorkPlaceOrFunction);
                                bResetTouchState = false;

                            } // end if
                            else
                            {
                                // Keyboard and fingerprint interfaces cannot ask for a workplace,
                                // so they get an error splash and a reset.
                                if (Settings.InterfaceType == InterfaceType.Keyboard)
                                {
                                    this.ShowSplashMessage(MessageStatus.Error, ml.ml_string(33,
                                        "SignIn af medarbejder uden planlagt vagt på tværs af butik, kræver ny opsætning. Kontakt Nordlys Software."));
                                    this.ResetState();
                                }
                                if (Settings.InterfaceType == InterfaceType.FingerPrint)
                                {
                                    this.ShowSplashMessage(MessageStatus.Error, ml.ml_string(33,
                                        "SignIn af medarbejder uden planlagt vagt på tværs af butik, kræver ny opsætning. Kontakt Nordlys Software."));
                                    this.ResetState();
                                }
                            }
                        } // end else
                        break;

                } // end switch
            } // end else
            #endregion


            // Every path that did not return earlier reports success with an empty error.
            sError = "";
            return true;
        }

        /// <summary>
        /// The freeze flag is set after the switch, so the freeze only affects later ResetState
        /// calls.
        /// </summary>
        protected void DisplayPanel(DisplayPanelEnum panel, bool freezeView)
        {
            this.DisplayPanel(panel);
            _freezeDynamicPanelView = freezeView;
        }

        /// <summary>
        /// Hides all four views and then shows the one asked for, so exactly one of them is visible
        /// unless the user-control timer is running.
        /// </summary>
        protected void DisplayPanel(DisplayPanelEnum panel)
        {
            panelSelectOption.Visible = false;
            panelSignedIn.Visible = false;
            panelUserControls.Visible = false;
            panelOfflineOptions.Visible = false;

            // While the user-control delay runs, that panel stays on screen whatever view was
            // asked for.
            if (_tmrUserControlDelay.Enabled)
            {
                panelUserControls.Visible = true;
                return;
            }

            switch (panel)
            {
                case DisplayPanelEnum.SignedIn:
                    panelSignedIn.Visible = true;
                    break;
                case DisplayPanelEnum.WorkPlaceOrFunction:
                    panelSelectOption.Visible = true;
                    break;
                case DisplayPanelEnum.CustomUserControls:
                    panelUserControls.Visible = true;
                    break;
                case DisplayPanelEnum.OfflineOptions:
                    panelOfflineOptions.Visible = true;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Toggles the break of a signed-in employee: an open break is ended, otherwise one is
        /// started. Returns false only when no open sign-in matches the code.
        /// </summary>
        protected bool AttemptBreakInOut(string sCode)
        {
            // Is is currently signed in?
            CSignIn csi = ContSignIns.GetUpdatedSignInWithCode(sCode, Settings.TopWorkPlaceID);

            if (csi != null)
            {
                if (csi.IsOnBreak == true)
                    csi.EndBreak();
                else
                    csi.StartBreak();
            }
            else // not currently signed in
                return false;

            return true;
        }

        /// <summary>
        /// Displays a splash message. The default duration is 5 seconds
        /// </summary>
        /// <param name="msgStatus"></param>
        /// <param name="sText"></param>
        protected void ShowSplashMessage(MessageStatus msgStatus, string sText)
        {
            // Five seconds is the default lifetime.
            ShowSplashMessage(msgStatus, sText, 5);
        }


        /// <summary>
        /// Displays a message that lasts until clicked or a delay passed.
        /// </summary>
        /// <param name="msgStatus"></param>
        /// <param name="sText"></param>
        /// <param name="nCloseAfterSecs"></param>
        protected void ShowSplashMessage(MessageStatus msgStatus, string sText, int nCloseAfterSecs)
        {
            // Closing the previous splash keeps at most one on screen.
            if (_frmSplash != null)
                _frmSplash.Close();

            _frmSplash = new SplashMessageForm(msgStatus, sText, nCloseAfterSecs);
            _frmSplash.Show();
        }


        /// <summary>
        /// Closes any open splash and forgets it, so a later ShowSplashMessage does not close it
        /// again.
        /// </summary>
        private void CloseSplash()
        {
            if (_frmSplash != null)
                _frmSplash.Close();

            _frmSplash = null;
        }

        protected void ShowException(System.Exception ex)
        {
            // The message box appears only when the registry value "Debug" is true; otherwise
            // nothing is shown, and callers publish the exception themselves.
            if (SignInApp.Registry.GetBoolRegistryValue("Debug") == true)
                ShowMessageBox(CStringUtils.GetFullExceptionString(ex), "Fejl-Debug", MessageBoxButtons.OK);
        }


        /// <summary>
        /// Central wrapper for modal message boxes.
        /// </summary>
        private DialogResult ShowMessageBox(string sText, string sCaption, MessageBoxButtons bt)
        {
            return MessageBox.Show(sText, sCaption, bt);
        }

        /// <summary>
        /// Brings all signed in employees, breaks and planned WF on screen
        /// </summary>
        private void RefreshSignedInPanel()
        {
            // The entries are disposed as they leave the panel, so their handles are freed.
            while (panelSignedIn.Controls.Count > 0)
                panelSignedIn.Controls[0].Dispose();

            // With ShowSignedIn off the list is left empty, and only the state reset runs.
            if (Settings.ShowSignedIn.Equals(false))
            {
                ResetState();
                return;
            }

            // Employees are added in the order of the default view, whose sort is chosen in Load.
            foreach (DataRowView dv in ContSignIns.VSignIns.DefaultView)
            {
                RALVONO.Staff.Shared.SignInDS.VSignInsRow vsiRow = dv.Row as RALVONO.Staff.Shared.SignInDS.VSignInsRow;
                // Maps each view row to its sign-in object.
                CSignIn csi = ContSignIns.GetSignIn(vsiRow);

                SignedInControl lb = new SignedInControl(csi);
                lb.Settings = Settings;

                RALVONO.Staff.Shared.SignInDS.VSignInBreaksRow breakRow = csi.CurrentBreakRow;

                // The label grows in steps, e.g. "Name (08:15)", then " (12m)" for accumulated
                // break minutes when online, then " pause (10:30)" when on a break.
                StringBuilder sLabel = new StringBuilder(csi.Row.sLabel + " (" + csi.CDTBegin.ToString("HH:mm") + ")");
                if (SignInApp.IsOffline == false)
                {
                    // Accumulated break minutes are shown only online and only when both
                    // ShowAccBreak and EnableBreaks are set.
                    if (Settings.ShowAccBreak == true && Settings.EnableBreaks == true)
                        sLabel.Append(" (" + ContSignIns.GetAccumulatedBreaklength(csi.ID) + "m)");
                }
                else
                {
                    sLabel.Append(" ");
                }
                // An online break is shown from the current break row, and only when the row's
                // status is also OnBreak.
                if (breakRow != null && vsiRow.nCurrentStatus.Equals((byte)RALVONO.Staff.Shared.SignInStatus.OnBreak))
                {
                    sLabel.Append(" pause (" + CDT.FromPackedTime(breakRow.ntBegin).ToString("HH:mm") + ")");
                }
                else // Perhaps someone is on an offline break?
                {
                    // Offline, a break has no break row, so its start time is taken from the
                    // latest BREAK_START action recorded for this employee.
                    if (SignInApp.IsOffline == true && vsiRow.nCurrentStatus.Equals((byte)RALVONO.Staff.Shared.SignInStatus.OnBreak))
                    {
                        // First, let's find the offline break start action
                        DataRow[] rows = ContSignIns.OfflineActions.Select("nEmpID = " + vsiRow.nEmpID);

                        // DateTime.MinValue marks "no break start found yet".
                        DateTime lastBreakTime = DateTime.MinValue;

                        foreach (DataRow row in rows)
                        {
                            if (Convert.ToInt32(row["nActionType"]) == (int)SignInOfflineActionType.BREAK_START)
                            {
                                DateTime dt;

                                try
                                {
                                    // Action times that cannot be parsed are skipped instead of
                                    // stopping the refresh.
                                    dt = Convert.ToDateTime(row["dtActionTime"]);
                                }
                                catch (System.FormatException)
                                {
                                    continue;
                                }

                                // CompareTo returns 1 when dt is later, so this keeps the latest
                                // break start.
                                if (dt.CompareTo(lastBreakTime) == 1)
                                    lastBreakTime = dt;
                            }
                        }

                        // With no parsable break start, no pause text is added.
                        if (lastBreakTime.CompareTo(DateTime.MinValue) != 0)
                        {
                            sLabel.Append(" pause (" + lastBreakTime.ToString("HH:mm") + ")");
                        }

                    }
                }

                lb.TextLabel = sLabel.ToString();

                // The entry only gets the employee's code as its password when UsePasswords is on.
                if (Settings.UsePasswords == true)
                    lb.Password = csi.Row.sSignInCode;

                lb.PasswordOnBreak = Settings.UsePasswords;
                lb.BreakEnabled = Settings.EnableBreaks;
                panelSignedIn.Controls.Add(lb);
            }

            // Returns to the signed-in view and clears any pending choice, unless the view is
            // frozen.
            ResetState();
        }


        /// <summary>
        /// Online only: loads a fresh settings object from the registry and server and compares it
        /// with the running one; any difference marks a restart and closes the form so the new
        /// settings take effect on the next start.
        /// </summary>
        private void CheckSettings()
        {
            if (SignInApp.IsOffline == true)
                return;

            #region Load server settings

            // Slå settings op fra serveren
            CSignInSettings settings = new CSignInSettings();
            settings.Load(SignInApp.Registry, SignInApp.DALC);

            // Check if different from local settings, close form if restart is reqested
            RestartRequested = !Settings.Equals(settings);

            // If server settings have changed the application needs a restart to get new settings
            if (RestartRequested)
                Close();
            #endregion
        }


        /// <summary>
        /// Intervals are in minutes, so 5 becomes 5 * 60 * 1000 = 300000 ms; a value of 0 or less
        /// leaves that timer stopped.
        /// </summary>
        private void ReflectSettings()
        {
            #region Start/Stop timers for server refresh and auto start/stop
            _tmrUpdateSignIns.Stop();
            if (Settings.UpdateInterval > 0)
            {
                _tmrUpdateSignIns.Interval = Settings.UpdateInterval * 60 * 1000; // Min. to milisek.
                _tmrUpdateSignIns.Tick += new System.EventHandler(this._tmrUpdateSignIns_Tick);
                _tmrUpdateSignIns.Start();
            }

            _tmrUpdateClient.Stop();
            if (Settings.UpdateClientInterval > 0)
            {
                _tmrUpdateClient.Interval = Settings.UpdateClientInterval * 60 * 1000; // Min. to milisek.
                _tmrUpdateClient.Tick += new System.EventHandler(this._tmrUpdateClient_Tick);
                _tmrUpdateClient.Start();
            }
            #endregion

            #region Interface elements
            // The manual refresh button follows the ShowUpdateButton setting.
            btUpdate.Visible = Settings.ShowUpdateButton;
            #endregion

            // Ends with the signed-in view shown.
            ResetState();
        }

        /// <summary>
        /// Window has been created, all settings are in place and timers are ready, so it is possible to connect to server and continue...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SignInForm_Load(object sender, System.EventArgs e)
        {
            // Load runs after the window is created; it sets up the layout, timers and event
            // hookups, loads the first sign-ins and shows the list.
            Text = "SignIn";

            // In the designer none of the application objects exist, so only the caption is set.
            if (this.DesignMode)
                return;

            try
            {
                #region Initial state and start timers

                // The coloured bar with its label is shown only while offline.
                this.panel1.Visible = SignInApp.IsOffline;

                // Positions handed in from outside win over the designer's; location and size only
                // make sense for a normal window.
                if (UseGivenpositioningValues == true)
                {
                    if (OverrideWindowState == FormWindowState.Normal)
                    {
                        this.Location = OverrideLocation;
                        this.Size = OverrideSize;
                    }
                    this.WindowState = OverrideWindowState;
                    UseGivenpositioningValues = false;
                }

                // Transparent panels let the gradient painted by the form's Paint handler show
                // through.
                Color bgTransparent = Color.Transparent;

                panelMain.BackColor = bgTransparent;
                panelClock.BackColor = bgTransparent;
                panelSignedIn.BackColor = bgTransparent;
                panelUserControls.BackColor = bgTransparent;
                panelSelectOption.BackColor = bgTransparent;
                panelSelectWorkplaceCaption.BackColor = bgTransparent;

                // Keeps the option panel above its sibling panels in the dynamic area.
                panelSelectOption.BringToFront();

                // Check for XP or other old OS, that is not capable of handling under zero indexed gradients.

                OperatingSystem os = Environment.OSVersion;
                Version version = os.Version;
                // Windows NT major versions 5 and lower get a plain background because the
                // gradient is not drawn on them.
                if (os.Platform == PlatformID.Win32NT && version.Major <= 5) // XP and earlier
                {
                    _bGradientBackground = false;
                }

                lbClock.Text = "";
                // Shows the running assembly's version in the footer.
                lbProductVersion.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                // The timers are created here rather than in the designer, so they exist only once
                // Load has run.
                _tmrUpdateSignIns = new Timer();
                _tmrUpdateClient = new Timer();

                _tmrClock = new Timer();
                // Ticks once a second to redraw the clock.
                _tmrClock.Interval = 1000;
                _tmrClock.Tick += new System.EventHandler(_tmrClock_Tick);
                _tmrClock.Start();

                _tmrUserControlDelay = new Timer();
                // No interval is set here; AddUserControlsToPanel sets it each time it starts the
                // timer.
                _tmrUserControlDelay.Tick += new System.EventHandler(tmUserControlDelay_Tick);

                // Server time update timer
                _tmrUpdateServerTime = new Timer();
                // 60 * 60000 = 3600000 ms, one hour between server time resyncs.
                _tmrUpdateServerTime.Interval = 60 * 60000; // one hour
                _tmrUpdateServerTime.Tick += new System.EventHandler(_tmrUpdateServerTime_Tick);
                _tmrUpdateServerTime.Start();

                // These handlers are removed again in Dispose.
                ContSignIns.AfterNewSignIn += new CSignInContainer.SignInOutEventHandler(_contSignIns_NewSignIn);
                ContSignIns.AfterSignOut += new CSignInContainer.SignInOutEventHandler(_contSignIns_AfterSignOut);
                ContSignIns.AfterStartBreak += new StringEventHandler(_contSignIns_AfterStartBreak);
                ContSignIns.AfterEndBreak += new StringEventHandler(_contSignIns_AfterEndBreak);
                SignInApp.OnlineStatusChanged += new CSignInApp.OnlineStatusChangedDelegate(OnlineStatusChangedEventHandler);

                // Sorting the default view decides the order in which RefreshSignedInPanel adds
                // employees.
                switch (Settings.SignInSort)
                {
                    case SignInSort.BySignInTime:
                        ContSignIns.VSignIns.DefaultView.Sort = "ndDate ASC, ntBegin ASC";
                        break;

                    case SignInSort.ByReverseSignInTime:
                        ContSignIns.VSignIns.DefaultView.Sort = "ndDate DESC, ntBegin DESC";
                        break;

                    case SignInSort.ByName:
                    default:
                        ContSignIns.VSignIns.DefaultView.Sort = "sLabel ASC";
                        break;
                }


                // Non-production builds get a coloured footer; production keeps the designer's
                // white.
                switch (SignInApp.AppVersionType)
                {
                    case VersionType.VERSION_STAGING:
                        this.panelFooter.BackColor = Color.DarkGreen;
                        break;
                    case VersionType.VERSION_TEST:
                        this.panelFooter.BackColor = Color.IndianRed;
                        break;
                    case VersionType.VERSION_UNSPECIFIED:
                        this.panelFooter.BackColor = Color.Yellow;
                        break;
                    case VersionType.VERSION_PRODUCTION:
                        break;
                }

                // Must run after the timers are created above, because it stops, configures and
                // starts them.
                ReflectSettings();

                _bSendToBackground = Settings.SendToBackground;

                #endregion

                // Only online is the first batch of sign-ins fetched; offline the list shows
                // whatever the container already holds.
                if (SignInApp.IsOffline == false)
                    UpdateSignIns();

                RefreshSignedInPanel();

                // Static system event; FormClosing removes it so a closed form is not kept
                // reachable.
                SystemEvents.TimeChanged += new System.EventHandler(this.SystemEvents_TimeChanged);

                // Sets the clock offset once at start; the hourly timer and clock changes keep it
                // current.
                SyncTimers();

                // Closes any splash this form opened during start-up.
                CloseSplash();

                Activate();

                if (Settings.MaximizeWindow)
                    WindowState = FormWindowState.Maximized;

            }
            catch (Exception ex)
            {
                // Start-up errors are published and shown, but the form stays open.
                ExceptionManager.Publish(ex);
                ShowMessageBox(ml.ml_string(34,"Opstarts fejl. Besked: ") + ex.Message, ml.ml_string(35, "Fejl"), MessageBoxButtons.OK);
            }
        }

        // Every Hour...
        private void _tmrUpdateServerTime_Tick(object sender, EventArgs e)
        {
            // Hourly resync of the server time offset.
            SyncTimers();
        }


        /// <summary>
        /// Exceptions are swallowed because the resync may call the server and this event arrives
        /// outside any user action.
        /// </summary>
        private void SystemEvents_TimeChanged(object sender, EventArgs e)
        {
            // Windows time just changed, so we update our local timers and caches.
            try
            {
                SyncTimers();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Sets initial time whit realtime server time.
        /// </summary>
        private void SyncTimers()
        {
            // Offline, the previous offset is kept. Online, e.g. server 12:00:45 and local
            // 12:00:00 give 45; the cast truncates fractions, so -2.7 becomes -2.
            if (SignInApp.IsOffline == false)
            {
                DateTime dtSERVER = ContSignIns.GetServerTime(Settings.TopWorkPlaceID);
                DateTime dtLOCAL = DateTime.Now;
                _nOffsetSecs = (int)(dtSERVER - dtLOCAL).TotalSeconds;
            }
        }

        /// <summary>
        /// Rebuilds the list and shows a splash unless everyone is being signed out on close.
        /// </summary>
        private void _contSignIns_AfterEndBreak(object sender, StringEventArg e)
        {
            try
            {
                RefreshSignedInPanel();
                if (_bForcedSignOut == false)
                    ShowSplashMessage(MessageStatus.Info, e.Label + ml.ml_string(36,": Pause afsluttet"));

            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
        }

        /// <summary>
        /// Unlike end-break, the start-break splash is shown even during a forced sign-out.
        /// </summary>
        private void _contSignIns_AfterStartBreak(object sender, StringEventArg e)
        {
            try
            {
                RefreshSignedInPanel();
                ShowSplashMessage(MessageStatus.Info, e.Label + ml.ml_string(37,": Pause startet"));
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
        }

        /// <summary>
        /// Shows the sign-out splash (suppressed during a forced sign-out) and then either the
        /// configured post-sign-out controls or the refreshed list.
        /// </summary>
        private void _contSignIns_AfterSignOut(object sender, CSignInContainer.SignInOutEventArg e)
        {
            try
            {
                // Configured extra text, printed after a blank line under the sign-out message.
                string sExtraTxt = Settings.GetUserControlLabel(SignInControlDisplayType.SignOutSplashLabel);

                if (_bForcedSignOut == false)
                    ShowSplashMessage(MessageStatus.Info, e.sLabel + ml.ml_string(38,": Sign Ud") + Environment.NewLine + Environment.NewLine + sExtraTxt);

                // The list is rebuilt only when no user-control panel was shown, so the controls
                // are not replaced at once.
                if (Settings.HasUserControlsAt(SignInControlDisplayType.PostSignOut) == true)
                {
                    if (AddUserControlsToPanel(SignInControlDisplayType.PostSignOut, e) == true)
                    {
                        // Only the post-sign-out path docks the control panel to fill its area.
                        panelUserControls.Dock = DockStyle.Fill;
                        DisplayPanel(DisplayPanelEnum.CustomUserControls);
                    }
                    else
                        RefreshSignedInPanel();
                }
                else
                    RefreshSignedInPanel();
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
        }

        /// <summary>
        /// Fills the user-control panel from the settings rows for one display type, ordered by
        /// nSort, and starts the timeout timer. Controls stack at x = 100 from y = 10 in 30-pixel
        /// steps (10, 40, 70, ...). Returns false when no rows match, or as soon as a row has an
        /// unknown control type, in which case the controls added so far stay and the timer is not
        /// started.
        /// </summary>
        private bool AddUserControlsToPanel(SignInControlDisplayType dt, CSignInContainer.SignInOutEventArg args)
        {
            const int nYdist = 30;
            int nY = 10;
            int nMaxDelay = 0;

            panelUserControls.Controls.Clear();

            // Filters the user-control table by display type and sorts by nSort.
            DataView dv = CDataUtils.CreateView(Settings.TSignInUserControls, "nDisplayType=" + (byte)dt, "nSort", false);
            if (dv.Count == 0)
                return false;

            foreach (DataRowView drv in dv)
            {
                SignInSettingsDS.TSignInUserControlsRow row = drv.Row as SignInSettingsDS.TSignInUserControlsRow;

                // The longest delay among the rows becomes the panel's timeout.
                if (row.nDelaySec > nMaxDelay)
                    nMaxDelay = row.nDelaySec;

                switch (row.nControlType)
                {
                    case (byte)SignInControlControlType.Label:
                        Label lbl = new Label();
                        lbl.Text = row.sText;
                        lbl.Location = new Point(100, nY);
                        lbl.AutoSize = true;
                        panelUserControls.Controls.Add(lbl);
                        nY += nYdist;
                        break;

                    case (byte)SignInControlControlType.Button:
                        Button btn = new Button();
                        btn.Text = row.sText;
                        btn.AutoSize = true;
                        btn.Location = new Point(100, nY);
                        btn.Click += new System.EventHandler(btUserControl_Click);
                        // The Tag carries employee, date, log text and approve flag, so a later
                        // click or timeout can store the message without the event args.
                        btn.Tag = new TUserMessage(args.nEmpID, args.ndDate, row.sLogText, row.bFlagApprove);
                        // These inputs lead to database inserts, so they are disabled while
                        // offline.
                        btn.Enabled = !SignInApp.IsOffline;
                        panelUserControls.Controls.Add(btn);
                        nY += nYdist;
                        break;

                    case (byte)SignInControlControlType.CheckBox:
                        CheckBox cb = new CheckBox();
                        cb.Text = row.sText;
                        cb.AutoSize = true;
                        cb.Location = new Point(100, nY);
                        cb.Tag = new TUserMessage(args.nEmpID, args.ndDate, row.sLogText, row.bFlagApprove);
                        cb.Enabled = !SignInApp.IsOffline;
                        panelUserControls.Controls.Add(cb);
                        nY += nYdist;
                        break;

                    case (byte)SignInControlControlType.Text: // Label with TextBox
                        Label lb = new Label();
                        lb.Text = row.sText;
                        lb.Location = new Point(100, nY);
                        lb.AutoSize = true;
                        panelUserControls.Controls.Add(lb);
                        TextBox tb = new TextBox();
                        // The text box sits 10 pixels right of its label, e.g. a 120-pixel label
                        // puts it at x = 230.
                        tb.Location = new Point(110 + lb.Size.Width, nY);
                        tb.Tag = new TUserMessage(args.nEmpID, args.ndDate, row.sLogText, row.bFlagApprove);
                        tb.Enabled = !SignInApp.IsOffline;
                        panelUserControls.Controls.Add(tb);
                        nY += nYdist;
                        break;

                    default:
                        return false;
                } // End if

            }


            // Ensure delay...
            if (nMaxDelay == 0)
                nMaxDelay = 60; //sec.

            // Seconds to milliseconds, e.g. a longest delay of 15 gives 15000; rows without a
            // delay fall back to 60 s (60000).
            _tmrUserControlDelay.Interval = 1000 * nMaxDelay;
            _tmrUserControlDelay.Start();

            return true;
        }

        /// <summary>
        /// A button's own message is inserted at once; then the timer is stopped, the other inputs
        /// are saved, and the list comes back.
        /// </summary>
        private void btUserControl_Click(object sender, System.EventArgs e)
        {
            TUserMessage um = (sender as Button).Tag as TUserMessage;

            if (um == null)
                return;

            CDALC dalc = SignInApp.DALC;
            // Stored procedure taking employee, date, text and approve flag.
            dalc.ExecuteNonQuery("ralvono_SignIn_InsertUserMessage",
                "@nEmpID", um.nEmpID,
                "@ndDate", um.ndDate,
                "@sText", um.sText,
                "@bFlagApprove", um.bFlagApprove);

            // The timer must be stopped before the refresh, because DisplayPanel keeps the control
            // panel visible while it runs.
            _tmrUserControlDelay.Stop();
            InsertAnyUserMessages();

            RefreshSignedInPanel();
        }

        /// <summary>
        /// One-shot timeout: stops itself, saves whatever was filled in, and returns to the list.
        /// </summary>
        private void tmUserControlDelay_Tick(object sender, System.EventArgs e)
        {
            Timer tm = sender as Timer;
            tm.Stop();

            InsertAnyUserMessages();

            RefreshSignedInPanel();
        }

        /// <summary>
        /// Saves the message of each checked check box and each non-empty text box on the
        /// user-control panel; nothing is saved offline.
        /// </summary>
        private void InsertAnyUserMessages()
        {
            if (SignInApp.IsOffline)
                return;

            // Insert user messages if any...
            foreach (Control c in panelUserControls.Controls)
            {
                TUserMessage um = c.Tag as TUserMessage;

                // Labels have no Tag message and unchecked boxes are not saved.
                if (um == null ||
                    (c is CheckBox && !(c as CheckBox).Checked))
                {
                    continue;
                }

                if (c is TextBox)
                {
                    // The typed text is appended to the stored text, e.g. "Comment (late bus)";
                    // this changes the Tag object itself, before the empty check.
                    um.sText = um.sText + " (" + c.Text + ")";

                    if (c.Text.Length == 0)
                    {
                        continue;
                    }
                }

                // Buttons are skipped because their click already saved their message.
                if (c is Button)
                {
                    continue;
                }

                CDALC dalc = SignInApp.DALC;

                dalc.ExecuteNonQuery("ralvono_SignIn_InsertUserMessage",
                "@nEmpID", um.nEmpID,
                "@ndDate", um.ndDate,
                "@sText", um.sText,
                "@bFlagApprove", um.bFlagApprove);

            } // End foreach(Control c in panelUserControls.Controls)
        }

        /// <summary>
        /// Builds the sign-in splash, with the first plan row when wanted, and then shows either
        /// the post-sign-in controls or the refreshed list.
        /// </summary>
        private void _contSignIns_NewSignIn(object sender, CSignInContainer.SignInOutEventArg e)
        {
            try
            {
                string extraTxt = Settings.GetUserControlLabel(SignInControlDisplayType.SignInSplashLabel);

                // User message on sign in
                // Let's get the planned start and end time first...
                string plTime = "";
                // Plan text comes from the first plan row: a work plan gives times such as
                // "08:00-16:00", any other type gives the plan type name.
                if (ContSignIns.VPlan.Rows.Count > 0)
                {
                    if (ContSignIns.VPlan[0].nPlanTypeID == (int)PlanType.Work)
                    {
                        plTime =
                            CDT.FromPackedTime(ContSignIns.VPlan[0].ntBegin).ToString("HH:mm") + "-" +
                            CDT.FromPackedTime(ContSignIns.VPlan[0].ntEnd).ToString("HH:mm");

                    }
                    else
                    {
                        plTime = ContSignIns.VPlan[0].sPlanType;
                    }
                }

                string sMessage;
                // The plan is shown only when ShowPlanOnSignIn is set and a plan row exists;
                // otherwise the short message with the extra text is used.
                if (Settings.ShowPlanOnSignIn == false || ContSignIns.VPlan.Rows.Count <= 0)
                {
                    sMessage = e.sLabel + ml.ml_string(40,": Sign Ind") + Environment.NewLine + Environment.NewLine + extraTxt;
                }
                else
                {
                    // Lines: "label: Sign Ind", a blank line, plan time, workplace, work function,
                    // remark, then the extra text.
                    sMessage = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}{12}",
                        e.sLabel + ": ",
                        ml.ml_string(93, "Sign Ind"),
                        Environment.NewLine,
                        Environment.NewLine,
                        plTime,
                        Environment.NewLine,
                        ContSignIns.VPlan[0].sWorkPlace,
                        Environment.NewLine,
                        ContSignIns.VPlan[0].sWorkFunction,
                        Environment.NewLine,
                        ContSignIns.VPlan[0].sRemark,
                        Environment.NewLine,
                        extraTxt);
                }

                // Five-second splash.
                ShowSplashMessage(MessageStatus.Info, sMessage, 5);

                if (Settings.HasUserControlsAt(SignInControlDisplayType.PostSignIn))
                {
                    // When the controls cannot be built the list is refreshed instead.
                    if (AddUserControlsToPanel(SignInControlDisplayType.PostSignIn, e))
                    {
                        DisplayPanel(DisplayPanelEnum.CustomUserControls);
                    }
                    else
                        RefreshSignedInPanel();
                }
                else
                    RefreshSignedInPanel();
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
        }

        private void lbSettings_Click(object sender, System.EventArgs e)
        {
        }


        /// <summary>
        /// Redraws the clock each second with the server offset applied.
        /// </summary>
        private void _tmrClock_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // Format shows the weekday name, the date as dd/MM/yyyy, five spaces, then
                // HH:mm:ss, using the current culture's day names.
                string sDate = DateTime.Now.AddSeconds(_nOffsetSecs).ToString("dddd dd/MM/yyyy     HH:mm:ss");
                lbClock.Text = sDate[0].ToString().ToUpper() + sDate.Substring(1); // Obs Danish regional settings lowercases day names. Here we force uppercase first character.          
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
        }

        /// <summary>
        /// Periodic server poll: skipped while a code is being entered or when offline, then
        /// refreshes sign-ins and checks for changed settings.
        /// </summary>
        private void _tmrUpdateSignIns_Tick(object sender, System.EventArgs e)
        {
            try
            {
                if (EnteringCode || SignInApp.IsOffline)
                    return;

                // Display debug marker in corner
                if (Settings.UpdateInterval > 0)
                {
                    // Marker nedre højre hjørne når vi opdaterer med serveren
                    if (SignInApp.Registry.GetBoolRegistryValue("Debug"))
                    {
                        // DoEvents lets the debug marker paint before the blocking server call.
                        lbUpdating.Visible = true;
                        System.Windows.Forms.Application.DoEvents();
                    }

                    // Rebuilds the list only when the update reports a change.
                    if (UpdateSignIns())
                        RefreshSignedInPanel();

                    lbUpdating.Visible = false;
                }

                // Runs after the refresh; it may close the form if the server settings changed.
                CheckSettings();

            }
            catch (Exception ex)
            {
                // Only publish exception if not a timeout or error due to lost connection.
                if (ex.GetBaseException() is SocketException)
                {
                    // Exceptions whose base is a SocketException are rethrown out of the tick
                    // instead of being published and shown here.
                    throw ex;
                }
                ExceptionManager.Publish(ex);
                ShowException(ex);
            }
        }

        /// <summary>
        /// Triggers client auto-update, with the flag raised only while CMain.AutoUpdate runs.
        /// </summary>
        private void _tmrUpdateClient_Tick(object sender, System.EventArgs e)
        {
            try
            {
                _bAutoRestarting = true;
                CMain.AutoUpdate();
                _bAutoRestarting = false;
            }
            catch (Exception ex)
            {
                _bAutoRestarting = false;
                ExceptionManager.Publish(ex);
            }
        }

        /// <summary>
        /// Lets subclasses force a server refresh; errors are published and shown only in debug
        /// mode.
        /// </summary>
        protected void UpdateSignInControls()
        {
            try
            {
                if (UpdateSignIns())
                {
                    RefreshSignedInPanel();
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
                ShowException(ex);
            }
        }

        /// <summary>
        /// Manual refresh, followed by the same settings check as the polling timer.
        /// </summary>
        private void btUpdate_Click(object sender, System.EventArgs e)
        {
            UpdateSignInControls();
            CheckSettings();
        }


        /// <summary>
        /// Asks for confirmation unless Windows is shutting down, a restart was requested or
        /// auto-update is running, and may then sign everyone out. The TimeChanged handler is
        /// removed first and put back if the close is cancelled.
        /// </summary>
        private void SignInForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                SystemEvents.TimeChanged -= new System.EventHandler(this.SystemEvents_TimeChanged);

                // During auto-update the form closes without confirmation or sign-out.
                if (_bAutoRestarting)
                    return;

                // This is for prevent unintended close
                if (Settings.ConfirmOnClose &&
                    !System.Environment.HasShutdownStarted &&
                    !RestartRequested &&
                     DialogResult.Yes != ShowMessageBox(ml.ml_string(42, "Denne handling vil lukke for SignIn. Er du sikker på at du vil lukke SignIn?"), ml.ml_string(43, "Luk SignIn"), MessageBoxButtons.YesNo))
                {
                    // The form stays open, so it goes on following the Windows clock.
                    SystemEvents.TimeChanged += new System.EventHandler(this.SystemEvents_TimeChanged);
                    // Cancels the close; the form stays open.
                    e.Cancel = true;
                    return;
                }

                if (Settings.SignAllOutOnClose)
                {
                    // Suppresses sign-out and end-break splashes for the whole batch.
                    _bForcedSignOut = true;

                    // Rows are copied to an array first, so changes to the table during sign-out
                    // cannot disturb the loop.
                    RALVONO.Staff.Shared.SignInDS.VSignInsRow[] signIns = new RALVONO.Staff.Shared.SignInDS.VSignInsRow[ContSignIns.VSignIns.Rows.Count];
                    ContSignIns.VSignIns.Rows.CopyTo(signIns, 0);

                    foreach (RALVONO.Staff.Shared.SignInDS.VSignInsRow row in signIns)
                    {
                        CSignIn csi = ContSignIns.GetSignIn(row);
                        // 15 * 60 = 900 seconds, the same value the single sign-out uses.
                        csi.SignOut(Settings.IgnoreSigninsLessThan, 15 * 60);
                    }

                    _bForcedSignOut = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
                // A failure rolls back the container's pending changes.
                ContSignIns.RejectChanges();
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys first: Escape resets, A to D click the offline
        /// buttons while that panel is visible, and otherwise a letter clicks the matching option
        /// button.
        /// </summary>
        private void SignInBaseForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            int keyValue = e.KeyValue;
            if (keyValue == (int)(Keys.Escape))
            {
                ResetState();
                e.Handled = true;
            }

            #region keyboard processing when SignIn Offline panel is visible
            if (panelOfflineOptions.Visible == true)
            {
                // Handled is set first and put back to false by the default branch, so only A to D
                // count as handled.
                e.Handled = true;
                switch (e.KeyValue)
                {
                    case (int)Keys.A: btOfflineSignIn.PerformClick(); break;
                    case (int)Keys.B: btOfflineBreakIn.PerformClick(); break;
                    case (int)Keys.C: btOfflineBreakOut.PerformClick(); break;
                    case (int)Keys.D: btOfflineSignOut.PerformClick(); break;
                    default: e.Handled = false; break;
                }

                // A handled offline key stops here, so the same letter cannot also click an option
                // button.
                if (e.Handled)
                    return;
            }
            #endregion

            // Letters map to option buttons only while the map holds entries, i.e. while an option
            // panel is built.
            if (_dcOptionButtons.ContainsKey(e.KeyValue))
            {
                e.Handled = true;
                _dcOptionButtons[e.KeyValue].PerformClick();
            }

        }

        /// <summary>
        /// Admin reset: the entered code is upper-cased and compared with a fixed code; on a match
        /// the application's registry base key is deleted, which takes effect only after a restart.
        /// </summary>
        private void pbLogo_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                using (InputAdminCodeForm iacf = new InputAdminCodeForm())
                {
                    if (iacf.ShowDialog() == DialogResult.OK)
                    {
                        if (iacf.Code.ToUpper() != "<ADMIN_RESET_CODE>")
                        {
                            MessageBox.Show(ml.ml_string(44, "Kode ikke accepteret"));
                            return;
                        }

                        // Deletes the application's base registry key.
                        SignInApp.Registry.DeleteBaseKey();

                        MessageBox.Show(ml.ml_string(45, "Genstart applikationen for at ændringer tager effekt."));
                    }
                    else
                    {
                        MessageBox.Show(ml.ml_string(46, "Handling fortrudt."));
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
                ShowException(ex);
            }
        }


        /// <summary>
        /// Handles a click on an option button: the workplace choice finishes the sign-in directly,
        /// while the work function choice stores the function and reruns AttemptSignInOut, which
        /// may ask for a workplace next. The state is reset afterwards unless that rerun built a
        /// new panel.
        /// </summary>
        private void bt_Click(object sender, System.EventArgs e)
        {
            bool bResetTouchState = true;
            try
            {
                // The map is cleared and the list shown first, so the rerun below can build a
                // fresh panel on top.
                _dcOptionButtons.Clear();
                this.DisplayPanel(DisplayPanelEnum.SignedIn);

                Button bt = (Button)sender;
                // The Tag string was set by AttemptSignInOut when the buttons were built.
                if (panelSelectOption.Tag.Equals("SELECT WORKPLACE"))
                {
                    // The button's Tag holds the workplace id it was built for.
                    int nWP = (int)bt.Tag;
                        ContSignIns.CreateNewSignIn(_sCurrentCode, Settings.GuidClient,
                            Settings.AllowedWorkPlaceID, Settings.TopWorkPlaceID, nWP, _nCurrentWF);
                }
                if (panelSelectOption.Tag.Equals("SELECT WORKFUNCTION"))
                {
                    // Stored so the rerun and any following workplace choice use this function.
                    _nCurrentWF = (int)bt.Tag;
                    string sError = "";
                    if (AttemptSignInOut(_sCurrentCode, out sError, ref bResetTouchState) == false)
                    {
                        ShowSplashMessage(MessageStatus.Error, sError, 4);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
                ShowException(ex);
            }
            finally
            {
                // When the rerun kept a panel up, bResetTouchState is false and nothing is reset.
                if (bResetTouchState == true)
                    ResetState();
            }
            // A retry that asks for another choice has just filled the panel with its buttons.
            if (bResetTouchState == true)
                flowSelectOptionBody.Controls.Clear();
        }

        /// <summary>
        /// Wired to the form's Paint; fills the form's whole size with a horizontal gradient (angle
        /// 0) from the inactive caption colour to white.
        /// </summary>
        private void panelSignedIn_Paint(object sender, PaintEventArgs e)
        {
            if (_bGradientBackground == false)
                return;

            // Background gradient painter
            // Draw the gradient in the panel
            try
            {
                Graphics graph = e.Graphics;
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);

                Color cf1 = Color.FromKnownColor(KnownColor.InactiveCaption);
                Color cf2 = Color.White;

                // Create a LinearGradientBrush and draw a rectangle using it.

                using (System.Drawing.Drawing2D.LinearGradientBrush linearBrush =
                           new System.Drawing.Drawing2D.LinearGradientBrush(rect, cf1, cf2, 0f))
                {
                    graph.FillRectangle(linearBrush, rect);
                }
            }
            catch (Exception)
            {
                // Paint errors are swallowed so a failed draw does not break the window.
                return;
            }
        }

        /// <summary>
        /// Cancel on the option panel drops the pending code and returns to the list.
        /// </summary>
        private void btSelectOptionCancel_Click(object sender, EventArgs e)
        {
            this.ResetState();
        }

        private void SignInBaseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        #region Delegate stuff
        /// <summary>
        /// The status change may arrive on another thread; Invoke reruns this method on the UI
        /// thread, which then marks a restart and closes the form.
        /// </summary>
        protected void OnlineStatusChangedEventHandler()
        {
            if (this.InvokeRequired)
            {
                 // If InvokeRequired returns true, then the call is made from the nonUI thread. 
                OnlineStatusChangedEventHandlerCallback gusd = new  OnlineStatusChangedEventHandlerCallback(OnlineStatusChangedEventHandler);
                this.Invoke(gusd,			// delegate
                    new object[] {}); // no Parameter
                return;
            }

            RestartRequested = true;
            Close();
        }
        
        /// <summary>
        /// Signature used to marshal the handler back to the UI thread.
        /// </summary>
        delegate void OnlineStatusChangedEventHandlerCallback();
        
        #endregion

        /// <summary>
        /// Centres the offline buttons horizontally on the form's width, 10 pixels below the
        /// explanation label's height and 6 pixels apart, showing the break buttons only when
        /// breaks are on.
        /// </summary>
        protected void panelOfflineOptions_Resize(object sender, System.EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            #region are we visible? If not we will not do the layout

            // A hidden panel is not laid out.
            if (panelOfflineOptions.Visible == false)
            {
                return;
            }
            #endregion

            const int
                nYOffset = 10,
                nControlDistance = 6;

            int nWindowWidthCenter, nLayoutYOffset, nButtonWidth,  nLayoutXOffset;

            nWindowWidthCenter = this.Size.Width / 2;
            nLayoutYOffset = this.lbOfflineSelectionExplanation.Size.Height + nYOffset;
            nButtonWidth = btOfflineSignIn.Width;

            if (this.Settings.EnableBreaks == true)
            {
                btOfflineBreakIn.Visible = true;
                btOfflineBreakOut.Visible = true;

                // E.g. form width 1000 and buttons 100 wide: 500 - (18 + 200) = 282, giving
                // buttons at x = 282, 388, 494 and 600.
                nLayoutXOffset = nWindowWidthCenter - ((nControlDistance * 3) + (nButtonWidth * 4) / 2);

                btOfflineSignIn.Location = new System.Drawing.Point(nLayoutXOffset, nLayoutYOffset);
                btOfflineBreakIn.Location = new System.Drawing.Point(nLayoutXOffset + nButtonWidth + nControlDistance, nLayoutYOffset);
                btOfflineBreakOut.Location = new System.Drawing.Point(nLayoutXOffset + (nButtonWidth) * 2 + (nControlDistance * 2), nLayoutYOffset);
                btOfflineSignOut.Location = new System.Drawing.Point(nLayoutXOffset + (nButtonWidth) * 3 + (nControlDistance * 3), nLayoutYOffset);
            }
            else
            {
                btOfflineBreakIn.Visible = false;
                btOfflineBreakOut.Visible = false;

                // E.g. form width 1000 and buttons 100 wide: 500 - (6 + 100) = 394, giving sign-in
                // at 394 and sign-out at 500.
                nLayoutXOffset = nWindowWidthCenter - ((nControlDistance) + (nButtonWidth * 2) / 2);

                btOfflineSignIn.Location = new System.Drawing.Point(nLayoutXOffset, nLayoutYOffset);
                btOfflineSignOut.Location = new System.Drawing.Point(nLayoutXOffset + nButtonWidth + nControlDistance, nLayoutYOffset);
            }
        }

        /// <summary>
        /// Records the chosen offline action for the employee matched earlier, saves it to disk,
        /// mirrors it into the local sign-in view and runs the same handler an online action would
        /// trigger. Cancel only resets; any other control throws.
        /// </summary>
        protected void offlineOptionClick(object sender, System.EventArgs e)
        {
            if ((sender is System.Windows.Forms.Button) == false)
            {
                return;
            }

            System.Windows.Forms.Button btn = (System.Windows.Forms.Button)sender;
            byte nOfflineActionType = byte.MinValue;

            if (btn == btOfflineSignIn)
            {
                nOfflineActionType = (byte)SignInOfflineActionType.SIGN_IN;
            }
            else if (btn == btOfflineBreakIn)
            {
                nOfflineActionType = (byte)SignInOfflineActionType.BREAK_START;
            }
            else if (btn == btOfflineBreakOut)
            {
                nOfflineActionType = (byte)SignInOfflineActionType.BREAK_END;
            }
            else if (btn == btOfflineSignOut)
            {
                nOfflineActionType = (byte)SignInOfflineActionType.SIGN_OUT;
            }
            else if (btn == this.btOfflineCancel)
            {
                this.ResetState();
                return;
            }
            else
            {
                throw new System.Exception("Event handler caugt an unexpected event from a Control.");
            }
            

            #region add a new offline action row

            // Builds a new offline action row for the employee matched in AttemptSignInOut.
            SignInOfflineDS.TOfflineActionsRow row = ContSignIns.OfflineActions.NewTOfflineActionsRow();

            // -1 * Count - 1 gives -1 with no rows and -4 with three, keeping ids negative and
            // never 0.
            row.nOfflineActionID = -1 * ContSignIns.OfflineActions.Rows.Count - 1; // Avoid same id(0)
            row.bCompleted = false;
            row.dtActionTime = DateTime.Now;
            row.nInterpretCnt = 0;
            row.nActionType = nOfflineActionType;
            // The container's offline start time; .Value requires it to be set.
            row.dtOfflineBeginTime = this.SignInApp.Container.GetOfflineTime().Value;
            row.guidSignInClient = this.SignInApp.Settings.GuidClient;
            row.nEmpID = _lastOfflineEmployeeID;

            // The fingerprint id is used once, then reset so a later code-only action is stored
            // with a null fingerprint.
            if (this._lastOfflineFingerprintID != -1)
            {
                row.nFingerprintID = this._lastOfflineFingerprintID;
                _lastOfflineFingerprintID = -1;
            }
            else
                row.SetnFingerprintIDNull();

            row.nInterpretCnt = 0;
            // Offline actions always use work function 1.
            row.nWorkFunctionID = 1;
            row.sClientVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            row.nWorkplaceID = SignInApp.Settings.TopWorkPlaceID;
            ContSignIns.OfflineActions.AddTOfflineActionsRow(row);

            #endregion


            // The action is written to disk before the view is updated.
            this.SignInApp.Container.saveUserDataToDisk();

            #region lookup sign ins in container

            // Finds any sign-in row this employee already has in the local view.
            SignInDS.VSignInsRow[] vsiRows = (SignInDS.VSignInsRow[])ContSignIns.VSignIns.Select("nEmpID=" + row.nEmpID);
            // The event date is derived by formatting the action time and parsing it back as a
            // packed date.
            CSignInContainer.SignInOutEventArg listener_param = new CSignInContainer.SignInOutEventArg(row.nEmpID, RALVONO.Staff.Shared.CDT.FromPackedDateString(row.dtActionTime.ToString()).PackedDate, "");

            // Sign-in marks an existing row as offline or adds a new row, then runs the normal
            // sign-in handler with a null sender.
            if (row.nActionType == (byte)SignInOfflineActionType.SIGN_IN)
            {
                #region SignInOfflineActionType.SIGN_IN

                if (vsiRows.Length > 0)
                {
                    vsiRows[0].bOffline = true;
                    listener_param.sLabel = vsiRows[0].sLabel;
                }
                else
                {
                    SignInDS.VSignInsRow newRow = this.createNewOfflineSignInRow(row, SignInStatus.SignedIn);
                    ContSignIns.VSignIns.AddVSignInsRow(newRow);
                    listener_param.sLabel = newRow.sLabel;
                }

                this._contSignIns_NewSignIn(null, listener_param);

                #endregion
            }
            else if (row.nActionType == (byte)SignInOfflineActionType.BREAK_START)
            {
                #region SignInOfflineActionType.BREAK_START

                // The break handlers take a label argument rather than the sign-in event args.
                StringEventArg listenerUs_param = new StringEventArg("");

                if (vsiRows.Length > 0)
                {
                    // An existing row is marked as on a break; with no row one is created directly
                    // in the OnBreak state.
                    vsiRows[0].nCurrentStatus = (byte)SignInStatus.OnBreak;
                    vsiRows[0].bOffline = true;
                    listenerUs_param.Label = vsiRows[0].sLabel;

                }
                else
                {
                    SignInDS.VSignInsRow newRow = this.createNewOfflineSignInRow(row, SignInStatus.OnBreak);
                    ContSignIns.VSignIns.AddVSignInsRow(newRow);
                    listenerUs_param.Label = newRow.sLabel;
                }

                this._contSignIns_AfterStartBreak(null, listenerUs_param);

                #endregion
            }
            else if (row.nActionType == (byte)SignInOfflineActionType.BREAK_END)
            {
                #region SignInOfflineActionType.BREAK_END

                StringEventArg listenerUs_param = new StringEventArg("");

                if (vsiRows.Length > 0)
                {
                    // Ending a break puts the row back to SignedIn.
                    vsiRows[0].nCurrentStatus = (byte)SignInStatus.SignedIn;
                    vsiRows[0].bOffline = true;
                    listenerUs_param.Label = vsiRows[0].sLabel; 
                }
                else
                {
                    SignInDS.VSignInsRow newRow = this.createNewOfflineSignInRow(row, SignInStatus.SignedIn);
                    ContSignIns.VSignIns.AddVSignInsRow(newRow);
                    listenerUs_param.Label = newRow.sLabel;
                }

                this._contSignIns_AfterEndBreak(null, listenerUs_param);

                #endregion
            }
            if(row.nActionType == (byte)SignInOfflineActionType.SIGN_OUT)
            {
                #region SignInOfflineActionType.SIGN_OUT

                // Sign-out removes the local row; with no row the name comes from employee info,
                // but only when exactly one row matches.
                if (vsiRows.Length > 0)
                {
                    listener_param.sLabel = vsiRows[0].sLabel;
                    ContSignIns.VSignIns.RemoveVSignInsRow(vsiRows[0]);
                }
                else
                {
                    SignInOfflineDS.TEmployeeInfoRow[]
                        eiRows = (SignInOfflineDS.TEmployeeInfoRow[])SignInApp.Container.OfflineDataSet.TEmployeeInfo.Select("nEmpID=" + this._lastOfflineEmployeeID);

                    if (eiRows.Length == 1)
                        listener_param.sLabel = eiRows[0].sName;
                }

                this._contSignIns_AfterSignOut(null, listener_param);

                #endregion
            }

            // After the handlers, the list is rebuilt and the freeze lifted so the reset below can
            // return to the list.
            this.RefreshSignedInPanel();
            _freezeDynamicPanelView = false;
            this.ResetState();
            #endregion
        }

        /// <summary>
        /// Creates a new sign in row for the employee of the offline action.
        /// </summary>
        /// <param name="offlineActionRow"></param>
        /// <returns></returns>
        private SignInDS.VSignInsRow createNewOfflineSignInRow(SignInOfflineDS.TOfflineActionsRow offlineActionRow, SignInStatus nextStatus)
        {          

            // Builds, but does not add, a sign-in row for the action's employee, dated and timed
            // now (hours and minutes) and in the given status; callers add it to the table. It
            // throws when no employee info matches.
            SignInOfflineDS.TEmployeeInfoRow[] employeeRow = (SignInOfflineDS.TEmployeeInfoRow[])ContSignIns.OfflineDataSet.TEmployeeInfo.Select("nEmpID=" + offlineActionRow.nEmpID);
            
            if (employeeRow.Length == 0)
            {
                throw new System.Exception("Unable to get offline employee data.");
            }
            
            try
            {
                SignInDS.VSignInsRow newRow = ContSignIns.VSignIns.NewVSignInsRow();

                newRow.bOffline = true;
                newRow.nEmpID = offlineActionRow.nEmpID;
                newRow.nWorkFunctionID = offlineActionRow.nWorkFunctionID;
                newRow.nWorkPlaceID = offlineActionRow.nWorkplaceID;
                newRow.ndDate = CDT.Now.PackedDate;
                newRow.ntBegin = CDT.PackTime(DateTime.Now.Hour, DateTime.Now.Minute);
                newRow.sLabel = employeeRow[0].sName;
                newRow.sSignInCode = employeeRow[0].sSignInCode;
                newRow.nCurrentStatus = (byte)nextStatus;

                return newRow;
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Sends the window to the background once, on first showing, when the setting asked for
        /// it.
        /// </summary>
        private void SignInBaseForm_Shown(object sender, EventArgs e)
        {
            if (this._bSendToBackground == true)
            {
                CWindowUtils.SetBackgroundWindow(this);
                this._bSendToBackground = false;
            }
        }

        /// <summary>
        /// Removes the timer and event handlers added in Load and ReflectSettings, then saves the
        /// sign-in view to disk before the usual component cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _tmrUpdateSignIns.Tick -= new System.EventHandler(this._tmrUpdateSignIns_Tick);
            _tmrUpdateClient.Tick -= new System.EventHandler(this._tmrUpdateClient_Tick);
            _tmrUserControlDelay.Tick -= new System.EventHandler(this.tmUserControlDelay_Tick);
            ContSignIns.AfterNewSignIn -= new CSignInContainer.SignInOutEventHandler(this._contSignIns_NewSignIn);
            ContSignIns.AfterSignOut -= new CSignInContainer.SignInOutEventHandler(this._contSignIns_AfterSignOut);
            ContSignIns.AfterStartBreak -= new StringEventHandler(this._contSignIns_AfterStartBreak);
            ContSignIns.AfterEndBreak -= new StringEventHandler(this._contSignIns_AfterEndBreak);
            SignInApp.OnlineStatusChanged -= new CSignInApp.OnlineStatusChangedDelegate(this.OnlineStatusChangedEventHandler);

            // The save runs on both dispose paths, before the disposing check.
            SignInApp.Container.saveVSignInDataToDisk();

            // Clean up any components being used.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
                _tmrUserControlDelay.Dispose();
                _tmrClock.Dispose();
                _tmrUpdateServerTime.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignInBaseForm));
            this.lbUpdating = new System.Windows.Forms.Label();
            this.lbClock = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelOfflineOptions = new System.Windows.Forms.Panel();
            this.btOfflineCancel = new System.Windows.Forms.Button();
            this.lbOfflineSelectionExplanation = new System.Windows.Forms.Label();
            this.btOfflineSignOut = new System.Windows.Forms.Button();
            this.btOfflineBreakOut = new System.Windows.Forms.Button();
            this.btOfflineBreakIn = new System.Windows.Forms.Button();
            this.btOfflineSignIn = new System.Windows.Forms.Button();
            this.panelDynamicControlsOutput = new System.Windows.Forms.Panel();
            this.panelSelectOption = new System.Windows.Forms.Panel();
            this.flowSelectOptionBody = new System.Windows.Forms.FlowLayoutPanel();
            this.btSelectOptionCancel = new System.Windows.Forms.Button();
            this.panelSelectWorkplaceCaption = new System.Windows.Forms.Panel();
            this.lbSelectOption = new System.Windows.Forms.Label();
            this.panelSignedIn = new System.Windows.Forms.FlowLayoutPanel();
            this.panelUserControls = new System.Windows.Forms.Panel();
            this.panelInputPanel = new System.Windows.Forms.Panel();
            this.panelClock = new System.Windows.Forms.Panel();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.panelFooterCustom = new System.Windows.Forms.Panel();
            this.panelFooterLogo = new System.Windows.Forms.Panel();
            this.lbProductVersion = new System.Windows.Forms.Label();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.panelFooterUpdate = new System.Windows.Forms.Panel();
            this.btUpdate = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.panelOfflineOptions.SuspendLayout();
            this.panelDynamicControlsOutput.SuspendLayout();
            this.panelSelectOption.SuspendLayout();
            this.flowSelectOptionBody.SuspendLayout();
            this.panelSelectWorkplaceCaption.SuspendLayout();
            this.panelClock.SuspendLayout();
            this.panelFooter.SuspendLayout();
            this.panelFooterLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.panelFooterUpdate.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbUpdating
            // 
            resources.ApplyResources(this.lbUpdating, "lbUpdating");
            this.lbUpdating.BackColor = System.Drawing.Color.Transparent;
            this.lbUpdating.ForeColor = System.Drawing.Color.Black;
            this.lbUpdating.Name = "lbUpdating";
            // 
            // lbClock
            // 
            this.lbClock.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbClock, "lbClock");
            this.lbClock.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbClock.Name = "lbClock";
            // 
            // panelMain
            // 
            this.panelMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelMain.Controls.Add(this.panelOfflineOptions);
            this.panelMain.Controls.Add(this.panelDynamicControlsOutput);
            this.panelMain.Controls.Add(this.panelInputPanel);
            this.panelMain.Controls.Add(this.panelClock);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // panelOfflineOptions
            // 
            this.panelOfflineOptions.Controls.Add(this.btOfflineCancel);
            this.panelOfflineOptions.Controls.Add(this.lbOfflineSelectionExplanation);
            this.panelOfflineOptions.Controls.Add(this.btOfflineSignOut);
            this.panelOfflineOptions.Controls.Add(this.btOfflineBreakOut);
            this.panelOfflineOptions.Controls.Add(this.btOfflineBreakIn);
            this.panelOfflineOptions.Controls.Add(this.btOfflineSignIn);
            resources.ApplyResources(this.panelOfflineOptions, "panelOfflineOptions");
            this.panelOfflineOptions.Name = "panelOfflineOptions";
            this.panelOfflineOptions.Resize += new System.EventHandler(this.panelOfflineOptions_Resize);
            // 
            // btOfflineCancel
            // 
            this.btOfflineCancel.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.btOfflineCancel, "btOfflineCancel");
            this.btOfflineCancel.Name = "btOfflineCancel";
            this.btOfflineCancel.UseVisualStyleBackColor = true;
            this.btOfflineCancel.Click += new System.EventHandler(this.offlineOptionClick);
            // 
            // lbOfflineSelectionExplanation
            // 
            resources.ApplyResources(this.lbOfflineSelectionExplanation, "lbOfflineSelectionExplanation");
            this.lbOfflineSelectionExplanation.Name = "lbOfflineSelectionExplanation";
            // 
            // btOfflineSignOut
            // 
            resources.ApplyResources(this.btOfflineSignOut, "btOfflineSignOut");
            this.btOfflineSignOut.Name = "btOfflineSignOut";
            this.btOfflineSignOut.UseVisualStyleBackColor = true;
            this.btOfflineSignOut.Click += new System.EventHandler(this.offlineOptionClick);
            // 
            // btOfflineBreakOut
            // 
            resources.ApplyResources(this.btOfflineBreakOut, "btOfflineBreakOut");
            this.btOfflineBreakOut.Name = "btOfflineBreakOut";
            this.btOfflineBreakOut.UseVisualStyleBackColor = true;
            this.btOfflineBreakOut.Click += new System.EventHandler(this.offlineOptionClick);
            // 
            // btOfflineBreakIn
            // 
            resources.ApplyResources(this.btOfflineBreakIn, "btOfflineBreakIn");
            this.btOfflineBreakIn.Name = "btOfflineBreakIn";
            this.btOfflineBreakIn.UseVisualStyleBackColor = true;
            this.btOfflineBreakIn.Click += new System.EventHandler(this.offlineOptionClick);
            // 
            // btOfflineSignIn
            // 
            resources.ApplyResources(this.btOfflineSignIn, "btOfflineSignIn");
            this.btOfflineSignIn.Name = "btOfflineSignIn";
            this.btOfflineSignIn.UseVisualStyleBackColor = true;
            this.btOfflineSignIn.Click += new System.EventHandler(this.offlineOptionClick);
            // 
            // panelDynamicControlsOutput
            // 
            this.panelDynamicControlsOutput.Controls.Add(this.panelSelectOption);
            this.panelDynamicControlsOutput.Controls.Add(this.panelSignedIn);
            this.panelDynamicControlsOutput.Controls.Add(this.panelUserControls);
            resources.ApplyResources(this.panelDynamicControlsOutput, "panelDynamicControlsOutput");
            this.panelDynamicControlsOutput.Name = "panelDynamicControlsOutput";
            // 
            // panelSelectOption
            // 
            this.panelSelectOption.Controls.Add(this.flowSelectOptionBody);
            this.panelSelectOption.Controls.Add(this.panelSelectWorkplaceCaption);
            resources.ApplyResources(this.panelSelectOption, "panelSelectOption");
            this.panelSelectOption.Name = "panelSelectOption";
            // 
            // flowSelectOptionBody
            // 
            this.flowSelectOptionBody.BackColor = System.Drawing.Color.Transparent;
            this.flowSelectOptionBody.Controls.Add(this.btSelectOptionCancel);
            resources.ApplyResources(this.flowSelectOptionBody, "flowSelectOptionBody");
            this.flowSelectOptionBody.Name = "flowSelectOptionBody";
            // 
            // btSelectOptionCancel
            // 
            this.btSelectOptionCancel.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.btSelectOptionCancel, "btSelectOptionCancel");
            this.btSelectOptionCancel.Name = "btSelectOptionCancel";
            this.btSelectOptionCancel.UseVisualStyleBackColor = true;
            this.btSelectOptionCancel.Click += new System.EventHandler(this.btSelectOptionCancel_Click);
            // 
            // panelSelectWorkplaceCaption
            // 
            this.panelSelectWorkplaceCaption.BackColor = System.Drawing.SystemColors.Info;
            this.panelSelectWorkplaceCaption.Controls.Add(this.lbSelectOption);
            resources.ApplyResources(this.panelSelectWorkplaceCaption, "panelSelectWorkplaceCaption");
            this.panelSelectWorkplaceCaption.Name = "panelSelectWorkplaceCaption";
            // 
            // lbSelectOption
            // 
            resources.ApplyResources(this.lbSelectOption, "lbSelectOption");
            this.lbSelectOption.Name = "lbSelectOption";
            // 
            // panelSignedIn
            // 
            resources.ApplyResources(this.panelSignedIn, "panelSignedIn");
            this.panelSignedIn.BackColor = System.Drawing.Color.Transparent;
            this.panelSignedIn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSignedIn.Name = "panelSignedIn";
            // 
            // panelUserControls
            // 
            resources.ApplyResources(this.panelUserControls, "panelUserControls");
            this.panelUserControls.Name = "panelUserControls";
            // 
            // panelInputPanel
            // 
            resources.ApplyResources(this.panelInputPanel, "panelInputPanel");
            this.panelInputPanel.Name = "panelInputPanel";
            // 
            // panelClock
            // 
            this.panelClock.Controls.Add(this.lbClock);
            resources.ApplyResources(this.panelClock, "panelClock");
            this.panelClock.Name = "panelClock";
            // 
            // panelFooter
            // 
            this.panelFooter.BackColor = System.Drawing.Color.White;
            this.panelFooter.Controls.Add(this.panelFooterCustom);
            this.panelFooter.Controls.Add(this.panelFooterLogo);
            this.panelFooter.Controls.Add(this.panelFooterUpdate);
            resources.ApplyResources(this.panelFooter, "panelFooter");
            this.panelFooter.Name = "panelFooter";
            // 
            // panelFooterCustom
            // 
            resources.ApplyResources(this.panelFooterCustom, "panelFooterCustom");
            this.panelFooterCustom.Name = "panelFooterCustom";
            // 
            // panelFooterLogo
            // 
            this.panelFooterLogo.Controls.Add(this.lbProductVersion);
            this.panelFooterLogo.Controls.Add(this.pbLogo);
            resources.ApplyResources(this.panelFooterLogo, "panelFooterLogo");
            this.panelFooterLogo.Name = "panelFooterLogo";
            // 
            // lbProductVersion
            // 
            resources.ApplyResources(this.lbProductVersion, "lbProductVersion");
            this.lbProductVersion.Name = "lbProductVersion";
            // 
            // pbLogo
            // 
            this.pbLogo.Image = global::RALVONO.Staff.StaffSignIn.Properties.Resources.Logo;
            resources.ApplyResources(this.pbLogo, "pbLogo");
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.TabStop = false;
            this.pbLogo.DoubleClick += new System.EventHandler(this.pbLogo_DoubleClick);
            // 
            // panelFooterUpdate
            // 
            this.panelFooterUpdate.Controls.Add(this.lbUpdating);
            this.panelFooterUpdate.Controls.Add(this.btUpdate);
            resources.ApplyResources(this.panelFooterUpdate, "panelFooterUpdate");
            this.panelFooterUpdate.Name = "panelFooterUpdate";
            // 
            // btUpdate
            // 
            this.btUpdate.Image = global::RALVONO.Staff.StaffSignIn.Properties.Resources.Refresh128;
            resources.ApplyResources(this.btUpdate, "btUpdate");
            this.btUpdate.Name = "btUpdate";
            this.btUpdate.UseVisualStyleBackColor = true;
            this.btUpdate.Click += new System.EventHandler(this.btUpdate_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Coral;
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // SignInBaseForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelFooter);
            this.KeyPreview = true;
            this.Name = "SignInBaseForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.SignInForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSignedIn_Paint);
            this.Shown += new System.EventHandler(this.SignInBaseForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SignInBaseForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SignInForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SignInBaseForm_KeyDown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panelOfflineOptions.ResumeLayout(false);
            this.panelDynamicControlsOutput.ResumeLayout(false);
            this.panelDynamicControlsOutput.PerformLayout();
            this.panelSelectOption.ResumeLayout(false);
            this.flowSelectOptionBody.ResumeLayout(false);
            this.panelSelectWorkplaceCaption.ResumeLayout(false);
            this.panelSelectWorkplaceCaption.PerformLayout();
            this.panelClock.ResumeLayout(false);
            this.panelFooter.ResumeLayout(false);
            this.panelFooterLogo.ResumeLayout(false);
            this.panelFooterLogo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.panelFooterUpdate.ResumeLayout(false);
            this.panelFooterUpdate.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        #region private class TUserMessage
        /// <summary>
        /// Holds the details of one user-control message until a click or timeout writes it with
        /// the stored procedure; sText may later get typed text appended.
        /// </summary>
        private class TUserMessage
        {
            public int nEmpID;
            public int ndDate;
            public string sText;
            public bool bFlagApprove;

            public TUserMessage(int nEmpID_, int ndDate_, string sText_, bool bFlagApprove_)
            {
                nEmpID = nEmpID_;
                ndDate = ndDate_;
                sText = sText_;
                bFlagApprove = bFlagApprove_;
            }
        }
        #endregion
    }
}

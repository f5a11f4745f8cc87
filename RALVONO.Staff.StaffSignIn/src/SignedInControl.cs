using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;


using RALVONO.Staff.Shared;
using MultiLang;

namespace RALVONO.Staff.StaffSignIn {
	/// <summary>
	/// A UserControl to handle sign in/sign out
	/// </summary>
	public class SignedInControl : System.Windows.Forms.UserControl {
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lbLabel;
		private System.Windows.Forms.Button btSignOut;
		private System.Windows.Forms.Button btStartBreak;
		private System.Windows.Forms.Button btEndBreak;
		private System.Windows.Forms.TextBox tbPassword;
		private System.Windows.Forms.Label lbPassword;
		private System.Windows.Forms.Timer tmStopEdit;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		
		string _sPassword = string.Empty;			// Password for stopping the usecontrol from being shut down.
		bool _bBreakEnabled = true;					// Is 'break' button enabled?
		bool _bPasswordOnBreak = false;				// Is password needed to change status?
		CSignInSettings _settings;					// Current settings
		CSignIn _signIn;							// Main 'signin' class

		bool _bEnteringPassword;					// Currently entering password? (to stop signin/out)
		SignInStatus _proposedNewStatus;			// What new status should we consider? (signout,start/end break)


		/// <summary>
		/// Hack to keep form from flashing. Windows seems to remove controls and instantiate them on parents when ShowDialog is called.
		/// </summary>
		protected override System.Windows.Forms.CreateParams CreateParams {
			get {
				CreateParams cp = base.CreateParams;
				// Clearing WS_CLIPCHILDREN lets the parent paint under the child controls, which
				// the transparent backgrounds rely on.
				cp.Style &= ~0x02000000;  // Turn off WS_CLIPCHILDREN
				return cp;
			}
		}


		/// <summary>
		/// Return whether the control is awaiting entered password
		/// </summary>
		public bool EnteringPassword {
			get {
				return _bEnteringPassword;
			}
		}


		/// <summary>
		/// Get or set the settings used.
		/// </summary>
		public CSignInSettings Settings {
			get {
				return _settings;
			}
			set {
				_settings = value;
			}
		}



		/// <summary>
		/// Instantiate control
		/// </summary>
		public SignedInControl(CSignIn si) {
			_signIn = si;

			// Ensure background is transparent
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			InitializeComponent();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignedInControl));
			this.lbLabel = new System.Windows.Forms.Label();
			this.btSignOut = new System.Windows.Forms.Button();
			this.btStartBreak = new System.Windows.Forms.Button();
			this.btEndBreak = new System.Windows.Forms.Button();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.lbPassword = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// lbLabel
			// 
			resources.ApplyResources(this.lbLabel, "lbLabel");
			this.lbLabel.BackColor = System.Drawing.Color.Transparent;
			this.lbLabel.Name = "lbLabel";
			// 
			// btSignOut
			// 
			this.btSignOut.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btSignOut, "btSignOut");
			this.btSignOut.ForeColor = System.Drawing.Color.IndianRed;
			this.btSignOut.Name = "btSignOut";
			this.btSignOut.UseVisualStyleBackColor = false;
			this.btSignOut.Click += new System.EventHandler(this.btSignOut_Click);
			// 
			// btStartBreak
			// 
			this.btStartBreak.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btStartBreak, "btStartBreak");
			this.btStartBreak.ForeColor = System.Drawing.Color.MediumSeaGreen;
			this.btStartBreak.Name = "btStartBreak";
			this.btStartBreak.UseVisualStyleBackColor = false;
			this.btStartBreak.Click += new System.EventHandler(this.btStartBreak_Click);
			// 
			// btEndBreak
			// 
			this.btEndBreak.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btEndBreak, "btEndBreak");
			this.btEndBreak.ForeColor = System.Drawing.SystemColors.InactiveBorder;
			this.btEndBreak.Name = "btEndBreak";
			this.btEndBreak.UseVisualStyleBackColor = false;
			this.btEndBreak.Click += new System.EventHandler(this.btEndBreak_Click);
			// 
			// tbPassword
			// 
			resources.ApplyResources(this.tbPassword, "tbPassword");
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.Leave += new System.EventHandler(this.tbPassword_Leave);
			this.tbPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPassword_KeyPress);
			// 
			// lbPassword
			// 
			resources.ApplyResources(this.lbPassword, "lbPassword");
			this.lbPassword.Name = "lbPassword";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::RALVONO.Staff.StaffSignIn.Properties.Resources.User32;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// SignedInControl
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.lbPassword);
			this.Controls.Add(this.btEndBreak);
			this.Controls.Add(this.btStartBreak);
			this.Controls.Add(this.btSignOut);
			this.Controls.Add(this.lbLabel);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.pictureBox1);
			resources.ApplyResources(this, "$this");
			this.Name = "SignedInControl";
			this.Load += new System.EventHandler(this.SignedInControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Set or get text displayed for username
		/// </summary>
		public string TextLabel {
			get {
				return lbLabel.Text;
			}
			set {
				lbLabel.Text = value;
			}
		}


		/// <summary>
		/// Set or get password required to change status
		/// </summary>
		public string Password {
			get {
				return _sPassword;
			}
			set {
				_sPassword = value;
			}
		}



		/// <summary>
		/// Set or get value whether user can take breaks. Will hide/show break buttons accordingly
		/// </summary>
		public bool BreakEnabled {
			get {
				return _bBreakEnabled;
			}
			set {
				// Setting this before Settings is assigned fails, since UpdateStatus reads
				// _settings.InterfaceType.
				_bBreakEnabled = value;
				UpdateStatus();
			}
		}



		/// <summary>
		/// Will change status to 'on break' and 'signed in', but it is required to enter password
		/// </summary>
		public bool PasswordOnBreak {
			get {
				return _bPasswordOnBreak;
			}
			set {
				_bPasswordOnBreak = value;
			}
		}




		/// <summary>
		/// Event on status changed
		/// </summary>
		public event EventHandler StatusChanged;

		/// <summary>
		/// Helper function to notify status changed
		/// </summary>
		protected void NotifyStatusChanged() {
			// Raised with null EventArgs, so handlers must not rely on e.
			if (StatusChanged != null) StatusChanged(this, null);
		}



		/// <summary>
		/// Update status GUI
		/// </summary>
		void UpdateStatus() {
			// A deleted sign-in gets no GUI updates; buttons and image stay as they were.
			if (_signIn.IsDeleted) return;

			// Show/hide those buttons and controls, if needed
			btStartBreak.Visible = !_bEnteringPassword && BreakEnabled && (_signIn.SignInStatus == SignInStatus.OnBreak || _signIn.SignInStatus == SignInStatus.SignedIn);
			btEndBreak.Visible = !_bEnteringPassword && BreakEnabled && (_signIn.SignInStatus == SignInStatus.OnBreak || _signIn.SignInStatus == SignInStatus.SignedIn);
			btSignOut.Visible = !_bEnteringPassword && (_signIn.SignInStatus == SignInStatus.OnBreak || _signIn.SignInStatus == SignInStatus.SignedIn);

			tbPassword.Visible = _bEnteringPassword;
			lbPassword.Visible = _bEnteringPassword;

			// Disable buttons, depending on status
			btStartBreak.Enabled = (_signIn.SignInStatus == SignInStatus.SignedIn);
			btSignOut.Enabled = (_signIn.SignInStatus == SignInStatus.SignedIn);
			btEndBreak.Enabled = (_signIn.SignInStatus == SignInStatus.OnBreak);

			// Every refresh clears the password box, so a prompt never keeps text typed for an
			// earlier attempt.
			tbPassword.Text = string.Empty;

			// Non-keyboard terminals never show the three action buttons, even though the
			// visibility rules above may have set them; this override must stay after those
			// assignments.
			if (_settings.InterfaceType != InterfaceType.Keyboard) {
				btStartBreak.Visible = btEndBreak.Visible = btSignOut.Visible = false;
			}

			// Other statuses leave colours and image unchanged.
			switch (_signIn.SignInStatus) {
				case SignInStatus.SignedIn:
					btStartBreak.ForeColor = Color.MediumSeaGreen;
					btEndBreak.ForeColor = Color.FromKnownColor(KnownColor.InactiveBorder);
					btSignOut.ForeColor = Color.IndianRed;
					if (_signIn.HasOfflineChanges) {
						pictureBox1.Image = global::RALVONO.Staff.StaffSignIn.Properties.Resources.User32Offline;
					}
					else {
						pictureBox1.Image = global::RALVONO.Staff.StaffSignIn.Properties.Resources.User32;
					}
					break;
				case SignInStatus.OnBreak:
					btStartBreak.ForeColor = Color.FromKnownColor(KnownColor.InactiveBorder);
					btEndBreak.ForeColor = Color.MediumSeaGreen;
					btSignOut.ForeColor = Color.FromKnownColor(KnownColor.InactiveBorder);
					if (_signIn.HasOfflineChanges) {
						pictureBox1.Image = global::RALVONO.Staff.StaffSignIn.Properties.Resources.UserAway32Offline;
					}
					else {
						pictureBox1.Image = global::RALVONO.Staff.StaffSignIn.Properties.Resources.UserAway32;
					}
					break;
			}

			if (_bEnteringPassword) {
				tbPassword.Focus();
				// Stopping before starting restarts the full 30 second interval, so each new
				// prompt or refresh gives the user the whole timeout again.
				tmStopEdit.Stop();
				tmStopEdit.Start();
			}
		}



		/// <summary>
		/// Sign out/ Stop break (if password protected)
		/// </summary>
		private void btSignOut_Click(object sender, System.EventArgs e) {
			try {
				// We need password, if it is defined
				if (Password != string.Empty) {
					// Only the sign-out prompt sets the masking character; break prompts reuse
					// whatever PasswordChar the box already has.
					tbPassword.PasswordChar = '*';
					_bEnteringPassword = true;
					_proposedNewStatus = SignInStatus.SignedOut;
					UpdateStatus();
				}
				else {
					// No passwords required - sign out immediately
					_signIn.SignOut(_settings.IgnoreSigninsLessThan, 60 * 15);
					UpdateStatus();
					NotifyStatusChanged();
				}
			}
			catch (Exception) {
			}
		}



		/// <summary>
		/// Watch input in password textbox
		/// </summary>
		private void tbPassword_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			try {
				// Ignore, if we are not expecting a password
				if (!_bEnteringPassword) return;

				// If 'enter', check password + signin/signout
				if (e.KeyChar == Convert.ToChar(Keys.Return)) {
					// Check password
					if (tbPassword.Text != Password) {
						// Show message informing of password error
                        SplashMessageForm mySplashMessageForm = new SplashMessageForm(MessageStatus.Error, ml.ml_string(30, "Kodeord er ikke korrekt" /*Password not correct*/), 5);
                        mySplashMessageForm.Show();
						// Clear entered password field
						tbPassword.Text = string.Empty;
						return;
					}

					// Stop 'eating' the return key
					e.Handled = true;

					// _proposedNewStatus is set by the button that opened the prompt; the prompt
					// closes once the change is made.
					switch (_proposedNewStatus) {
						case SignInStatus.OnBreak:
							_signIn.StartBreak();
							break;
						case SignInStatus.SignedIn:
							_signIn.EndBreak();
							break;
						case SignInStatus.SignedOut:
							_signIn.SignOut(Settings.IgnoreSigninsLessThan, 60 * 15);
							break;
					}

					_bEnteringPassword = false;
					UpdateStatus();
					NotifyStatusChanged();
				}

				// If 'Escape', cancel breakchange
				if (e.KeyChar == Convert.ToChar(Keys.Escape)) {
					// Escape cancels without changing the sign-in status, yet StatusChanged is
					// still raised so listeners refresh.
					_bEnteringPassword = false;
					UpdateStatus();
					NotifyStatusChanged();
				}
			}
			catch (Exception) {
				// A failing status change closes the prompt instead of leaving the user stuck in
				// it.
				_bEnteringPassword = false;
				UpdateStatus();
			}
		}



		/// <summary>
		/// Passwordbox lost focus
		/// </summary>
		private void tbPassword_Leave(object sender, System.EventArgs e) {
			try {
				// Losing focus always cancels a pending change; this is also how the timeout
				// closes the prompt.
				_bEnteringPassword = false;
				UpdateStatus();
			}
			catch (Exception) {
			}
		}



		/// <summary>
		/// Start Break
		/// </summary>
		private void btStartBreak_Click(object sender, System.EventArgs e) {
			try {
				// PasswordOnBreak governs only break changes; signing out depends on Password
				// alone.
				if (PasswordOnBreak) {
					_bEnteringPassword = true;
					_proposedNewStatus = SignInStatus.OnBreak;
					UpdateStatus();
				}
				else {
					_signIn.StartBreak();
					UpdateStatus();
					NotifyStatusChanged();
				}
			}
			catch (Exception) {
			}
		}




		/// <summary>
		/// End break
		/// </summary>
		private void btEndBreak_Click(object sender, System.EventArgs e) {
			try {
				if (PasswordOnBreak) {
					_bEnteringPassword = true;
					_proposedNewStatus = SignInStatus.SignedIn;
					UpdateStatus();
				}
				else {
					_signIn.EndBreak();
					UpdateStatus();
					NotifyStatusChanged();
				}
			}
			catch (Exception) {
			}
		}



		/// <summary>
		/// Leave from status changing, if user hasn't entered password in 30 seconds
		/// </summary>
		private void tmStopEdit_Tick(object sender, System.EventArgs e) {
			try {
				// One-shot: the timer stops on its first tick and is only restarted by
				// UpdateStatus while a prompt is open.
				tmStopEdit.Stop();

				// Make textbox lose focus
				if (_bEnteringPassword) {
					tbPassword_Leave(null, null);
				}
			}
			catch (Exception) {
			}
		}

		private void SignedInControl_Load(object sender, System.EventArgs e) {
			// In the designer no timer is created, so no password timeout runs at design time.
			if (this.DesignMode) return;

			// The timer is created here rather than in InitializeComponent, so it is null until
			// Load runs; UpdateStatus with _bEnteringPassword set before Load would fail on
			// tmStopEdit.
			// In components, so the timer is disposed with the control.
			components = new System.ComponentModel.Container();
			tmStopEdit = new Timer(components);
			tmStopEdit.Interval = 30000;
			tmStopEdit.Tick += new EventHandler(this.tmStopEdit_Tick);
		}
	}
}

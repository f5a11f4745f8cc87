/*
 * Touch-screen keypad sign-in built on SignInBaseForm. Digits from the on-screen buttons or the
 * keyboard build up in a buffer that is shown as asterisks. The code is submitted when the buffer
 * reaches Settings.TouchDigitCnt digits or Enter is pressed. When online, the code is looked up
 * first, and the result decides whether to sign in or out directly, handle a break, or show a
 * second panel that asks for a choice. A ten-second timer, restarted on each key, resets the
 * buffer and panels if entry stalls.
 */
using System;
using System.Windows.Forms;
using RALVONO.Staff.ClientHelper;
using RALVONO.Staff.Shared;
using System.Text;


namespace RALVONO.Staff.StaffSignIn {
	public partial class SignInTouchForm : SignInBaseForm {

		#region Attributes

		/// <summary>
		/// Digits entered so far; ResetTouchState replaces it with a new instance rather than
		/// clearing it.
		/// </summary>
		private StringBuilder _sbTouchEntered = new StringBuilder();
		private Timer _tmrResetCodeEntering;

		#endregion


		#region		Construct, Init, and Dispose

		public SignInTouchForm(CSignInApp csia)
			: base(csia) {
			InitializeComponent();
		}

		private void SignInTouchForm_Load(object sender, System.EventArgs e) {
			lbDots.Text = "";
			// Created here but only started by NumberPressed, so NumberPressed depends on Load
			// having run first.
			_tmrResetCodeEntering = new Timer();
			_tmrResetCodeEntering.Interval = 10000;		// 10 secs forgetting time
			_tmrResetCodeEntering.Tick += new EventHandler(_tmrResetCodeEntering_Tick);
			RepositionTouchPanels();
		}

		private void _tmrResetCodeEntering_Tick(object sender, EventArgs e) {
			try {
				// Stopped first so the reset fires once per stalled entry, not every ten seconds.
				_tmrResetCodeEntering.Stop();
				ResetState();
			}
			catch (Exception ex) {
				ExceptionManager.Publish(ex);
			}
		}

		#endregion Construct, Init, and Dispose


		#region Event handlers

		private void btNr_Click(object sender, System.EventArgs e) {
			Button btNr = sender as Button;
			if (btNr != null)
				NumberPressed((string)btNr.Tag);
		}

		private void btTouchSI_Click(object sender, EventArgs e) {
			bool bResetDots = true;		// Changes to false if the button can be pushed again (wrong entry) 
			try {
				string sText;
				// AttemptSignInOut may clear bResetDots so a wrong entry stays on screen and the
				// button can be pressed again.
				if (!AttemptSignInOut(_sbTouchEntered.ToString(), out sText, ref bResetDots))
					ShowSplashMessage(MessageStatus.Error, sText, 4);
			}
			catch (Exception ex) {
				ExceptionManager.Publish(ex);
				ShowException(ex);
			}
			finally {
				// Runs after an exception too, so the keypad is restored unless the sign-in
				// attempt asked to keep the entry.
				if (bResetDots)
					ResetTouchState();
			}
		}

		private void btTouchBreak_Click(object sender, EventArgs e) {
			try {
				if (!AttemptBreakInOut(_sbTouchEntered.ToString()))
					ShowSplashMessage(MessageStatus.Error, MultiLang.ml.ml_string(41, "Kode er ikke genkendt"), 4);
			}
			catch (Exception ex) {
				ExceptionManager.Publish(ex);
				ShowException(ex);
			}
			finally {
				ResetTouchState();
			}
		}

		private void NumberPressed(string sNumber) {
			// Stop then Start restarts the countdown, giving a full ten seconds from the most
			// recent key. The timer is not stopped on submission, so a choice panel left open is
			// also reset when it fires.
			_tmrResetCodeEntering.Stop();
			_tmrResetCodeEntering.Start();
			bool bEnterPressed = false;
			if (sNumber.Equals("Enter"))
				bEnterPressed = true;
			else {
				_sbTouchEntered.Append(sNumber);
				lbDots.Text = CStringUtils.Repeat('*', (byte)_sbTouchEntered.Length);
				btNumPadCancel.Visible = true;
				// Lets the asterisks repaint before the lookup below runs.
				System.Windows.Forms.Application.DoEvents();
			}

			// For example, with TouchDigitCnt 4 the fourth digit submits on its own, while Enter
			// submits a shorter code.
			if (_sbTouchEntered.Length == Settings.TouchDigitCnt || bEnterPressed) {
				panelTouch1.Visible = false;
				CSignIn si = null;
				// While offline no lookup happens, so si stays null and the code goes straight to
				// sign-in or sign-out.
				if (!SignInApp.IsOffline)
					si = ContSignIns.GetUpdatedSignInWithCode(_sbTouchEntered.ToString(), Settings.TopWorkPlaceID);
				if (si == null)
					btTouchSI_Click(null, null);	// Just do automatic SIGN IN / OUT and reset state
				else {
					if (!Settings.EnableBreaks)
						btTouchSI_Click(null, null);	// Just do automatic SIGN IN / OUT and reset state
					else if (si.IsOnBreak)
						btTouchBreak_Click(null, null);   // Just go to break and reset state
					else // Then wait for choice
						panelTouch2.Visible = true;
				}
			}

		}

		private void btTouchCancel_Click(object sender, EventArgs e) {
			base.ResetState();
			ResetTouchState();
		}


		#endregion Event handlers



		#region Query

		/// <summary>
		/// Check if some user has entered anything
		/// </summary>
		/// <returns></returns>
		protected override bool IsEnteringCode() {
			// Buffered digits count as entry in progress; otherwise the base form decides.
			if (_sbTouchEntered.Length > 0)
				return true;
			return base.IsEnteringCode();
		}

		#endregion Query


		#region Misc

		private void ResetTouchState() {
			panelTouch2.Visible = false;
			panelTouch1.Visible = true;
			_sbTouchEntered = new StringBuilder();
			lbDots.Text = "";
			btNumPadCancel.Visible = false;
		}

		protected override void ResetState() {
			base.ResetState();
			ResetTouchState();
		}

		#endregion Misc

		#region Key/Control handling

		private void SignInTouchForm_KeyDown(object sender, KeyEventArgs e) {
			if (e.Handled)
				return;
			int nKeyVal = e.KeyValue;
			switch (nKeyVal) {
				case (int)Keys.Back:
					// Backspace edits the buffer only while the keypad is showing, and it hides
					// the cancel button once the buffer is empty.
					if (panelTouch1.Visible && _sbTouchEntered.Length > 0) {
						_sbTouchEntered.Remove(_sbTouchEntered.Length - 1, 1);
						lbDots.Text = CStringUtils.Repeat('*', (byte)_sbTouchEntered.Length);
						if (_sbTouchEntered.Length == 0)
							btNumPadCancel.Visible = false;
					}
					break;
				case (int)Keys.Return:
					NumberPressed("Enter");
					break;
				// NUMBERS
				case (int)Keys.D1:
				case (int)Keys.NumPad1:
					NumberPressed("1");
					break;
				case (int)Keys.D2:
				case (int)Keys.NumPad2:
					NumberPressed("2");
					break;
				case (int)Keys.D3:
				case (int)Keys.NumPad3:
					NumberPressed("3");
					break;
				case (int)Keys.D4:
				case (int)Keys.NumPad4:
					NumberPressed("4");
					break;
				case (int)Keys.D5:
				case (int)Keys.NumPad5:
					NumberPressed("5");
					break;
				case (int)Keys.D6:
				case (int)Keys.NumPad6:
					NumberPressed("6");
					break;
				case (int)Keys.D7:
				case (int)Keys.NumPad7:
					NumberPressed("7");
					break;
				case (int)Keys.D8:
				case (int)Keys.NumPad8:
					NumberPressed("8");
					break;
				case (int)Keys.D9:
				case (int)Keys.NumPad9:
					NumberPressed("9");
					break;
				case (int)Keys.D0:
				case (int)Keys.NumPad0:
					NumberPressed("0");
					break;
				case (int)Keys.Delete:
					ResetState();
					break;
				// P and A act only while the choice panel is visible, mirroring its two buttons.
				case (int)Keys.P:
					if (panelTouch2.Visible) {
						btTouchBreak_Click(null, null);
					}
					break;
				case (int)Keys.A:
					if (panelTouch2.Visible) {
						btTouchSI_Click(null, null);
					}
					break;
				case (int)Keys.O:
					UpdateSignInControls();
					break;
			}
		}

		/// <summary>
		/// Consuming Return here, before the focused control sees it, makes Enter submit the code
		/// instead of clicking whichever button has focus.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			if (keyData == Keys.Return
				|| keyData == Keys.Return) {
				NumberPressed("Enter");
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}


		#endregion Key/Form handling


		#region Resize and Repositionment

		private void SignInTouchForm_Resize(object sender, System.EventArgs e) {
			RepositionTouchPanels();
		}

		/// <summary>
		/// Move both touch panels to middle of screen
		/// </summary>
		private void RepositionTouchPanels() {
			if (WindowState != FormWindowState.Minimized) {
				// Centers each panel horizontally after allowing 20 pixels of width. For example,
				// form width 800 and panel width 303 give (800 - 20 - 303) / 2 = 238.
				panelTouch1.Left = (this.Width - 20 - panelTouch1.Width) / 2;
				panelTouch2.Left = (this.Width - 20 - panelTouch2.Width) / 2;
			}
		}

		#endregion Resize and Repositionment

	}
}

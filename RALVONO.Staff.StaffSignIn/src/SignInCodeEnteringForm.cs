/*
 * Handles staff typing a sign-in code or a break code into two masked text boxes. Pressing Enter
 * hands the code to AttemptSignInOut or AttemptBreakInOut and shows a warning if the attempt
 * fails. Other keys restart a 10-second timer whose tick calls ResetState, which clears both boxes
 * and puts focus back on the sign-in box. The timer is created in the Load handler, so the key
 * handlers rely on Load having run.
 */
using System;
using System.Windows.Forms;

namespace RALVONO.Staff.StaffSignIn
{
	public partial class SignInCodeEnteringForm : SignInBaseForm
	{
		Timer _tmrResetCodeEntering;

		public SignInCodeEnteringForm(CSignInApp csia) : base(csia)
		{
			InitializeComponent();
		}

		protected override void ResetState()
		{
			base.ResetState();
			tbBreakInOut.Text = string.Empty;
			tbSignInOut.Text = string.Empty;

			// Focusing the sign-in box and setting ActiveControl sends the next keystrokes there.
			panelInputPanel.Focus();
			tbSignInOut.Focus();
			this.ActiveControl = tbSignInOut;
		}

		protected override bool IsEnteringCode()
		{
			// Text in either box counts as entry in progress; otherwise the base class decides.
			if (tbBreakInOut.Text.Length > 0 || tbSignInOut.Text.Length > 0)
				return true;

			return base.IsEnteringCode();
		}


		private void SignInCodeEnteringForm_Load(object sender, EventArgs e)
		{
			// In components, so the timer is disposed with the form.
			components = new System.ComponentModel.Container();
			_tmrResetCodeEntering = new Timer(components);
			_tmrResetCodeEntering.Interval = 10000;
			_tmrResetCodeEntering.Tick += new EventHandler(_tmrResetCodeEntering_Tick);

			// The break headline, label and box are shown only when Settings.EnableBreaks is set.
			lbBreakInOutHeadline.Visible = lbBreakInOutTextboxLabel.Visible = tbBreakInOut.Visible = Settings.EnableBreaks;
		}

		private void _tmrResetCodeEntering_Tick(object sender, EventArgs e)
		{
			try
			{
				// Stopping first makes each idle countdown clear the boxes once.
				_tmrResetCodeEntering.Stop();
				ResetState();
			}
			catch (Exception _e)
			{
				ExceptionManager.Publish(_e);
			}
		}

		private void tbSignInOut_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Return)
				{
					e.Handled = true;

					string msg;
					bool StayOnForm = false;
					// A failed attempt shows msg as a warning, unless msg equals "offline".
					if (!AttemptSignInOut(tbSignInOut.Text, out msg, ref StayOnForm) && !msg.Equals("offline"))
						ShowSplashMessage(RALVONO.Staff.Shared.MessageStatus.Warning, msg, 4);
				}
				else if (tbSignInOut.Text.Length > 0)
				{
					// Any other key press
					_tmrResetCodeEntering.Stop();
					// KeyDown fires before the key changes Text, so the first key into an empty
					// box does not start the countdown; the second one does.
					_tmrResetCodeEntering.Start();
				}
			}
			catch (Exception _e)
			{
				ExceptionManager.Publish(_e);
				ShowException(_e);
				// Unlike the break handler, this one also calls RejectChanges on ContSignIns.
				ContSignIns.RejectChanges();
			}
		}

		private void tbBreakInOut_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Return)
				{
					e.Handled = true;

					if (!AttemptBreakInOut(tbBreakInOut.Text))
						ShowSplashMessage(RALVONO.Staff.Shared.MessageStatus.Warning, MultiLang.ml.ml_string(41, "Kode er ikke genkendt"), 4);
				}
				else if (tbBreakInOut.Text.Length > 0)
				{
					// Any other key press
					_tmrResetCodeEntering.Stop();
					_tmrResetCodeEntering.Start();
				}
			}
			catch (Exception _e)
			{
				ExceptionManager.Publish(_e);
				ShowException(_e);
			}
		}

		private void tbSignInOut_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				// KeyDown has already handled Enter, so its character is swallowed here.
				if (e.KeyChar == Convert.ToChar(Keys.Return))
					e.Handled = true;
			}
			catch (Exception _e)
			{
				ExceptionManager.Publish(_e);
			}
		}

		private void tbBreakInOut_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				if (e.KeyChar == Convert.ToChar(Keys.Return))
					e.Handled = true;
			}
			catch (Exception _e)
			{
				ExceptionManager.Publish(_e);
			}
		}
	}
}

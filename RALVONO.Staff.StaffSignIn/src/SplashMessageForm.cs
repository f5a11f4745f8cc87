using System;
using System.Drawing;
using System.Windows.Forms;
using RALVONO.Staff.Shared;

namespace RALVONO.Staff.StaffSignIn {
	// This class is defined only for cosmetical reasons and thus must not
	// be used for critical error handling because the dialog has a timeout

	public partial class SplashMessageForm : Form {
		private MessageStatus _msgStatus = MessageStatus.Info;
		private int _nAutoCloseSecs;

		/// <summary>
		/// Parameterless constructor for the designer only; callers must supply status, text and
		/// timeout.
		/// </summary>
		private SplashMessageForm() {
			InitializeComponent();
		}

		public SplashMessageForm(MessageStatus msgStatus, string sText, int nAutoCloseSecs) {
			InitializeComponent();
			_nAutoCloseSecs = nAutoCloseSecs;
			_msgStatus = msgStatus;
			lbText.Text = sText;
		}

		public string MessageText {
			set { lbText.Text = value; }
		}

		private void SplashMessageForm_Load(object sender, System.EventArgs e) {
			// A timeout of zero or less leaves the message open until a click or key press.
			if (_nAutoCloseSecs > 0) {
				// In components, so the timer is disposed with the form, also when it is closed early.
				components = new System.ComponentModel.Container();
				Timer tm = new Timer(components);
				// Seconds to milliseconds, for example 4 gives 4000.
				tm.Interval = _nAutoCloseSecs * 1000;
				tm.Tick += new EventHandler(tm_Tick);
				tm.Start();
			}
			switch (_msgStatus) {
				case MessageStatus.Error:
					lbInfoType.BackColor = Color.Salmon;
					lbInfoType.Text = Strings.Get("SP1", "Fejl");
					break;
				case MessageStatus.Warning:
					lbInfoType.BackColor = Color.Yellow;
					lbInfoType.Text = Strings.Get("SP2", "Advarsel");
					break;
				case MessageStatus.Info:
					lbInfoType.BackColor = Color.LimeGreen;
					lbInfoType.Text = Strings.Get("SP3", "Information");
					break;
				case MessageStatus.Question:
					// Question messages throw during Load, before the form is shown.
					throw new StaffException("Splash is not appropriate for question messages");
			}
		}

		private void tm_Tick(object sender, System.EventArgs e) {
			try {
				(sender as System.Windows.Forms.Timer).Stop();
				Close();
			}
			catch (System.Exception) {
				// just swallow it and hope this event won't occur twice
			}
		}

		/// <summary>
		/// Any click or key press closes the message early.
		/// </summary>
		private void SplashMessageForm_Click(object sender, System.EventArgs e) {
			Close();
		}

		private void SplashMessageForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			Close();
		}
	}
}

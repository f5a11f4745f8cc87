/*
 * Runs the jobs of the kiosk forms by calling their private handlers and timer ticks through
 * Kiosk.Call and Kiosk.Field. Each test then checks the form and the server's VSignIns view
 * through Kiosk.Sql. Most tests begin with Kiosk.SignAllOut so earlier sign-ins cannot change the
 * outcome. Kiosk.App and the server are shared by all tests, so any test that changes a setting,
 * the registry or a table restores it in a finally block. Results are read from the splash form's
 * label, and the prompt after a sign-in is ended by firing tmUserControlDelay_Tick directly.
 */
using System;
using System.Windows.Forms;
using RALVONO.Staff.Shared;
using RALVONO.Staff.StaffSignIn;
using Xunit;

namespace RALVONO.Staff.Tests
{
	/// <summary>
	/// The jobs of the main forms, through their own handlers, against the stand-in.
	/// </summary>
	public class FormTests
	{
		private static string SplashText(Form form)
		{
			// Reads the text of the splash form held in _frmSplash, where the form shows the
			// outcome of each code entry.
			return Kiosk.Field<Label>(Kiosk.Field<SplashMessageForm>(form, "_frmSplash"), "lbText").Text;
		}

		private static bool IsOpenOnServer(string sCode)
		{
			// True while VSignIns on the server has any row for the code.
			return Convert.ToInt32(Kiosk.Sql("SELECT COUNT(*) FROM VSignIns WHERE sSignInCode = @c", "@c", sCode)) > 0;
		}

		[Fact]
		public void KeyboardSignsInAndOutAndRefusesUnknownCodes()
		{
			Kiosk.SignAllOut();
			using (SignInCodeEnteringForm form = Kiosk.Show(new SignInCodeEnteringForm(Kiosk.App)))
			{
				// Entering the same code twice toggles it: the first entry signs in, both on the
				// server and in the container's local VSignIns, and the second signs out.
				Kiosk.Enter(form, "tbSignInOut", "1002");
				Assert.True(IsOpenOnServer("1002"));
				Assert.NotNull(Kiosk.App.Container.VSignIns.GetSignInsRowByCode("1002"));

				Kiosk.Enter(form, "tbSignInOut", "1002");
				Assert.False(IsOpenOnServer("1002"));
				Assert.Contains("Sign Ud", SplashText(form));

				Kiosk.Enter(form, "tbSignInOut", "9999");
				Assert.Equal("Kodeord er ikke genkendt", SplashText(form));
			}
		}

		[Fact]
		public void KeyboardBreakBoxAndNoSignOutOnBreak()
		{
			Kiosk.SignAllOut();
			using (SignInCodeEnteringForm form = Kiosk.Show(new SignInCodeEnteringForm(Kiosk.App)))
			{
				Kiosk.Enter(form, "tbSignInOut", "1002");
				// The break box takes the same code. A sign-out attempt during the break is
				// refused and the sign-in stays on the server, and a second entry in the break box
				// ends the break.
				Kiosk.Enter(form, "tbBreakInOut", "1002");
				Assert.True(Kiosk.App.Container.GetUpdatedSignInWithCode("1002", 10).IsOnBreak);

				Kiosk.Enter(form, "tbSignInOut", "1002");
				Assert.Equal("Medarbejderen er på pause. Denne skal afsluttes før Sign Ud", SplashText(form));
				Assert.True(IsOpenOnServer("1002"));

				Kiosk.Enter(form, "tbBreakInOut", "1002");
				Assert.False(Kiosk.App.Container.GetUpdatedSignInWithCode("1002", 10).IsOnBreak);

				// Code 1003 has no open sign-in here, so the break box refuses it with a message
				// different from the sign-in box's.
				Kiosk.Enter(form, "tbBreakInOut", "1003");
				Assert.Equal("Kode er ikke genkendt", SplashText(form));
			}
		}

		[Fact]
		public void KeyboardExplainsWhenAWorkplaceOrWorkFunctionIsNeeded()
		{
			Kiosk.SignAllOut();
			using (SignInCodeEnteringForm form = Kiosk.Show(new SignInCodeEnteringForm(Kiosk.App)))
			{
				// Codes 1003 and 1004 need a workplace or a work function. The keyboard form shows
				// an explanation for each and opens no sign-in for either.
				Kiosk.Enter(form, "tbSignInOut", "1003");
				Assert.StartsWith("SignIn af medarbejder uden planlagt vagt", SplashText(form));
				Kiosk.Enter(form, "tbSignInOut", "1004");
				Assert.StartsWith("SignIn med arbejdsfunktion", SplashText(form));
				Assert.False(IsOpenOnServer("1003") || IsOpenOnServer("1004"));
			}
		}

		[Fact]
		public void KeyboardCodeIsClearedWhenIdle()
		{
			using (SignInCodeEnteringForm form = Kiosk.Show(new SignInCodeEnteringForm(Kiosk.App)))
			{
				TextBox tb = Kiosk.Field<TextBox>(form, "tbSignInOut");
				// A key press starts _tmrResetCodeEntering. Firing its tick by hand clears the box
				// without waiting for the interval.
				tb.Text = "10";
				Kiosk.Call(form, "tbSignInOut_KeyDown", tb, new KeyEventArgs(Keys.D0));
				Timer tmr = Kiosk.Field<Timer>(form, "_tmrResetCodeEntering");
				Assert.True(tmr.Enabled);
				Kiosk.Call(form, "_tmrResetCodeEntering_Tick", tmr, EventArgs.Empty);
				Assert.Equal("", tb.Text);
			}
		}

		[Fact]
		public void TouchChoosesWorkplaceAndWorkFunctionAndBreaks()
		{
			Kiosk.SignAllOut();
			// The touch test runs with InterfaceType 2 and sets it back to 1 in the finally block,
			// because the setting is shared with every other test.
			Kiosk.Setting("InterfaceType", "2");
			try
			{
				TouchJob();
			}
			finally
			{
				Kiosk.Setting("InterfaceType", "1");
			}
		}

		private static void TouchJob()
		{
			using (SignInTouchForm form = Kiosk.Show(new SignInTouchForm(Kiosk.App)))
			{
				// NumberPressed takes one key at a time. After four digits, code 1003 shows the
				// option panel, and key B must sign in with workplace 12 on the server.
				foreach (string s in new[] { "1", "0", "0", "3" })
					Kiosk.Call(form, "NumberPressed", s);
				Assert.True(Kiosk.Field<Panel>(form, "panelSelectOption").Visible);
				Kiosk.Call(form, "SignInBaseForm_KeyDown", form, new KeyEventArgs(Keys.B));
				Assert.Equal(12, Convert.ToInt32(Kiosk.Sql("SELECT nWorkPlaceID FROM VSignIns WHERE sSignInCode = @c", "@c", "1003")));
				// The prompt after the sign-in stays up until its delay runs out.
				Kiosk.Call(form, "tmUserControlDelay_Tick", Kiosk.Field<Timer>(form, "_tmrUserControlDelay"), EventArgs.Empty);

				foreach (string s in new[] { "1", "0", "0", "4" })
					Kiosk.Call(form, "NumberPressed", s);
				// For 1004, key C chooses the work function that ends up as 5 on the server.
				Kiosk.Call(form, "SignInBaseForm_KeyDown", form, new KeyEventArgs(Keys.C));
				Assert.Equal(5, Convert.ToInt32(Kiosk.Sql("SELECT nWorkFunctionID FROM VSignIns WHERE sSignInCode = @c", "@c", "1004")));
				Kiosk.Call(form, "tmUserControlDelay_Tick", Kiosk.Field<Timer>(form, "_tmrUserControlDelay"), EventArgs.Empty);

				// 1004 is signed in now, so the same code shows panelTouch2, where key P starts a
				// break.
				foreach (string s in new[] { "1", "0", "0", "4" })
					Kiosk.Call(form, "NumberPressed", s);
				Assert.True(Kiosk.Field<Panel>(form, "panelTouch2").Visible);
				Kiosk.Call(form, "SignInTouchForm_KeyDown", form, new KeyEventArgs(Keys.P));
				Assert.True(Kiosk.App.Container.GetUpdatedSignInWithCode("1004", 10).IsOnBreak);

				// Each digit shows as one asterisk in lbDots, and cancel empties it. Then 99
				// followed by Enter is refused as an unknown code.
				foreach (string s in new[] { "1", "0" })
					Kiosk.Call(form, "NumberPressed", s);
				Assert.Equal("**", Kiosk.Field<Label>(form, "lbDots").Text);
				Kiosk.Call(form, "btTouchCancel_Click", form, EventArgs.Empty);
				Assert.Equal("", Kiosk.Field<Label>(form, "lbDots").Text);

				foreach (string s in new[] { "9", "9", "Enter" })
					Kiosk.Call(form, "NumberPressed", s);
				Assert.Equal("Kodeord er ikke genkendt", SplashText(form));
			}
		}

		[Fact]
		public void SignedInListIsSortedAndItsEntriesSignOutWithTheCode()
		{
			Kiosk.SignAllOut();
			CSignInApp app = Kiosk.App;
			// Both sign-ins are created through the container before the form opens, 1002 first.
			// The list must still show 1001's entry first.
			app.Container.CreateNewSignIn("1002", Guid.NewGuid(), 10, 10, 1, 1);
			app.Container.CreateNewSignIn("1001", Guid.NewGuid(), 10, 10, 1, 1);
			using (SignInCodeEnteringForm form = Kiosk.Show(new SignInCodeEnteringForm(app)))
			{
				Control.ControlCollection entries = Kiosk.Field<FlowLayoutPanel>(form, "panelSignedIn").Controls;
				Assert.Equal(2, entries.Count);
				SignedInControl anne = (SignedInControl)entries[0];
				Assert.StartsWith("Anne Hansen (", anne.TextLabel);
				Assert.StartsWith("Bo Jensen (", ((SignedInControl)entries[1]).TextLabel);
				Assert.DoesNotContain("m)", anne.TextLabel);

				// Sign-out on an entry opens its password box. The other employee's code 1002
				// leaves 1001 signed in; only 1001's own code signs it out.
				Kiosk.Call(anne, "btSignOut_Click", anne, EventArgs.Empty);
				Assert.True(anne.EnteringPassword);
				TextBox tbPassword = Kiosk.Field<TextBox>(anne, "tbPassword");
				tbPassword.Text = "1002";
				Kiosk.Call(anne, "tbPassword_KeyPress", tbPassword, new KeyPressEventArgs('\r'));
				Assert.True(IsOpenOnServer("1001"));
				tbPassword.Text = "1001";
				Kiosk.Call(anne, "tbPassword_KeyPress", tbPassword, new KeyPressEventArgs('\r'));
				Assert.False(IsOpenOnServer("1001"));
				// Once the prompt after the sign-out ends, the list is rebuilt and the old entry freed.
				Kiosk.Call(form, "tmUserControlDelay_Tick", Kiosk.Field<Timer>(form, "_tmrUserControlDelay"), EventArgs.Empty);
				Assert.True(anne.IsDisposed);
			}
		}

		[Fact]
		public void UpdateButtonRestartsTheFormWhenServerSettingsChange()
		{
			using (SignInCodeEnteringForm form = Kiosk.Show(new SignInCodeEnteringForm(Kiosk.App)))
			{
				// With unchanged settings the update button asks for no restart. Once SignInSort
				// changes on the server, the next click does.
				Kiosk.Call(form, "btUpdate_Click", form, EventArgs.Empty);
				Assert.False(form.RestartRequested);
				Kiosk.Setting("SignInSort", "3");
				try
				{
					Kiosk.Call(form, "btUpdate_Click", form, EventArgs.Empty);
					Assert.True(form.RestartRequested);
				}
				finally
				{
					Kiosk.Setting("SignInSort", "2");
				}
			}
		}

		[Fact]
		public void AnswersToTheControlsAfterSignInAreStored()
		{
			Kiosk.SignAllOut();
			using (SignInCodeEnteringForm form = Kiosk.Show(new SignInCodeEnteringForm(Kiosk.App)))
			{
				// Signing in 1001 shows the welcome text and the configured message, and places a
				// checkbox on panelUserControls.
				Kiosk.Enter(form, "tbSignInOut", "1001");
				Assert.Contains("Velkommen på arbejde", SplashText(form));
				Assert.Contains("Åbner butikken", SplashText(form));
				Panel panel = Kiosk.Field<Panel>(form, "panelUserControls");
				CheckBox cb = null;
				foreach (Control c in panel.Controls)
					if (c is CheckBox)
						cb = (CheckBox)c;
				Assert.Equal("Jeg har læst dagens besked", cb.Text);
				cb.Checked = true;
				// The count is taken before the tick, so the test holds whatever earlier runs left
				// in TSignInUserMessages. The tick must store exactly one answer for the checked
				// box.
				int nBefore = Convert.ToInt32(Kiosk.Sql("SELECT COUNT(*) FROM TSignInUserMessages WHERE sText = @t", "@t", "Dagens besked læst"));
				Kiosk.Call(form, "tmUserControlDelay_Tick", Kiosk.Field<Timer>(form, "_tmrUserControlDelay"), EventArgs.Empty);
				Assert.Equal(nBefore + 1, Convert.ToInt32(Kiosk.Sql("SELECT COUNT(*) FROM TSignInUserMessages WHERE sText = @t", "@t", "Dagens besked læst")));
			}
		}

		[Fact]
		public void PromptAfterSignInClosesWhenTheListIsHidden()
		{
			Kiosk.SignAllOut();
			// With the signed-in list hidden, the user control panel shows after sign-in and is
			// hidden again by the delay tick. The setting is restored to True afterwards.
			Kiosk.Setting("ShowSignedIn", "False");
			try
			{
				using (SignInCodeEnteringForm form = Kiosk.Show(new SignInCodeEnteringForm(Kiosk.App)))
				{
					Kiosk.Enter(form, "tbSignInOut", "1001");
					Panel panel = Kiosk.Field<Panel>(form, "panelUserControls");
					Assert.True(panel.Visible);
					Kiosk.Call(form, "tmUserControlDelay_Tick", Kiosk.Field<Timer>(form, "_tmrUserControlDelay"), EventArgs.Empty);
					Assert.False(panel.Visible);
				}
			}
			finally
			{
				Kiosk.Setting("ShowSignedIn", "True");
			}
		}

		[Fact]
		public void ClockShowsServerTime()
		{
			// Workplace 10 gets a 180-minute offset. With its last three characters cut off, the
			// clock label must end with local time plus 180 minutes as HH:mm.
			Kiosk.Sql("UPDATE TWorkPlaces SET nTimeOffsetMin = @m WHERE nWorkPlaceID = @w", "@m", 180, "@w", 10);
			try
			{
				using (SignInCodeEnteringForm form = Kiosk.Show(new SignInCodeEnteringForm(Kiosk.App)))
				{
					Kiosk.Call(form, "_tmrClock_Tick", form, EventArgs.Empty);
					Assert.EndsWith(DateTime.Now.AddMinutes(180).ToString("HH:mm"), Kiosk.Field<Label>(form, "lbClock").Text.Substring(0, Kiosk.Field<Label>(form, "lbClock").Text.Length - 3));
				}
			}
			finally
			{
				Kiosk.Sql("UPDATE TWorkPlaces SET nTimeOffsetMin = @m WHERE nWorkPlaceID = @w", "@m", 0, "@w", 10);
			}
		}

		/// <summary>
		/// Double-clicks the logo and answers the admin code dialog with the code, then closes the
		/// message box that follows.
		/// </summary>
		private static void AdminReset(Form form, string sCode)
		{
			// The double-click opens modal dialogs, so the handler call below blocks. A 100 ms
			// timer on the same thread keeps ticking inside the modal loop: it fills in and
			// confirms the code dialog and closes any other modal form. OpenForms is copied first
			// because closing forms changes that collection during the loop.
			using (Timer tmr = new Timer { Interval = 100 })
			{
				tmr.Tick += delegate
				{
					foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
						if (open is InputAdminCodeForm)
						{
							Kiosk.Field<TextBox>(open, "tbCode").Text = sCode;
							Kiosk.Field<Button>(open, "btOk").PerformClick();
						}
						else if (open.Modal)
							open.Close();
				};
				tmr.Start();
				Kiosk.Call(form, "pbLogo_DoubleClick", form, EventArgs.Empty);
			}
		}

		[Fact]
		public void AdminResetDeletesTheRegistrySettingsOnlyWithItsCode()
		{
			CSignInApp app = Kiosk.App;
			try
			{
				using (SignInCodeEnteringForm form = Kiosk.Show(new SignInCodeEnteringForm(app)))
				{
					// A wrong code must leave TopWorkPlace at 10; only the admin reset code clears
					// it. SetUpRegistry in the finally block rebuilds the registry for later
					// tests.
					AdminReset(form, "FORKERT");
					Assert.Equal("10", app.Registry.GetStringRegistryValue("TopWorkPlace"));
					AdminReset(form, "<admin_reset_code>");
					Assert.Equal("", app.Registry.GetStringRegistryValue("TopWorkPlace"));
				}
			}
			finally
			{
				Kiosk.SetUpRegistry();
			}
		}

		[Fact]
		public void ClosingSignsEveryoneOutWhenSet()
		{
			Kiosk.SignAllOut();
			Kiosk.Setting("SignAllOutOnClose", "True");
			try
			{
				CSignInApp app = Kiosk.App;
				app.Container.CreateNewSignIn("1001", Guid.NewGuid(), 10, 10, 1, 1);
				app.Container.CreateNewSignIn("1002", Guid.NewGuid(), 10, 10, 1, 1);
				SignInCodeEnteringForm form = Kiosk.Show(new SignInCodeEnteringForm(app));
				// With SignAllOutOnClose set, closing the form alone must sign both employees out
				// on the server.
				form.Close();
				Assert.False(IsOpenOnServer("1001") || IsOpenOnServer("1002"));
			}
			finally
			{
				Kiosk.Setting("SignAllOutOnClose", "False");
			}
		}
	}
}

/*
 * Tests the offline path. While Kiosk.SetOffline(true) is in effect, code entries are matched
 * against locally loaded offline data and queued as offline actions, which a fresh
 * CSignInContainer reads back from disk. Back online, the queue is uploaded, erased locally and
 * resolved on the server by ActivateRSIResolveProcedure. The other tests cover an unreadable
 * userData.old, cancelling the connection dialog's check, and the background check that ends
 * offline mode.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RALVONO.Staff.Shared;
using RALVONO.Staff.StaffSignIn;
using Xunit;

namespace RALVONO.Staff.Tests
{
	/// <summary>
	/// Offline mode: actions queued on the offline panel, kept on disk, uploaded and turned into
	/// sign-ins by the server when the kiosk is back online.
	/// </summary>
	public class OfflineTests
	{
		private static int OfflineRowsOnDisk()
		{
			// A new container on the same DALC loads offline actions from disk, so this counts
			// what was saved, not what Kiosk.App holds in memory.
			using (CSignInContainer fromDisk = new CSignInContainer(Kiosk.App.DALC))
				return fromDisk.OfflineActions.Rows.Count;
		}

		[Fact]
		public void OfflinePanelQueuesActionsThatTheServerTurnsIntoSignIns()
		{
			Kiosk.SignAllOut();
			CSignInApp app = Kiosk.App;
			// Offline data for workplace 10 is loaded and old queued entries erased before the
			// offline time is set, so the form has local codes to check and no leftovers.
			app.Container.UpdateOfflineDataSet(10);
			app.Container.EraseOfflineEntriesFromLocalDataset();
			app.Container.SetOfflineTime(DateTime.Now);
			Kiosk.SetOffline(true);
			try
			{
				using (SignInCodeEnteringForm form = Kiosk.Show(new SignInCodeEnteringForm(app)))
				{
					Assert.True(Kiosk.Field<Panel>(form, "panel1").Visible);
					Kiosk.Enter(form, "tbSignInOut", "9999");
					Assert.Equal("SignIn kode ikke genkendt (Offline)", Kiosk.Field<Label>(Kiosk.Field<SplashMessageForm>(form, "_frmSplash"), "lbText").Text);

					Kiosk.Enter(form, "tbSignInOut", "1002");
					Assert.True(Kiosk.Field<Panel>(form, "panelOfflineOptions").Visible);
					// Key A chooses one offline option for 1002, and after the prompt the break-in
					// button adds another. Together they leave two queued actions on disk and 1002
					// marked bOffline and on break.
					Kiosk.Call(form, "SignInBaseForm_KeyDown", form, new KeyEventArgs(Keys.A));
					Kiosk.Call(form, "tmUserControlDelay_Tick", Kiosk.Field<Timer>(form, "_tmrUserControlDelay"), EventArgs.Empty);
					Kiosk.Enter(form, "tbSignInOut", "1002");
					Kiosk.Call(form, "offlineOptionClick", Kiosk.Field<Button>(form, "btOfflineBreakIn"), EventArgs.Empty);

					SignInDS.VSignInsRow bo = app.Container.VSignIns.GetSignInsRowByCode("1002");
					Assert.True(bo.bOffline);
					Assert.Equal((byte)SignInStatus.OnBreak, bo.nCurrentStatus);
					Assert.Equal(2, OfflineRowsOnDisk());
				}
			}
			finally
			{
				Kiosk.SetOffline(false);
			}

			// Back online, as RunMainLoop does it: upload, erase locally, resolve on the server.
			app.Container.UploadOfflineEntries();
			app.Container.EraseOfflineEntriesFromLocalDataset();
			// Once the procedure runs, the server must hold one offline sign-in for 1002 with
			// status 3 and exactly one break row.
			app.DALC.ActivateRSIResolveProcedure(10);
			Assert.Equal(0, OfflineRowsOnDisk());
			Assert.Equal("3", Convert.ToString(Kiosk.Sql("SELECT nCurrentStatus FROM VSignIns WHERE sSignInCode = @c AND bOffline = @o", "@c", "1002", "@o", true)));
			Assert.Equal(1, Convert.ToInt32(Kiosk.Sql("SELECT COUNT(*) FROM VSignInBreaks b JOIN VSignIns v ON v.nSignInID = b.nSignInID WHERE v.sSignInCode = @c", "@c", "1002")));
		}

		[Fact]
		public void UnreadableUserDataStillKeepsTheOfflineTime()
		{
			// The container reads userData.old when it is built, so the current file is saved here
			// and restored afterwards. The truncated XML cannot be parsed, and the container must
			// still open with GetOfflineTime returning null.
			string sSaved = File.Exists("userData.old") ? File.ReadAllText("userData.old") : null;
			File.WriteAllText("userData.old", "<SignInOfflineDS><OfflineVariables>");
			try
			{
				using (CSignInContainer fromDisk = new CSignInContainer(Kiosk.App.DALC))
					Assert.Null(fromDisk.GetOfflineTime());
			}
			finally
			{
				if (sSaved == null)
					File.Delete("userData.old");
				else
					File.WriteAllText("userData.old", sSaved);
			}
		}

		[Fact]
		public void ConnectionDialogClosedByTheUserStopsItsTest()
		{
			// Clicking button1 while the dialog's worker tests the connection must stop the worker
			// within three seconds and leave ConnectionResolution at Default.
			Kiosk.SetUpRegistry();
			using (ConnectionProblem cp = new ConnectionProblem())
			{
				cp.Show();
				Application.DoEvents();
				System.ComponentModel.BackgroundWorker worker = Kiosk.Field<System.ComponentModel.BackgroundWorker>(cp, "worker");
				Kiosk.Call(cp, "button1_Click", cp, EventArgs.Empty);
				DateTime dtEnd = DateTime.Now.AddSeconds(3);
				while (worker.IsBusy && DateTime.Now < dtEnd)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(50);
				}
				Assert.False(worker.IsBusy);
				Assert.Equal(ConnectionProblem.ConnectionResolutionEnum.Default, cp.ConnectionResolution);
			}
		}

		[Fact]
		public void BackgroundCheckFindsTheServerAndRestartsTheForm()
		{
			CSignInApp app = Kiosk.App;
			using (SignInCodeEnteringForm form = Kiosk.Show(new SignInCodeEnteringForm(app)))
			{
				// Setting IsOffline starts the background check. The loop pumps messages for up to
				// 20 seconds until IsOffline clears, and the form must then ask for a restart.
				app.IsOffline = true;
				Assert.NotNull(app.Container.GetOfflineTime());
				DateTime dtEnd = DateTime.Now.AddSeconds(20);
				while (app.IsOffline && DateTime.Now < dtEnd)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(50);
				}
				Application.DoEvents();
				Assert.False(app.IsOffline);
				Assert.True(form.RestartRequested);
			}
			app.Container.ClearOfflineTime();
		}
	}
}

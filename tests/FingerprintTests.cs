/*
 * Runs fingerprint sign-in through the forms, the engine and the container, using the simulated
 * scanner. The constructor gives each test its own temporary finger folder and puts its path in
 * SECUGEN_FINGER_DIR; Dispose clears the variable and deletes the folder. Tap writes a finger
 * file, pumps the WinForms message loop long enough for the form to capture it, and then deletes
 * the file, so the form sees a finger placed and lifted. Sign-in status is read back from the
 * server through Kiosk.Sql, while other tests call MatchFingerprint, the enroll form and the
 * engine directly.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RALVONO.Staff.AppServer.Shared;
using RALVONO.Staff.Shared;
using RALVONO.Staff.StaffSignIn;
using SecuGen.SecuBSPPro.Windows;
using Xunit;

namespace RALVONO.Staff.Tests
{
	/// <summary>
	/// Fingerprints through CFingerPrintEngine and the forms, with the simulated scanner: a finger
	/// is a text file in the folder named by SECUGEN_FINGER_DIR.
	/// </summary>
	public class FingerprintTests : IDisposable
	{
		/// <summary>
		/// A new Guid per instance keeps the folders of separate tests apart. xUnit creates one
		/// instance per test, so every test starts with an empty folder.
		/// </summary>
		private readonly string _sFingers = Path.Combine(Path.GetTempPath(), "stafftest-fingers-" + Guid.NewGuid().ToString("N"));

		public FingerprintTests()
		{
			Directory.CreateDirectory(_sFingers);
			// Environment variables apply to the whole process, which is why Dispose must clear
			// this one again.
			Environment.SetEnvironmentVariable("SECUGEN_FINGER_DIR", _sFingers);
		}

		public void Dispose()
		{
			// The variable is cleared before the folder goes. The delete is recursive because a
			// test can leave a finger file behind.
			Environment.SetEnvironmentVariable("SECUGEN_FINGER_DIR", null);
			Directory.Delete(_sFingers, true);
		}

		/// <summary>
		/// Pumps the message loop in 20 ms steps until the time is up, so form timers and capture
		/// callbacks on the UI thread can run while the test waits. A single Thread.Sleep would
		/// block them.
		/// </summary>
		private static void Pump(int nMilliSecs)
		{
			DateTime dtEnd = DateTime.Now.AddMilliseconds(nMilliSecs);
			while (DateTime.Now < dtEnd)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>
		/// Places the finger on the scanner, lets the form read it and lifts it again.
		/// </summary>
		private void Tap(string sFIR)
		{
			File.WriteAllText(Path.Combine(_sFingers, "finger.txt"), sFIR);
			// Pumping for 1200 ms while the file exists lets the form capture it. The 600 ms after
			// deleting it lets the form see the finger lifted before the next tap.
			Pump(1200);
			File.Delete(Path.Combine(_sFingers, "finger.txt"));
			Pump(600);
		}

		private static string OpenStatus(string sCode)
		{
			// Returns the status as text. No open sign-in gives null or DBNull, and
			// Convert.ToString turns both into "", so an empty result means the code is signed
			// out.
			return Convert.ToString(Kiosk.Sql("SELECT nCurrentStatus FROM VSignIns WHERE sSignInCode = @c", "@c", sCode));
		}

		private static CFingerPrintEngine Engine()
		{
			CFingerPrintEngine engine = new CFingerPrintEngine();
			// The 300 ms capture timeout lets the timeout test fail quickly. A minimum quality of
			// 50 is what the quality=30 tap later falls below.
			engine.Initialize(new FingerEngineSettings { CaptureTimeOut = 300, MinimumCaptureQuality = 50, SecurityLevel = 7 });
			return engine;
		}

		[Fact]
		public void FingerSignsInBreaksAndSignsOut()
		{
			Kiosk.SignAllOut();
			using (SignInFingerForm form = Kiosk.Show(new SignInFingerForm(Kiosk.App)))
			{
				Pump(300);
				Tap("FIR:anne-right-index");
				// Status "2" follows the first tap. Below, "3" follows the grace period, which the
				// test's comments describe as a break.
				Assert.Equal("2", OpenStatus("1001"));
				// Calling the delay timer's handler by hand ends the prompt shown after sign-in,
				// so the next tap counts as a new action.
				Kiosk.Call(form, "tmUserControlDelay_Tick", Kiosk.Field<System.Windows.Forms.Timer>(form, "_tmrUserControlDelay"), EventArgs.Empty);

				// Matched while signed in: waiting out the grace period starts a break.
				Tap("FIR:anne-right-index");
				// Six seconds of pumping is meant to outlast the grace period, so the pending
				// break begins.
				Pump(6000);
				Assert.Equal("3", OpenStatus("1001"));

				// A tap while on a break ends it; a second tap in the grace period signs out.
				Tap("FIR:anne-right-index");
				Assert.Equal("2", OpenStatus("1001"));
				Tap("FIR:anne-right-index");
				Tap("FIR:anne-right-index");
				Assert.Equal("", OpenStatus("1001"));

				// The leading quality=30 line makes the simulated scan report low quality. No
				// sign-in is opened for code 1002, and the status label shows the quality message.
				Tap("quality=30\nFIR:bo-right-index");
				Assert.Equal("", OpenStatus("1002"));
				Assert.StartsWith("Finger aftryks kvalitet for lavt", Kiosk.Field<Label>(form, "lbFingerStatus").Text);

				// A scanner that fails (here: its device is gone) is reported, and the kiosk stays up.
				Kiosk.Field<CFingerPrintEngine>(form, "_fgEngine").CloseDevice();
				Tap("FIR:bo-right-index");
				Assert.StartsWith("Der opstod en fejl", Kiosk.Field<Label>(form, "lbFingerStatus").Text);
			}
		}

		[Fact]
		public void OfflineFingerIsMatchedLocally()
		{
			// Offline data for workplace 10 is loaded and an offline time set before going
			// offline, so the form can match fingers locally. The finally block undoes all three,
			// so later tests run online with no queued entries.
			CSignInApp app = Kiosk.App;
			app.Container.UpdateOfflineDataSet(10);
			app.Container.SetOfflineTime(DateTime.Now);
			Kiosk.SetOffline(true);
			try
			{
				using (SignInFingerForm form = Kiosk.Show(new SignInFingerForm(app)))
				{
					Pump(300);
					Tap("FIR:bo-right-index");
					Assert.True(Kiosk.Field<Panel>(form, "panelOfflineOptions").Visible);
					// The local match must have found employee ID 2. Pressing the offline sign-in
					// button then queues an action whose row must carry a fingerprint ID.
					Assert.Equal(2, Kiosk.Field<int>(form, "_lastOfflineEmployeeID"));
					Kiosk.Call(form, "offlineOptionClick", Kiosk.Field<Button>(form, "btOfflineSignIn"), EventArgs.Empty);
					SignInOfflineDS.TOfflineActionsRow action = (SignInOfflineDS.TOfflineActionsRow)app.Container.OfflineActions.Rows[app.Container.OfflineActions.Rows.Count - 1];
					Assert.NotEqual(DBNull.Value, action["nFingerprintID"]);
				}
			}
			finally
			{
				Kiosk.SetOffline(false);
				app.Container.EraseOfflineEntriesFromLocalDataset();
				app.Container.ClearOfflineTime();
			}
		}

		[Fact]
		public void ServerMatchesByEitherMatchType()
		{
			CSignInContainer c = Kiosk.App.Container;
			byte[] bo = Encoding.UTF8.GetBytes("FIR:bo-right-index");
			// Match types 4 and 5 both find code 1002 under top workplace 10. An unknown finger
			// gives "", and match type 3 must throw exactly Exception, not a subclass.
			Assert.Equal("1002", c.MatchFingerprint(4, 10, 7, bo).sMatchCode);
			Assert.Equal("1002", c.MatchFingerprint(5, 10, 7, bo).sMatchCode);
			Assert.Equal("", c.MatchFingerprint(5, 10, 7, Encoding.UTF8.GetBytes("FIR:stranger")).sMatchCode);
			// Bo works under top workplace 10, not 20.
			Assert.Equal("", c.MatchFingerprint(5, 20, 7, bo).sMatchCode);
			Assert.Throws<Exception>(() => c.MatchFingerprint(3, 10, 7, bo));
		}

		[Fact]
		public void EnrolledFingerMatchesUntilDeleted()
		{
			CSignInApp app = Kiosk.App;
			CFingerPrintEngine engine = Engine();
			using (EnrollFingerPrintForm form = Kiosk.Show(new EnrollFingerPrintForm(engine) { Settings = app.Settings }))
			{
				// CaptureFinger reads whatever finger file is in the folder. The second capture
				// uses a different finger, so the form rejects it as too unlike the first.
				File.WriteAllText(Path.Combine(_sFingers, "f.txt"), "FIR:dan-left-index");
				Kiosk.Call(form, "CaptureFinger");
				File.WriteAllText(Path.Combine(_sFingers, "f.txt"), "FIR:someone-else");
				Kiosk.Call(form, "CaptureFinger");
				Assert.StartsWith("Aftryk er ikke ens nok", Kiosk.Field<Label>(form, "lbNotify").Text);

				File.WriteAllText(Path.Combine(_sFingers, "f.txt"), "FIR:dan-left-index");
				// After the mismatch, three matching captures of the same finger are enough for
				// the form to close with DialogResult.OK and fill EnrolledTemplate.
				for (int i = 0; i < 3; i++)
					Kiosk.Call(form, "CaptureFinger");
				Assert.Equal(DialogResult.OK, form.DialogResult);

				// The template is stored as a blob and linked to employee 4. The server then
				// matches it as code 1004 until the delete procedure removes it.
				int nBlobID = app.DALC.InsertBlob(new MemoryStream(Encoding.UTF8.GetBytes(form.EnrolledTemplate)));
				app.DALC.ExecuteNonQuery("ralvono_DoInsertEmpFingerprint2", new object[] { "@nEmpID", 4, "@nBlobID", nBlobID, "@nUserID", 5 });
			}
			byte[] dan = Encoding.UTF8.GetBytes("FIR:dan-left-index");
			Assert.Equal("1004", app.Container.MatchFingerprint(5, 10, 7, dan).sMatchCode);

			app.DALC.ExecuteNonQuery("ralvono_DoDeleteEmpFingerprint", new object[] { "@nEmpID", 4 });
			Assert.Equal("", app.Container.MatchFingerprint(5, 10, 7, dan).sMatchCode);
		}

		[Fact]
		public void EngineReportsNoDeviceTimeoutAndCancel()
		{
			CFingerPrintEngine engine = Engine();
			// No finger file exists, so Capture runs past the 300 ms timeout. The error code, cast
			// to int, must be 515.
			SecuException timeout = Assert.Throws<SecuException>(() => engine.Capture());
			Assert.Equal(515, (int)timeout.BSPError);

			// SaveSettings raises the timeout to five seconds, so the capture on the other thread
			// is still waiting when CloseDevice runs 300 ms later. Closing the device must cancel
			// that capture.
			engine.SaveSettings(new FingerEngineSettings { CaptureTimeOut = 5000, MinimumCaptureQuality = 50, SecurityLevel = 7 });
			Assert.Equal(5000, engine.Settings.CaptureTimeOut);
			SecuException cancelled = null;
			Thread t = new Thread(() => { try { engine.Capture(); } catch (SecuException ex) { cancelled = ex; } });
			t.Start();
			Thread.Sleep(300);
			engine.CloseDevice();
			// The join is bounded at three seconds, so a capture that never returns fails the
			// assertion instead of hanging the run.
			t.Join(3000);
			Assert.Equal(BSPError.ERROR_CAPTURE_CANCELED, cancelled.BSPError);

			// With the finger folder unset, a new engine cannot open a device and Initialize must
			// throw. Dispose still tolerates the variable already being null.
			Environment.SetEnvironmentVariable("SECUGEN_FINGER_DIR", null);
			SecuException none = Assert.Throws<SecuException>(() => new CFingerPrintEngine().Initialize(new FingerEngineSettings()));
			Assert.Equal(BSPError.ERROR_DEVICE_CANNOT_BE_OPEN, none.BSPError);
		}
	}
}

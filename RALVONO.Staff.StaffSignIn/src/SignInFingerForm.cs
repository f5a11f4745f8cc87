/*
 * Runs a fingerprint sign-in screen. A background thread waits for the finger-on message that
 * WndProc receives from the sensor, captures a scan through CFingerPrintEngine and posts the
 * result to the UI thread. The UI thread matches the template on the server or against the offline
 * dataset and signs the matched employee in or out. The capture thread and the UI thread share two
 * volatile status fields, _scannerStatus and _validatingStatus, and setFingerStatus turns their
 * combination into the label text and the colour of the side box. Enrolment and removal pause
 * matching with EndFingerMatching and always resume it with StartFingerMatching in a finally
 * block, while Forms timers clear result messages, run a break countdown and warn when the scanner
 * does not answer.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SecuGen.SecuBSPPro.Windows;
using RALVONO.Staff.StaffSignIn.Properties;
using RALVONO.Staff.Shared;
using RALVONO.Staff.AppServer.Shared;
using MultiLang;
using System.IO;

namespace RALVONO.Staff.StaffSignIn
{
	public partial class SignInFingerForm : SignInBaseForm
	{
		/// <summary>
		/// Set only by the offline search in CaptureFinger and passed on by FingerIDMatched when no
		/// sign-in record was found. It is never reset, so after the first offline match it keeps
		/// the last matched ID.
		/// </summary>
		private int _lastMatchedFingerPrintID = -1;
		/// <summary>
		/// Set true when CaptureFinger runs and false when the finger is lifted. While it is true,
		/// _tmScanDelay_Tick does not show its no-answer warning.
		/// </summary>
		private bool _stuffHasHappendButFingerIsStillDown = false;
		private System.Windows.Forms.Timer _tmReadBlink;
		/// <summary>
		/// Keeps a timeout or match result on screen for 5000 ms; its tick returns the outcome to
		/// Waiting.
		/// </summary>
		private System.Windows.Forms.Timer _tmTimeoutMessage;
		private System.Windows.Forms.Timer _tmScanDelay;
		private System.Windows.Forms.Timer _tmFingerInput;
		/// <summary>
		/// Seconds. Wherever it sets an interval it is multiplied by 2000, so 3 gives 6000 ms for
		/// _tmScanDelay. ResetFingerPrintState only checks that the value it receives is above
		/// zero.
		/// </summary>
		private const int DelayBetweenFingerScan = 3;
		/// <summary>
		/// Volatile because the capture thread writes both status fields while the UI thread reads
		/// them in setFingerStatus and the button guards.
		/// </summary>
		private volatile ScannerStatusEnum _scannerStatus = ScannerStatusEnum.Ready;
		private volatile ValidatingStatusEnum _validatingStatus = ValidatingStatusEnum.Waiting;
		/// <summary>
		/// Set and cleared only by the sensor messages in WndProc. The enrol and remove buttons
		/// ignore clicks while a finger is on the sensor.
		/// </summary>
		private bool _isFingerOn = false;
		private CFingerPrintEngine _fgEngine;
		/// <summary>
		/// True while the break countdown started by FingerIDMatched runs. During that time the
		/// next CaptureFinger is taken as the second tap and signs in or out with the stored code,
		/// and no new matching is done.
		/// </summary>
		private bool _bWaitingForTap = false;
		private DateTime _dtFingerInputStart;
		private string _sFingerInputCode = "";
		private Thread _fingerScanThread;
		private object _lockLog = new object();
		/// <summary>
		/// Cleared by Dispose so that the capture loop exits after its next wait or capture.
		/// </summary>
		private bool _runScannerThread = true;
		/// <summary>
		/// Makes the Disabled status show the enrolment text instead of the removal text.
		/// </summary>
		private bool _bEnrolling = false;
		/// <summary>
		/// While false, Log returns at once and the file is never opened.
		/// </summary>
		private bool _bLogToFile = false;

		/// <summary>
		/// The scanner's phase. The thread sets Ready while it waits for a finger, Scanning during
		/// a capture and Success once a capture returns. Timeout follows a capture that failed with
		/// BSP error 515 or 9, GracePeriod covers the capture taken during a break countdown, and
		/// Disabled lasts from EndFingerMatching to StartFingerMatching.
		/// </summary>
		private enum ScannerStatusEnum
		{
			Ready = 0,
			Scanning = 1,
			Success = 2,
			Timeout = 3,
			GracePeriod = 4,
			Disabled = 5,
		}

		/// <summary>
		/// The matching outcome. tmTimeoutMessage_Tick turns FailNoMatch, FailFuzzyFingerImage and
		/// Success back into Waiting. BreakGracePeriod is set by tmFingerInput_Tick for each second
		/// the countdown still has left.
		/// </summary>
		private enum ValidatingStatusEnum
		{
			Waiting = 0,
			Validating = 1,
			FailNoMatch = 2,
			FailFuzzyFingerImage = 3,
			FailSerious = 4,
			BreakGracePeriod = 5,
			Success = 6,
		}

		public SignInFingerForm( CSignInApp csia )
			: base( csia )
		{
			this.InitializeComponent();
		}


		/// <summary>
		/// Starts the scanner when the form loads. If setup fails, InitializeFingerprint closes the
		/// form itself.
		/// </summary>
		private void SignInFingerForm_Load( object sender, EventArgs e )
		{
			this.InitializeFingerprint();
		}

		/// <summary>
		/// Appends one line to silog.txt in the working directory, with the time first and then the
		/// text, the thread name and the thread ID. The lock keeps writes from the capture thread
		/// and the UI thread apart, and any I/O exception is swallowed so that logging cannot stop
		/// a scan.
		/// </summary>
		private void Log( string sText )
		{
			if( !_bLogToFile )
				return;

			try
			{
				lock( _lockLog )
				{
					using( StreamWriter writer = new StreamWriter( "silog.txt", true ) )
					{
						writer.WriteLine( "{1} - {0} - {2} - {3}", sText, DateTime.Now, Thread.CurrentThread.Name, Thread.CurrentThread.ManagedThreadId );
						writer.Flush();
						writer.Close();
					}
				}
			}
			catch( Exception ) { }
		}

		private bool InitializeFingerprint()
		{
			Log( MethodBase.GetCurrentMethod() + "Entering Now" );
			// Both buttons write to the database through DALC, so they are hidden when the app
			// runs offline.
			this.btEnrollFinger2.Visible = !SignInApp.IsOffline;
			this.btRemoveFinger.Visible = !SignInApp.IsOffline;
			
			// The timers are created before the capture thread starts, because setFingerStatus
			// reads _tmTimeoutMessage and _tmReadBlink and the thread reaches it straight away.
			_tmReadBlink = new System.Windows.Forms.Timer();
			_tmReadBlink.Interval = 250;
			_tmReadBlink.Tick += new EventHandler( this.tmReadBlink_Tick );
			
			_tmTimeoutMessage = new System.Windows.Forms.Timer();
			_tmTimeoutMessage.Interval = 5000;
			_tmTimeoutMessage.Tick += new EventHandler( this.tmTimeoutMessage_Tick );
			
			_tmFingerInput = new System.Windows.Forms.Timer();
			_tmFingerInput.Interval = 1000;
			_tmFingerInput.Tick += new EventHandler( tmFingerInput_Tick );
			
			_tmScanDelay = new System.Windows.Forms.Timer();
			// No interval is set here; WndProc and ResetFingerPrintState set it before the timer
			// is used.
			_tmScanDelay.Tick += new EventHandler( this._tmScanDelay_Tick );

			FingerEngineSettings settings = new FingerEngineSettings();

			settings.CaptureTimeOut = this.Settings.FingerprintCaptureTimeout;
			settings.MinimumCaptureQuality = this.Settings.FingerprintCaptureQuality;
			settings.SecurityLevel = 7;
			
			try
			{
				_fgEngine = new CFingerPrintEngine();
				// The engine draws each scan into pbFingerView through its window handle, and
				// WndProc clears that image when the finger is lifted.
				_fgEngine.PictureBox = this.pbFingerView.Handle; //this handles the picture box on the OLD stand picture box
				_fgEngine.Initialize( settings );
			
				// The thread starts only after the engine exists, because it locks on _fgEngine
				// and a lock on null throws.
				_fingerScanThread = new Thread( new ThreadStart( this.CaptureFingerThread ) );
				_fingerScanThread.Name = "FingerScanThread";
				_fingerScanThread.Start();
				this.SetFingerStatusThreadSafe( null );
				// Enables the sensor window monitor so that finger on and off events reach
				// WndProc, and sets the status to Ready.
				this.StartFingerMatching();
			}
			catch( Exception e )
			{
				string sE = e.Message;
				MessageBox.Show( "Der blev ikke fundet en godkendt fingeraftryksscanner. SignIn kan ikke virke i denne opsætning uden at der er installeret en godkendt fingeraftryksscanner. " + e.Message );
				// If the engine cannot be created or initialised, or the thread fails to start,
				// the form closes without the close confirmation and the method returns false.
				this.Settings.ConfirmOnClose = false;
				Close();
				return false;
			}

			Log( MethodBase.GetCurrentMethod() + "Exiting Now" );
			return true;
		}

		/// <summary>
		/// Händelsen benyttes kun til sletning af alt fingeraftryk
		/// </summary>
		private void btRemoveFinger_Click( object sender, EventArgs e )
		{
			// Clicks are ignored unless the scanner is Ready, no validation or break countdown is
			// running and no finger is on the sensor, so matching is not paused in the middle of a
			// capture.
			if( this._scannerStatus != ScannerStatusEnum.Ready || _validatingStatus == ValidatingStatusEnum.Validating || _validatingStatus == ValidatingStatusEnum.BreakGracePeriod || this._isFingerOn )
				return;

			Log( MethodBase.GetCurrentMethod() + "Entering Now" );
			try
			{
				// Disabling matching stops sensor events while the dialogs are open. The finally
				// block turns matching back on even after a cancel or a database error.
				this.EndFingerMatching();
				// bDeleteAll starts true and becomes false only when the entered code is accepted.
				// Only then is an employee chosen, so cancelling the code dialog leaves everything
				// unchanged.
				bool bDeleteAll = true;
				using( InputAdminCodeForm frm = new InputAdminCodeForm() )
				{
					if( frm.ShowDialog() == DialogResult.OK )
					{
						if( frm.Code.ToUpper() == "ADMIN_DELETE_CODE_PLACEHOLDER" )
							bDeleteAll = false;
						else
							MessageBox.Show( "" + ml.ml_string(47, "Koden er ikke accepteret"));
							
					}
				}
			
				if( !bDeleteAll )
				{
					int nEmpID = 0;
					string sEmpName = "";
					using( EmployeeSelectForm frm = new EmployeeSelectForm( SignInApp ) )
					{
						if( frm.ShowDialog() == DialogResult.OK )
						{
							nEmpID = frm.EmpID;
							sEmpName = frm.EmpName;
							// The prints are removed only after an explicit Yes, through a single
							// stored procedure call keyed on the employee ID.
							DialogResult dr = MessageBox.Show( "Vil du slette alle fingeraftryk for " + sEmpName + "?\nDenne handling kan ikke fortrydes!", "Slet fingeraftryk for " + sEmpName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning );
							if( dr == DialogResult.Yes )
							{
								this.SignInApp.DALC.ExecuteNonQuery( "ralvono_DoDeleteEmpFingerprint", new object[] { "@nEmpID", nEmpID} );
								MessageBox.Show( "Fingeraftryk slettet for " + sEmpName, "Fingeraftryk slettet", MessageBoxButtons.OK, MessageBoxIcon.Information );
							}
						}
					}
				}
			}
			catch( Exception ex ){ MessageBox.Show( ex.Message ); }
			finally{ this.StartFingerMatching(); }
			Log( MethodBase.GetCurrentMethod() + "Exiting Now" );
		}

		/// <summary>
		/// Registering af finger aftryk!
		/// </summary>
		private void btEnrollFinger_Click( object sender, EventArgs e )
		{
			if( this._scannerStatus != ScannerStatusEnum.Ready || _validatingStatus == ValidatingStatusEnum.Validating || _validatingStatus == ValidatingStatusEnum.BreakGracePeriod || this._isFingerOn )
				return;

			try
			{
				// Set before EndFingerMatching so that the Disabled status it shows already reads
				// as enrolment.
				_bEnrolling = true;
				this.EndFingerMatching();
				bool bDeleteAll = true;
				using( InputAdminCodeForm frm = new InputAdminCodeForm() )
				{
					if( frm.ShowDialog() == DialogResult.OK )
					{
						// The input is upper-cased before it is compared, so the comparison
						// ignores case only when the configured enrolment code is upper case.
						if( frm.Code.ToUpper() == this.Settings.FingerprintEnrollCode )
							bDeleteAll = false;
						else
							MessageBox.Show( ml.ml_string(47,"Koden er ikke accepteret") );
					}
				}
			
				if( !bDeleteAll )
				{
					int nUserID = 5;
					int nEmpID = 0;
					string sEmpName = "";
					using( EmployeeSelectForm frm = new EmployeeSelectForm( SignInApp ) )
					{
						if( frm.ShowDialog() == DialogResult.OK )
						{
							nEmpID = frm.EmpID;
							sEmpName = frm.EmpName;
							// The enrolment dialog uses the same engine while the window monitor
							// is off.
							using( EnrollFingerPrintForm frm2 = new EnrollFingerPrintForm( this._fgEngine ) )
							{
								frm2.Settings = this.Settings;
								if( frm2.ShowDialog() == DialogResult.OK )
								{
									// The template string is stored as UTF-8 bytes in a blob, and
									// the blob ID is then linked to the employee. The offline
									// search decodes the stored rows with the same encoding before
									// it verifies them.
									int nBlobID = this.SignInApp.DALC.InsertBlob( CConvertUtils.BytesToStream( Encoding.UTF8.GetBytes( frm2.EnrolledTemplate ) ) );
									this.SignInApp.DALC.ExecuteNonQuery( "ralvono_DoInsertEmpFingerprint2", new object[] { "@nEmpID", nEmpID, "@nBlobID", nBlobID, "@nUserID", nUserID } );
									MessageBox.Show( ml.ml_string( 48, "Fingeraftryk indlæsning for " ) + sEmpName + " gennemført." , "Fingeraftryk indlæst", MessageBoxButtons.OK, MessageBoxIcon.Information );
								}
							}
						}
					}
				}
			}
			catch( Exception ex ) { MessageBox.Show( ex.Message ); }
			finally
			{
				_bEnrolling = false;
				this.StartFingerMatching();
			}
		}

		/// <summary>
		/// Mest er den bare til at reagere på finger sensoren
		/// </summary>
		protected override void WndProc( ref Message message )
		{
			// Handles the finger on and off message that arrives at the handle passed to
			// EnableWindowMonitor. Every message, this one included, is still passed on to
			// base.WndProc.
			const int WM_SENSOR_EVENT = 0x8100;
			const int SensorOn = 1;
			const int SensorOff = 0;
			switch( message.Msg )
			{
				case WM_SENSOR_EVENT: //Finger placed on or removed from the sensor
					{
						if( message.WParam == (IntPtr)SensorOn )
						{
							_pbFingerReadingIndicator.Visible = true;
							// A result message still showing is cut short when a new finger
							// arrives.
							if( this._tmTimeoutMessage.Enabled )
								this._tmTimeoutMessage.Stop();

							this._isFingerOn = true;
							// Wakes the capture thread, then starts the 6000 ms no-answer check.
							this.StartCapturing();
							this._tmScanDelay.Interval = DelayBetweenFingerScan * 2000;
							_tmScanDelay.Start();
						}
						else if( message.WParam == (IntPtr)SensorOff )
						{
							_pbFingerReadingIndicator.Visible = false;
							// Lifting the finger resets the state for the next scan: the no-answer
							// check stops, the status is redrawn and the scan image is cleared.
							_stuffHasHappendButFingerIsStillDown = false;
							this._tmScanDelay.Stop();
							this._isFingerOn = false;
							this.SetFingerStatusThreadSafe( null );
							this.pbFingerView.Image = null; //Clears the image in the picturebox
						}
					}
					break;
			}
			base.WndProc( ref message );
		}

		/// <summary>
		/// Sætter status på skanneren
		/// </summary>
		/// <param name="payload"></param>
		private delegate void SetTextCallback( object payload );
		/// <summary>
		/// Must run on the UI thread because it touches controls and Forms timers. Three separate
		/// blocks run in turn, and a later block overwrites the text of an earlier one. For
		/// example, with scanner GracePeriod, BreakGracePeriod and a payload of 3, the second block
		/// writes "Vent..." and the third replaces it with the countdown text and three dots. With
		/// a null payload, "Vent..." stays.
		/// </summary>
		private void setFingerStatus( object payload )
		{
			// A timeout starts the 5 s message timer only if it is not already running, so
			// repeated calls do not keep extending the message.
			if( ScannerStatusEnum.Timeout == this._scannerStatus && !this._tmTimeoutMessage.Enabled && this._validatingStatus != ValidatingStatusEnum.BreakGracePeriod )
			{
				this._tmTimeoutMessage.Stop();
				this._tmTimeoutMessage.Start();
			}

			// A finished capture with a match result uses the same timer; when it ticks, the
			// result falls back to Waiting and the label returns to the ready text.
			if( this._scannerStatus == ScannerStatusEnum.Success && !this._tmTimeoutMessage.Enabled )
			{
				if( _validatingStatus == ValidatingStatusEnum.FailNoMatch || _validatingStatus == ValidatingStatusEnum.FailFuzzyFingerImage || _validatingStatus == ValidatingStatusEnum.Success )
				{
					this._tmTimeoutMessage.Stop();
					this._tmTimeoutMessage.Start();
				}
			}

			// Disabled and FailSerious return early, so the later blocks cannot overwrite their
			// text.
			if( this._scannerStatus == ScannerStatusEnum.Disabled )
			{
				if( _bEnrolling )
				{
					this.status( "Registrering af ny bruger iværksat", Color.Empty );
					return;
				}
				else
				{
					this.status( "Sletning af brugers aftryk iværksat", Color.Empty );
					return;
				}
			}
			else if( this._validatingStatus == ValidatingStatusEnum.FailSerious )
			{
				this.status( "Der opstod en fejl under forsøg på genkendelse. Kontakt service", Color.Red );
				return;
			}
			else if( !this._isFingerOn && this._scannerStatus == ScannerStatusEnum.Ready && ( this._validatingStatus == ValidatingStatusEnum.Waiting || this._validatingStatus == ValidatingStatusEnum.Success ) )
			{
				// With the finger off and the scanner Ready, a running message timer means a
				// result is still on show. Waiting at this point comes from a capture that timed
				// out, because the catch block set Waiting before the loop returned to Ready.
				if( this._tmTimeoutMessage.Enabled ) //Ugly hack...but works... Skal der visses en prompt "finger aftryk genkendt"?
				{
					if( this._validatingStatus == ValidatingStatusEnum.Success )
						this.status( "Finger aftryk genkendt", Color.Green );
					else
						this.status( "Kunne ikke læse finger, prøv igen", Color.Red );
				}
				else
				{
					this.status( "Klar", Color.Green );
				}
			}
			else if( this._scannerStatus == ScannerStatusEnum.Ready && this._validatingStatus == ValidatingStatusEnum.Success && this._tmTimeoutMessage.Enabled)
			{
				this.status( "Finger aftryk genkendt", Color.Green );
			}

			if( this._scannerStatus == ScannerStatusEnum.GracePeriod )
			{
				this.status( "Vent...", Color.Yellow );
			}
			else if( this._isFingerOn && this._scannerStatus == ScannerStatusEnum.Ready && this._validatingStatus == ValidatingStatusEnum.Waiting )
			{
				this.status( "Fjern finger", Color.Red );
			}
			else if( this._scannerStatus == ScannerStatusEnum.Scanning && _validatingStatus != ValidatingStatusEnum.BreakGracePeriod )
			{
				this.status( "Læser fingeraftryk, flyt ikke fingeren...", Color.Yellow );
				// The blink timer starts here and stops itself on the first tick that finds any
				// other text in the label.
				if( !this._tmReadBlink.Enabled )
					this._tmReadBlink.Start();
			}

			// This block is about the matching outcome and takes priority over the scanner-phase
			// text written above it.
			if( _validatingStatus == ValidatingStatusEnum.Validating ) //meget hurtig som regel og man vil gerne læse scan statusen i stedet for prompten..
			{
				this.status( "Validerer fingeraftryk...", Color.Yellow );
			}
			else if( this._validatingStatus == ValidatingStatusEnum.FailNoMatch && this._scannerStatus != ScannerStatusEnum.Scanning )
			{
				this.status( "Finger aftryk ikke genkendt", Color.Red );
			}
			else if( _validatingStatus == ValidatingStatusEnum.FailFuzzyFingerImage && this._scannerStatus != ScannerStatusEnum.Scanning )
			{
				this.status( "Finger aftryks kvalitet for lavt. Rengør evt. finger og prøv igen", Color.Yellow );
			}
			else if( this._validatingStatus == ValidatingStatusEnum.BreakGracePeriod )
			{
				// Only tmFingerInput_Tick passes a payload. Unboxing needs an exact byte, so a
				// boxed int here would throw InvalidCastException.
				if( payload == null )
					return;

				byte nTimeLeft = (byte)payload;

				// One dot is shown per second left, so 5 seconds left gives five dots.
				this.status( ml.ml_string( 53, " Scan igen for at signe ud, (ellers vælges pause) " ) + CStringUtils.Repeat( '.', nTimeLeft ), Color.Yellow );
			}
		}
		
		/// <summary>
		/// Every 250 ms it switches between the reading text and an empty label. Once the label
		/// holds anything else, it stops.
		/// </summary>
		private void tmReadBlink_Tick( object sender, EventArgs e )
		{
			if( this.lbFingerStatus.Text.Equals( "Læser fingeraftryk, flyt ikke fingeren..." ) )
				this.lbFingerStatus.Text = "";
			else if( string.IsNullOrEmpty( lbFingerStatus.Text ) )
				this.lbFingerStatus.Text = "Læser fingeraftryk, flyt ikke fingeren...";
			else
				this._tmReadBlink.Stop();
		}

		private void status( string text, Color c )
		{
			this.pictureBox1.BackColor = c;
			this.lbFingerStatus.Text = text;
		}
		
		/// <summary>
		/// Denne metode tager højde for om vi er i Guien for at skrive den sidste status i den rigtige tråd
		/// </summary>
		private void SetFingerStatusThreadSafe( object payload )
		{
			// On the capture thread, BeginInvoke queues the call with the same payload and returns
			// without waiting. The status fields are therefore read when the queued call runs, not
			// when it was posted.
			if(this.lbFingerStatus.InvokeRequired || this.pictureBox1.InvokeRequired)
			{
				SetTextCallback d = new SetTextCallback( SetFingerStatusThreadSafe );
				this.BeginInvoke( d, new object[] { payload } );
			}
			else
				setFingerStatus( payload );
		}
		/// <summary>
		/// Pulse wakes the capture thread only while it sits in Monitor.Wait. A pulse that comes
		/// during a capture is lost, so a second finger-on does not queue an extra scan.
		/// </summary>
		private void StartCapturing()
		{
			lock( _fgEngine )
			{
				Monitor.Pulse( _fgEngine );
			}
		}

		/// <summary>
		/// Trådfunktion, som starter skanneren, når _fgEngine er klar til det.
		/// </summary>
		private void CaptureFingerThread()
		{
			while( _runScannerThread )
			{
				lock( _fgEngine )
				{
					// Ready is set inside the lock, just before the thread waits for the next
					// finger.
					_scannerStatus = ScannerStatusEnum.Ready;
					SetFingerStatusThreadSafe( null );
					// The wait is the only point where a pulse is picked up. Dispose clears
					// _runScannerThread and then pulses, so the checks around the wait are what
					// let the thread leave the loop, also when Dispose came before the wait.
					if( !_runScannerThread )
						break;
					Monitor.Wait( _fgEngine );
					if( !_runScannerThread )
					{
						break;
					}
				}
				try
				{
					// The capture runs outside the lock, so StartCapturing on the UI thread does
					// not block while a scan is in progress.
					_scannerStatus = ScannerStatusEnum.Scanning;
					SetFingerStatusThreadSafe( null );
					
					// During a break countdown, the finger-on itself counts as the second tap.
					// CaptureFinger is queued before Capture, and the scan that follows is not
					// matched.
					if( _validatingStatus == ValidatingStatusEnum.BreakGracePeriod )
					{
						this.CaptureFingerCallbackThreadSafe();
						_scannerStatus = ScannerStatusEnum.GracePeriod;
						SetFingerStatusThreadSafe( null );
						_fgEngine.Capture();
					}
					else
					{
						// Capture blocks until a scan completes or fails. Only after it succeeds
						// is the status set and CaptureFinger posted to the UI thread for
						// matching.
						_fgEngine.Capture();
						_validatingStatus = ValidatingStatusEnum.Validating;
						_scannerStatus = ScannerStatusEnum.Success;
						SetFingerStatusThreadSafe( null );
						this.CaptureFingerCallbackThreadSafe();
					}
				}
				catch( SecuException ex )
				{
					// Only BSP errors 515 and 9 are treated as a capture that ended without a
					// usable finger. Any other error is shown as a serious scanner error, and the
					// thread waits for the next finger.
					if( (int)ex.BSPError != 515 && (int)ex.BSPError != 9 ) //Capture
					{
						this._validatingStatus = ValidatingStatusEnum.FailSerious;
						SetFingerStatusThreadSafe( null );
					}
					else
					{
						if( this._scannerStatus != ScannerStatusEnum.GracePeriod )
							this._scannerStatus = ScannerStatusEnum.Timeout;

						this._validatingStatus = ValidatingStatusEnum.Waiting; //Betyder ikke at man afventer en finger aftryk valideringen her, men selve "Wait" funktionaliteten
						SetFingerStatusThreadSafe( null );
					}
				}
			}
		}

		/// <summary>
		/// Used at startup and after the enrol and remove dialogs. It turns sensor events back on
		/// and returns the scanner to Ready.
		/// </summary>
		private void StartFingerMatching()
		{
			Log( MethodBase.GetCurrentMethod() + "Entering Now" );
			this._fgEngine.EnableWindowMonitor( this.Handle );
			this._scannerStatus = ScannerStatusEnum.Ready;
			this.SetFingerStatusThreadSafe( null );
			this.ResetFingerPrintState( 0 );
			Log( MethodBase.GetCurrentMethod() + "Exiting Now" );
		}
		
		private void EndFingerMatching()
		{
			Log( MethodBase.GetCurrentMethod() + "Entering Now" );
			// Stops sensor events and sets Disabled, so setFingerStatus shows the enrolment or
			// removal text depending on _bEnrolling.
			this._fgEngine.DisableWindowMonitor();
			this._scannerStatus = ScannerStatusEnum.Disabled;
			this.SetFingerStatusThreadSafe( null );
			Log( MethodBase.GetCurrentMethod() + "Exiting Now" );
		}
		
		private delegate void CaptureFingerCallbackDelegate();
		/// <summary>
		/// Called from the capture thread, it posts itself to the UI thread and returns.
		/// CaptureFinger itself always runs on the UI thread.
		/// </summary>
		public void CaptureFingerCallbackThreadSafe()
		{
			Log( MethodBase.GetCurrentMethod() + "Entering Now" );
			if( this.InvokeRequired )
			{
				CaptureFingerCallbackDelegate d = new CaptureFingerCallbackDelegate( this.CaptureFingerCallbackThreadSafe );
				this.BeginInvoke( d, new object[] { } );
			}
			else
				this.CaptureFinger();
			Log( MethodBase.GetCurrentMethod() + "Exiting Now" );
		}
		
		/// <summary>
		/// Plays two roles. While _bWaitingForTap is set, it signs in or out with the code stored
		/// by FingerIDMatched; otherwise it matches the new scan.
		/// </summary>
		private void CaptureFinger()
		{
			try
			{
				Log( MethodBase.GetCurrentMethod() + "Entering Now" );
				this._pbFingerReadingIndicator.Visible = false;
				_stuffHasHappendButFingerIsStillDown = true;
				// Handles pending messages, including queued status updates, before the matching
				// call that may wait on the server.
				Application.DoEvents(); //Hack...fejl i findlæser?

				if( _bWaitingForTap ) //indsamle med indtastning
				{
					_bWaitingForTap = false;
					_tmFingerInput.Stop();
					string sText = "";
					bool bCanBeAutoCorrected = false;
					// The countdown stops before the sign-in attempt, so its next tick cannot also
					// start a break. A failure shows a 4 second error splash.
					if( !this.AttemptSignInOut( _sFingerInputCode, out sText, ref bCanBeAutoCorrected ) )
						this.ShowSplashMessage( MessageStatus.Error, sText, 4/*DefaultMessageDelay*/ );

					this.ResetFingerPrintState( DelayBetweenFingerScan );
					_validatingStatus = ValidatingStatusEnum.Waiting;
					SetFingerStatusThreadSafe( null );
				}
				else //Skrabe/send ind/søg match
				{
				#region scan, match og indsamle .. og sende indsamlede data til server eller pause mm. .. lave signin/out

					string sTemplate = this._fgEngine.GetLastFIRData(); //the template
					short nQualityIndicator = this._fgEngine.GetScanQuality(); //in percent
					
					// The scan quality is a percentage, and scans below 50 are rejected before any
					// match is tried.
					if( nQualityIndicator < 50 )
					{
						_validatingStatus = ValidatingStatusEnum.FailFuzzyFingerImage;
						SetFingerStatusThreadSafe( null );
					}
					else
					{
						byte[] anFIR = Encoding.UTF8.GetBytes( sTemplate );
						
						CMatchFingerprintResult matchInfo;

						// Online, the server matches using the configured match type, workplace
						// and security level. Offline, each stored print is verified in row order
						// and the first hit wins.
						if( !this.SignInApp.IsOffline )
							matchInfo = this.SignInApp.Container.MatchFingerprint( this.Settings.FingerprintMatchType, this.Settings.AllowedWorkPlaceID, this.Settings.FingerprintSecurityLevel, anFIR );
						else //find match in offlineDB
						{
							matchInfo = new CMatchFingerprintResult();
							matchInfo.sMatchCode = "";

							bool bMatch = false;
							foreach( SignInOfflineDS.TFingerprintsRow row in this.SignInApp.Container.OfflineDataSet.TFingerprints.Rows )
							{
								bMatch = this._fgEngine.Verify( sTemplate, Encoding.UTF8.GetString( row.data ) );
								if( bMatch )
								{
									_lastMatchedFingerPrintID = row.nFingerprintID;
									matchInfo.sMatchCode = this.SignInApp.Container.OfflineDataSet.TEmployeeInfo.FindBynEmpID( row.nEmpID ).sSignInCode;
									break;
								}
							}
						}

						// Errors are checked before the match code; an empty code means no match.
						if( matchInfo.bErrors )
						{
							_validatingStatus = ValidatingStatusEnum.FailSerious;
							SetFingerStatusThreadSafe( null );
						}
						else if( matchInfo.sMatchCode != "" )
						{
							_validatingStatus = ValidatingStatusEnum.Success;
							SetFingerStatusThreadSafe( null );
							this.FingerIDMatched( matchInfo.sMatchCode ); //match ID en bruger gør ikke et input når matchet her andet end status visning
						}
						else //ikke matchet
						{
							_validatingStatus = ValidatingStatusEnum.FailNoMatch;
							SetFingerStatusThreadSafe( null );
						}
					}
				#endregion
				}
			}
			catch( Exception )
			{
				// Any exception during matching, such as a server call that fails, resets the
				// outcome to Waiting and shows the connection error text.
				_validatingStatus = ValidatingStatusEnum.Waiting;
				try{ this.status( "Forbindelses fejl til serveren", Color.Red ); }
				catch( Exception ) { }
			}
			

		}

		/// <summary>
		/// Picks one of four actions for a matched code. Offline, or with no sign-in record, it
		/// calls AttemptSignInOut with the last offline fingerprint ID. With breaks turned off it
		/// signs in or out. For someone on a break it calls AttemptBreakInOut. Otherwise it starts
		/// the break countdown.
		/// </summary>
		private void FingerIDMatched( string sMatch )
		{
			try
			{
				Log( MethodBase.GetCurrentMethod() + "Entering Now" );
				if( sMatch == "" )
					return;
				
				//a. atempt autorefferencing and select sign in or sign out
				string sText = "";
				bool bCanBeAutoCorrected = false;

				CSignIn si = null;
				// The sign-in record is looked up only online, so offline always takes the first
				// branch.
				if( !this.SignInApp.IsOffline )
					si = this.ContSignIns.GetUpdatedSignInWithCode( sMatch, this.Settings.TopWorkPlaceID );//shared ds dataset that works identical for both finger and barcode

				if( si == null ) //først måden finger kan logge ud af syge.
				{
					if( !this.AttemptSignInOut( sMatch, out sText, ref bCanBeAutoCorrected, _lastMatchedFingerPrintID ) )
						this.ShowSplashMessage( MessageStatus.Error, sText, 4/*DefaultMessageDelay*/ );

					this.ResetFingerPrintState( DelayBetweenFingerScan );
				}
				else if( !this.Settings.EnableBreaks ) //Teknik => Pauser => Aktiver
				{
					if( !this.AttemptSignInOut( sMatch, out sText, ref bCanBeAutoCorrected ) )
						this.ShowSplashMessage( MessageStatus.Error, sText, 4/*DefaultMessageDelay*/ );

					this.ResetFingerPrintState( DelayBetweenFingerScan );
				}
				else if( si.IsOnBreak )
				{
					if( !this.AttemptBreakInOut( sMatch ) )
						this.ShowSplashMessage( MessageStatus.Error, ml.ml_string( 41, "Kode er ikke genkendt" ), 4/*DefaultMessageDelay*/ );

					this.ResetFingerPrintState( DelayBetweenFingerScan );
				}
				else
				{
					// The countdown starts from now. The direct tick call shows the first
					// countdown text without waiting a full second.
					_dtFingerInputStart = DateTime.Now;
					_sFingerInputCode = sMatch;
					_bWaitingForTap = true;//sign in afbrydes ikke med en kode her som i stregkode...for der indlæses jo kun en gang for en indlæsning.
					_tmFingerInput.Start();
					this.tmFingerInput_Tick( null, null );
				}
				Log( MethodBase.GetCurrentMethod() + "Exit Now" );
			}
			catch( Exception ex )
			{
				ExceptionManager.Publish( ex );
				this.ShowException( ex );
			}
		}

		/// <summary>
		/// Sign out!!
		/// </summary>
		private void tmFingerInput_Tick( object sender, EventArgs e )
		{
			try
			{
				Log( MethodBase.GetCurrentMethod() + "Entering Now" );
				// The window is 5 seconds before 15:00 and 8 seconds from then on. nMax is worked
				// out again on every tick, so a countdown that crosses 15:00 gets longer. Example:
				// before 15:00, 2.4 s after the start, 5 - 2.4 = 2.6, and the cast truncates it to
				// 2.
				byte nMax = (byte)( DateTime.Now.Hour < 15 ? 5 : 8 );//hack
				byte nLeft = (byte)Math.Max( 0, nMax - ( DateTime.Now - this._dtFingerInputStart ).TotalSeconds );

				// No second tap came in time, so the stored code goes to AttemptBreakInOut and the
				// status returns to Waiting.
				if( nLeft == 0 )
				{
					this._tmFingerInput.Stop();
					this._bWaitingForTap = false;

					if( !this.AttemptBreakInOut( _sFingerInputCode ) )
					{
						this.ShowSplashMessage( MessageStatus.Error, ml.ml_string( 41, "Kode er ikke genkendt" ), 4/*DefaultMessageDelay*/ );
					}
					this.ResetFingerPrintState( 0 );
					_validatingStatus = ValidatingStatusEnum.Waiting;
					SetFingerStatusThreadSafe( nLeft );
				}
				else
				{
					// BreakGracePeriod makes the capture thread treat the next finger-on as the
					// second tap.
					this._validatingStatus = ValidatingStatusEnum.BreakGracePeriod; //Pauser..
					SetFingerStatusThreadSafe( nLeft );
				}
			}
			catch( Exception ){}
		}

		private void ResetFingerPrintState( int nDelaySec )
		{
			Log( MethodBase.GetCurrentMethod() + "Entering Now" );
			this.ResetFingerPrintState( nDelaySec, ml.ml_string( 50, "Venter..." ) );
		}
		/// <summary>
		/// Acts only when the interface type is FingerPrint and the delay is above zero, and then
		/// it only sets _tmScanDelay to 6000 ms. The timer is started by WndProc on the next
		/// finger-on.
		/// </summary>
		private void ResetFingerPrintState( int nDelaySec, string sText )
		{
			Log( MethodBase.GetCurrentMethod() + "Entering Now" );

			if( this.Settings.InterfaceType == InterfaceType.FingerPrint && nDelaySec > 0 )
				this._tmScanDelay.Interval = DelayBetweenFingerScan * 2000;
		}

		/// <summary>
		/// Runs once per finger-on, because it stops itself. The warning appears only if the
		/// capture thread is still Ready, nothing is validating and CaptureFinger has not run since
		/// the finger went down.
		/// </summary>
		private void _tmScanDelay_Tick( object sender, EventArgs e )
		{
			Log( MethodBase.GetCurrentMethod() + "Entering Now" );
			if( this._scannerStatus == ScannerStatusEnum.Ready && this._validatingStatus != ValidatingStatusEnum.Validating && !this._stuffHasHappendButFingerIsStillDown )
				this.status( "Intet svar fra scanner; resetter. Vent venligst.", Color.Red );

			this._tmScanDelay.Stop();
		}

		/// <summary>
		/// Runs once per start and already on the UI thread, so it calls setFingerStatus directly.
		/// Only finished results are cleared, and a FailSerious state stays.
		/// </summary>
		private void tmTimeoutMessage_Tick( object sender, EventArgs e )
		{
			Log( MethodBase.GetCurrentMethod() + "Entering Now" );
			this._tmTimeoutMessage.Stop();
			if( this._validatingStatus == ValidatingStatusEnum.FailFuzzyFingerImage || this._validatingStatus == ValidatingStatusEnum.FailNoMatch || this._validatingStatus == ValidatingStatusEnum.Success )
				this._validatingStatus = ValidatingStatusEnum.Waiting;
			setFingerStatus( null );
		}

		private void SignInFingerForm_FormClosed( object sender, FormClosedEventArgs e )
		{
		}

		/// <summary>
		/// The flag is cleared before the pulse, so a thread waiting in Monitor.Wait wakes and
		/// breaks out. A thread that is in a capture leaves at the loop check once Capture returns.
		/// Scanner errors from CloseDevice are swallowed so that disposal can go on.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			if( this._fingerScanThread != null )
			{
				this._runScannerThread = false;
				StartCapturing();
				try
				{
					this._fgEngine.CloseDevice();
				}
				catch( SecuException )
				{
				}
			}
			base.Dispose( disposing );
		}
	}
}

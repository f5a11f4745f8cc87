/*
 * Runs one finger-enrollment dialog on top of a fingerprint engine. Load gives the engine the
 * picture handle and this window, then starts the blink timer. The engine's 0x8100 messages drive
 * WndProc, which either captures a scan or restores the prompt. CaptureFinger is the only code
 * that changes _lstRecords and _enrollStatus, and it keeps the two in step. When it reaches
 * Validating it builds EnrolledTemplate and closes the dialog, and FormClosed turns monitoring off
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RALVONO.Staff.StaffSignIn
{
	/// <summary>
	/// Collects three scans of one finger, checks each new scan against the earlier ones, and
	/// merges them into EnrolledTemplate. The dialog returns OK only on success.
	/// </summary>
	public class EnrollFingerPrintForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// The values must stay consecutive, because CaptureFinger advances the status by adding 1.
        /// </summary>
        public enum EnrollStatus : int 
        {
            /// <summary>
            /// CollectingFirst starts at 1, so after n accepted scans the status number is n + 1,
            /// e.g. two scans give CollectingThird.
            /// </summary>
            CollectingFirst = 1,
            CollectingSecond = 2,
            CollectingThird = 3,
            Validating = 4,
            Done = 5
        }

        /// <summary>
        /// Comes from the constructor and is never disposed here; the form only enables and
        /// disables its window monitoring.
        /// </summary>
        private CFingerPrintEngine _cpEngine;
        /// <summary>
        /// Holds 0, which has no member, until Load sets CollectingFirst.
        /// </summary>
        private EnrollStatus _enrollStatus;
        private CSignInSettings _settings;
        /// <summary>
        /// FIR strings of accepted scans in capture order; Clear on a mismatch restarts the count
        /// at zero together with the status.
        /// </summary>
        private List<string> _lstRecords = new List<string>();


		#region WinForms members

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lbStep1;
		private System.Windows.Forms.Label lbStep2;
		private System.Windows.Forms.Label lbStep4;
		private System.Windows.Forms.Label lbStep5;
		private System.Windows.Forms.Label lbNotify;
		private System.Windows.Forms.Label lbStep3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel panelNFView;
		private System.Windows.Forms.Timer tmrBlink;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox pbFingerView;
		private System.Windows.Forms.Label label5;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.ComponentModel.IContainer components;
		#endregion

        /// <summary>
        /// Set only in the Validating branch, which also sets OK, so after Cancel it stays null.
        /// </summary>
        public string EnrolledTemplate { get; private set; }
        public CSignInSettings Settings { get { return _settings; } set { _settings = value; } }

        /// <summary>
        /// Starts true so the first step label is visible as soon as Load runs.
        /// </summary>
        bool _bBlinkVisible = true;

        public EnrollFingerPrintForm(CFingerPrintEngine cpEngine)
		{
			_cpEngine = cpEngine;
			InitializeComponent();
		}

        /// <summary>
        /// All step labels are hidden first. The current step shows only on the visible half of the
        /// blink; a 500 ms timer gives one on/off cycle per second.
        /// </summary>
        private void OnEnrollStatusChanged()
        {
            lbStep1.Visible = lbStep2.Visible = lbStep3.Visible = lbStep4.Visible = lbStep5.Visible = false;

            if (!_bBlinkVisible) return;

            switch (_enrollStatus)
            {
                case EnrollStatus.CollectingFirst:
                    lbStep1.Visible = true;
                    break;
                case EnrollStatus.CollectingSecond:
                    lbStep2.Visible = true;
                    break;
                case EnrollStatus.CollectingThird:
                    lbStep3.Visible = true;
                    break;
                case EnrollStatus.Validating:
                    lbStep4.Visible = true;
                    break;
                case EnrollStatus.Done:
                    lbStep5.Visible = true;
                    break;
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Settings must be assigned before the form loads, because it is read below. The engine
        /// gets the picture handle and this window before any capture message arrives.
        /// </summary>
        private void EnrollFingerPrintForm_Load(object sender, EventArgs e)
		{
			_cpEngine.PictureBox = pbFingerView.Handle;
			_cpEngine.EnableWindowMonitor(Handle);
			_enrollStatus = EnrollStatus.CollectingFirst;
			OnEnrollStatusChanged();
			tmrBlink.Start();
            // DisplayFingerprint reads false when its key is missing, so the preview panel is then
            // hidden.
            panelNFView.Visible = _settings.DisplayFingerprint;
		}


		private void Write(string sText)
		{
			lbNotify.Text = sText;
		}

        /// <summary>
        /// Validating and Done leave the current text unchanged.
        /// </summary>
        private void UpdateMessageFromFingerOff()
        {
            // Reset message
            switch (_enrollStatus)
            {
                case EnrollStatus.CollectingFirst:
                    Write("Læg en finger på scanneren...");
                    break;
                case EnrollStatus.CollectingSecond:
                    Write("Læg samme finger på scanneren igen for at verificere aftryk...");
                    break;
                case EnrollStatus.CollectingThird:
                    Write("Læg samme finger på scanneren igen for at verificere aftryk anden gang...");
                    break;
            }
        }

        private void CaptureFinger()
        {
            try
            {
                string sFIR;
                // Compared with 50 below: 49 is rejected, 50 is accepted.
                short sq;
                
                // Now try to collect a record
                try 
                {
                    Write("Aflæser...");
                    // Lets "Aflæser..." paint before Capture runs.
                    System.Windows.Forms.Application.DoEvents();
						
			        // FIR data and quality are read from the engine after Capture, so these three
			        // calls must stay in this order.
			        _cpEngine.Capture();
			        sFIR = _cpEngine.GetLastFIRData();
                    sq = _cpEngine.GetScanQuality();
			        // A low-quality scan is neither stored nor counted, so the same step repeats.
			        if (sq < 50) 
			        {
                        Write("Kvalitetscheck fejlede. Prøv igen.");					
                        // Returning here skips the verification below, so records and status stay
                        // as they were.
                        return;
			        }

                    Write("Aftryk ok. Løft finger af lav nyt aftryk til verifikation.");
			        _lstRecords.Add(sFIR);

                    // E.g. CollectingSecond (2) plus 1 gives CollectingThird (3); a third accepted
                    // scan gives Validating (4).
                    _enrollStatus = (EnrollStatus)(((int)_enrollStatus) + 1);
                    OnEnrollStatusChanged();
                }
		         catch (SecuException e)
		         {
			        // Execution goes on to the checks below with the list unchanged. With zero or
			        // one record ok becomes true; with two or three the kept records are verified
			        // again.
			        Write("Scanner fejl: "+e.Message+" "+e.BSPError);
		         }
			
		         bool ok = false;
                // With two records, the first two are compared. With three, the third must match
                // both earlier ones. One record has nothing to compare. Any mismatch discards
                // every record and restarts at the first scan.
                if (_lstRecords.Count == 2)
                {
                    ok = _cpEngine.Verify(_lstRecords[0], _lstRecords[1]);
			    }
                else if (_lstRecords.Count == 3)
                {
                    // The third record is checked against the first, and only on success against
                    // the second, so two Verify calls run at most.
                    ok = _cpEngine.Verify(_lstRecords[0], _lstRecords[2]);
                    if (ok) 
                        ok = _cpEngine.Verify(_lstRecords[1], _lstRecords[2]);
                }
                else ok = true;

                if (!ok)
                {
                    Write("Aftryk er ikke ens nok til at kunne danne et genereliseret aftryksværdi. Prøv igen.");
                    // Set before the Validating check below, so a failed third scan never builds a
                    // template.
                    _enrollStatus = EnrollStatus.CollectingFirst; 
                    _lstRecords.Clear();
                    OnEnrollStatusChanged();
                }

                // Validating is reached only after the third scan passes. The first record seeds
                // the template, and each later record is merged into the running result.
                if (_enrollStatus == EnrollStatus.Validating)
                {
                    // Pack into one print
                    EnrolledTemplate = null;
                    // With three records: the template starts as record 0, then
                    // CreateTemplate(record 0, record 1) gives t1, then CreateTemplate(t1, record
                    // 2) gives the result.
                    foreach (String s in _lstRecords)
                    {
                        if (EnrolledTemplate == null)
                            EnrolledTemplate = s;
                        else
                        {
                            _cpEngine.CreateTemplate(EnrolledTemplate, s);
                            EnrolledTemplate = _cpEngine.GetLastFIRData();
                        }
                    }
                    // Setting DialogResult closes a dialog shown with ShowDialog.
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception e)
            {
                // Errors from Verify or CreateTemplate land here, leaving records and status as
                // they were when the throw happened.
                Write("Scanner fejl: " + e.Message);
            }
        }

        private void tmrBlink_Tick(object sender, EventArgs e)
        {
            // Each 500 ms tick flips the flag and redraws, so the current step label blinks.
            _bBlinkVisible = !_bBlinkVisible;
            OnEnrollStatusChanged();
        }

        protected override void WndProc(ref Message message)
        {
            // WParam 1 runs a capture and 0 restores the prompt. Every message still reaches the
            // base handler.
            if (message.Msg == 0x8100)
            {
                // Only WParam 1 and 0 are acted on; any other value just passes to the base
                // handler.
                if (message.WParam == new IntPtr(1))
                {
                    CaptureFinger();
                }
                else if (message.WParam == new IntPtr(0))
                {
                    // Shows the prompt for the current step, so after a rejected scan the same
                    // step is asked for again.
                    UpdateMessageFromFingerOff();
                }
            }
            base.WndProc(ref message);
        }

        /// <summary>
        /// Without this the engine would keep sending messages to a closed window.
        /// </summary>
        private void EnrollFingerPrintForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Pairs with EnableWindowMonitor in Load.
            _cpEngine.DisableWindowMonitor();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnrollFingerPrintForm));
            this.label1 = new System.Windows.Forms.Label();
            this.btCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbStep1 = new System.Windows.Forms.Label();
            this.lbStep2 = new System.Windows.Forms.Label();
            this.lbStep4 = new System.Windows.Forms.Label();
            this.lbStep5 = new System.Windows.Forms.Label();
            this.lbNotify = new System.Windows.Forms.Label();
            this.lbStep3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panelNFView = new System.Windows.Forms.Panel();
            this.pbFingerView = new System.Windows.Forms.PictureBox();
            this.tmrBlink = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelNFView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFingerView)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lbStep1
            // 
            resources.ApplyResources(this.lbStep1, "lbStep1");
            this.lbStep1.Name = "lbStep1";
            // 
            // lbStep2
            // 
            resources.ApplyResources(this.lbStep2, "lbStep2");
            this.lbStep2.Name = "lbStep2";
            // 
            // lbStep4
            // 
            resources.ApplyResources(this.lbStep4, "lbStep4");
            this.lbStep4.Name = "lbStep4";
            // 
            // lbStep5
            // 
            resources.ApplyResources(this.lbStep5, "lbStep5");
            this.lbStep5.Name = "lbStep5";
            // 
            // lbNotify
            // 
            resources.ApplyResources(this.lbNotify, "lbNotify");
            this.lbNotify.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbNotify.Name = "lbNotify";
            // 
            // lbStep3
            // 
            resources.ApplyResources(this.lbStep3, "lbStep3");
            this.lbStep3.Name = "lbStep3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // panelNFView
            // 
            this.panelNFView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelNFView.Controls.Add(this.pbFingerView);
            resources.ApplyResources(this.panelNFView, "panelNFView");
            this.panelNFView.Name = "panelNFView";
            // 
            // pbFingerView
            // 
            resources.ApplyResources(this.pbFingerView, "pbFingerView");
            this.pbFingerView.Name = "pbFingerView";
            this.pbFingerView.TabStop = false;
            // 
            // tmrBlink
            // 
            this.tmrBlink.Interval = 500;
            this.tmrBlink.Tick += new System.EventHandler(this.tmrBlink_Tick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lbStep3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lbStep5);
            this.groupBox1.Controls.Add(this.lbStep1);
            this.groupBox1.Controls.Add(this.lbStep4);
            this.groupBox1.Controls.Add(this.lbStep2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::RALVONO.Staff.StaffSignIn.Properties.Resources.FingerGuide;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // EnrollFingerPrintForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.OldLace;
            this.BackgroundImage = global::RALVONO.Staff.StaffSignIn.Properties.Resources.Splash;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panelNFView);
            this.Controls.Add(this.lbNotify);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "EnrollFingerPrintForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.EnrollFingerPrintForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EnrollFingerPrintForm_FormClosed);
            this.panelNFView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbFingerView)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
	}
}

namespace RALVONO.Staff.StaffSignIn
{
	partial class SignInFingerForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panelFinger;
		private System.Windows.Forms.PictureBox _pbFingerReadingIndicator;
		private System.Windows.Forms.Label lbFingerStatus;
		private System.Windows.Forms.Panel pnlFingerView;
		private System.Windows.Forms.PictureBox pbFingerView;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button btEnrollFinger2;
		private System.Windows.Forms.Button btRemoveFinger;
		private System.Windows.Forms.Panel panel2;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SignInFingerForm ) );
			this.panelFinger = new System.Windows.Forms.Panel();
			this._pbFingerReadingIndicator = new System.Windows.Forms.PictureBox();
			this.lbFingerStatus = new System.Windows.Forms.Label();
			this.pnlFingerView = new System.Windows.Forms.Panel();
			this.pbFingerView = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btEnrollFinger2 = new System.Windows.Forms.Button();
			this.btRemoveFinger = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panelInputPanel.SuspendLayout();
			this.panelFooterCustom.SuspendLayout();
			this.panelFinger.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this._pbFingerReadingIndicator ) ).BeginInit();
			this.pnlFingerView.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.pbFingerView ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelInputPanel
			// 
			this.panelInputPanel.Controls.Add( this.panelFinger );
			this.panelInputPanel.Size = new System.Drawing.Size( 780, 48 );
			// 
			// panelFooterCustom
			// 
			this.panelFooterCustom.Controls.Add( this.panel2 );
			// 
			// panelFinger
			// 
			this.panelFinger.Controls.Add( this._pbFingerReadingIndicator );
			this.panelFinger.Controls.Add( this.lbFingerStatus );
			this.panelFinger.Controls.Add( this.pnlFingerView );
			this.panelFinger.Controls.Add( this.pictureBox1 );
			this.panelFinger.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelFinger.Location = new System.Drawing.Point( 0, 0 );
			this.panelFinger.Name = "panelFinger";
			this.panelFinger.Size = new System.Drawing.Size( 780, 48 );
			this.panelFinger.TabIndex = 1;
			// 
			// _pbFingerReadingIndicator
			// 
			this._pbFingerReadingIndicator.Image = ( (System.Drawing.Image)( resources.GetObject( "_pbFingerReadingIndicator.Image" ) ) );
			this._pbFingerReadingIndicator.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._pbFingerReadingIndicator.Location = new System.Drawing.Point( 96, 1 );
			this._pbFingerReadingIndicator.Name = "_pbFingerReadingIndicator";
			this._pbFingerReadingIndicator.Size = new System.Drawing.Size( 25, 26 );
			this._pbFingerReadingIndicator.TabIndex = 27;
			this._pbFingerReadingIndicator.TabStop = false;
			this._pbFingerReadingIndicator.Visible = false;
			// 
			// lbFingerStatus
			// 
			this.lbFingerStatus.BackColor = System.Drawing.Color.Transparent;
			this.lbFingerStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbFingerStatus.Font = new System.Drawing.Font( "Arial", 10F, System.Drawing.FontStyle.Bold );
			this.lbFingerStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbFingerStatus.Location = new System.Drawing.Point( 96, 0 );
			this.lbFingerStatus.Name = "lbFingerStatus";
			this.lbFingerStatus.Size = new System.Drawing.Size( 684, 48 );
			this.lbFingerStatus.TabIndex = 23;
			this.lbFingerStatus.Text = "...";
			this.lbFingerStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlFingerView
			// 
			this.pnlFingerView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlFingerView.Controls.Add( this.pbFingerView );
			this.pnlFingerView.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlFingerView.Location = new System.Drawing.Point( 48, 0 );
			this.pnlFingerView.Name = "pnlFingerView";
			this.pnlFingerView.Size = new System.Drawing.Size( 48, 48 );
			this.pnlFingerView.TabIndex = 26;
			// 
			// pbFingerView
			// 
			this.pbFingerView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbFingerView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pbFingerView.Location = new System.Drawing.Point( 0, 0 );
			this.pbFingerView.Name = "pbFingerView";
			this.pbFingerView.Size = new System.Drawing.Size( 44, 44 );
			this.pbFingerView.TabIndex = 0;
			this.pbFingerView.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Red;
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox1.Location = new System.Drawing.Point( 0, 0 );
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size( 48, 48 );
			this.pictureBox1.TabIndex = 24;
			this.pictureBox1.TabStop = false;
			// 
			// btEnrollFinger2
			// 
			this.btEnrollFinger2.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btEnrollFinger2.Image = global::RALVONO.Staff.StaffSignIn.Properties.Resources.addRealFingerPrint;
			this.btEnrollFinger2.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btEnrollFinger2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btEnrollFinger2.Location = new System.Drawing.Point( 12, 1 );
			this.btEnrollFinger2.Margin = new System.Windows.Forms.Padding( 1 );
			this.btEnrollFinger2.Name = "btEnrollFinger2";
			this.btEnrollFinger2.Size = new System.Drawing.Size( 40, 40 );
			this.btEnrollFinger2.TabIndex = 28;
			this.btEnrollFinger2.UseVisualStyleBackColor = true;
			this.btEnrollFinger2.Click += new System.EventHandler( this.btEnrollFinger_Click );
			// 
			// btRemoveFinger
			// 
			this.btRemoveFinger.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btRemoveFinger.Image = global::RALVONO.Staff.StaffSignIn.Properties.Resources.delRealFingerPrint;
			this.btRemoveFinger.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btRemoveFinger.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btRemoveFinger.Location = new System.Drawing.Point( 66, 1 );
			this.btRemoveFinger.Name = "btRemoveFinger";
			this.btRemoveFinger.Size = new System.Drawing.Size( 40, 40 );
			this.btRemoveFinger.TabIndex = 27;
			this.btRemoveFinger.UseVisualStyleBackColor = true;
			this.btRemoveFinger.Click += new System.EventHandler( this.btRemoveFinger_Click );
			// 
			// panel2
			// 
			this.panel2.Controls.Add( this.btEnrollFinger2 );
			this.panel2.Controls.Add( this.btRemoveFinger );
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point( 461, 0 );
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size( 118, 42 );
			this.panel2.TabIndex = 29;
			// 
			// SignInFingerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 784, 562 );
			this.Name = "SignInFingerForm";
			this.Text = "SignInFormFinger";
			this.Load += new System.EventHandler( this.SignInFingerForm_Load );
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.SignInFingerForm_FormClosed );
			this.panelInputPanel.ResumeLayout( false );
			this.panelFooterCustom.ResumeLayout( false );
			this.panelFinger.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this._pbFingerReadingIndicator ) ).EndInit();
			this.pnlFingerView.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.pbFingerView ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).EndInit();
			this.panel2.ResumeLayout( false );
			this.ResumeLayout( false );
		}
	}
}

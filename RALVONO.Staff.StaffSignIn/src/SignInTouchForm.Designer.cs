namespace RALVONO.Staff.StaffSignIn {
	partial class SignInTouchForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.panelTouch1 = new System.Windows.Forms.Panel();
			this.btNrEnter = new System.Windows.Forms.Button();
			this.btNumPadCancel = new System.Windows.Forms.Button();
			this.lbDots = new System.Windows.Forms.Label();
			this.btNr1 = new System.Windows.Forms.Button();
			this.btNr2 = new System.Windows.Forms.Button();
			this.btNr0 = new System.Windows.Forms.Button();
			this.btNr3 = new System.Windows.Forms.Button();
			this.btNr9 = new System.Windows.Forms.Button();
			this.btNr4 = new System.Windows.Forms.Button();
			this.btNr8 = new System.Windows.Forms.Button();
			this.btNr5 = new System.Windows.Forms.Button();
			this.btNr7 = new System.Windows.Forms.Button();
			this.btNr6 = new System.Windows.Forms.Button();
			this.panelTouch2 = new System.Windows.Forms.Panel();
			this.btTouchCancel2 = new System.Windows.Forms.Button();
			this.btTouchBreak = new System.Windows.Forms.Button();
			this.btTouchSI = new System.Windows.Forms.Button();
			this.panelInputPanel.SuspendLayout();
			this.panelTouch1.SuspendLayout();
			this.panelTouch2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelInputPanel
			// 
			this.panelInputPanel.Controls.Add(this.panelTouch1);
			this.panelInputPanel.Controls.Add(this.panelTouch2);
			this.panelInputPanel.Size = new System.Drawing.Size(780, 203);
			// 
			// panelTouch1
			// 
			this.panelTouch1.Controls.Add(this.btNrEnter);
			this.panelTouch1.Controls.Add(this.btNumPadCancel);
			this.panelTouch1.Controls.Add(this.lbDots);
			this.panelTouch1.Controls.Add(this.btNr1);
			this.panelTouch1.Controls.Add(this.btNr2);
			this.panelTouch1.Controls.Add(this.btNr0);
			this.panelTouch1.Controls.Add(this.btNr3);
			this.panelTouch1.Controls.Add(this.btNr9);
			this.panelTouch1.Controls.Add(this.btNr4);
			this.panelTouch1.Controls.Add(this.btNr8);
			this.panelTouch1.Controls.Add(this.btNr5);
			this.panelTouch1.Controls.Add(this.btNr7);
			this.panelTouch1.Controls.Add(this.btNr6);
			this.panelTouch1.Location = new System.Drawing.Point(49, 3);
			this.panelTouch1.Name = "panelTouch1";
			this.panelTouch1.Size = new System.Drawing.Size(303, 197);
			this.panelTouch1.TabIndex = 15;
			// 
			// btNrEnter
			// 
			this.btNrEnter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.btNrEnter.Location = new System.Drawing.Point(190, 150);
			this.btNrEnter.Name = "btNrEnter";
			this.btNrEnter.Size = new System.Drawing.Size(70, 42);
			this.btNrEnter.TabIndex = 13;
			this.btNrEnter.Tag = "Enter";
			this.btNrEnter.Text = "Enter";
			this.btNrEnter.UseVisualStyleBackColor = true;
			this.btNrEnter.Click += new System.EventHandler(this.btNr_Click);
			// 
			// btNumPadCancel
			// 
			this.btNumPadCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.btNumPadCancel.ForeColor = System.Drawing.Color.Red;
			this.btNumPadCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btNumPadCancel.Location = new System.Drawing.Point(266, 158);
			this.btNumPadCancel.Name = "btNumPadCancel";
			this.btNumPadCancel.Size = new System.Drawing.Size(34, 34);
			this.btNumPadCancel.TabIndex = 12;
			this.btNumPadCancel.Text = "X";
			this.btNumPadCancel.UseVisualStyleBackColor = true;
			this.btNumPadCancel.Click += new System.EventHandler(this.btTouchCancel_Click);
			// 
			// lbDots
			// 
			this.lbDots.AutoSize = true;
			this.lbDots.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
			this.lbDots.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbDots.Location = new System.Drawing.Point(49, 159);
			this.lbDots.Name = "lbDots";
			this.lbDots.Size = new System.Drawing.Size(50, 24);
			this.lbDots.TabIndex = 10;
			this.lbDots.Text = "(****)";
			// 
			// btNr1
			// 
			this.btNr1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.btNr1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btNr1.Location = new System.Drawing.Point(38, 6);
			this.btNr1.Name = "btNr1";
			this.btNr1.Size = new System.Drawing.Size(70, 42);
			this.btNr1.TabIndex = 0;
			this.btNr1.Tag = "1";
			this.btNr1.Text = "1";
			this.btNr1.UseVisualStyleBackColor = true;
			this.btNr1.Click += new System.EventHandler(this.btNr_Click);
			// 
			// btNr2
			// 
			this.btNr2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.btNr2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btNr2.Location = new System.Drawing.Point(114, 6);
			this.btNr2.Name = "btNr2";
			this.btNr2.Size = new System.Drawing.Size(70, 42);
			this.btNr2.TabIndex = 1;
			this.btNr2.Tag = "2";
			this.btNr2.Text = "2";
			this.btNr2.UseVisualStyleBackColor = true;
			this.btNr2.Click += new System.EventHandler(this.btNr_Click);
			// 
			// btNr0
			// 
			this.btNr0.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.btNr0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btNr0.Location = new System.Drawing.Point(114, 150);
			this.btNr0.Name = "btNr0";
			this.btNr0.Size = new System.Drawing.Size(70, 42);
			this.btNr0.TabIndex = 9;
			this.btNr0.Tag = "0";
			this.btNr0.Text = "0";
			this.btNr0.UseVisualStyleBackColor = true;
			this.btNr0.Click += new System.EventHandler(this.btNr_Click);
			// 
			// btNr3
			// 
			this.btNr3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.btNr3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btNr3.Location = new System.Drawing.Point(190, 6);
			this.btNr3.Name = "btNr3";
			this.btNr3.Size = new System.Drawing.Size(70, 42);
			this.btNr3.TabIndex = 2;
			this.btNr3.Tag = "3";
			this.btNr3.Text = "3";
			this.btNr3.UseVisualStyleBackColor = true;
			this.btNr3.Click += new System.EventHandler(this.btNr_Click);
			// 
			// btNr9
			// 
			this.btNr9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.btNr9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btNr9.Location = new System.Drawing.Point(190, 102);
			this.btNr9.Name = "btNr9";
			this.btNr9.Size = new System.Drawing.Size(70, 42);
			this.btNr9.TabIndex = 8;
			this.btNr9.Tag = "9";
			this.btNr9.Text = "9";
			this.btNr9.UseVisualStyleBackColor = true;
			this.btNr9.Click += new System.EventHandler(this.btNr_Click);
			// 
			// btNr4
			// 
			this.btNr4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.btNr4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btNr4.Location = new System.Drawing.Point(39, 54);
			this.btNr4.Name = "btNr4";
			this.btNr4.Size = new System.Drawing.Size(70, 42);
			this.btNr4.TabIndex = 3;
			this.btNr4.Tag = "4";
			this.btNr4.Text = "4";
			this.btNr4.UseVisualStyleBackColor = true;
			this.btNr4.Click += new System.EventHandler(this.btNr_Click);
			// 
			// btNr8
			// 
			this.btNr8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.btNr8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btNr8.Location = new System.Drawing.Point(115, 102);
			this.btNr8.Name = "btNr8";
			this.btNr8.Size = new System.Drawing.Size(70, 42);
			this.btNr8.TabIndex = 7;
			this.btNr8.Tag = "8";
			this.btNr8.Text = "8";
			this.btNr8.UseVisualStyleBackColor = true;
			this.btNr8.Click += new System.EventHandler(this.btNr_Click);
			// 
			// btNr5
			// 
			this.btNr5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.btNr5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btNr5.Location = new System.Drawing.Point(114, 54);
			this.btNr5.Name = "btNr5";
			this.btNr5.Size = new System.Drawing.Size(70, 42);
			this.btNr5.TabIndex = 4;
			this.btNr5.Tag = "5";
			this.btNr5.Text = "5";
			this.btNr5.UseVisualStyleBackColor = true;
			this.btNr5.Click += new System.EventHandler(this.btNr_Click);
			// 
			// btNr7
			// 
			this.btNr7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.btNr7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btNr7.Location = new System.Drawing.Point(39, 102);
			this.btNr7.Name = "btNr7";
			this.btNr7.Size = new System.Drawing.Size(70, 42);
			this.btNr7.TabIndex = 6;
			this.btNr7.Tag = "7";
			this.btNr7.Text = "7";
			this.btNr7.UseVisualStyleBackColor = true;
			this.btNr7.Click += new System.EventHandler(this.btNr_Click);
			// 
			// btNr6
			// 
			this.btNr6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.btNr6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btNr6.Location = new System.Drawing.Point(190, 54);
			this.btNr6.Name = "btNr6";
			this.btNr6.Size = new System.Drawing.Size(70, 42);
			this.btNr6.TabIndex = 5;
			this.btNr6.Tag = "6";
			this.btNr6.Text = "6";
			this.btNr6.UseVisualStyleBackColor = true;
			this.btNr6.Click += new System.EventHandler(this.btNr_Click);
			// 
			// panelTouch2
			// 
			this.panelTouch2.BackColor = System.Drawing.Color.Transparent;
			this.panelTouch2.Controls.Add(this.btTouchCancel2);
			this.panelTouch2.Controls.Add(this.btTouchBreak);
			this.panelTouch2.Controls.Add(this.btTouchSI);
			this.panelTouch2.Location = new System.Drawing.Point(384, 3);
			this.panelTouch2.Name = "panelTouch2";
			this.panelTouch2.Size = new System.Drawing.Size(201, 197);
			this.panelTouch2.TabIndex = 14;
			// 
			// btTouchCancel2
			// 
			this.btTouchCancel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.btTouchCancel2.ForeColor = System.Drawing.Color.Red;
			this.btTouchCancel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btTouchCancel2.Location = new System.Drawing.Point(146, 158);
			this.btTouchCancel2.Name = "btTouchCancel2";
			this.btTouchCancel2.Size = new System.Drawing.Size(34, 34);
			this.btTouchCancel2.TabIndex = 11;
			this.btTouchCancel2.Text = "X";
			this.btTouchCancel2.UseVisualStyleBackColor = true;
			this.btTouchCancel2.Click += new System.EventHandler(this.btTouchCancel_Click);
			// 
			// btTouchBreak
			// 
			this.btTouchBreak.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.btTouchBreak.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btTouchBreak.Location = new System.Drawing.Point(20, 74);
			this.btTouchBreak.Name = "btTouchBreak";
			this.btTouchBreak.Size = new System.Drawing.Size(160, 62);
			this.btTouchBreak.TabIndex = 11;
			this.btTouchBreak.Text = "P - Gå til pause";
			this.btTouchBreak.UseVisualStyleBackColor = true;
			this.btTouchBreak.Click += new System.EventHandler(this.btTouchBreak_Click);
			// 
			// btTouchSI
			// 
			this.btTouchSI.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.btTouchSI.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btTouchSI.Location = new System.Drawing.Point(20, 6);
			this.btTouchSI.Name = "btTouchSI";
			this.btTouchSI.Size = new System.Drawing.Size(160, 62);
			this.btTouchSI.TabIndex = 10;
			this.btTouchSI.Text = "A - Afslut vagt";
			this.btTouchSI.UseVisualStyleBackColor = true;
			this.btTouchSI.Click += new System.EventHandler(this.btTouchSI_Click);
			// 
			// SignInTouchForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 562);
			this.Name = "SignInTouchForm";
			this.Text = "";
			this.Load += new System.EventHandler(this.SignInTouchForm_Load);
			this.Resize += new System.EventHandler(this.SignInTouchForm_Resize);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SignInTouchForm_KeyDown);
			this.panelInputPanel.ResumeLayout(false);
			this.panelTouch1.ResumeLayout(false);
			this.panelTouch1.PerformLayout();
			this.panelTouch2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Panel panelTouch1;
		private System.Windows.Forms.Button btNumPadCancel;
		private System.Windows.Forms.Label lbDots;
		private System.Windows.Forms.Button btNr1;
		private System.Windows.Forms.Button btNr2;
		private System.Windows.Forms.Button btNr0;
		private System.Windows.Forms.Button btNr3;
		private System.Windows.Forms.Button btNr9;
		private System.Windows.Forms.Button btNr4;
		private System.Windows.Forms.Button btNr8;
		private System.Windows.Forms.Button btNr5;
		private System.Windows.Forms.Button btNr7;
		private System.Windows.Forms.Button btNr6;
		private System.Windows.Forms.Panel panelTouch2;
		private System.Windows.Forms.Button btTouchCancel2;
		private System.Windows.Forms.Button btTouchBreak;
		private System.Windows.Forms.Button btTouchSI;
		private System.Windows.Forms.Button btNrEnter;
	}
}

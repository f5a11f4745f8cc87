namespace RALVONO.Staff.StaffSignIn {
    partial class SignInCodeEnteringForm {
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
            this.lbBreakInOutTextboxLabel = new System.Windows.Forms.Label();
            this.tbBreakInOut = new System.Windows.Forms.TextBox();
            this.lbBreakInOutHeadline = new System.Windows.Forms.Label();
            this.tbSignInOut = new System.Windows.Forms.TextBox();
            this.lbName = new System.Windows.Forms.Label();
            this.lbSignInOut = new System.Windows.Forms.Label();
            this.panelBreakInOut = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelInputPanel.SuspendLayout();
            this.panelBreakInOut.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelInputPanel
            // 
            this.panelInputPanel.AutoSize = false;
            this.panelInputPanel.Controls.Add(this.panel1);
            this.panelInputPanel.Controls.Add(this.panelBreakInOut);
            this.panelInputPanel.Size = new System.Drawing.Size(780, 71);
            // 
            // lbBreakInOutTextboxLabel
            // 
            this.lbBreakInOutTextboxLabel.AutoSize = true;
            this.lbBreakInOutTextboxLabel.BackColor = System.Drawing.Color.Transparent;
            this.lbBreakInOutTextboxLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbBreakInOutTextboxLabel.Location = new System.Drawing.Point(4, 42);
            this.lbBreakInOutTextboxLabel.Name = "lbBreakInOutTextboxLabel";
            this.lbBreakInOutTextboxLabel.Size = new System.Drawing.Size(65, 13);
            this.lbBreakInOutTextboxLabel.TabIndex = 35;
            this.lbBreakInOutTextboxLabel.Text = "SignIn Kode";
            this.lbBreakInOutTextboxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbBreakInOut
            // 
            this.tbBreakInOut.Location = new System.Drawing.Point(75, 39);
            this.tbBreakInOut.Name = "tbBreakInOut";
            this.tbBreakInOut.PasswordChar = '*';
            this.tbBreakInOut.Size = new System.Drawing.Size(91, 20);
            this.tbBreakInOut.TabIndex = 34;
            this.tbBreakInOut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbBreakInOut_KeyDown);
            this.tbBreakInOut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbBreakInOut_KeyPress);
            // 
            // lbBreakInOutHeadline
            // 
            this.lbBreakInOutHeadline.AutoSize = true;
            this.lbBreakInOutHeadline.BackColor = System.Drawing.Color.Transparent;
            this.lbBreakInOutHeadline.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.lbBreakInOutHeadline.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbBreakInOutHeadline.Location = new System.Drawing.Point(2, 2);
            this.lbBreakInOutHeadline.Name = "lbBreakInOutHeadline";
            this.lbBreakInOutHeadline.Size = new System.Drawing.Size(180, 29);
            this.lbBreakInOutHeadline.TabIndex = 33;
            this.lbBreakInOutHeadline.Text = "Pause Ind / Ud";
            // 
            // tbSignInOut
            // 
            this.tbSignInOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSignInOut.Location = new System.Drawing.Point(102, 41);
            this.tbSignInOut.Name = "tbSignInOut";
            this.tbSignInOut.PasswordChar = '*';
            this.tbSignInOut.Size = new System.Drawing.Size(88, 20);
            this.tbSignInOut.TabIndex = 32;
            this.tbSignInOut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSignInOut_KeyDown);
            this.tbSignInOut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSignInOut_KeyPress);
            // 
            // lbName
            // 
            this.lbName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbName.AutoSize = true;
            this.lbName.BackColor = System.Drawing.Color.Transparent;
            this.lbName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbName.Location = new System.Drawing.Point(29, 44);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(65, 13);
            this.lbName.TabIndex = 31;
            this.lbName.Text = "SignIn Kode";
            this.lbName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbSignInOut
            // 
            this.lbSignInOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSignInOut.AutoSize = true;
            this.lbSignInOut.BackColor = System.Drawing.Color.Transparent;
            this.lbSignInOut.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.lbSignInOut.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbSignInOut.Location = new System.Drawing.Point(26, 2);
            this.lbSignInOut.Name = "lbSignInOut";
            this.lbSignInOut.Size = new System.Drawing.Size(174, 29);
            this.lbSignInOut.TabIndex = 30;
            this.lbSignInOut.Text = "Møde Ind / Ud";
            // 
            // panelBreakInOut
            // 
            this.panelBreakInOut.Controls.Add(this.lbBreakInOutHeadline);
            this.panelBreakInOut.Controls.Add(this.tbBreakInOut);
            this.panelBreakInOut.Controls.Add(this.lbBreakInOutTextboxLabel);
            this.panelBreakInOut.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelBreakInOut.Location = new System.Drawing.Point(571, 0);
            this.panelBreakInOut.Name = "panelBreakInOut";
            this.panelBreakInOut.Size = new System.Drawing.Size(209, 71);
            this.panelBreakInOut.TabIndex = 36;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbSignInOut);
            this.panel1.Controls.Add(this.lbName);
            this.panel1.Controls.Add(this.tbSignInOut);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(204, 71);
            this.panel1.TabIndex = 37;
            // 
            // SignInCodeEnteringForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Name = "SignInCodeEnteringForm";
            this.Text = "SignInCodeEnteringForm";
            this.Load += new System.EventHandler(this.SignInCodeEnteringForm_Load);
            this.panelInputPanel.ResumeLayout(false);
            this.panelBreakInOut.ResumeLayout(false);
            this.panelBreakInOut.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.Label lbBreakInOutTextboxLabel;
        private System.Windows.Forms.TextBox tbBreakInOut;
        private System.Windows.Forms.Label lbBreakInOutHeadline;
        private System.Windows.Forms.TextBox tbSignInOut;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label lbSignInOut;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelBreakInOut;
    }
}

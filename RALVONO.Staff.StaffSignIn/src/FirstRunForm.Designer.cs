namespace RALVONO.Staff.StaffSignIn
{
    partial class FirstRunForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirstRunForm));
            this.lbInfo = new System.Windows.Forms.Label();
            this.tbCustomerID = new System.Windows.Forms.TextBox();
            this.gbInput = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.lbInfo2 = new System.Windows.Forms.Label();
            this.gbInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbInfo
            // 
            resources.ApplyResources(this.lbInfo, "lbInfo");
            this.lbInfo.BackColor = System.Drawing.Color.Transparent;
            this.lbInfo.Name = "lbInfo";
            // 
            // tbCustomerID
            // 
            resources.ApplyResources(this.tbCustomerID, "tbCustomerID");
            this.tbCustomerID.Name = "tbCustomerID";
            // 
            // gbInput
            // 
            resources.ApplyResources(this.gbInput, "gbInput");
            this.gbInput.BackColor = System.Drawing.Color.Transparent;
            this.gbInput.Controls.Add(this.tbCustomerID);
            this.gbInput.Name = "gbInput";
            this.gbInput.TabStop = false;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // lbInfo2
            // 
            resources.ApplyResources(this.lbInfo2, "lbInfo2");
            this.lbInfo2.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.lbInfo2.Name = "lbInfo2";
            // 
            // FirstRunForm
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.OldLace;
            this.BackgroundImage = global::RALVONO.Staff.StaffSignIn.Properties.Resources.Splash;
            this.Controls.Add(this.lbInfo2);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.gbInput);
            this.Controls.Add(this.lbInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FirstRunForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            resources.ApplyResources(this, "$this");
            this.gbInput.ResumeLayout(false);
            this.gbInput.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.TextBox tbCustomerID;
        private System.Windows.Forms.GroupBox gbInput;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label lbInfo2;
    }
}

namespace RALVONO.Staff.StaffSignIn {
	partial class SplashMessageForm {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashMessageForm));
			this.lbInfoType = new System.Windows.Forms.Label();
			this.lbText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lbInfoType
			// 
			this.lbInfoType.BackColor = System.Drawing.Color.Yellow;
			resources.ApplyResources(this.lbInfoType, "lbInfoType");
			this.lbInfoType.Name = "lbInfoType";
			// 
			// lbText
			// 
			resources.ApplyResources(this.lbText, "lbText");
			this.lbText.BackColor = System.Drawing.Color.Transparent;
			this.lbText.Name = "lbText";
			// 
			// SplashMessageForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.OldLace;
			this.BackgroundImage = global::RALVONO.Staff.StaffSignIn.Properties.Resources.Splash;
			this.Controls.Add(this.lbText);
			this.Controls.Add(this.lbInfoType);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashMessageForm";
			resources.ApplyResources(this, "$this");
			this.TopMost = true;
			this.Load += new System.EventHandler(this.SplashMessageForm_Load);
			this.Click += new System.EventHandler(this.SplashMessageForm_Click);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SplashMessageForm_KeyPress);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label lbInfoType;
		private System.Windows.Forms.Label lbText;
	}
}

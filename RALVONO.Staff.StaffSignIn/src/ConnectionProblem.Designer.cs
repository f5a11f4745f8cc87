namespace RALVONO.Staff.StaffSignIn
{
    partial class ConnectionProblem
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionProblem));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.lbStatusHeader = new System.Windows.Forms.Label();
			this.lbStatus = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(395, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "SignIn har detekteret et forbindelses problem og forsøger at løse det. Vent venli" +
    "gst.";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(25, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(375, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Hvis forbindelse ikke kan blive genoprettet, vil denne klient gå i offline tilstan" +
    "d.";
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Location = new System.Drawing.Point(164, 134);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(78, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "Luk SignIn";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// lbStatusHeader
			// 
			this.lbStatusHeader.AutoSize = true;
			this.lbStatusHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbStatusHeader.Location = new System.Drawing.Point(25, 93);
			this.lbStatusHeader.Name = "lbStatusHeader";
			this.lbStatusHeader.Size = new System.Drawing.Size(51, 13);
			this.lbStatusHeader.TabIndex = 3;
			this.lbStatusHeader.Text = "Status: ";
			// 
			// lbStatus
			// 
			this.lbStatus.AutoSize = true;
			this.lbStatus.Location = new System.Drawing.Point(82, 93);
			this.lbStatus.Name = "lbStatus";
			this.lbStatus.Size = new System.Drawing.Size(45, 13);
			this.lbStatus.TabIndex = 4;
			this.lbStatus.Text = "lbStatus";
			// 
			// ConnectionProblem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(425, 169);
			this.Controls.Add(this.lbStatus);
			this.Controls.Add(this.lbStatusHeader);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ConnectionProblem";
			this.Text = "Forbindelses fejl";
			this.Load += new System.EventHandler(this.ConnectionProblem_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label lbStatusHeader;
		private System.Windows.Forms.Label lbStatus;
    }
}

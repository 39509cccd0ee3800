namespace HugeFilesEditor {
	partial class AboutForm {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.labelName = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelName
			// 
			this.labelName.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 12F, System.Drawing.FontStyle.Bold);
			this.labelName.Location = new System.Drawing.Point(12, 15);
			this.labelName.Size = new System.Drawing.Size(256, 25);
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(12, 48);
			this.labelVersion.Size = new System.Drawing.Size(256, 20);
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(193, 80);
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 0;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// AboutForm
			// 
			this.AcceptButton = this.buttonOk;
			this.ClientSize = new System.Drawing.Size(280, 115);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.Load += new System.EventHandler(this.AboutForm_Load);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Button buttonOk;
	}
}

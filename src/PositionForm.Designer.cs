namespace Apple {
	partial class PositionForm {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.labelA = new System.Windows.Forms.Label();
			this.labelB = new System.Windows.Forms.Label();
			this.labelDiameter = new System.Windows.Forms.Label();
			this.textBoxA = new System.Windows.Forms.TextBox();
			this.textBoxB = new System.Windows.Forms.TextBox();
			this.textBoxDiameter = new System.Windows.Forms.TextBox();
			this.labelError = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelA
			// 
			this.labelA.Location = new System.Drawing.Point(12, 15);
			this.labelA.Size = new System.Drawing.Size(70, 20);
			this.labelA.Text = "A (real):";
			// 
			// labelB
			// 
			this.labelB.Location = new System.Drawing.Point(12, 45);
			this.labelB.Size = new System.Drawing.Size(70, 20);
			this.labelB.Text = "B (imag.):";
			// 
			// labelDiameter
			// 
			this.labelDiameter.Location = new System.Drawing.Point(12, 75);
			this.labelDiameter.Size = new System.Drawing.Size(70, 20);
			this.labelDiameter.Text = "Diameter:";
			// 
			// textBoxA
			// 
			this.textBoxA.Location = new System.Drawing.Point(88, 12);
			this.textBoxA.Size = new System.Drawing.Size(220, 20);
			this.textBoxA.TabIndex = 0;
			// 
			// textBoxB
			// 
			this.textBoxB.Location = new System.Drawing.Point(88, 42);
			this.textBoxB.Size = new System.Drawing.Size(220, 20);
			this.textBoxB.TabIndex = 1;
			// 
			// textBoxDiameter
			// 
			this.textBoxDiameter.Location = new System.Drawing.Point(88, 72);
			this.textBoxDiameter.Size = new System.Drawing.Size(220, 20);
			this.textBoxDiameter.TabIndex = 2;
			// 
			// labelError
			// 
			this.labelError.ForeColor = System.Drawing.Color.Red;
			this.labelError.Location = new System.Drawing.Point(12, 105);
			this.labelError.Size = new System.Drawing.Size(296, 20);
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(152, 132);
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 3;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(233, 132);
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// PositionForm
			// 
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(320, 167);
			this.Controls.Add(this.labelA);
			this.Controls.Add(this.labelB);
			this.Controls.Add(this.labelDiameter);
			this.Controls.Add(this.textBoxA);
			this.Controls.Add(this.textBoxB);
			this.Controls.Add(this.textBoxDiameter);
			this.Controls.Add(this.labelError);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PositionForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set Position";
			this.Load += new System.EventHandler(this.PositionForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label labelA;
		private System.Windows.Forms.Label labelB;
		private System.Windows.Forms.Label labelDiameter;
		private System.Windows.Forms.TextBox textBoxA;
		private System.Windows.Forms.TextBox textBoxB;
		private System.Windows.Forms.TextBox textBoxDiameter;
		private System.Windows.Forms.Label labelError;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
	}
}

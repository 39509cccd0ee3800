namespace Apple {
	partial class PaletteForm {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.labelHue = new System.Windows.Forms.Label();
			this.trackBarHue = new System.Windows.Forms.TrackBar();
			this.labelHueStep = new System.Windows.Forms.Label();
			this.trackBarHueStep = new System.Windows.Forms.TrackBar();
			this.labelSaturation = new System.Windows.Forms.Label();
			this.trackBarSaturation = new System.Windows.Forms.TrackBar();
			this.labelBrightness = new System.Windows.Forms.Label();
			this.trackBarBrightness = new System.Windows.Forms.TrackBar();
			this.labelSpacing = new System.Windows.Forms.Label();
			this.trackBarSpacing = new System.Windows.Forms.TrackBar();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelHue
			// 
			this.labelHue.Location = new System.Drawing.Point(12, 16);
			this.labelHue.Size = new System.Drawing.Size(70, 20);
			this.labelHue.Text = "Hue:";
			// 
			// trackBarHue
			// 
			this.trackBarHue.Location = new System.Drawing.Point(88, 12);
			this.trackBarHue.Minimum = 0;
			this.trackBarHue.Maximum = 100;
			this.trackBarHue.Size = new System.Drawing.Size(220, 45);
			this.trackBarHue.TabIndex = 0;
			this.trackBarHue.TickFrequency = 5;
			this.trackBarHue.Value = 0;
			this.trackBarHue.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
			// 
			// labelHueStep
			// 
			this.labelHueStep.Location = new System.Drawing.Point(12, 61);
			this.labelHueStep.Size = new System.Drawing.Size(70, 20);
			this.labelHueStep.Text = "Hue Step:";
			// 
			// trackBarHueStep
			// 
			this.trackBarHueStep.Location = new System.Drawing.Point(88, 57);
			this.trackBarHueStep.Minimum = 0;
			this.trackBarHueStep.Maximum = 100;
			this.trackBarHueStep.Size = new System.Drawing.Size(220, 45);
			this.trackBarHueStep.TabIndex = 1;
			this.trackBarHueStep.TickFrequency = 5;
			this.trackBarHueStep.Value = 15;
			this.trackBarHueStep.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
			// 
			// labelSaturation
			// 
			this.labelSaturation.Location = new System.Drawing.Point(12, 106);
			this.labelSaturation.Size = new System.Drawing.Size(70, 20);
			this.labelSaturation.Text = "Saturation:";
			// 
			// trackBarSaturation
			// 
			this.trackBarSaturation.Location = new System.Drawing.Point(88, 102);
			this.trackBarSaturation.Minimum = 0;
			this.trackBarSaturation.Maximum = 100;
			this.trackBarSaturation.Size = new System.Drawing.Size(220, 45);
			this.trackBarSaturation.TabIndex = 2;
			this.trackBarSaturation.TickFrequency = 5;
			this.trackBarSaturation.Value = 100;
			this.trackBarSaturation.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
			// 
			// labelBrightness
			// 
			this.labelBrightness.Location = new System.Drawing.Point(12, 151);
			this.labelBrightness.Size = new System.Drawing.Size(70, 20);
			this.labelBrightness.Text = "Brightness:";
			// 
			// trackBarBrightness
			// 
			this.trackBarBrightness.Location = new System.Drawing.Point(88, 147);
			this.trackBarBrightness.Minimum = 0;
			this.trackBarBrightness.Maximum = 100;
			this.trackBarBrightness.Size = new System.Drawing.Size(220, 45);
			this.trackBarBrightness.TabIndex = 3;
			this.trackBarBrightness.TickFrequency = 5;
			this.trackBarBrightness.Value = 50;
			this.trackBarBrightness.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
			// 
			// labelSpacing
			// 
			this.labelSpacing.Location = new System.Drawing.Point(12, 196);
			this.labelSpacing.Size = new System.Drawing.Size(70, 20);
			this.labelSpacing.Text = "Spacing:";
			// 
			// trackBarSpacing
			// 
			this.trackBarSpacing.Location = new System.Drawing.Point(88, 192);
			this.trackBarSpacing.Minimum = 15;
			this.trackBarSpacing.Maximum = 40;
			this.trackBarSpacing.Size = new System.Drawing.Size(220, 45);
			this.trackBarSpacing.TabIndex = 4;
			this.trackBarSpacing.TickFrequency = 5;
			this.trackBarSpacing.Value = 20;
			this.trackBarSpacing.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(152, 237);
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 5;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(233, 237);
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// PaletteForm
			// 
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(320, 272);
			this.Controls.Add(this.labelHue);
			this.Controls.Add(this.trackBarHue);
			this.Controls.Add(this.labelHueStep);
			this.Controls.Add(this.trackBarHueStep);
			this.Controls.Add(this.labelSaturation);
			this.Controls.Add(this.trackBarSaturation);
			this.Controls.Add(this.labelBrightness);
			this.Controls.Add(this.trackBarBrightness);
			this.Controls.Add(this.labelSpacing);
			this.Controls.Add(this.trackBarSpacing);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "PaletteForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Generate Palette";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label labelHue;
		private System.Windows.Forms.TrackBar trackBarHue;
		private System.Windows.Forms.Label labelHueStep;
		private System.Windows.Forms.TrackBar trackBarHueStep;
		private System.Windows.Forms.Label labelSaturation;
		private System.Windows.Forms.TrackBar trackBarSaturation;
		private System.Windows.Forms.Label labelBrightness;
		private System.Windows.Forms.TrackBar trackBarBrightness;
		private System.Windows.Forms.Label labelSpacing;
		private System.Windows.Forms.TrackBar trackBarSpacing;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
	}
}

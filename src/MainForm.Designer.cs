namespace Apple {
	partial class MainForm {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.paletteControl1 = new PaletteControl();
			this.viewControl1 = new ViewControl();
			this.SuspendLayout();
			// 
			// paletteControl1
			// 
			this.paletteControl1.BackColor = System.Drawing.Color.Black;
			this.paletteControl1.Dock = System.Windows.Forms.DockStyle.Left;
			this.paletteControl1.Location = new System.Drawing.Point(0, 0);
			this.paletteControl1.Name = "paletteControl1";
			this.paletteControl1.Palette = null;
			this.paletteControl1.Size = new System.Drawing.Size(58, 632);
			this.paletteControl1.TabIndex = 3;
			// 
			// viewControl1
			// 
			this.viewControl1.BackColor = System.Drawing.Color.Black;
			this.viewControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewControl1.Location = new System.Drawing.Point(58, 0);
			this.viewControl1.Name = "viewControl1";
			this.viewControl1.Palette = null;
			this.viewControl1.Size = new System.Drawing.Size(859, 632);
			this.viewControl1.TabIndex = 2;
			this.viewControl1.Load += new System.EventHandler(this.viewControl1_Load);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(917, 632);
			this.Controls.Add(this.viewControl1);
			this.Controls.Add(this.paletteControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.Text = "Telbera AppleMan";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.ResumeLayout(false);
		}

		private PaletteControl paletteControl1;
		private ViewControl viewControl1;
	}
}

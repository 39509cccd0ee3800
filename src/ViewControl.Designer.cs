namespace Apple {
	partial class ViewControl {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// ViewControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.Name = "ViewControl";
			this.Size = new System.Drawing.Size(400, 300);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ViewControl_Paint);
			this.Resize += new System.EventHandler(this.ViewControl_Resize);
			this.ResumeLayout(false);
		}
	}
}

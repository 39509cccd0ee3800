using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Apple {
	/// <summary>
	/// Builds a palette from a few settings; every change is announced by PaletteChanged so the
	/// caller can show it while the dialog is open.
	/// </summary>
	public partial class PaletteForm : Form {
		public event EventHandler<EventArgs> PaletteChanged;

		public Config PaletteConfig;

		public bool OkPressed;

		private int _maxVal;

		public PaletteForm() {
			InitializeComponent();
		}

		public void Start(int maxVal) {
			OkPressed = false;
			_maxVal = maxVal;
			Generate();
		}

		/// <summary>
		/// Black at 0 and at MaxVal; between them stops from 8 on, each Spacing times the last, with
		/// the hue moving on by Hue Step from stop to stop.
		/// </summary>
		private void Generate() {
			Config config = new Config();
			config.MaxVal = _maxVal;
			config.Palette = new List<PaletteItem>();
			config.Palette.Add(new PaletteItem(0, 0, 0, 0));

			float hue = trackBarHue.Value / 100f;
			// The spacing is at least 1.5, so the whole stop values always grow.
			for (double value = 8; value < _maxVal; value *= trackBarSpacing.Value / 10.0) {
				Color color = HSBToRGB.HSBToRGBConversion(hue, trackBarSaturation.Value / 100f, trackBarBrightness.Value / 100f);
				config.Palette.Add(new PaletteItem((int)value, color.R, color.G, color.B));
				hue = (hue + trackBarHueStep.Value / 100f) % 1f;
			}

			config.Palette.Add(new PaletteItem(_maxVal, 0, 0, 0));
			PaletteConfig = config;
		}

		private void trackBar_ValueChanged(object sender, EventArgs e) {
			Generate();
			if (PaletteChanged != null) {
				PaletteChanged(this, new EventArgs());
			}
		}

		private void buttonOk_Click(object sender, EventArgs e) {
			OkPressed = true;
			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e) {
			Close();
		}
	}
}

using System;
using System.Drawing;

namespace Apple {
	/// <summary>
	/// One palette stop: an iteration count and the colour shown there.
	/// </summary>
	public class PaletteItem {
		public int Value {
			get;
			set;
		}

		public int R {
			get;
			set;
		}

		public int G {
			get;
			set;
		}

		public int B {
			get;
			set;
		}

		/// <summary>
		/// Needed by DataContractSerializer when a Config is loaded.
		/// </summary>
		public PaletteItem() {
		}

		public PaletteItem(int value, int r, int g, int b) {
			Value = value;
			R = r;
			G = g;
			B = b;
		}

		public Color GetColor() {
			return Color.FromArgb(R, G, B);
		}

		public void SetColor(Color color) {
			R = color.R;
			G = color.G;
			B = color.B;
		}
	}
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Apple {
	/// <summary>
	/// Shows the set: computes a View of its own size in the background and paints it with Palette.
	/// </summary>
	public partial class ViewControl : UserControl {
		public List<PaletteItem> Palette;
		public double A;
		public double B;
		public double Diameter;
		public double Threshold;
		public int Max;

		public bool ShowData;

		/// <summary>
		/// Thread count of the calculation when above 0.
		/// </summary>
		public int ForceThreads;

		/// <summary>
		/// Pixels per computed point when above 0.
		/// </summary>
		public int ForceResolution;

		/// <summary>
		/// The newest view asked for, and the newest one whose counts are all done.
		/// </summary>
		private View _view;
		private View _shown;

		private object sync = new object();

		public ViewControl() {
			InitializeComponent();

			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public void SetView(double a, double b, double diameter, double threshold, int max) {
			A = a;
			B = b;
			Diameter = diameter;
			Threshold = threshold;
			Max = max;
			Recalculate();
		}

		public void ZoomIn() {
			Diameter /= 2;
			Recalculate();
		}

		public void ZoomOut() {
			Diameter *= 2;
			Recalculate();
		}

		/// <summary>
		/// Computes a new view off the UI thread; one still running is cancelled, so the newest
		/// view is the one shown.
		/// </summary>
		public void Recalculate() {
			if (Width < 1 || Height < 1) {
				return;
			}
			View view = new View(Width, Height, A, B, Diameter, Threshold, Max);
			view.Zoom = ForceResolution > 0 ? ForceResolution : 1;
			view.Threads = ForceThreads;
			lock (sync) {
				if (_view != null) {
					_view.Cancel = true;
				}
				_view = view;
			}
			Thread thread = new Thread(() => {
				view.CalculateAll(true);
				lock (sync) {
					if (view != _view) {
						return;
					}
					_shown = view;
				}
				if (IsHandleCreated) {
					BeginInvoke(new MethodInvoker(Invalidate));
				}
			});
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Black where Palette is null, where a count lies outside every segment and where it
		/// reached Max; each point fills a Zoom x Zoom block.
		/// </summary>
		public void PaintToGraphics(Graphics g, View view) {
			uint[] colors = new uint[view.Max + 1];
			for (int i = 0; i < view.Max; i++) {
				colors[i] = Palette == null ? 0xFF000000u : PaletteColor(Palette, i);
			}
			colors[view.Max] = 0xFF000000u;
			using (DirectBitmap bitmap = new DirectBitmap(view.Width, view.Height)) {
				for (int y = 0; y < view.Height; y++) {
					int row = y / view.Zoom * view.Columns;
					for (int x = 0; x < view.Width; x++) {
						bitmap.Bits[x + y * view.Width] = colors[view.Data[row + x / view.Zoom]];
					}
				}
				g.DrawImage(bitmap.Bitmap, 0, 0);
			}
		}

		/// <summary>
		/// Colour of one count, linear between the two stops around it, as 0xAARRGGBB.
		/// </summary>
		public static uint PaletteColor(List<PaletteItem> palette, int val) {
			// Expects stops in ascending Value order. Values outside every segment stay black, and
			// the last stop's value is exclusive.
			for (int i = 0; i < palette.Count - 1; i++) {
				if (val >= palette[i].Value && val < palette[i + 1].Value) {
					uint range = (uint)(palette[i + 1].Value - palette[i].Value);
					int pos = val - palette[i].Value;
					// The product is taken in long so wide value spans cannot overflow int. E.g.
					// stops at 100 and 300 with R from 0 to 200: val 150 gives pos 50 and R 50.
					uint r = (uint)(palette[i].R + (palette[i + 1].R - palette[i].R) * (long)pos / range);
					uint g = (uint)(palette[i].G + (palette[i + 1].G - palette[i].G) * (long)pos / range);
					uint b = (uint)(palette[i].B + (palette[i + 1].B - palette[i].B) * (long)pos / range);
					return b + (g << 8) + (r << 16) + 0xFF000000u;
				}
			}
			return 0xFF000000u;
		}

		private void ViewControl_Paint(object sender, PaintEventArgs e) {
			View view = _shown;
			if (view == null) {
				return;
			}
			PaintToGraphics(e.Graphics, view);
			if (ShowData) {
				string text = string.Format("A: {0:R}\nB: {1:R}\nDiameter: {2:R}\nMax: {3}", view.A, view.B, view.Diameter, view.Max);
				using (Font font = new Font("Consolas", 9f)) {
					e.Graphics.DrawString(text, font, Brushes.White, 4, 4);
				}
			}
		}

		private void ViewControl_Resize(object sender, EventArgs e) {
			Recalculate();
		}
	}
}

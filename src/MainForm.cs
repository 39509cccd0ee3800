/*
 * Main window that links the palette control to the view control. On load it builds the view's
 * context menu, reads command-line options and applies either the default Config or one loaded
 * from a file. Menu actions produce Configs (default, vivid, random, loaded or generated). These
 * are pushed through ApplyConfig to replace everything, or through ApplyPalette to change only the
 * colours. GetConfig snapshots the controls for saving, repositioning and picture export. Wheel
 * input is accumulated into zoom steps, and palette control events either redraw or recompute the
 * view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Apple {
	public partial class MainForm : Form {
		/// <summary>
		/// MaxVal is the top of the palette's value scale, and every built-in palette ends with a
		/// black stop exactly here.
		/// </summary>
		private const int defaultMaxVal = 32768;
		/// <summary>
		/// This Max goes to the palette control and is passed as the last argument of SetView.
		/// </summary>
		private const int defaultMax = 300;

		/// <summary>
		/// MinValue guarantees that the first wheel event starts a fresh accumulation.
		/// </summary>
		private DateTime _lastScroll = DateTime.MinValue;

		/// <summary>
		/// Sums wheel deltas from events arriving within 200 ms of each other; 120 counts as one
		/// notch.
		/// </summary>
		int _mouseWheelDelta;
		/// <summary>
		/// Created on first use and then reused, so its PaletteChanged handler is attached only
		/// once.
		/// </summary>
		PaletteForm _paletteForm;

		/// <summary>
		/// The palette control receives the palette, Max and MaxVal. The view receives the palette
		/// and, through SetView, the position, Threshold and Max. Only the palette control is
		/// refreshed explicitly here.
		/// </summary>
		void ApplyConfig(Config config) {
			paletteControl1.Palette = config.Palette;
			paletteControl1.Max = config.Max;
			paletteControl1.MaxVal = config.MaxVal;
			viewControl1.Palette = config.Palette;
			viewControl1.SetView(config.A, config.B, config.Diameter, config.Threshold, config.Max);
			paletteControl1.Refresh();
		}

		/// <summary>
		/// Version is left at 0 in this snapshot; SaveConfig stamps it before writing.
		/// </summary>
		Config GetConfig() {
			return new Config() { Palette = paletteControl1.Palette, Max = paletteControl1.Max, MaxVal = paletteControl1.MaxVal, A = viewControl1.A, B = viewControl1.B, Diameter = viewControl1.Diameter, Threshold = viewControl1.Threshold };
		}

		/// <summary>
		/// Builds a palette of random colours: black at 0, one random colour at 16, random colours
		/// at growing steps, and black at MaxVal.
		/// </summary>
		Config GetRandomConfig() {
			Random random = new Random();
			Config config = new Config();

			config.Max = defaultMax;
			config.MaxVal = defaultMaxVal;
			config.Palette = new List<PaletteItem>();
			config.Palette.Add(new PaletteItem(0, 0, 0, 0));

			Color initialColor = HSBToRGB.HSBToRGBConversion((float)random.NextDouble(), (float)random.NextDouble(), (float)random.NextDouble());
			config.Palette.Add(new PaletteItem(16, initialColor.R, initialColor.G, initialColor.B));

			int step = 32;
			// The loop stops at two thirds of MaxVal, which is 21845 for 32768. Each step grows by
			// a quarter plus a random amount below half. For example, 32 becomes a value from 40
			// to 55.
			while (step < config.MaxVal * 2 / 3) {
				Color color = HSBToRGB.HSBToRGBConversion((float)random.NextDouble(), (float)random.NextDouble(), (float)random.NextDouble());
				config.Palette.Add(new PaletteItem(step, color.R, color.G, color.B));
				step += step / 4 + random.Next(step / 2);
			}

			// Closes the palette with black at MaxVal, the same way the fixed palettes end.
			config.Palette.Add(new PaletteItem(defaultMaxVal, 0, 0, 0));

			// All three builders use the same start position: centre -0.5+0i, diameter 6,
			// threshold 4.
			config.A = -0.5;
			config.B = 0;
			config.Diameter = 6;
			config.Threshold = 4;

			return config;
		}

		/// <summary>
		/// Stops are listed in ascending Value, each pairing a Value with an RGB colour, running
		/// from black at 0 to black at MaxVal.
		/// </summary>
		Config GetDefaultConfig() {
			Config config = new Config();

			config.Palette = new List<PaletteItem>();
			config.Palette.Add(new PaletteItem(0, 0, 0, 0));
			config.Palette.Add(new PaletteItem(8, 0, 0, 100));
			config.Palette.Add(new PaletteItem(18, 0, 0, 255));
			config.Palette.Add(new PaletteItem(45, 220, 0, 0));
			config.Palette.Add(new PaletteItem(100, 220, 220, 0));
			config.Palette.Add(new PaletteItem(200, 255, 255, 255));
			config.Palette.Add(new PaletteItem(400, 142, 92, 245));
			config.Palette.Add(new PaletteItem(800, 105, 10, 150));
			config.Palette.Add(new PaletteItem(1600, 84, 1, 60));
			config.Palette.Add(new PaletteItem(3200, 10, 10, 10));
			config.Palette.Add(new PaletteItem(6400, 60, 60, 60));
			config.Palette.Add(new PaletteItem(12800, 160, 160, 160));
			config.Palette.Add(new PaletteItem(defaultMaxVal, 0, 0, 0));
			config.Max = defaultMax;
			config.MaxVal = defaultMaxVal;

			config.A = -0.5;
			config.B = 0;
			config.Diameter = 6;
			config.Threshold = 4;

			return config;
		}

		/// <summary>
		/// Coloured stops alternate with black ones, and each Value is about 1.5 to 1.7 times the
		/// one before once past 30.
		/// </summary>
		Config GetHiresConfig() {
			Config config = new Config();

			config.Palette = new List<PaletteItem>();
			config.Palette.Add(new PaletteItem(0, 0, 0, 0));
			config.Palette.Add(new PaletteItem(10, 0, 0, 180));
			config.Palette.Add(new PaletteItem(30, 100, 130, 255));
			config.Palette.Add(new PaletteItem(60, 0, 0, 0));
			config.Palette.Add(new PaletteItem(100, 255, 50, 50));
			config.Palette.Add(new PaletteItem(160, 0, 0, 0));
			config.Palette.Add(new PaletteItem(250, 255, 150, 50));
			config.Palette.Add(new PaletteItem(380, 0, 0, 0));
			config.Palette.Add(new PaletteItem(600, 255, 200, 0));
			config.Palette.Add(new PaletteItem(900, 0, 0, 0));
			config.Palette.Add(new PaletteItem(1400, 230, 230, 230));
			config.Palette.Add(new PaletteItem(2200, 0, 0, 0));
			config.Palette.Add(new PaletteItem(3300, 255, 200, 255));
			config.Palette.Add(new PaletteItem(5000, 0, 0, 0));
			config.Palette.Add(new PaletteItem(7500, 200, 140, 255));
			config.Palette.Add(new PaletteItem(12000, 0, 0, 0));
			config.Palette.Add(new PaletteItem(19000, 140, 100, 210));
			config.Palette.Add(new PaletteItem(defaultMaxVal, 0, 0, 0));
			config.Max = defaultMax;
			config.MaxVal = defaultMaxVal;

			config.A = -0.5;
			config.B = 0;
			config.Diameter = 6;
			config.Threshold = 4;

			return config;
		}

		/// <summary>
		/// Writes Version 2 onto the caller's object before serializing. FileMode.Create overwrites
		/// an existing file.
		/// </summary>
		void SaveConfig(Config config, string filename) {
			config.Version = 2;
			using (FileStream f = new FileStream(filename, FileMode.Create)) {
				DataContractSerializer s = new DataContractSerializer(typeof(Config));
				s.WriteObject(f, config);
			}
		}

		/// <summary>
		/// Exceptions from opening or deserializing pass to the caller, and every caller shown
		/// reports them in a message box.
		/// </summary>
		Config LoadConfig(string filename) {
			Config config;
			using (FileStream f = new FileStream(filename, FileMode.Open)) {
				DataContractSerializer s = new DataContractSerializer(typeof(Config));
				config = (Config)s.ReadObject(f);
				// Version 0 files have each palette component integer-divided by 256, for example
				// 51200 becomes 200. Files of any other version are used exactly as read.
				if (config.Version == 0) {
					foreach (PaletteItem item in config.Palette) {
						item.R /= 256;
						item.G /= 256;
						item.B /= 256;
					}
				}
			}
			return config;
		}

		public MainForm() {
			InitializeComponent();
			// Disables WinForms' cross-thread access check, so other threads can touch these
			// controls without an exception.
			Control.CheckForIllegalCrossThreadCalls = false;
			MouseWheel += new MouseEventHandler(MainForm_MouseWheel);
		}

		void MainForm_MouseWheel(object sender, MouseEventArgs e) {
			// If more than 200 ms have passed since the last event, the partial delta is
			// discarded. For example, two deltas of 60 that arrive 100 ms apart add up to 120 and
			// zoom once; the same two arriving 300 ms apart never do.
			if (DateTime.Now - _lastScroll > new TimeSpan(0, 0, 0, 0, 200)) {
				_mouseWheelDelta = 0;
			}
			_lastScroll = DateTime.Now;
			_mouseWheelDelta += e.Delta;

			// The sum is reset after each zoom, so one burst zooms at most one step and any
			// surplus over 120 is dropped.
			if (_mouseWheelDelta >= 120) {
				_mouseWheelDelta = 0;
				viewControl1.ZoomIn();
			} else if (_mouseWheelDelta <= -120) {
				_mouseWheelDelta = 0;
				viewControl1.ZoomOut();
			}
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
			Application.Exit();
		}

		private void testRunToolStripMenuItem_Click(object sender, EventArgs e) {
			viewControl1.SetView(-0.5, 0, 6, 4, 2000);
		}

		private void viewControl1_Load(object sender, EventArgs e) {
		}

		/// <summary>
		/// The context menu and the palette event handlers are set up before any Config is applied.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e) {
			viewControl1.ContextMenu = new ContextMenu();
			viewControl1.ContextMenu.MenuItems.Add("Set Position...", new EventHandler(ContextMenuInfo_Click));
			viewControl1.ContextMenu.MenuItems.Add("-");
			viewControl1.ContextMenu.MenuItems.Add("Load...", new EventHandler(ContextMenuLoad_Click));
			viewControl1.ContextMenu.MenuItems.Add("Save...", new EventHandler(ContextMenuSave_Click));
			viewControl1.ContextMenu.MenuItems.Add("Save Picture...", new EventHandler(ContextMenuSavePicture_Click));
			viewControl1.ContextMenu.MenuItems.Add("-");
			viewControl1.ContextMenu.MenuItems.Add("Default Palette", new EventHandler(ContextMenuResetPalette_Click));
			viewControl1.ContextMenu.MenuItems.Add("Vivid Palette", new EventHandler(ContextMenuHiresPalette_Click));
			viewControl1.ContextMenu.MenuItems.Add("Random Chroma", new EventHandler(ContextMenuRandomizePalette_Click));
			viewControl1.ContextMenu.MenuItems.Add("Random Palette", new EventHandler(ContextMenuRandomPalette_Click));
			viewControl1.ContextMenu.MenuItems.Add("-");
			viewControl1.ContextMenu.MenuItems.Add("Generate Palette...", new EventHandler(ContextMenuGeneratePalette_Click));
			viewControl1.ContextMenu.MenuItems.Add("Load Palette...", new EventHandler(ContextMenuLoadPalette_Click));
			viewControl1.ContextMenu.MenuItems.Add("-");
			viewControl1.ContextMenu.MenuItems.Add("Reset All", new EventHandler(ContextMenuReset_Click));
			viewControl1.ContextMenu.MenuItems.Add("Reset Position", new EventHandler(ContextMenuResetPos_Click));
			viewControl1.ContextMenu.MenuItems.Add("-");
			viewControl1.ContextMenu.MenuItems.Add("About...", new EventHandler(ContextMenuAbout_Click));

			paletteControl1.PaletteChanged += new EventHandler<EventArgs>(PaletteControl1_PaletteChanged);
			paletteControl1.MaxChanged += new EventHandler<EventArgs>(PaletteControl1_MaxChanged);

			Config config = GetDefaultConfig();

			// Index 0 is the program path and is skipped. "-d" turns on ShowData. "-t:N" and
			// "-r:N" set ForceThreads and ForceResolution, but only when N parses as an int. Other
			// dash options are ignored. Any argument without a dash is taken as the file name, and
			// the last one wins.
			String[] args = Environment.GetCommandLineArgs();
			String filename = null;
			if (args.Length > 1) {
				for (int i = 1; i < args.Length; ++i) {
					if (args[i].StartsWith("-")) {
						if (args[i] == "-d") {
							viewControl1.ShowData = true;
						} else if (args[i].StartsWith("-t:")) {
							int n;
							if (int.TryParse(args[i].Substring(3), out n)) {
								viewControl1.ForceThreads = n;
							}
						} else if (args[i].StartsWith("-r:")) {
							int n;
							if (int.TryParse(args[i].Substring(3), out n)) {
								viewControl1.ForceResolution = n;
							}
						}
					} else {
						filename = args[i];
					}
				}
			}
			// A missing file is ignored and the default config stays, as it does after a file
			// that cannot be read.
			if (filename != null && File.Exists(filename)) {
				try {
					config = LoadConfig(filename);
				} catch (Exception ex) {
					MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

			// Applies whichever Config remains: the default, or the loaded one if loading
			// succeeded.
			ApplyConfig(config);
		}

		/// <summary>
		/// The dialog edits only A, B and Diameter; Threshold and Max are carried over from the
		/// current state. Nothing changes unless the form reports Ok.
		/// </summary>
		private void ContextMenuInfo_Click(object sender, EventArgs e) {
			Config config = GetConfig();
			PositionForm form = new PositionForm();
			form.A = config.A;
			form.B = config.B;
			form.Diameter = config.Diameter;
			form.ShowDialog(this);
			if (form.Ok) {
				viewControl1.SetView(form.A, form.B, form.Diameter, config.Threshold, config.Max);
			}
		}

		private void ContextMenuLoad_Click(object sender, EventArgs e) {
			try {
				OpenFileDialog dialog = new OpenFileDialog();
				dialog.Filter = "AppleMan files (*.apl)|*.apl|AllFiles (*.*)|*.*";
				if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
					// If loading throws, ApplyConfig is skipped and the current state stays as it
					// was.
					Config config = LoadConfig(dialog.FileName);
					ApplyConfig(config);
				}
			} catch (Exception ex) {
				MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ContextMenuSave_Click(object sender, EventArgs e) {
			try {
				SaveFileDialog dialog = new SaveFileDialog();
				dialog.Filter = "AppleMan files (*.apl)|*.apl|AllFiles (*.*)|*.*";
				dialog.FilterIndex = 1;
				if (dialog.ShowDialog() == DialogResult.OK) {
					Config config = GetConfig();
					SaveConfig(config, dialog.FileName);
				}
			} catch (Exception ex) {
				MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}


		/// <summary>
		/// Renders into a separate View sized by the chosen filter entry, so the on-screen view is
		/// left alone. FilterIndex is 1-based, and index 2 (HD) is preselected.
		/// </summary>
		private void ContextMenuSavePicture_Click(object sender, EventArgs e) {
			try {
				bool downscale = false;
				SaveFileDialog dialog = new SaveFileDialog();
				dialog.Filter = "VGA 1024x768 (*.png)|*.png|HD 1920x1080 (*.png)|*.png|HD Super 1920x1080 (*.png)|*.png|QHD 2560x1440 (*.png)|*.png|4K 3840×2160 (*.png)|*.png|A4 300dpi (*.png)|*.png|A3 300dpi (*.png)|*.png";
				dialog.FilterIndex = 2;
				if (dialog.ShowDialog() == DialogResult.OK) {
					int width, height;
					switch (dialog.FilterIndex) {
						
						case 1:
							width = 1024;
							height = 768;
							break;
						case 2:
							width = 1920;
							height = 1080;
							break;

						// Renders at 4K and downscales by half for smoothing.
						case 3:
							width = 3840;
							height = 2160;
							downscale = true;
							break;

						case 4:
							width = 2560;
							height = 1440;
							break;

						case 5:
							width = 3840;
							height = 2160;
							break;

						case 6:
							width = 3508;
							height = 2480;
							break;

						case 7:
							width = 4960;
							height = 3508;
							break;
						// Any unexpected index falls back to 1920x1080.
						default:
							width = 1920;
							height = 1080;
							break;
					}
					Config config = GetConfig();
					View view = new View(width, height, config.A, config.B, config.Diameter, config.Threshold, config.Max);
					view.Zoom = 1;

					Cursor.Current = Cursors.WaitCursor;

					view.CalculateAll(true);

					// The bitmap is cleared to black before the view paints into it.
					Bitmap bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					Graphics g = Graphics.FromImage(bitmap);
					g.Clear(Color.Black);

					viewControl1.PaintToGraphics(g, view);
					g.Dispose();

					if (downscale) {
						Bitmap bm = new Bitmap(width / 2, height / 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
						Graphics gbm = Graphics.FromImage(bm);
						gbm.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
						// The source is drawn 8 px past each side horizontally and 4 px
						// vertically. This stretches the half-size result by under 1% and crops
						// its edges.
						gbm.DrawImage(bitmap, -8, -4, width / 2 + 16, height / 2 + 8 );
						gbm.Dispose();
						bitmap.Dispose();
						bitmap = bm;
					}

					bitmap.Save(dialog.FileName, ImageFormat.Png);
					bitmap.Dispose();

					Cursor.Current = Cursors.Default;
				}
			} catch (Exception ex) {
				// Restores the cursor here too, so a failed export does not leave the wait cursor
				// showing.
				Cursor.Current = Cursors.Default;
				MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}


		private void ContextMenuReset_Click(object sender, EventArgs e) {
			Config config = GetDefaultConfig();
			ApplyConfig(config);
		}

		/// <summary>
		/// Replaces only the colours and MaxVal, keeping the position. If the current Max is above
		/// the new MaxVal, Max drops to MaxVal - 2000 (30768 with the defaults) in both controls
		/// and the view is recalculated. Otherwise the view is only repainted.
		/// </summary>
		private void ApplyPalette(Config config) {
			bool recalculate = false;
			if (paletteControl1.Max > config.MaxVal) {
				paletteControl1.Max = config.MaxVal - 2000;
				viewControl1.Max = config.MaxVal - 2000;
				recalculate = true;
			}
			paletteControl1.Palette = config.Palette;
			paletteControl1.MaxVal = config.MaxVal;
			viewControl1.Palette = config.Palette;
			paletteControl1.Refresh();

			if (recalculate) {
				viewControl1.Recalculate();
			} else {
				viewControl1.Refresh();
			}
		}

		private void ContextMenuResetPalette_Click(object sender, EventArgs e) {
			Config config = GetDefaultConfig();

			ApplyPalette(config);
		}

		private void ContextMenuHiresPalette_Click(object sender, EventArgs e) {
			Config config = GetHiresConfig();

			ApplyPalette(config);
		}

		/// <summary>
		/// Edits the current palette items in place. Each stop keeps its Value and gets a random
		/// hue and saturation. Color.GetBrightness returns (max+min)/2 of the channels, which is
		/// the lightness the converter takes, so each stop keeps roughly its lightness.
		/// </summary>
		private void ContextMenuRandomizePalette_Click(object sender, EventArgs e) {
			Random r = new Random();
			foreach (PaletteItem item in paletteControl1.Palette) {
				Color color = item.GetColor();
				color = HSBToRGB.HSBToRGBConversion((float)r.NextDouble(), (float)r.NextDouble(), color.GetBrightness());
				item.R = color.R;
				item.G = color.G;
				item.B = color.B;
			}
			viewControl1.Palette = paletteControl1.Palette;
			viewControl1.Refresh();
			paletteControl1.Refresh();
		}

		private void ContextMenuRandomPalette_Click(object sender, EventArgs e) {
			Config config = GetRandomConfig();

			ApplyPalette(config);
		}

		private void ContextMenuGeneratePalette_Click(object sender, EventArgs e) {
			if (_paletteForm == null) {
				_paletteForm = new PaletteForm();
				_paletteForm.PaletteChanged += new EventHandler<EventArgs>(_paletteForm_PaletteChanged);
			}
			
			// Places the dialog near the top-right corner of the main window.
			_paletteForm.Left = Left + Width - _paletteForm.Width - 30;
			_paletteForm.Top = Top + 40;
			// Taken as a separate copy before the dialog opens, so it can restore the previous
			// palette even if items change meanwhile.
			Config config = GetConfig().Copy();
			_paletteForm.Start(config.MaxVal);
			_paletteForm.ShowDialog(this);
			// While the dialog is open, PaletteChanged applies each generated palette. If the
			// dialog closes without OK, the saved copy is reapplied.
			if (!_paletteForm.OkPressed) {
				ApplyPalette(config);
			}
		}

		void _paletteForm_PaletteChanged(object sender, EventArgs e) {
			ApplyPalette(_paletteForm.PaletteConfig);
		}

		/// <summary>
		/// Uses only the palette and MaxVal from the file; position, Threshold and the current Max
		/// stay as they are.
		/// </summary>
		private void ContextMenuLoadPalette_Click(object sender, EventArgs e) {
			try {
				OpenFileDialog dialog = new OpenFileDialog();
				dialog.Filter = "AppleMan files (*.apl)|*.apl|AllFiles (*.*)|*.*";
				if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
					Config config = LoadConfig(dialog.FileName);

					ApplyPalette(config);
				}
			} catch (Exception ex) {
				MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Restores the default centre and diameter while keeping the current Threshold and Max.
		/// </summary>
		private void ContextMenuResetPos_Click(object sender, EventArgs e) {
			Config config = GetDefaultConfig();
			viewControl1.SetView(config.A, config.B, config.Diameter, viewControl1.Threshold, viewControl1.Max);
		}

		private void ContextMenuAbout_Click(object sender, EventArgs e) {
			HugeFilesEditor.AboutForm form = new HugeFilesEditor.AboutForm();
			form.ShowDialog(this);
		}

		/// <summary>
		/// A change to Max needs a full recalculation, while a palette change only needs a repaint.
		/// </summary>
		void PaletteControl1_MaxChanged(object sender, EventArgs e) {
			viewControl1.Max = paletteControl1.Max;
			viewControl1.Recalculate();
		}

		void PaletteControl1_PaletteChanged(object sender, EventArgs e) {
			viewControl1.Palette = paletteControl1.Palette;
			viewControl1.Refresh();
		}
	}
}

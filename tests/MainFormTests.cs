/*
 * Exercises MainForm's private config saving and loading and its context menu and palette bar
 * wiring. Each test works on a form that is never shown, calling private methods and reading
 * fields by name through Private, and compares stops as text through Stop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;

namespace Apple.Tests {
	public class MainFormTests {
		[Fact]
		public void SaveThenLoadGivesBackPaletteLimitsAndPosition() {
			using (MainForm form = new MainForm()) {
				// Starts from the form's own hi-res config, so the saved file also carries its
				// palette and MaxVal.
				Config config = (Config)Private.Call(form, "GetHiresConfig");
				config.Max = 1234;
				config.A = -0.743643887037151;
				config.B = 0.131825904205330;
				config.Diameter = 1e-9;
				config.Threshold = 5;
				string file = Path.GetTempFileName();
				Private.Call(form, "SaveConfig", config, file);
				Config loaded = (Config)Private.Call(form, "LoadConfig", file);
				File.Delete(file);

				// Only Max and the position were set; the hi-res config is expected to bring
				// MaxVal 32768. The doubles are compared exactly, so the save must not round them.
				Assert.Equal(new object[] { 1234, 32768, config.A, config.B, 1e-9, 5.0 }, new object[] { loaded.Max, loaded.MaxVal, loaded.A, loaded.B, loaded.Diameter, loaded.Threshold });
				Assert.Equal(config.Palette.Select(Stop), loaded.Palette.Select(Stop));
			}
		}

		[Fact]
		public void LoadingAVersion0FileDividesItsColoursBy256() {
			// One stop whose channels are 255, 128 and 1 times 256.
			Config old = new Config() { Version = 0, Palette = new List<PaletteItem>() { new PaletteItem(10, 255 * 256, 128 * 256, 256) } };
			string file = Path.GetTempFileName();
			using (FileStream f = new FileStream(file, FileMode.Create)) {
				// Written with the serializer directly instead of SaveConfig, so the file keeps
				// Version 0.
				new DataContractSerializer(typeof(Config)).WriteObject(f, old);
			}
			using (MainForm form = new MainForm()) {
				Config loaded = (Config)Private.Call(form, "LoadConfig", file);
				File.Delete(file);

				// Each channel divided by 256: 65280 to 255, 32768 to 128, 256 to 1.
				Assert.Equal("10 255 128 1", Stop(loaded.Palette[0]));
			}
		}

		[Fact]
		public void RandomPaletteEntryPutsARandomPaletteOnThePaletteBar() {
			using (MainForm form = new MainForm()) {
				// The form is never shown, so its Load handler is called by hand to build the menu
				// and controls.
				Private.Call(form, "MainForm_Load", form, EventArgs.Empty);
				ViewControl view = Private.Get<ViewControl>(form, "viewControl1");
				PaletteControl bar = Private.Get<PaletteControl>(form, "paletteControl1");
				List<PaletteItem> before = bar.Palette;

				view.ContextMenu.MenuItems.Cast<MenuItem>().Single(item => item.Text == "Random Palette").PerformClick();

				Assert.NotSame(before, bar.Palette);
				Assert.Equal("0 0 0 0", Stop(bar.Palette[0]));
				Assert.Equal(16, bar.Palette[1].Value);
				Assert.Equal("32768 0 0 0", Stop(bar.Palette.Last()));
				// The bar and the view must share one list, not copies.
				Assert.Same(bar.Palette, view.Palette);
			}
		}

		[Fact]
		public void DraggingTheFirstStopOfAPaletteMovesItAndRepaintsTheView() {
			using (MainForm form = new MainForm()) {
				Private.Call(form, "MainForm_Load", form, EventArgs.Empty);
				ViewControl view = Private.Get<ViewControl>(form, "viewControl1");
				PaletteControl bar = Private.Get<PaletteControl>(form, "paletteControl1");
				bar.Palette = new List<PaletteItem>() { new PaletteItem(100, 255, 0, 0), new PaletteItem(1000, 0, 0, 255), new PaletteItem(32768, 0, 0, 0) };
				// The pointer is placed on the bar at the height where the stop at 100 is drawn.
				int x = bar.Width - 10, y = (int)Private.Call(bar, "CalcPalettePos", 100);

				// A plain move comes first so the bar can see the pointer over the stop before the
				// button goes down.
				Private.Call(bar, "PaletteControl_MouseMove", bar, new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
				Private.Call(bar, "PaletteControl_MouseDown", bar, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
				Private.Call(bar, "PaletteControl_MouseMove", bar, new MouseEventArgs(MouseButtons.Left, 0, x, y - 20, 0));

				// The assertion expects dragging 20 pixels up to lower the stop below 100 but keep
				// it above 0.
				Assert.InRange(bar.Palette[0].Value, 1, 99);
				Assert.Same(bar.Palette, view.Palette);
			}
		}

		/// <summary>
		/// PaletteItem has no equality of its own, so stops are compared as "value r g b" strings.
		/// </summary>
		static string Stop(PaletteItem item) {
			return string.Format("{0} {1} {2} {3}", item.Value, item.R, item.G, item.B);
		}
	}
}

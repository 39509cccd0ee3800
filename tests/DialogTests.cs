/*
 * Drives the three dialogs through their own click handlers and trackbar events, reached through
 * Private, and checks what each leaves in its public fields or labels.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using HugeFilesEditor;
using Xunit;

namespace Apple.Tests {
	public class DialogTests {
		[Fact]
		public void PositionOkGivesBackTheSameNumbers() {
			using (PositionForm form = new PositionForm() { A = -0.743643887037151, B = 0.1, Diameter = 3e-13 }) {
				// Show raises Load, which fills the boxes with the "R" form of A, B and Diameter;
				// without it the boxes stay empty and the click would fail to parse.
				form.Show();
				Private.Get<Button>(form, "buttonOk").PerformClick();

				Assert.True(form.Ok);
				Assert.Equal(new double[] { -0.743643887037151, 0.1, 3e-13 }, new double[] { form.A, form.B, form.Diameter });
			}
		}

		[Fact]
		public void PositionRefusesABoxThatIsNotANumber() {
			using (PositionForm form = new PositionForm() { A = 1, B = 2, Diameter = 3 }) {
				form.Show();
				// A still parses, so buttonOk_Click stops at B, sets labelError and neither sets
				// Ok nor closes.
				Private.Get<TextBox>(form, "textBoxB").Text = "x";
				Private.Get<Button>(form, "buttonOk").PerformClick();

				Assert.False(form.Ok);
				Assert.True(form.Visible);
				Assert.Contains("B", Private.Get<Label>(form, "labelError").Text);
			}
		}

		[Fact]
		public void MovingAPaletteSettingRaisesAnAscendingPaletteFrom0ToMaxVal() {
			using (PaletteForm form = new PaletteForm()) {
				form.Start(1000);
				Config raised = null;
				// Subscribed after Start, so only the trackbar change below can set raised.
				form.PaletteChanged += (sender, e) => raised = form.PaletteConfig;
				// Going from 0 to 50 fires trackBar_ValueChanged, which calls Generate and then
				// PaletteChanged. Spacing stays 20, so the factor is 2.0 and the stops are 8, 16,
				// …, 512 (1024 would not be below 1000). That makes 7 inner stops plus the two
				// black ends, 9 in all.
				Private.Get<TrackBar>(form, "trackBarHue").Value = 50;

				Assert.NotNull(raised);
				Assert.Equal(1000, raised.MaxVal);
				Assert.Equal(0, raised.Palette.First().Value);
				Assert.Equal(1000, raised.Palette.Last().Value);
				Assert.Equal("0 0 0", string.Join(" ", raised.Palette.Last().R, raised.Palette.Last().G, raised.Palette.Last().B));
				Assert.True(raised.Palette.Count > 3);
				for (int i = 1; i < raised.Palette.Count; i++) {
					Assert.True(raised.Palette[i - 1].Value < raised.Palette[i].Value);
				}
			}
		}

		[Fact]
		public void AboutShowsTheAssemblyVersion() {
			using (AboutForm form = new AboutForm()) {
				Assert.Contains(typeof(MainForm).Assembly.GetName().Version.ToString(), Private.Get<Label>(form, "labelVersion").Text);
			}
		}
	}
}

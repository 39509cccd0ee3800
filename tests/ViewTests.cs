/*
 * Checks View's escape counts and that the thread count leaves them unchanged. Also checks
 * ViewControl's painting, which blends between stops and paints Max black, and that ZoomIn leads
 * to the zoomed view being shown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using Xunit;

namespace Apple.Tests {
	public class ViewTests {
		[Fact]
		public void InsidePointsReachMaxAndFarPointsEscapeAtOnce() {
			// A 1x1 view has one point at its centre, c = -0.5, which lies inside the set and
			// counts up to Max = 100. At c = 10 the first iterate already passes threshold 4, so n
			// stays 0.
			View inside = new View(1, 1, -0.5, 0, 1, 4, 100);
			inside.CalculateAll(true);
			View outside = new View(1, 1, 10, 0, 1, 4, 100);
			outside.CalculateAll(true);

			Assert.Equal(100, inside.Data[0]);
			Assert.Equal(0, outside.Data[0]);
		}

		[Fact]
		public void OneThreadGivesTheSamePictureAsMany() {
			View many = new View(40, 30, -0.5, 0, 3, 4, 50);
			many.CalculateAll(true);
			View one = new View(40, 30, -0.5, 0, 3, 4, 50);
			// Threads 0 means one per processor; rows do not depend on each other, so one thread
			// must give the same counts.
			one.Threads = 1;
			one.CalculateAll(true);

			Assert.Equal(many.Data, one.Data);
		}

		[Fact]
		public void PaintBlendsBetweenStopsAndPaintsMaxBlack() {
			ViewControl control = new ViewControl();
			control.Palette = new List<PaletteItem>() { new PaletteItem(0, 0, 0, 0), new PaletteItem(10, 200, 100, 0), new PaletteItem(20, 0, 0, 0) };
			View view = new View(3, 1, 0, 0, 1, 4, 20);
			view.Zoom = 2;
			// Width 3 with Zoom 2 gives Columns (3 + 1) / 2 = 2. Pixels 0 and 1 read count 5 and
			// pixel 2 reads 20.
			view.Data = new int[] { 5, 20 };

			Bitmap bitmap = new Bitmap(3, 1);
			control.PaintToGraphics(Graphics.FromImage(bitmap), view);

			// 5 lies halfway between the stops at 0 and 10, giving 200 * 5 / 10 = 100 red and 50
			// green.
			Assert.Equal(Color.FromArgb(100, 50, 0), bitmap.GetPixel(0, 0));
			Assert.Equal(Color.FromArgb(100, 50, 0), bitmap.GetPixel(1, 0));
			// A count of 20 equals Max, so it is painted black even though a stop sits at 20.
			Assert.Equal(Color.FromArgb(0, 0, 0), bitmap.GetPixel(2, 0));
		}

		[Fact]
		public void ZoomInHalvesTheDiameterAroundTheCentreAndShowsTheNewestView() {
			ViewControl control = new ViewControl();
			// The designer size of 400x300 lets Recalculate run. ZoomIn then cancels this first
			// view and starts another.
			control.SetView(-0.75, 0.1, 2, 4, 50);
			control.ZoomIn();

			Assert.Equal(new double[] { -0.75, 0.1, 1 }, new double[] { control.A, control.B, control.Diameter });
			Stopwatch watch = Stopwatch.StartNew();
			// A view of the control's first size may be shown before SetView; wait for the zoomed one.
			View shown = null;
			// A cancelled view is never stored in _shown because it is no longer _view, so only
			// Diameter 1 can end the wait.
			while ((shown == null || shown.Diameter != 1) && watch.ElapsedMilliseconds < 10000) {
				Thread.Sleep(10);
				shown = Private.Get<View>(control, "_shown");
			}
			Assert.Equal(1, shown.Diameter);
		}
	}
}

using System;
using System.Threading.Tasks;

namespace Apple {
	/// <summary>
	/// One computed picture, independent of any window: the escape count of every point of a
	/// Width x Height area centred on A + Bi, with Diameter across its smaller side.
	/// </summary>
	public class View {
		public int Width;
		public int Height;
		public double A;
		public double B;
		public double Diameter;
		public double Threshold;
		public int Max;

		/// <summary>
		/// Pixels per computed point in each direction; 1 computes every pixel.
		/// </summary>
		public int Zoom = 1;

		/// <summary>
		/// Threads for CalculateAll; 0 or less uses one per processor.
		/// </summary>
		public int Threads;

		/// <summary>
		/// Set when a newer view replaces this one, so its calculation stops early.
		/// </summary>
		public bool Cancel;

		/// <summary>
		/// Escape counts, Columns x Rows, row by row; Max where the point never escaped.
		/// </summary>
		public int[] Data;

		public int Columns {
			get {
				return (Width + Zoom - 1) / Zoom;
			}
		}

		public int Rows {
			get {
				return (Height + Zoom - 1) / Zoom;
			}
		}

		public View(int width, int height, double a, double b, double diameter, double threshold, int max) {
			Width = width;
			Height = height;
			A = a;
			B = b;
			Diameter = diameter;
			Threshold = threshold;
			Max = max;
		}

		/// <summary>
		/// Returns when every count is done; with parallel the rows are split over Threads threads,
		/// else they are all computed on the calling thread.
		/// </summary>
		public void CalculateAll(bool parallel) {
			int columns = Columns;
			int[] data = new int[columns * Rows];
			double scale = Diameter / Math.Min(Width, Height);
			ParallelOptions options = new ParallelOptions();
			options.MaxDegreeOfParallelism = !parallel ? 1 : Threads > 0 ? Threads : Environment.ProcessorCount;
			Parallel.For(0, Rows, options, y => {
				if (Cancel) {
					return;
				}
				// Each point is the centre of its Zoom x Zoom block; the imaginary axis points up.
				double b = B - ((y + 0.5) * Zoom - Height / 2.0) * scale;
				for (int x = 0; x < columns; x++) {
					Complex c = new Complex(A + ((x + 0.5) * Zoom - Width / 2.0) * scale, b);
					Complex z = new Complex(0, 0);
					int n = 0;
					while (n < Max) {
						z = z * z + c;
						if (z.Value2 > Threshold) {
							break;
						}
						n++;
					}
					data[x + y * columns] = n;
				}
			});
			Data = data;
		}
	}
}

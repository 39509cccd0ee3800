/*
 * Wraps a GDI+ Bitmap around a pinned uint array, so writes to Bits show up directly in Bitmap
 * without copying. Each uint is one pixel in premultiplied ARGB, stored row-major with a stride of
 * width*4 bytes. Dispose releases the bitmap and then unpins the array.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;

namespace Apple {
	public class DirectBitmap : IDisposable {

		public Bitmap Bitmap { get; private set; }

		public uint[] Bits { get; private set; }

		public bool Disposed { get; private set; }

		public int Height { get; private set; }

		public int Width { get; private set; }

		protected GCHandle BitsHandle { get; private set; }

		public DirectBitmap(int width, int height) {
			Width = width;
			Height = height;
			Bits = new uint[width * height];
			// The array is pinned so the garbage collector cannot move it while Bitmap holds its
			// raw address.
			BitsHandle = GCHandle.Alloc(Bits, GCHandleType.Pinned);
			Bitmap = new Bitmap(width, height, width * 4, PixelFormat.Format32bppPArgb, BitsHandle.AddrOfPinnedObject());
		}

		public void Dispose() {
			// A second Dispose returns here, so the handle is never freed twice.
			if (Disposed) {
				return;
			}
			Disposed = true;
			Bitmap.Dispose();
			BitsHandle.Free();
		}

		public static Color PremultiplyAlpha(Color pixel) {
			return Color.FromArgb(pixel.A, PremultiplyAlpha_Component(pixel.R, pixel.A), PremultiplyAlpha_Component(pixel.G, pixel.A), PremultiplyAlpha_Component(pixel.B, pixel.A));
		}

		/// <summary>
		/// Uses integer scaling that truncates. For example, a source of 200 with alpha 128 gives
		/// 25600/255 = 100.
		/// </summary>
		private static byte PremultiplyAlpha_Component(byte source, byte alpha) { return (byte)((source * alpha) / 255); }
	}
}

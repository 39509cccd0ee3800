/*
 * Converts hue, saturation and brightness values in 0..1 into an opaque Color using the HSL
 * formula. hue2rgb evaluates each channel at a hue shifted by one third.
 */
using System;
using System.Drawing;


namespace Apple {
	public class HSBToRGB {

		public static Color HSBToRGBConversion(float hue, float saturation, float brightness) {
			float r, g, b;

			// With zero saturation the result is grey at the given brightness. For example, 0.5
			// becomes 128 in every channel (127.5 rounded).
			if (saturation == 0) {
				r = g = b = brightness;
			}
			else { 
				var q = brightness < 0.5 ? brightness * (1 + saturation) : brightness + saturation - brightness * saturation;
				var p = 2 * brightness - q;

				r = hue2rgb(p, q, hue + (1f / 3f));
				g = hue2rgb(p, q, hue);
				b = hue2rgb(p, q, hue - (1f / 3f));
			}

			return Color.FromArgb((int)Math.Round(r * 255), (int)Math.Round(g * 255), (int)Math.Round(b * 255));
		}

		public static float hue2rgb(float p, float q, float t) {
			// Wraps t once into 0..1, then applies a piecewise ramp: rising from p to q below 1/6,
			// holding q until 1/2, falling back to p until 2/3, and p beyond that.
			if (t < 0) 
				t += 1f;
			if (t > 1) 
				t -= 1f;
			if (t < 1f / 6f) 
				return p + (q - p) * 6f * t;
			if (t < 1f / 2f) 
				return q;
			if (t < 2f / 3f) 
				return p + (q - p) * (2f / 3f - t) * 6f;
			return p;
		}
	}
}

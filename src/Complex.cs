/*
 * Represents a complex number as a value type, with real part A and imaginary part B, and provides
 * arithmetic operators and two magnitude properties.
 */
using System;

namespace Apple {
	public struct Complex {
		public double A;
		public double B;

		public Complex(double a, double b) {
			A = a;
			B = b;
		}

		public override string ToString() {
			return string.Format("({0}+{1}i)", A, B);
		}

		public static Complex operator+(Complex z1, Complex z2) {
			return new Complex(z1.A + z2.A, z1.B + z2.B);
		}

		public static Complex operator-(Complex z1, Complex z2) {
			return new Complex(z1.A - z2.A, z1.B - z2.B);
		}

		public static Complex operator*(Complex z1, Complex z2) {
			return new Complex(z1.A * z2.A - z1.B * z2.B, z1.A * z2.B + z1.B * z2.A);
		}

		/// <summary>
		/// Multiplies by the conjugate of z2, then divides by the squared magnitude of z2. For
		/// example, (1+2i)/(1+1i) gives (3/2 + 1/2 i). A zero z2 produces NaN or infinity from the
		/// double division instead of throwing.
		/// </summary>
		public static Complex operator/(Complex z1, Complex z2) {
			return new Complex(
				(z1.A * z2.A + z1.B * z2.B) / (z2.A * z2.A + z2.B * z2.B),
				(z1.B * z2.A - z1.A * z2.B) / (z2.A * z2.A + z2.B * z2.B)
			);
		}

		public double Value {
			get {
				return Math.Sqrt(A * A + B * B);
			}
		}

		/// <summary>
		/// This is the squared magnitude, computed without the square root. For 3+4i it is 25,
		/// where Value is 5.
		/// </summary>
		public double Value2 {
			get {
				return A * A + B * B;
			}
		}

	}
}

/*
 * Holds one complete view state: the palette stops, the Max and MaxVal limits, the centre (A, B),
 * Diameter and Threshold. MainForm fills it from its controls, pushes it back into them, and
 * serializes it to and from files.
 */
using System;
using System.Collections.Generic;

namespace Apple {
	public class Config {
		public int Version {
			get;
			set;
		}

		public List<PaletteItem> Palette {
			get;
			set;
		}

		public int Max {
			get;
			set;
		}

		public int MaxVal {
			get;
			set;
		}

		public double A {
			get;
			set;
		}

		public double B {
			get;
			set;
		}

		public double Diameter {
			get;
			set;
		}

		public double Threshold {
			get;
			set;
		}

		/// <summary>
		/// Makes a deep copy: scalars are copied directly and each palette entry is rebuilt from
		/// its Value, R, G and B. Later changes to the copy's items therefore do not reach the
		/// source list. A null Palette throws when the loop enumerates it.
		/// </summary>
		public Config Copy() {
			Config newConfig = new Config();
			newConfig.Version = Version;
			newConfig.Max = Max;
			newConfig.MaxVal = MaxVal;
			newConfig.A = A;
			newConfig.B = B;
			newConfig.Diameter = Diameter;
			newConfig.Threshold = Threshold;
			newConfig.Palette = new List<PaletteItem>();
			foreach (PaletteItem item in Palette) {
				newConfig.Palette.Add(new PaletteItem(item.Value, item.R, item.G, item.B));
			}
			return newConfig;
		}
	}
}

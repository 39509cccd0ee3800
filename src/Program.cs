using System;
using System.Windows.Forms;

namespace Apple {
	static class Program {
		/// <summary>
		/// MainForm_Load reads the command line itself.
		/// </summary>
		[STAThread]
		static void Main() {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
	}
}

using System;
using System.Windows.Forms;

namespace HugeFilesEditor {
	/// <summary>
	/// The program's name, taken from the main window's title, and its version.
	/// </summary>
	public partial class AboutForm : Form {
		public AboutForm() {
			InitializeComponent();
			labelVersion.Text = "Version " + typeof(AboutForm).Assembly.GetName().Version;
		}

		private void AboutForm_Load(object sender, EventArgs e) {
			labelName.Text = Owner.Text;
		}

		private void buttonOk_Click(object sender, EventArgs e) {
			Close();
		}
	}
}

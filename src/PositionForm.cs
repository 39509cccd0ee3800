using System;
using System.Windows.Forms;

namespace Apple {
	/// <summary>
	/// Asks for the centre A + Bi and the diameter of the view.
	/// </summary>
	public partial class PositionForm : Form {
		public double A;
		public double B;
		public double Diameter;

		/// <summary>
		/// True only when OK closed the dialog with three numbers.
		/// </summary>
		public bool Ok;

		public PositionForm() {
			InitializeComponent();
		}

		private void PositionForm_Load(object sender, EventArgs e) {
			// "R" reads back to the same double, so a deep zoom's position survives the trip.
			textBoxA.Text = A.ToString("R");
			textBoxB.Text = B.ToString("R");
			textBoxDiameter.Text = Diameter.ToString("R");
		}

		private void buttonOk_Click(object sender, EventArgs e) {
			double a, b, diameter;
			if (!double.TryParse(textBoxA.Text, out a)) {
				labelError.Text = "A is not a number.";
			} else if (!double.TryParse(textBoxB.Text, out b)) {
				labelError.Text = "B is not a number.";
			} else if (!double.TryParse(textBoxDiameter.Text, out diameter)) {
				labelError.Text = "Diameter is not a number.";
			} else {
				A = a;
				B = b;
				Diameter = diameter;
				Ok = true;
				Close();
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e) {
			Close();
		}
	}
}

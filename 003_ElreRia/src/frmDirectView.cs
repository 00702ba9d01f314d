namespace ElreRia
{
	/// <summary>
	/// The DirectShow camera view (VideoCapture 1). The program's DirectShow camera dialog is
	/// frmPictureAForge, so this opens it for the card number.
	/// </summary>
	public class frmDirectView
	{
		public string CardNumber;

		public System.Windows.Forms.DialogResult ShowDialog()
		{
			return new frmPictureAForge(CardNumber).ShowDialog();
		}
	}
}

namespace ElreRia
{
	/// <summary>
	/// Picture taking with a click of a button (VideoCapture 0): the camera dialog that previews,
	/// snaps on CLICK and saves the card number's picture is frmPictureAForge, which this shows
	/// without blocking the screen that opened it. One instance serves the program.
	/// </summary>
	public class frmPictureTaking
	{
		private static frmPictureTaking _Instance;

		public int MemberID;
		public string CardNumber;

		public static frmPictureTaking GetPictureTakingInstance()
		{
			if (_Instance == null)
				_Instance = new frmPictureTaking();
			return _Instance;
		}

		public void Show()
		{
			new frmPictureAForge(CardNumber).Show();
		}
	}
}

namespace ElreRia
{
	/// <summary>
	/// The startup and progress splash window. It is the same window as SplashScreenFenriTix
	/// (logo, version label, progress text and UpdateText); this is the name most callers use, and
	/// frmMain shows one or the other depending on the reseller.
	/// </summary>
	public class SplashScreen : SplashScreenFenriTix
	{
	}
}

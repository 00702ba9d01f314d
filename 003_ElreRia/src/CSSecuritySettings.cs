/*
 * Keeps three settings-access flags, for check-in settings, printers and directories, and club
 * info, in one instance that GetInstance creates on the first call and returns after that; each
 * flag is false until assigned.
 */
namespace ElreRia
{
	public class CSSecuritySettings
	{
		private static CSSecuritySettings securitySettings = null;

		private bool m_CheckinSettings;
		private bool m_PrinterAndDirectories;
		private bool m_ClubInfo;

#region private and public methods
		private CSSecuritySettings()
		{
		}
		public static CSSecuritySettings GetInstance()
		{
			if (securitySettings == null) 
			{
				securitySettings = new CSSecuritySettings();
			}
			return securitySettings;
		}

#endregion

#region properties

		public bool CheckinSettings
		{
			get{ return m_CheckinSettings; }
			set{ m_CheckinSettings = value; }
		}
		public bool PrinterAndDirectories
		{
			get{ return m_PrinterAndDirectories; }
			set{ m_PrinterAndDirectories = value; }
		}
		public bool ClubInfo
		{
			get{ return m_ClubInfo; }
			set{ m_ClubInfo = value; }
		}
#endregion
	}
}

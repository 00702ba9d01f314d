/*
 * Stores the send, edit and create letter permissions in one instance that is built on the first
 * GetInstance call and returned to every later caller; each flag reads false until set.
 */
namespace ElreRia
{
	public class CSSecurityLetters
	{
		private static CSSecurityLetters securityLetters = null;

		private bool m_SendLetters;
		private bool m_EditLetters;
		private bool m_CreateLetters;

#region private and public methods

		private CSSecurityLetters()
		{
		}

		public static CSSecurityLetters GetInstance()
		{
			if (securityLetters == null) 
			{
				securityLetters = new CSSecurityLetters();
			}
			return securityLetters;
		}

#endregion

#region properties

		public bool SendLetters
		{
			get{ return m_SendLetters; }
			set{ m_SendLetters = value; }
		}
		public bool EditLetters
		{
			get{ return m_EditLetters; }
			set{ m_EditLetters = value; }
		}
		public bool CreateLetters
		{
			get{ return m_CreateLetters; }
			set{ m_CreateLetters = value; }
		}

#endregion
	}
}

/*
 * Holds check-in permission flags in one process-wide instance reached through GetInstance; each
 * flag starts false until code elsewhere sets it.
 */
namespace ElreRia
{
	public class CSSecurityCheckin
	{
		private static CSSecurityCheckin securityCheckin = null;

		private bool m_CheckinGuests;
		private bool m_TakePictures;
		private bool m_AddMessages;
		private bool m_DeleteMessages;
		private bool m_SellGuestPasses;
		private bool m_EditMemberships;

#region private and public methods

		private CSSecurityCheckin()
		{
		}

		/// <summary>
		/// The instance is created on the first call, and every later call returns the same object,
		/// so a flag set anywhere is seen by all readers. TakePictures, AddMessages,
		/// SellGuestPasses and EditMemberships also exist on CSSecurityMembers as separate values.
		/// </summary>
		public static CSSecurityCheckin GetInstance()
		{
			if (securityCheckin == null)
				securityCheckin = new CSSecurityCheckin();
			return securityCheckin;
		}

#endregion

#region properties

		public bool CheckinGuests
		{
			get{return m_CheckinGuests;}
			set{m_CheckinGuests = value;}
		}
		public bool TakePictures
		{
			get{return m_TakePictures;}
			set{m_TakePictures = value;}
		}
		public bool AddMessages
		{
			get{return m_AddMessages;}
			set{m_AddMessages = value;}
		}
		public bool DeleteMessages
		{
			get{return m_DeleteMessages;}
			set{m_DeleteMessages = value;}
		}
		public bool SellGuestPasses
		{
			get{return m_SellGuestPasses;}
			set{m_SellGuestPasses = value;}
		}
		public bool EditMemberships
		{
			get{return m_EditMemberships;}
			set{m_EditMemberships = value;}
		}

#endregion
	}
}

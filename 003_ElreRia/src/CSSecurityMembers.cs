/*
 * Holds member-related permission flags in one instance that GetInstance creates on first use and
 * then hands to every caller; each flag starts false.
 */
namespace ElreRia
{
	public class CSSecurityMembers
	{
		private static CSSecurityMembers securityMembers = null;

		/// <summary>
		/// EditMemberships, TakePictures, AddMessages and SellGuestPasses share names with flags on
		/// CSSecurityCheckin but are stored separately, so setting one class's flag leaves the
		/// other's unchanged.
		/// </summary>
		private bool m_AddEditMembers;
		private bool m_AddMessages;
		private bool m_AddViewNotes;
		private bool _EditMemberships;
		private bool m_ViewMemberships;
		private bool m_SellGuestPasses;
		private bool m_ViewEmergencyContacts;
		private bool m_TakePictures;
		private bool m_ViewBilling;
		private bool m_AddEditEmergencyContacts;
		private bool _SellMemberships;
		
#region private and public methods

		private CSSecurityMembers()
		{
		}

		/// <summary>
		/// The private constructor leaves GetInstance as the only way to get an object, so all code
		/// reads and writes the same flags.
		/// </summary>
		public static CSSecurityMembers GetInstance()
		{
			if (securityMembers == null)
				securityMembers = new CSSecurityMembers();
			return securityMembers;
		}

#endregion

#region properties

		public bool AddEditMembers
		{
			get{return m_AddEditMembers;}
			set{m_AddEditMembers = value;}
		}
		public bool AddMessages
		{
			get{return m_AddMessages;}
			set{m_AddMessages = value;}
		}
		public bool AddViewNotes
		{
			get{return m_AddViewNotes;}
			set{m_AddViewNotes = value;}
		}
		public bool EditMemberships
		{
			get{return _EditMemberships;}
			set{_EditMemberships = value;}
		}
		public bool ViewMemberships
		{
			get{return m_ViewMemberships;}
			set{m_ViewMemberships = value;}
		}
		public bool SellGuestPasses
		{
			get{return m_SellGuestPasses;}
			set{m_SellGuestPasses = value;}
		}
		public bool ViewEmergencyContacts
		{
			get{return m_ViewEmergencyContacts;}
			set{m_ViewEmergencyContacts = value;}
		}
		public bool TakePictures
		{
			get{return m_TakePictures;}
			set{m_TakePictures = value;}
		}
		public bool ViewBilling
		{
			get{return m_ViewBilling;}
			set{m_ViewBilling = value;}
		}
		public bool AddEditEmergencyContacts
		{
			get{return m_AddEditEmergencyContacts;}
			set{m_AddEditEmergencyContacts = value;}
		}
		public bool SellMemberships
		{
			get{return _SellMemberships;}
			set{_SellMemberships = value;}
		}
	
#endregion
	}
}

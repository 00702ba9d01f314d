/*
 * Keeps three flags covering plans, payment plans and types in a single instance. GetInstance
 * builds it when first asked and returns that same object afterwards, so all readers see the same
 * values, which are false until set.
 */
namespace ElreRia
{
	public class CSSecurityMemberships
	{
		private static CSSecurityMemberships securityMemberships = null;

		private bool m_AddEditPlans;
		private bool m_AddEditPaymentPlans;
		private bool m_AddTypes;

#region private and public methods
		private CSSecurityMemberships()
		{
		}
		public static CSSecurityMemberships GetInstance()
		{
			if (securityMemberships == null) 
			{
				securityMemberships = new CSSecurityMemberships();
			}
			return securityMemberships;
		}

#endregion

#region properties

		public bool AddEditPlans
		{
			get{ return m_AddEditPlans; }
			set{ m_AddEditPlans = value; }
		}
		public bool AddEditPaymentPlans
		{
			get{ return m_AddEditPaymentPlans; }
			set{ m_AddEditPaymentPlans = value; }
		}
		public bool AddTypes
		{
			get{ return m_AddTypes; }
			set{ m_AddTypes = value; }
		}
#endregion
	}
}

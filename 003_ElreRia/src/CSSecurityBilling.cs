/*
 * Keeps one shared set of billing permission flags, reached only through GetInstance, so rights
 * set by one caller are seen by every other caller; the properties only store and return values
 * and check nothing.
 */
namespace ElreRia
{
	/// <summary>
	/// A shared permission set for the Billing screen: credits, fees, payments, invoices and
	/// billing settings. Every flag starts false.
	/// </summary>
	public class CSSecurityBilling
	{
		/// <summary>
		/// Created on the first GetInstance call and kept for the life of the process; nothing here
		/// resets it, so flags stay as last set.
		/// </summary>
		private static CSSecurityBilling securityBilling = null;

		private bool m_PostCredits;
		private bool m_ChargeFees;
		private bool m_AcceptPayments;
		private bool m_EditPayments;
		private bool m_PostPayments;
		private bool m_CreateInvoices;
		private bool m_DeliverInvoices;
		private bool m_EditBillingSettings;

#region private and public methods

		/// <summary>
		/// Private so that GetInstance is the only way to obtain the instance.
		/// </summary>
		private CSSecurityBilling()
		{
		}

		public static CSSecurityBilling GetInstance()
		{
			if (securityBilling == null) 
			{
				securityBilling = new CSSecurityBilling();
			}
			return securityBilling;
		}

#endregion

#region properties

		public bool PostCredits
		{
			get{ return m_PostCredits; }
			set{ m_PostCredits = value; }
		}
		public bool ChargeFees
		{
			get{ return m_ChargeFees; }
			set{ m_ChargeFees = value; }
		}
		public bool AcceptPayments
		{
			get{ return m_AcceptPayments; }
			set{ m_AcceptPayments = value; }
		}
		public bool EditPayments
		{
			get{ return m_EditPayments; }
			set{ m_EditPayments = value; }
		}
		public bool PostPayments
		{
			get{ return m_PostPayments; }
			set{ m_PostPayments = value; }
		}
		public bool CreateInvoices
		{
			get{ return m_CreateInvoices; }
			set{ m_CreateInvoices = value; }
		}
		public bool DeliverInvoices
		{
			get{ return m_DeliverInvoices; }
			set{ m_DeliverInvoices = value; }
		}
		public bool EditBillingSettings
		{
			get{ return m_EditBillingSettings; }
			set{ m_EditBillingSettings = value; }
		}

#endregion
	}
}

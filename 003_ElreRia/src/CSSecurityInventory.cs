/*
 * Holds inventory-related permission flags covering records, vendors, tax rates, prices, returns
 * and discounts in one instance shared through GetInstance; every flag is false until assigned.
 */
namespace ElreRia
{
	public class CSSecurityInventory
	{
		private static CSSecurityInventory securityInventory = null;

		/// <summary>
		/// These nine flags are plain storage, and no property here checks or combines them.
		/// </summary>
		private bool m_EditInventory;
		private bool m_EditVendors;
		private bool m_EditTaxRates;
		private bool m_EditColors;
		private bool m_EditSizes;
		private bool m_EditDepartments;
		private bool m_ChangePrices;
		private bool m_DoReturns;
		private bool m_ApplyDiscounts;

#region private and public methods

		private CSSecurityInventory()
		{
		}

		/// <summary>
		/// The instance is created on the first call and never replaced, so its values last for the
		/// life of the process and all callers share them.
		/// </summary>
		public static CSSecurityInventory GetInstance()
		{
			if (securityInventory == null)
				securityInventory = new CSSecurityInventory();
			return securityInventory;
		}

#endregion

#region properties

		public bool EditInventory
		{
			get{return m_EditInventory;}
			set{m_EditInventory = value;}
		}
		public bool EditVendors
		{
			get{return m_EditVendors;}
			set{m_EditVendors = value;}
		}
		public bool EditTaxRates
		{
			get{return m_EditTaxRates;}
			set{m_EditTaxRates = value;}
		}
		public bool EditColors
		{
			get{return m_EditColors;}
			set{m_EditColors = value;}
		}
		public bool EditSizes
		{
			get{return m_EditSizes;}
			set{m_EditSizes = value;}
		}
		public bool EditDepartments
		{
			get{return m_EditDepartments;}
			set{m_EditDepartments = value;}
		}
		public bool ChangePrices
		{
			get{return m_ChangePrices;}
			set{m_ChangePrices = value;}
		}
		public bool DoReturns
		{
			get{return m_DoReturns;}
			set{m_DoReturns = value;}
		}
		public bool ApplyDiscounts
		{
			get{return m_ApplyDiscounts;}
			set{m_ApplyDiscounts = value;}
		}
#endregion
	}
}

/*
 * Keeps the general, sales and financial report access flags in one shared instance obtained
 * through GetInstance.
 */
namespace ElreRia
{
	public class CSSecurityReports
	{
		/// <summary>
		/// No initializer is needed, because a static reference field starts as null, and
		/// GetInstance relies on that to create the instance on its first call.
		/// </summary>
		private static CSSecurityReports securityReports;
		private bool m_GeneralReports;
		private bool m_SalesReports;
		private bool m_FinancialReports;

#region private and public methods
		
		private CSSecurityReports()
		{
		}

		public static CSSecurityReports GetInstance()
		{
			if (securityReports == null) 
			{
				securityReports = new CSSecurityReports();
			}
			return securityReports;
		}

#endregion

#region properties

		public bool GeneralReports
		{
			get{ return m_GeneralReports; }
			set{ m_GeneralReports = value; }
		}
		public bool SalesReports
		{
			get{ return m_SalesReports; }
			set{ m_SalesReports = value; }
		}
		public bool FinancialReports
		{
			get{ return m_FinancialReports; }
			set{ m_FinancialReports = value; }
		}

#endregion
	}
}

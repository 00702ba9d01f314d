/*
 * Holds employee-related permission flags in a single shared instance. The private constructor
 * forces access through GetInstance, which creates the instance on the first call, and each flag
 * reads false until set.
 */
namespace ElreRia
{
	/// <summary>
	/// Unlike most of the security classes here, this one has no public modifier, so it is internal
	/// to the assembly.
	/// </summary>
	class CSSecurityEmployees
	{
		private static CSSecurityEmployees securityEmployees = null;

		private bool _AddEditEmployees;
		private bool _SetPWDandUserID;
		private bool _AlterClockTimes;
		private bool _ViewReports;

#region private and public methods

		private CSSecurityEmployees()
		{
		}

		public static CSSecurityEmployees GetInstance()
		{
			if (securityEmployees == null)
				securityEmployees = new CSSecurityEmployees();
			return securityEmployees;
		}

#endregion

#region properties

		public bool AddEditEmployees
		{
			get{return _AddEditEmployees;}
			set{_AddEditEmployees = value;}
		}
		public bool SetPWDandUserID
		{
			get{return _SetPWDandUserID;}
			set{_SetPWDandUserID = value;}
		}
		public bool AlterClockTimes
		{
			get{return _AlterClockTimes;}
			set{_AlterClockTimes = value;}
		}
		public bool ViewReports
		{
			get{return _ViewReports;}
			set{_ViewReports = value;}
		}
	
#endregion
	}
}

namespace ElreRia
{
	/// <summary>
	/// Used the Singleton design pattern
	/// </summary>
    internal class ReportVariables
	{
		private static ReportVariables thisInstance = null;
		
		#region needed variables

		private string _TransactionID;

		#endregion

		private ReportVariables()
		{

		}

		/// <summary>
		/// The instance is created lazily, without any lock, so this is only meant to be used from
		/// one thread.
		/// </summary>
		public static ReportVariables GetInstance()
		{
			if (thisInstance == null)
				thisInstance = new ReportVariables();

			return thisInstance;
		}

		/// <summary>
		/// The transaction id is reset to an empty string so a report never picks up the id from an
		/// earlier report.
		/// </summary>
		public void InitVariables() //should be called at the beginning of each report
		{
			_TransactionID = string.Empty;
		}
		
		#region public properties

		public string TransactionID
		{
			get { return _TransactionID; }
			set { _TransactionID = value; }
		}
	
		#endregion
	}
}

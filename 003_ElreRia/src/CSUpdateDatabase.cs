using System.Data.SqlClient;
using System.Windows.Forms;

namespace ElreRia
{
    public partial class CSUpdateDatabase
    {

        /// <summary>
        /// Read-only here; reads "Success" until something in this partial class changes _Message.
        /// </summary>
        public string Message
        {
            get { return _Message; }
        }
        private string _Message = "Success";

        public CSUpdateDatabase()
        {

        }

        /// <summary>
        /// Called at startup. The tables this class rebuilds (the layouts of its records: invoice
        /// actions, merchant info, QuickBooks links, session times) come from db/schema.sql at this
        /// version's layout, so the update only confirms that each answers with those columns.
        /// Returns 0 when all do; otherwise 1, with Message naming the tables that do not.
        /// </summary>
        public int UpdateDatabase()
        {
            string[,] layouts =
            {
                { "InvoiceActions", "InvoiceID,ActionID,ActionType,ActionDate" },
                { "MerchantInfo", "ClubID,StoreID,StoreKey,ApplicationID,HttpURI,Login1,Login2,PWD,Station,EftType" },
                { "QuickBooksInserted", "LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID" },
                { "SessionInfo", "SessionID,DayOfWeek,StartTime,EndTime" }
            };
            string notUpdated = "";
            for (int i = 0; i < layouts.GetLength(0); i++)
            {
                // "test" keeps GetDataSet from showing its own error box.
                if (CSUtilities.GetDataSet("test", "SELECT " + layouts[i, 1] + " FROM " + layouts[i, 0] + " WHERE 1 = 0") == null)
                    notUpdated += (notUpdated.Length > 0 ? ", " : "") + layouts[i, 0];
            }
            if (notUpdated.Length == 0)
            {
                // The database answers at this version's layout: that is its version (Help > About).
                CSGlobals.DatabaseVersion = CSConstants.VERSION_ID;
                return 0;
            }
            _Message = "The database is not at this version's layout (" + notUpdated + "). Load db/schema.sql into it.";
            return 1;
        }
    }//public class CSUpdateDatabase

}//namespace ElreRia

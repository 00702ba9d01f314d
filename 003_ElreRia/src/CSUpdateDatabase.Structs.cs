/*
 * Declares four private nested structs for invoice actions, merchant settings, QuickBooks
 * insertion records and session times, usable only by code in the CSUpdateDatabase partial class.
 * Every field is a public string, so dates, times and identifiers travel as text, and any parsing
 * or checking is left to the code that fills or reads them.
 */
#region

using System.Windows.Forms;
using Applet            = System.Windows.Forms.Application;
using OleDbConnection   = System.Data.OleDb.OleDbConnection;
using OleDbDataAdapter  = System.Data.OleDb.OleDbDataAdapter;
using OleDbDataReader   = System.Data.OleDb.OleDbDataReader;

#endregion

namespace ElreRia
{
    public partial class CSUpdateDatabase
    {
        // ---- InvoiceAction structs -----------------------------------

        private struct _InvoiceActionInfo
        {
            /// <summary>
            /// Because this is a struct, assigning or passing an instance copies all four fields,
            /// so changing the copy leaves the original unchanged.
            /// </summary>
            public string invoiceID;
            public string action;
            public string actionType;
            public string actionDate;
        }

        // ---- Merchant structs ----------------------------------------

        private struct _MerchantInfo
        {
            public string clubID;
            public string storeID;
            public string storeKey;
            public string applicationID;
            public string httpURI;
            public string login1;
            public string login2;
            public string password;
            public string stationID;
            public string eftType;
        }

        // ---- QuickBooksInserted structs ------------------------------

        private struct _QuickBooksInserted
        {
            public string linkedTableID;
            public string linkID;
            public string status;
            public string dateUpdated;
            public string description;
            public string clubID;
        }
 

        // ---- Session structs -----------------------------------------

        private struct _SessionInfo
        {
            public string sessionID;
            public string dayOfWeek;
            /// <summary>
            /// Both times are plain strings, so nothing here requires startTime to come before
            /// endTime.
            /// </summary>
            public string startTime;
            public string endTime;
        }
        
    }
}

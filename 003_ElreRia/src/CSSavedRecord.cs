/*
 * Stages one sale line in SavedGeneralLedger and opens a saved transaction for it when it is not
 * yet part of one. The constructor stamps the current employee and today's date, and callers then
 * fill the set-only properties. InsertIntoGeneralLedger inserts the row; if SavedTransactionID is
 * still 0, it looks up the new ledger ID, has InsertIntoSavedTransaction create a
 * SavedTransactionID row pointing at it, and writes the resulting transaction ID back onto the
 * ledger row. The readable SavedTransactionID lets later lines join the same transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace ElreRia
{
    class CSSavedRecord
    {
        private int _MemberID;
        private int _TableToLinkTo;          // table ID (e.g. qa_mastermember_table.ID)
        private int _LinkedTableID;          // id of the record in the linked table (e.g. MemberInvoice.id)
        private int _Amount;
        private int _Qty;
        private int _Tax;
        private int _TotalAmount;
        private int _SalesTypeID;
        private int _CurrentStatus;
        /// <summary>
        /// Stored in SavedIdentification. It must be set before inserting, because a null value
        /// throws when its quotes are doubled.
        /// </summary>
        private String _SavedIdentifier;
        private int _DateSold;
        private int _EmployeeID;

        private int _SavedTransactionID;
        /// <summary>
        /// Filled only on the path that creates a new transaction, from the MAX lookup.
        /// </summary>
        private int _GeneralLedgerID;

        // *********************************  PROPERTIES ******************************
        public int MemberID { set { _MemberID = value; } }
        public int TableToLinkTo { set { _TableToLinkTo = value; } }
        public int LinkedTableID { set { _LinkedTableID = value; } }
        public int Amount { set { _Amount = value; } }
        public int Qty { set { _Qty = value; } }
        public int Tax { set { _Tax = value; } }
        public int TotalAmount { set { _TotalAmount = value; } }
        public int SalesTypeID { set { _SalesTypeID = value; } }
        public int CurrentStatus { set { _CurrentStatus = value; } }
        
        // SaveIdentifier = PrimaryKeyField name e.g. members.lastname:<value>
        public String SaveIdentifier { set { _SavedIdentifier = value; } }

        /// <summary>
        /// Readable after the insert. Setting it beforehand to a non-zero value links the row to
        /// that transaction and skips creating a new one.
        /// </summary>
        public int SavedTransactionID { get { return _SavedTransactionID; } set { _SavedTransactionID = value; } }
        
        // ***************************** METHODS *****************************
        public CSSavedRecord()
        {
            // The employee and date are taken when the object is built, not when the row is
            // inserted.
            _EmployeeID = CSCurrentUser.GetInstance().EmployeeID;
            _DateSold = CSUtilities.GetDate(DateTime.Now);

            _SavedTransactionID = 0;
            _SalesTypeID = 0;
        }
        public bool InsertIntoGeneralLedger()
        {
            StringBuilder cmd = new StringBuilder();
            
            cmd.Append("Insert into SavedGeneralLedger (MemberID,SalesPersonID,TableToLinkTo,LinkedTableID,DateSold,Amount,Qty,Tax,TotalAmount,ClubID,DepartmentID,StationID,SavedTransactionID,SalesTypeID,CurrentStatus,SavedIdentification) VALUES(");
            // GeneralLedger Data
            cmd.Append(_MemberID);                  cmd.Append(",");
            cmd.Append(_EmployeeID);                cmd.Append(",");
            cmd.Append(_TableToLinkTo);             cmd.Append(",");
            cmd.Append(_LinkedTableID);             cmd.Append(",");
            cmd.Append(_DateSold);                  cmd.Append(",");
            cmd.Append(_Amount);                    cmd.Append(",");
            cmd.Append(_Qty);                       cmd.Append(",");
            cmd.Append(_Tax);                       cmd.Append(",");
            cmd.Append(_TotalAmount);               cmd.Append(",");
            cmd.Append(CSGlobals.ClubID);           cmd.Append(",");
            cmd.Append(CSGlobals.DepartmentID);          cmd.Append(",");
            cmd.Append(CSGlobals.StationID);        cmd.Append(",");
            
            cmd.Append(_SavedTransactionID);        
            cmd.Append(",");
            cmd.Append(_SalesTypeID);
            cmd.Append(",");
            cmd.Append(_CurrentStatus);
            cmd.Append(",'");
            cmd.Append(_SavedIdentifier.Replace("'","''"));
            cmd.Append("')");
            
            // True only means that the ledger insert affected a row; it is returned even when the
            // follow-up lookup finds nothing.
            if (CSUtilities.IssueNonQuery(cmd.ToString()) > 0)
            {
                if (_SavedTransactionID == 0)
                {
                
                    // get the last ID inserted
                    cmd.Remove(0, cmd.Length);
                    // The newest ledger ID for this station is taken to be the row just inserted.
                    cmd.Append("Select MAX (SavedGeneralLedgerID) From SavedGeneralLedger WHERE StationID = ");
                    cmd.Append(CSGlobals.StationID);

                    DataSet ds = CSUtilities.GetDataSet("saved general ledger", cmd.ToString());
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        _GeneralLedgerID = (int)ds.Tables[0].Rows[0][0];

                        // Since this general ledger was NOT linked to an existing saved transaction -> create a saved transaction
                        InsertIntoSavedTransaction();

                        // update generalLedger with new transactionID
                        cmd.Remove(0, cmd.Length);
                        cmd.Append("Update SavedGeneralLedger Set SavedTransactionID = ");
                        cmd.Append(_SavedTransactionID);
                        cmd.Append(" Where SavedGeneralLedgerID = ");
                        cmd.Append(_GeneralLedgerID);

                        CSUtilities.IssueNonQuery(cmd.ToString());

                    }
                }
                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// Inserts a transaction row with group 0 that points at _GeneralLedgerID, then reads back
        /// the highest transaction ID for that ledger row into _SavedTransactionID.
        /// </summary>
        private bool InsertIntoSavedTransaction()
        {
            StringBuilder cmd = new StringBuilder();

            cmd.Append("Insert Into SavedTransactionID (SavedTransactionGroupID,SavedGeneralLedgerID) VALUES(");
            cmd.Append("0,");
            cmd.Append(_GeneralLedgerID);
            cmd.Append(")");

            CSUtilities.IssueNonQuery(cmd.ToString());

            // get the newly inserted saved transaction ID
            cmd.Remove(0, cmd.Length);
            cmd.Append("Select MAX (SavedTransactionID) from SavedTransactionID Where SavedGeneralLedgerID = ");
            cmd.Append(_GeneralLedgerID);

            DataSet ds = CSUtilities.GetDataSet("saved transaction", cmd.ToString());
            // The first cell is read directly, so a null dataset or an empty table raises an
            // exception here instead of producing false.
            _SavedTransactionID = (int)ds.Tables[0].Rows[0][0];

            // InsertIntoGeneralLedger ignores this result.
            return true;
        }
    }
}

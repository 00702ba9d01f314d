/*
 * Collects one receipt line through set-only properties and writes it as a row of SavedReceipt. It
 * builds the INSERT text from the fields and runs it through CSUtilities.IssueNonQuery, so every
 * value must be set before InsertIntoReceiptsTable is called.
 */
using System;
using System.Text;

namespace ElreRia
{
    class CSSavedReceipt
    {
        private int _MemberID;
        private int _SavedTransactionID;
        private int _LineType;
        private String _Description;
        private int _Amount;
        private int _Quantity;
        private int _TotalAmount;

        // ******************* PROPERTIES *****************
        public int MemberID { set { _MemberID = value; } }
        public int SavedTransactionID { set { _SavedTransactionID = value; } }
        public int LineType { set { _LineType = value; } }
        public String Description{ set { _Description = value; } }
        public int Amount { set { _Amount = value; } }
        public int Quantity { set { _Quantity = value; } }
        public int TotalAmount { set { _TotalAmount = value; } }

        // ***************** METHODS *********************

        public void InsertIntoReceiptsTable()
        {
            StringBuilder cmd = new StringBuilder();
            // Doubles single quotes so the description stays inside its SQL string literal. The
            // field itself is rewritten, so a second insert doubles them again, and a null
            // description throws here.
            _Description = _Description.Replace("'", "''");

            cmd.Append("Insert into SavedReceipt (MemberID,SavedTransactionID,LineType,Description,Amount,Qty,TotalAmount) VALUES(");
            cmd.Append(_MemberID);                  cmd.Append(",");
            cmd.Append(_SavedTransactionID);        cmd.Append(",");
            cmd.Append(_LineType);                  cmd.Append(",'");
            cmd.Append(_Description);               cmd.Append("',");
            cmd.Append(_Amount);                    cmd.Append(",");
            cmd.Append(_Quantity);                  cmd.Append(",");
            cmd.Append(_TotalAmount);               cmd.Append(")");

            CSUtilities.IssueNonQuery(cmd.ToString());
        }
    }
}

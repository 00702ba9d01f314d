/*
 * Inserts one receipt line into the Receipt table from values set through write-only properties.
 * InsertIntoReceiptsTable builds the SQL text and passes it to CSUtilities.IssueNonQuery.
 */
using System;
using System.Text;

namespace ElreRia
{
    class CSReceipt
    {
        // Receipt.LineType values (CSConstants.RECEIPT_*): 1 membership, 2 item, 3 tax, 16 note
        public const int RECEIPT_MEMBERSHIP_SALE = CSConstants.RECEIPT_MEMBERSHIP, RECEIPT_GUEST_PASS_SALE = CSConstants.RECEIPT_MERCHANDISE, RECEIPT_TAX = CSConstants.RECEIPT_TAX, RECEIPT_PAYMENT_PLAN = CSConstants.RECEIPT_PAYMENTS;
        private int _MemberID;
        private int _TransactionID;
        private int _LineType;
        private string _Description;
        private int _Amount;
        private int _Quantity;
        /// <summary>
        /// Stored as set; nothing here derives it from Amount and Quantity.
        /// </summary>
        private int _TotalAmount;
        public int MemberID
        {
            set { _MemberID = value; }
        }
        public int TransactionID
        {
            set { _TransactionID = value; }
        }
        public int LineType
        {
            set { _LineType = value; }
        }
        public string Description
        {
            set { _Description = value; }
        }
        public int Amount
        {
            set { _Amount = value; }
        }
        public int Quantity
        {
            set { _Quantity = value; }
        }
        public int TotalAmount
        {
            set { _TotalAmount = value; }
        }
        /// <summary>
        /// Numbers are appended as integers, and only the description is quoted, with each single
        /// quote doubled. Description must be set before the call, because Replace on null throws.
        /// The doubled text is stored back, so a second call doubles the quotes again: "it's"
        /// becomes "it''s" and then "it''''s".
        /// </summary>
        public void InsertIntoReceiptsTable()
        {
            StringBuilder SQLString = new StringBuilder();
            _Description = _Description.Replace("'", "''");
            SQLString.Append("Insert into Receipt (MemberID,TransactionID,LineType,Description,Amount,Qty,TotalAmount) VALUES(");
            SQLString.Append(_MemberID);
            SQLString.Append(",");
            SQLString.Append(_TransactionID);
            SQLString.Append(",");
            SQLString.Append(_LineType);
            SQLString.Append(",'");
            SQLString.Append(_Description);
            SQLString.Append("',");
            SQLString.Append(_Amount);
            SQLString.Append(",");
            SQLString.Append(_Quantity);
            SQLString.Append(",");
            SQLString.Append(_TotalAmount);
            SQLString.Append(")");
            CSUtilities.IssueNonQuery(SQLString.ToString());
        }
    }   
}

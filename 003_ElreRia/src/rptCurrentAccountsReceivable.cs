/*
 * Rebuilds the rptAccountsReceivable table, adding one summary row for each member found in
 * InvoiceDetails or for a single given member. PopulateDatabase deletes every existing row first,
 * so the table only holds the latest run, then calls InsertThisMember once per member ID.
 * InsertThisMember totals the member's open invoice balances and uninvoiced detail lines, reads
 * the name and card number, and inserts the row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using System.Data;

namespace ElreRia
{
    class rptCurrentAccountsReceivable
    {
        /// <summary>
        /// A memberID of zero or less means every distinct MemberID in InvoiceDetails, and DISTINCT
        /// keeps any member from getting two rows. A positive ID inserts exactly that member, even
        /// one with no data. The delete runs in both cases.
        /// </summary>
        public void PopulateDatabase(int memberID)
        {
            CSUtilities.IssueNonQuery("Delete From rptAccountsReceivable");
            System.Threading.Thread.Sleep(500);
            StringBuilder someStuff = new StringBuilder();

            DataSet MainDS = null;
            if (memberID <= 0)
            {
                someStuff.Append("Select DISTINCT(MemberID) From InvoiceDetails");
                MainDS = CSUtilities.GetDataSet("invoice details member IDs", someStuff.ToString());
                if (MainDS != null && MainDS.Tables[0].Rows.Count > 0)
                {
                    for (int t = 0; t < MainDS.Tables[0].Rows.Count; t++)
                    {
                        // The first column is cast straight to int, so MemberID must come back as
                        // an int.
                        InsertThisMember((int)MainDS.Tables[0].Rows[t][0]);
                    }
                }
            }
            else
            {
                  InsertThisMember(memberID);
            }
            System.Threading.Thread.Sleep(500);
        }

        private void InsertThisMember(int memberID)
        {
             string lName = string.Empty;
            string fName = string.Empty;
            string cardNumber = string.Empty;
            int invoiceDate = 0;
            int xBalance = 0;
            int charges = 0;
            int cashPayments = 0;
            int totalBalance = 0;

            StringBuilder stringOfStuff = new StringBuilder();

            // Open invoices are those with a non-zero RemainingBalance; sorting by InvoiceID
            // descending makes the first row the newest, and its ToDate becomes InvoiceDate. With
            // no open invoices both InvoiceDate and the balance stay 0.
            stringOfStuff.Append("Select * from Invoices Where RemainingBalance <> 0 AND MemberID = ");
            stringOfStuff.Append(memberID);
            stringOfStuff.Append(" Order by InvoiceID DESC");

            DataSet myDS = CSUtilities.GetDataSet("invoice remaining balance", stringOfStuff.ToString());
            if (myDS != null && myDS.Tables[0].Rows.Count > 0)
            {
                invoiceDate = (int)myDS.Tables[0].Rows[0]["ToDate"];
                for (int t = 0; t < myDS.Tables[0].Rows.Count; t++)
                {
                    xBalance += (int)myDS.Tables[0].Rows[t]["RemainingBalance"];
                }
            }

            stringOfStuff.Remove(0, stringOfStuff.Length);
            // Rows with InvoiceID 0 are detail lines not yet on an invoice, and those described
            // 'Payment Received' are left out. Negative totals count as payments, zero or positive
            // ones as charges.
            stringOfStuff.Append("Select * From InvoiceDetails Where InvoiceID = 0 AND Description <> 'Payment Received' AND MemberID = ");
            stringOfStuff.Append(memberID);

            myDS = CSUtilities.GetDataSet("invoice details", stringOfStuff.ToString());
            if (myDS != null && myDS.Tables[0].Rows.Count > 0)
            {
                int tempAmount = 0;
                for (int t = 0; t < myDS.Tables[0].Rows.Count; t++)
                {
                    tempAmount = (int)myDS.Tables[0].Rows[t]["Total"];
                    if (tempAmount < 0)
                        cashPayments += tempAmount;
                    else
                        charges += tempAmount;
                }
            }
            // Payments are made positive before being subtracted; e.g. an open balance of 7500,
            // charges of 1200 and payment lines of -3000 give 7500 + 1200 - 3000 = 5700.
            cashPayments *= -1;
            totalBalance = xBalance + charges - cashPayments;

            stringOfStuff.Remove(0, stringOfStuff.Length);
            stringOfStuff.Append("Select * from Members Where MemberID = ");
            stringOfStuff.Append(memberID);

            // A missing member row leaves the names and card number empty, but the row is still
            // inserted.
            myDS = CSUtilities.GetDataSet("members info", stringOfStuff.ToString());
            if (myDS != null && myDS.Tables[0].Rows.Count > 0)
            {
                fName = myDS.Tables[0].Rows[0]["FirstName"].ToString();
                lName = myDS.Tables[0].Rows[0]["LastName"].ToString();
                cardNumber = myDS.Tables[0].Rows[0]["CardNumber"].ToString();
            }

            stringOfStuff.Remove(0, stringOfStuff.Length);
            stringOfStuff.Append("Insert INTO rptAccountsReceivable");
            stringOfStuff.Append("(MemberID,LastName,FirstName,CardNumber,InvoiceDate,InvoiceAmount,");
            stringOfStuff.Append("PaymentsAndCredits,Charges,TotalBalance) VALUES(");
            stringOfStuff.Append(memberID);
            stringOfStuff.Append(",'");
            // Single quotes in the text fields are doubled so they stay inside the SQL string
            // literals; the numbers are appended as they are.
            stringOfStuff.Append(lName.Replace("'", "''"));
            stringOfStuff.Append("','");
            stringOfStuff.Append(fName.Replace("'","''"));
            stringOfStuff.Append("','");
            stringOfStuff.Append(cardNumber.Replace("'", "''"));
            stringOfStuff.Append("',");
            stringOfStuff.Append(invoiceDate);
            stringOfStuff.Append(",");
            stringOfStuff.Append(xBalance);
            stringOfStuff.Append(",");
            stringOfStuff.Append(cashPayments);
            stringOfStuff.Append(",");
            stringOfStuff.Append(charges);
            stringOfStuff.Append(",");
            stringOfStuff.Append(totalBalance);
            stringOfStuff.Append(")");

            CSUtilities.IssueNonQuery(stringOfStuff.ToString());
        }
    }
}

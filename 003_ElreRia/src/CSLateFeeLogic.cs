using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace ElreRia
{
    /// <summary>
    /// CSLateFeeLogic contains logic that is specific to this late fee module 
    /// </summary>
    class CSLateFeeLogic
    {
        /// <summary>
        /// Checks to see if a user in arrears owes more than their current charge.
        /// </summary>
        /// <param name="memberID"></param>
        /// <returns>true if the total remaining balance is greater than the current charges,
        /// if there are no current invoices, or on error; otherwise false</returns>
        public bool OwesMoreThanCurrentCharges(int memberID)
        {
            // Any exception, including a failed cast of Total or the balance sum, is treated the
            // same as owing more, so callers lean toward the arrears path.
            try
            {
                int owedTotal = 0;
                int dbTotalRemainingBalance = 0;

                StringBuilder sql = new StringBuilder();
                StringBuilder sqlInvoices = new StringBuilder();
                sqlInvoices.Append("Select * from Invoices Where MemberID = ");
                sqlInvoices.Append(memberID);
                sqlInvoices.Append(" AND LateDate > ");
                sqlInvoices.Append(CSUtilities.GetDate(DateTime.Today));

                DataSet nonLateInvoices = CSUtilities.GetDataSet("non late invoices", sqlInvoices.ToString());

                DataSet row = null;

                // Only invoices whose LateDate is after today count as current charges; when there
                // are none, every balance counts as owed, so the answer is true.
                if (nonLateInvoices != null && nonLateInvoices.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < nonLateInvoices.Tables[0].Rows.Count; i++)
                    {
                        // The builder is reused per invoice, so it is cleared before each query.
                        sql.Remove(0, sql.Length);
                        sql.Append("Select * from InvoiceDetails Where Total > 0 AND InvoiceID = ");
                        sql.Append(nonLateInvoices.Tables[0].Rows[i]["InvoiceID"]);
                        row = CSUtilities.GetDataSet("owes more than current", sql.ToString());

                        if (row != null)
                        {
                            for (int j = 0; j < row.Tables[0].Rows.Count; j++)
                            {
                                // Only detail lines with a positive Total are summed; for example,
                                // lines of 30 and 15 on two current invoices give owedTotal 45.
                                owedTotal += (int)row.Tables[0].Rows[j]["Total"];
                            }
                        }

                    }
                }
                else
                {
                    //nothing not in arrears
                    return true;
                }//End else

                // The sum covers every invoice of the member, late or not, so it is compared
                // against the current charges only.
                DataSet remainingBalThingy = CSUtilities.GetDataSet("total remaining balance", "Select SUM(RemainingBalance) AS totalOwed from Invoices Where MemberID = " + memberID.ToString());

                // Convert.ToInt32 throws on a DBNull sum, which the catch turns into true.
                if (remainingBalThingy != null && remainingBalThingy.Tables[0].Rows.Count > 0)
                    dbTotalRemainingBalance = Convert.ToInt32(remainingBalThingy.Tables[0].Rows[0][0]);

                // Equal amounts return false, for example a balance of 45 against current charges
                // of 45.
                if (dbTotalRemainingBalance > owedTotal)
                    return true;//member owes more than the current charges

                return false;

            }
            catch (Exception)
            {
                return true;
            }
        }
    }
}

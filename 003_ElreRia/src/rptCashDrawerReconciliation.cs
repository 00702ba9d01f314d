/*
 * Builds a plain-text cash drawer reconciliation in the public Report buffer. It covers one date,
 * one time window and an optional station and employee, all picked in a
 * GetCashDrawerReconciliation dialog. RunReport shows the dialog, queries TransactionsDetails into
 * CashDrawerDS, then clears Report and calls PrintHeader followed by PrintPayments, which both
 * append to it. PrintPayments reads CashDrawerDS and queries TransactionPayments once per
 * transaction, so it only works after RunReport has filled that data set. On a failed query or an
 * empty result RunReport returns false and leaves the reason in ErrorMessage; on cancel it shows a
 * message box instead and sets no message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;


namespace ElreRia
{
    class rptCashDrawerReconciliation
    {
        /// <summary>
        /// Set only by RunReport when it returns false after the dialog; a later successful run
        /// does not clear an earlier message.
        /// </summary>
        private string _ErrorMessage;
        public string ErrorMessage { get { return _ErrorMessage; } }

        /// <summary>
        /// Holds the finished report text; lines end in CR LF, most rows start with the tab margin,
        /// and RunReport empties it before each rebuild.
        /// </summary>
        public StringBuilder Report = new StringBuilder();
        /// <summary>
        /// Column widths in characters: a label is padded to 20 and an amount is right-aligned in
        /// 13, so one label and amount pair is 33 wide and a two-pair row is tab, 33, tab, 33.
        /// </summary>
        private int _WidthOfDescription = 20;
        private int _WidthOfAmount = 13;
        /// <summary>
        /// Width used to center the header lines and for the full-width underscore rules.
        /// </summary>
        private int _WidthOfPaper = 76;
        /// <summary>
        /// Prefix put before most rows; it is one tab character.
        /// </summary>
        private string WIDTH_OF_MARGIN = "\t";

        /// <summary>
        /// Filled by RunReport with the matching TransactionsDetails rows and read by
        /// PrintPayments; it stays null until a run gets past the dialog.
        /// </summary>
        private DataSet CashDrawerDS;
        /// <summary>
        /// One dialog instance is kept for the object's lifetime, so its selections are still
        /// readable by PrintHeader after RunReport has closed it.
        /// </summary>
        GetCashDrawerReconciliation cashDrawerReconsiliation = new GetCashDrawerReconciliation();

        /// <summary>
        /// Returns true only when the dialog was not cancelled, the query ran, at least one row
        /// came back and the report text was rebuilt; every other path returns false and leaves
        /// Report as it was.
        /// </summary>
        public bool RunReport()
        {
			// Any result other than Cancel, such as OK, goes on to run the query.
			if (cashDrawerReconsiliation.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
			{
			    System.Windows.Forms.MessageBox.Show("Report Cancelled");
                return false;
			}

            try
            {
                // Both time bounds are inclusive, so a transaction stamped exactly at the start or
                // end time is counted; the dialog values are appended as they print.
                StringBuilder gQ = new StringBuilder();
                gQ.Append("Select * From TransactionsDetails Where DateOfTransaction = ");
                gQ.Append(cashDrawerReconsiliation.DateOfReconciliation);
                gQ.Append(" AND ( TimeOfTransaction >= ");
                gQ.Append(cashDrawerReconsiliation.StartTimeSelected);
                gQ.Append(") AND (");
                gQ.Append("TimeOfTransaction <= ");
                gQ.Append(cashDrawerReconsiliation.EndTimeSelected);
                gQ.Append(")");

                // A StationID or EmployeeID of zero or less adds no filter, so the report then
                // covers every station or every employee.
                if(cashDrawerReconsiliation.StationID > 0)
                {
                    gQ.Append(" AND (WorkstationID = ");
                    gQ.Append(cashDrawerReconsiliation.StationID);
                    gQ.Append(")");

                }
                
                if(cashDrawerReconsiliation.EmployeeID > 0)
                {
                    gQ.Append(" AND (SalesPersonID = ");
                    gQ.Append(cashDrawerReconsiliation.EmployeeID);
                    gQ.Append(")");
                }

                // A null result and an empty first table both count as no data; the message is
                // left for the caller and nothing is printed.
                CashDrawerDS = CSUtilities.GetDataSet("cash drawer reconsiliation report", gQ.ToString());
                if (CashDrawerDS == null || CashDrawerDS.Tables[0].Rows.Count <= 0)
                {
                    _ErrorMessage = "NOTHING FOUND FOR THOSE SETTINGS";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Joins the outer message with the full ToString text of each inner exception,
                // separated by newlines, walking the chain until InnerException is null; an outer
                // error wrapping one inner error gives two parts.
                string allMessages = String.Empty;
                allMessages = ex.Message;
                while (ex.InnerException != null)
                {
                    allMessages += "\n";
                    allMessages += ex.InnerException.ToString();
                    ex = ex.InnerException;
                }
                _ErrorMessage = allMessages;
                return false;
            }

            // Clearing first keeps a second successful run from appending to the first report; the
            // header must be written before the payment lines because both only append.
            Report.Remove(0, Report.Length);
            PrintHeader();
            PrintPayments();
            return true;
         }

       /// <summary>
       /// Writes the centered club block, the employee and station lines and the date and time
       /// line. If anything inside either try section throws, the rest of that section is silently
       /// dropped and the header goes on with the next part.
       /// </summary>
       private void PrintHeader()
        {
            Report.Append("\r\n");

            StringBuilder t = new StringBuilder();
            Report.Append(WIDTH_OF_MARGIN);
            Report.Append(CSUtilities.CenterText(CSGlobals.ClubName, _WidthOfPaper));

            Report.Append(WIDTH_OF_MARGIN);
            Report.Append(CSUtilities.CenterText(CSGlobals.ClubAddressOne, _WidthOfPaper));

            // The second address line prints only when it has more than one character, so null,
            // empty or one-character values are skipped.
            if (CSGlobals.ClubAddressTwo != null && CSGlobals.ClubAddressTwo.Length > 1)
            {
                Report.Append(WIDTH_OF_MARGIN);
                Report.Append(CSUtilities.CenterText(CSGlobals.ClubAddressTwo, _WidthOfPaper));
            }
            
            // Joins city, a comma and space, state, three spaces and zip into one centered line.
            t.Append(CSGlobals.ClubCity);
            t.Append(", ");
            t.Append(CSGlobals.ClubState);
            t.Append("   ");
            t.Append(CSGlobals.ClubZip);
            Report.Append(WIDTH_OF_MARGIN);
            Report.Append(CSUtilities.CenterText(t.ToString(),_WidthOfPaper));

            Report.Append(WIDTH_OF_MARGIN);
            Report.Append(CSUtilities.CenterText(CSGlobals.ClubPhoneOne, _WidthOfPaper));

            Report.Append(WIDTH_OF_MARGIN);
            Report.Append('_', _WidthOfPaper);
            Report.Append("\r\n");

            try //this is the employee and station
            {
                // Shows the chosen employee name only when an employee filter was set, otherwise
                // ALL.
                string theTempString = "Employee: ";
                if (cashDrawerReconsiliation.EmployeeID > 0)
                {
                    theTempString += cashDrawerReconsiliation.EmployeeName;
                }
                else
                {
                    theTempString += "ALL";
                }
                Report.Append("\n");
                Report.Append(WIDTH_OF_MARGIN);
                Report.Append(CSUtilities.CenterText(theTempString, _WidthOfPaper));

                // The station is looked up by StationID even when no station filter was set, so
                // with an ID of zero the line shows a Stations row with that ID if one exists,
                // otherwise the error text.
                string theTempString2 = "Station: ";
                StringBuilder Q = new StringBuilder();
                Q.Append("Select * from Stations Where StationID = ");
                Q.Append(cashDrawerReconsiliation.StationID);
                DataSet myD = CSUtilities.GetDataSet("cash crawer reconsilation station", Q.ToString());
                if(myD != null && myD.Tables[0].Rows.Count > 0)
                {
                    // Only the first matching row's Description is used.
                    theTempString2 += myD.Tables[0].Rows[0]["Description"].ToString();
                }
                else
                {
                    theTempString2 += "Error obtaining station";
                }
                Report.Append("\r\n");
                Report.Append(WIDTH_OF_MARGIN);
                Report.Append(CSUtilities.CenterText(theTempString2, _WidthOfPaper));
                Report.Append(WIDTH_OF_MARGIN);
                Report.Append('_', _WidthOfPaper);
                Report.Append("\r\n\r\n");
            }
            catch (Exception)
            {
            }

            try //this is the day and time
            {
                StringBuilder c = new StringBuilder();
                StringBuilder x2 = new StringBuilder();
                // The date is kept as an int and converted to a DateTime only to print it in the
                // current culture's short date format.
                DateTime xD = CSUtilities.MakeDateFromInt(cashDrawerReconsiliation.DateOfReconciliation);
                c.Append("CASH DRAWER RECONSILIATION FOR: ");
                c.Append(xD.ToShortDateString());
                Report.Append(CSUtilities.CenterText(c.ToString(), _WidthOfPaper));

                x2.Append(" TIME FROM: ");
                x2.Append(CSUtilities.FormatTime(cashDrawerReconsiliation.StartTimeSelected));
                x2.Append(" TIME TO: ");
                // When the reconciliation date is today the printed end time is the current clock
                // time instead of the selected end time; the query in RunReport has already used
                // EndTimeSelected.
                if (cashDrawerReconsiliation.DateOfReconciliation == CSUtilities.GetDate(DateTime.Today))
                {
                    x2.Append(CSUtilities.FormatTime((CSUtilities.GetTime(DateTime.Now).ToString())));
                }
                else
                {
                    x2.Append(CSUtilities.FormatTime(cashDrawerReconsiliation.EndTimeSelected));
                }
                Report.Append(CSUtilities.CenterText(x2.ToString(), _WidthOfPaper));

            }
            catch (Exception)
            {
            }

            Report.Append(WIDTH_OF_MARGIN);
            Report.Append('_', _WidthOfPaper);
            Report.Append("\r\n");
        }

        /// <summary>
        /// Sums every payment of every transaction in CashDrawerDS by method, then appends the
        /// totals table, blank lines for hand-written drawer figures and the signature lines. It
        /// issues one TransactionPayments query per transaction row.
        /// </summary>
        private void PrintPayments()
        {
            // All running totals are ints in the units of PaymentAmount and start at zero on each
            // call.
            int cashPayment = 0;
            int cashRefunds = 0;
            int checkPayment = 0;
            int checkRefunds = 0;
            int eCheckPayment = 0;
            int ccPayment = 0;
            int ccRefunds = 0;
            int dcPayment = 0;
            int dcRefunds = 0;
            int oaPayment = 0;
            int oaRefunds = 0;
            int gsPayment = 0;
            int cpPayment = 0;
            int itPayment = 0; //intake
            int pyPayment = 0; //payouts
            int nePayment = 0; //net
            int ctPayment = 0; //total cash and checks

            StringBuilder qGetTransactions = new StringBuilder();
            DataSet TransPayDS = null;
            

            for (int t = 0; t < CashDrawerDS.Tables[0].Rows.Count; t++)
            {
                // The query builder is reused, so it is emptied before each transaction's query; a
                // null or empty result for a transaction adds nothing.
                qGetTransactions.Remove(0, qGetTransactions.Length);
                qGetTransactions.Append("Select * from TransactionPayments Where TransactionID = ");
                qGetTransactions.Append(CashDrawerDS.Tables[0].Rows[t]["TransActionID"]);
                TransPayDS = CSUtilities.GetDataSet("recon transaction payments", qGetTransactions.ToString()); 
                if(TransPayDS != null && TransPayDS.Tables[0].Rows.Count > 0)
                {
                    int theAmount = 0;
                    bool theirRefund = false;
                    for (int p = 0; p < TransPayDS.Tables[0].Rows.Count; p++)
                    {
                        theirRefund = false;
                        // The column is cast straight to int; a negative amount is a refund, so
                        // its sign is dropped and it goes to that method's refund total, e.g.
                        // -2500 adds 2500 to the refunds.
                        theAmount = (int)TransPayDS.Tables[0].Rows[p]["PaymentAmount"];
                        if (theAmount < 0)
                        {
                            theAmount *= -1;
                            theirRefund = true;
                        }
                        // The column value is matched against int constants, so an ID not listed
                        // here, or a value that is not a boxed int, falls through uncounted.
                        // eCheck (10), gift certificate (5) and coupon (6) have no refund split,
                        // so a negative amount for them is still added as a positive one.
                        switch (TransPayDS.Tables[0].Rows[p]["PaymentMethodID"])
                        {
                            case 1:
                                if (theirRefund) { cashRefunds += theAmount; } else { cashPayment += theAmount; }
                                break;
                            case 2:
                                if (theirRefund) { checkRefunds += theAmount; } else { checkPayment += theAmount; }
                                break;
                            case 10: // eCheck
                                eCheckPayment += theAmount;
                                break;
                            case 3:
                                if (theirRefund) { ccRefunds += theAmount; } else { ccPayment += theAmount; }
                                break;
                            case 7:
                                if (theirRefund) { dcRefunds += theAmount; } else { dcPayment += theAmount; }
                                break;
                            case 4:
                                if (theirRefund) { oaRefunds += theAmount; } else { oaPayment += theAmount; }
                                break;
                            case 5:
                                gsPayment += theAmount;
                                break;
                            case 6:
                                cpPayment += theAmount;
                                break;
                        }
                    }
                }
            }

            // Cash and checks net of their refunds; e.g. cash 10000, checks 3000, cash refunds
            // 2000 and no check refunds give 11000.
            ctPayment = cashPayment + checkPayment - cashRefunds - checkRefunds;
            
            pyPayment = cashRefunds + checkRefunds + ccRefunds + dcRefunds + oaRefunds;
            // Intake and payouts cover only cash, check, credit card, debit card and on-account
            // amounts; eCheck, gift certificate and coupon totals are printed but left out of
            // both. Net is intake minus payouts, e.g. intake 15000 and payouts 2000 give 13000.
            itPayment = cashPayment + checkPayment + ccPayment + dcPayment + oaPayment;
            pyPayment = cashRefunds + checkRefunds + ccRefunds + dcRefunds + oaRefunds;
            nePayment = itPayment - pyPayment;

            // Each row is a tab, a label padded to 20 and an amount right-aligned in 13, followed
            // by a second tab and pair for the matching refund where one exists.
            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("Cash Payments".PadRight(_WidthOfDescription));
            Report.Append(CSUtilities.FormatNumberToMoney(cashPayment, true).PadLeft(_WidthOfAmount));
            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("Cash Refunds".PadRight(_WidthOfDescription));
            Report.Append(CSUtilities.FormatNumberToMoney(cashRefunds,true).PadLeft(_WidthOfAmount));
            Report.Append("\r\n");

            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("Checks".PadRight(_WidthOfDescription));
            Report.Append(CSUtilities.FormatNumberToMoney(checkPayment, true).PadLeft(_WidthOfAmount));
            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("Check Refunds".PadRight(_WidthOfDescription));
            Report.Append(CSUtilities.FormatNumberToMoney(checkRefunds,true).PadLeft(_WidthOfAmount));
            Report.Append("\r\n");

            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("eChecks (ACH)".PadRight(_WidthOfDescription));
            Report.Append(CSUtilities.FormatNumberToMoney(eCheckPayment, true).PadLeft(_WidthOfAmount));
            Report.Append("\r\n");

            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("Credit Cards".PadRight(_WidthOfDescription));
            Report.Append(CSUtilities.FormatNumberToMoney(ccPayment, true).PadLeft(_WidthOfAmount));
            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("Credit Card Refunds".PadRight(_WidthOfDescription));
            Report.Append(CSUtilities.FormatNumberToMoney(ccRefunds,true).PadLeft(_WidthOfAmount));
            Report.Append("\r\n");

            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("Debit Cards".PadRight(_WidthOfDescription));
            Report.Append(CSUtilities.FormatNumberToMoney(dcPayment, true).PadLeft(_WidthOfAmount));
            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("Debit Card Refunds".PadRight(_WidthOfDescription));
            Report.Append(CSUtilities.FormatNumberToMoney(dcRefunds,true).PadLeft(_WidthOfAmount));
            Report.Append("\r\n");

            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("On Account".PadRight(_WidthOfDescription));
            Report.Append(CSUtilities.FormatNumberToMoney(oaPayment, true).PadLeft(_WidthOfAmount));
            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("On Account Refunds".PadRight(_WidthOfDescription));
            Report.Append(CSUtilities.FormatNumberToMoney(oaRefunds,true).PadLeft(_WidthOfAmount));
            Report.Append("\r\n");

            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("Gift Certificates".PadRight(_WidthOfDescription));
            Report.Append(CSUtilities.FormatNumberToMoney(gsPayment, true).PadLeft(_WidthOfAmount));
            Report.Append("\r\n");

            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("Coupons".PadRight(_WidthOfDescription));
            Report.Append(CSUtilities.FormatNumberToMoney(cpPayment, true).PadLeft(_WidthOfAmount));
            Report.Append("\r\n");

            // These 13-underscore rules separate the method rows from the intake and payout
            // totals, and those from the net line.
            Report.Append(WIDTH_OF_MARGIN);
            Report.Append('_', _WidthOfAmount);
            Report.Append("\r\n");

            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("Total Intake".PadRight(_WidthOfDescription));
            Report.Append(CSUtilities.FormatNumberToMoney(itPayment, true).PadLeft(_WidthOfAmount));
            Report.Append("\r\n");

            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("Total Payouts".PadRight(_WidthOfDescription));
            Report.Append(CSUtilities.FormatNumberToMoney(pyPayment, true).PadLeft(_WidthOfAmount));
            Report.Append("\r\n");

            Report.Append(WIDTH_OF_MARGIN);
            Report.Append('_', _WidthOfAmount);
            Report.Append("\r\n");

            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("Net Intake".PadRight(_WidthOfDescription));
            Report.Append(CSUtilities.FormatNumberToMoney(nePayment, true).PadLeft(_WidthOfAmount));
            Report.Append("\r\n"); 

            Report.Append("\r\n");

            Report.Append("\r\n");
            Report.Append(WIDTH_OF_MARGIN);
            // This label is padded to a full label and amount pair (33), so its amount lands one
            // column further right than the amounts above.
            Report.Append("Total Cash And Checks".PadRight(_WidthOfDescription + _WidthOfAmount));
            Report.Append(CSUtilities.FormatNumberToMoney(ctPayment, true).PadLeft(_WidthOfAmount));
            Report.Append("\r\n");

            // The line under each of these labels is left for a figure written by hand: 46
            // characters of spaces with no tab margin, then 13 underscores.
            Report.Append("                     ".PadRight(_WidthOfDescription + _WidthOfAmount * 2));
            Report.Append('_', _WidthOfAmount);
            Report.Append("\r\n");


            // The next four labels print no value; each gets the same blank line under it.
            Report.Append("\r\n");
            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("Starting Drawer".PadRight(_WidthOfDescription + _WidthOfAmount));
            Report.Append("\r\n");

            Report.Append(" ".PadLeft(_WidthOfDescription + _WidthOfAmount*2));
            Report.Append('_', _WidthOfAmount);
            Report.Append("\r\n");

            Report.Append("\r\n");
            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("Calculated Total Cash and Checks".PadRight(_WidthOfDescription + _WidthOfAmount));
            Report.Append("\r\n");

            Report.Append(" ".PadLeft(_WidthOfDescription + _WidthOfAmount * 2));
            Report.Append('_', _WidthOfAmount);
            Report.Append("\r\n");

            Report.Append("\r\n");
            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("Counted Cash and Checks".PadRight(_WidthOfDescription + _WidthOfAmount));
            Report.Append("\r\n");

            Report.Append(" ".PadLeft(_WidthOfDescription + _WidthOfAmount * 2));
            Report.Append('_', _WidthOfAmount);
            Report.Append("\r\n");

            Report.Append("\r\n");
            Report.Append(WIDTH_OF_MARGIN);
            Report.Append("Difference".PadRight(_WidthOfDescription + _WidthOfAmount));
            Report.Append("\r\n");

            Report.Append(" ".PadLeft(_WidthOfDescription + _WidthOfAmount * 2));
            Report.Append('_', _WidthOfAmount);
            Report.Append("\r\n");
            Report.Append("\r\n\r\n");

            // Signature lines: the label padded to 13, then 33 underscores, with extra blank lines
            // between them.
            Report.Append("  Employee".PadRight(_WidthOfAmount));
            Report.Append('_', _WidthOfDescription + _WidthOfAmount);
            Report.Append("\r\n\r\n\r\n\r\n");

            Report.Append("  Manager".PadRight(_WidthOfAmount));
            Report.Append('_', _WidthOfDescription + _WidthOfAmount);
            Report.Append("\r\n\r\n");
        }


    }
}

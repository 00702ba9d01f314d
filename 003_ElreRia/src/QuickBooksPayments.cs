/*
 * Sends payment records from the local database to QuickBooks as receive-payment transactions.
 * PostPayments opens the shared QuickBooksSession and selects invoice detail rows joined to
 * general-ledger rows whose SalesTypeID is 7, 8, 9 or 10 and whose DateSold is on or after
 * dateToStart. It skips any row that QuickBooksInserted already marks with status 'S' for a
 * payment. For each remaining row it finds the member, matches QuickBooks customers by name and
 * card number, sends one payment request per match and writes the outcome back to
 * QuickBooksInserted. ResultMessage reports the count, the session error, or an empty string after
 * an exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Interop.QBFC6;

namespace ElreRia
{
    /// <summary>
    /// PostPayments returns nothing, so callers read the outcome of the last call through
    /// ResultMessage once it returns.
    /// </summary>
    class QuickBooksPayments
    {
        /// <summary>
        /// During the run this holds the QuickBooks status message of the current request, cut to
        /// 127 characters. When the run ends it is replaced by the summary, the session error or an
        /// empty string.
        /// </summary>
        private string _ResultMessage;
        /// <summary>
        /// Status code of the most recent QuickBooks response. Zero is treated as success when the
        /// result record is written.
        /// </summary>
        private int _StatusCode = 0;
		public string ResultMessage { get { return _ResultMessage; } }

		/// <summary>
		/// splashScreen may be null; one is created only when there are rows to post. dateToStart
		/// is appended into the SQL as an integer and compared with GeneralLedger.DateSold, so it
		/// must use the same integer date form as that column.
		/// </summary>
		public void PostPayments(SplashScreen splashScreen, int dateToStart)
		{
            try
            {
                // Without an open session nothing is queried, and the else branch copies the
                // session's error text into _ResultMessage.
                if (QuickBooksSession.GetInstance().OpenQuickBooks())
                {
                    // Counts only payments that QuickBooks accepted with status code zero; it
                    // becomes the final summary.
                    int count = 0;
                    StringBuilder aSQL = new StringBuilder();
                    StringBuilder subSQL = new StringBuilder();
                    StringBuilder subSQL2 = new StringBuilder();
                    StringBuilder cardNumberSQL = new StringBuilder();
                    StringBuilder paymentMethodsSQL = new StringBuilder();
                    DataSet dstPaymentMethods = null;
                    DataSet dst = null;
                    DataSet dst1 = null;
                    DataSet dst2 = null;
                    string method = "Cash";
                    string transactionID = "0";

                    subSQL.Append("SELECT InvoiceDetails.InvoiceDetailsID,InvoiceDetails.Amount, InvoiceDetails.Quantity, InvoiceDetails.Total, ");
                    subSQL.Append("InvoiceDetails.Tax, InvoiceDetails.GeneralLedgerID,InvoiceDetails.TransactionDate, GeneralLedger.LinkedTableID, ");
                    subSQL.Append("GeneralLedger.TransactionID, InvoiceDetails.MemberID FROM InvoiceDetails INNER JOIN GeneralLedger ");
                    subSQL.Append(" ON InvoiceDetails.GeneralLedgerID = GeneralLedger.GeneralLedgerID");
                    // The join ties each invoice detail to its ledger entry. Only ledger entries
                    // with SalesTypeID 7 to 10 are taken, and DateSold must be at or after
                    // dateToStart.
                    subSQL.Append(" WHERE (((GeneralLedger.SalesTypeID)=7 Or (GeneralLedger.SalesTypeID)=8 Or (GeneralLedger.SalesTypeID)=9 Or (GeneralLedger.SalesTypeID)=10))");
                    subSQL.Append(" AND GeneralLedger.DateSold >= ");
                    subSQL.Append(dateToStart);
                    dst2 = CSUtilities.GetDataSet("all payments", subSQL.ToString());

                    // When CSGlobals.CustomCustomerID equals CSConstants.CUSTOMIZED_SYSTEM, modal
                    // message boxes report each step. ShowDialog blocks, so the run pauses until
                    // each box is closed.
                    if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                    {
                        frmCSMessageBox fMsg = new frmCSMessageBox("RUNNING QUERY FOR ALL PAYMENTS", 3);
                        fMsg.ShowDialog();
                    }

                    // A null dataset or zero rows takes the else branch, which sets "No payments
                    // found".
                    if (dst2 != null && dst2.Tables[0].Rows.Count > 0)
                    {
                        if (splashScreen == null)
                            splashScreen = new SplashScreen();

                        splashScreen.UpdateText("Inserting Payments");
                        splashScreen.Refresh();
                        // Each invoice detail row is handled on its own. Its InvoiceDetailsID is
                        // the LinkID that ties it to its QuickBooksInserted records.
                        for (int rowIndex = 0; rowIndex < dst2.Tables[0].Rows.Count; rowIndex++)
                        {
                            // aSQL is reused for every statement, so it is emptied before each new
                            // one is built.
                            aSQL.Remove(0, aSQL.Length);
                            aSQL.Append("Select * from QuickBooksInserted Where LinkedTableID = ");
                            aSQL.Append((int)QuickBooksSync.IMPORT.PAYMENT);
                            aSQL.Append(" AND LinkID = ");
                            aSQL.Append(dst2.Tables[0].Rows[rowIndex]["InvoiceDetailsID"]);
                            aSQL.Append(" AND CurrentStatus = 'S'");
                            dst = CSUtilities.GetDataSet("payment inserted", aSQL.ToString());
                            // Only rows without a success record are posted, so this method never
                            // sends a row that is already at 'S' a second time.
                            if(dst == null || dst.Tables[0].Rows.Count == 0)
                            { 
                                //It is not inserted so first delete anything that had been inserted
                                aSQL.Remove(0, aSQL.Length);
                                // Earlier non-success records for this detail are removed, so old
                                // failure rows do not remain beside the result written below.
                                aSQL.Append("Delete from QuickBooksInserted WHERE LinkedTableID = ");
                                aSQL.Append((int)QuickBooksSync.IMPORT.PAYMENT);
                                aSQL.Append(" AND LinkID = ");
                                aSQL.Append(dst2.Tables[0].Rows[rowIndex]["InvoiceDetailsID"]);
                                aSQL.Append(" AND CurrentStatus <> 'S'");
                                CSUtilities.IssueNonQuery(aSQL.ToString());

                                //So now insert the sale
                                cardNumberSQL.Remove(0, cardNumberSQL.Length);
                                // MemberID is appended without quotes, so the database reads it as
                                // a number.
                                cardNumberSQL.Append("Select * From Members WHERE MemberID = ");
                                cardNumberSQL.Append(dst2.Tables[0].Rows[rowIndex]["MemberID"].ToString());
                                dst1 = CSUtilities.GetDataSet("memberCardNumber", cardNumberSQL.ToString());

                                if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                                {
                                    frmCSMessageBox fMsg = new frmCSMessageBox("SEARCHING FOR MEMBER  " + cardNumberSQL.ToString(), 3);
                                    fMsg.ShowDialog();
                                }

                                // With no member row, the detail gets no QuickBooksInserted record
                                // at all, so it is picked up again on the next run.
                                if (dst1 != null && dst1.Tables[0].Rows.Count > 0)
                                {
                                    QuickBooksGetMemberInfo qbMemberInfo = new QuickBooksGetMemberInfo();

                                    // Customers are looked up by "LastName FirstName". For
                                    // example, last name Smith and first name Ann give "Smith
                                    // Ann". The same string is used as the customer full name on
                                    // the payment.
                                    string memberName = dst1.Tables[0].Rows[0]["LastName"].ToString() + " " + dst1.Tables[0].Rows[0]["FirstName"].ToString();
                                    if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                                    {
                                        frmCSMessageBox fMsg = new frmCSMessageBox("FINDING MEMBER " + memberName + " IN QUICK BOOKS", 3);
                                        fMsg.ShowDialog();
                                    }

                                    IResponse response = qbMemberInfo.GetMemberInfo(memberName);
                                    // A failed lookup, or a response with another detail type,
                                    // yields null here. The count then falls to zero and no
                                    // payment is sent.
                                    ICustomerRetList memberQueryRs = response.Detail as ICustomerRetList;
                                    int getleistCount = memberQueryRs == null ? 0 : memberQueryRs.Count;

                                    if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                                    {
                                        frmCSMessageBox fMsg = new frmCSMessageBox("FOUND " + getleistCount + " members in QB", 3);
                                        fMsg.ShowDialog();
                                    }
                                    
                                    // A name can match several customers. Only those whose
                                    // AccountNumber equals the member's CardNumber get a payment,
                                    // and each such match sends its own request and writes its own
                                    // record.
                                    for (int getCustomers = 0; getCustomers < getleistCount; getCustomers++)
                                    {
                                        ICustomerRet getCustomer = memberQueryRs.GetAt(getCustomers);
                                        // Customers without an account number cannot be matched,
                                        // so they are skipped.
                                        if (getCustomer.AccountNumber == null) continue;
                                        string cardNumber = getCustomer.AccountNumber.GetValue();

                                        // CompareTo returns zero only when the QuickBooks account
                                        // number and the stored card number compare equal under
                                        // the current culture.
                                        if (cardNumber.CompareTo(dst1.Tables[0].Rows[0]["CardNumber"].ToString()) == 0)
                                        {
                                            IMsgSetRequest requestMsgSet = QuickBooksSession.GetInstance().CreateMessageSetRequest();
                                            // roeContinue lets QuickBooks keep processing the set
                                            // after an error. This set holds a single request,
                                            // whose result is read from ResponseList index 0.
                                            requestMsgSet.Attributes.OnError = ENRqOnError.roeContinue;
                                            IReceivePaymentAdd receivePaymentAdd = requestMsgSet.AppendReceivePaymentAddRq();
                                            receivePaymentAdd.CustomerRef.FullName.SetValue(memberName);
                                            // TransactionDate is stored as an integer, so the cast
                                            // needs an int value. MakeDateFromInt turns it into
                                            // the payment date.
                                            DateTime transactionDate = CSUtilities.MakeDateFromInt((int)dst2.Tables[0].Rows[rowIndex]["TransactionDate"]);

                                            receivePaymentAdd.TxnDate.SetValue(transactionDate);
                                            // The ledger TransactionID becomes the payment's
                                            // reference number in QuickBooks.
                                            receivePaymentAdd.RefNumber.SetValue(dst2.Tables[0].Rows[rowIndex]["TransactionID"].ToString());

                                            // Amount is held in hundredths, and the sign is
                                            // dropped before sending. For example, -2550 becomes
                                            // -25.5 and then 25.5.
                                            int amountNoDecimal = (int)dst2.Tables[0].Rows[rowIndex]["Amount"];
                                            double totalAmount = amountNoDecimal / 100d;
                                            if (totalAmount < 0) totalAmount *= -1;
                                            receivePaymentAdd.TotalAmount.SetValue(totalAmount);
                                            // Auto-apply asks QuickBooks to apply the payment to
                                            // the customer's open invoices itself.
                                            receivePaymentAdd.ORApplyPayment.IsAutoApply.SetValue(true);
                                            try
                                            {
                                                // method is reset for every payment, so a failed or
                                                // empty lookup leaves "Cash".
                                                method = "Cash";
                                                transactionID = dst2.Tables[0].Rows[rowIndex]["TransactionID"].ToString();
                                                paymentMethodsSQL.Remove(0, paymentMethodsSQL.Length);
                                                paymentMethodsSQL.Append("Select * from TransactionPayments Where TransactionID = ");
                                                paymentMethodsSQL.Append(transactionID);
												// Ordering by PaymentMethodID means the lowest ID
												// decides the method. For example, rows with IDs 3
												// and 10 give "Visa".
												paymentMethodsSQL.Append(" ORDER BY PaymentMethodID");
                                                dstPaymentMethods = CSUtilities.GetDataSet("QB Payment methods", paymentMethodsSQL.ToString());

                                                if (dstPaymentMethods != null && dstPaymentMethods.Tables[0].Rows.Count > 0)
                                                {
                                                    // IDs 10, 1, 2, 3 and 4 map to the names shown, and
                                                    // any other ID falls back to "Cash". The chosen name
                                                    // is sent as the payment method's full name.
                                                    switch ((int)dstPaymentMethods.Tables[0].Rows[0]["PaymentMethodID"])
                                                    {
                                                        case 10:
                                                            method = "ACH";
                                                            break;
                                                        case 1:
                                                            method = "Cash";
                                                            break;
                                                        case 2:
                                                            method = "Check";
                                                            break;
                                                        case 3:
                                                            method = "Visa";
                                                            break;
                                                        case 4:
                                                            method = "On Account";
                                                            break;
                                                        default:
                                                            method = "Cash";
                                                            break;
                                                    }
                                                }
                                            }
                                            catch (Exception) { } //There may not be any, but that is ok
                                            receivePaymentAdd.PaymentMethodRef.FullName.SetValue(method);

                                            splashScreen.UpdateText("Inserting Payment for " + memberName);
                                            splashScreen.Refresh();
                                            // DoRequests sends the set to the open company file
                                            // and waits for the response.
                                            IMsgSetResponse responseMsgSet = QuickBooksSession.GetInstance().SessionManager.DoRequests(requestMsgSet);
                                            IResponse oResponse = responseMsgSet.ResponseList.GetAt(0);
                                            this._StatusCode = oResponse.StatusCode;
                                            this._ResultMessage = oResponse.StatusMessage;

                                            // Keeps the first 127 characters; for example, a
                                            // 300-character message is cut to 127 before it goes
                                            // into the Description column.
                                            if (_ResultMessage.Length > 127)
                                            {
                                                _ResultMessage = _ResultMessage.Substring(0, 127); //only give the first 128 chars
                                            }

                                            aSQL.Remove(0, aSQL.Length);
                                            // The record stores LinkedTableID PAYMENT, the
                                            // InvoiceDetailsID, a status, today's date from
                                            // CSUtilities.GetDate, a description and
                                            // CSGlobals.ClubID.
                                            aSQL.Append("INSERT INTO QuickBooksInserted (LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID) VALUES(");
                                            aSQL.Append((int)QuickBooksSync.IMPORT.PAYMENT);
                                            aSQL.Append(",");
                                            aSQL.Append(dst2.Tables[0].Rows[rowIndex]["InvoiceDetailsID"].ToString());
                                            aSQL.Append(",'");

                                            // On success the description is the member name; on
                                            // failure it is the QuickBooks message. Single quotes
                                            // are doubled so the text stays inside the SQL
                                            // literal, e.g. O'Neil becomes O''Neil.
                                            if (this._StatusCode == 0)
                                            {
                                                aSQL.Append(CSConstants.QB_STATUS_SUCCESS);
                                                aSQL.Append("',");
                                                aSQL.Append(CSUtilities.GetDate(System.DateTime.Now));
                                                aSQL.Append(",'");
                                                aSQL.Append(memberName.Replace("'", "''"));
                                                aSQL.Append("',");
                                                aSQL.Append(CSGlobals.ClubID);
                                                aSQL.Append(")");
                                                ++count;
                                            }
                                            else
                                            {
                                                aSQL.Append(CSConstants.QB_STATUS_FAILED);
                                                aSQL.Append("',");
                                                aSQL.Append(CSUtilities.GetDate(System.DateTime.Now));
                                                aSQL.Append(",'");
                                                aSQL.Append(_ResultMessage.Replace("'", "''"));
                                                aSQL.Append("',");
                                                aSQL.Append(CSGlobals.ClubID);
                                                aSQL.Append(")");
                                            }
                                            CSUtilities.IssueNonQuery(aSQL.ToString());
                                        }//if bDone
                                    }//end members
                                }//if dst1 count is greater than 0
                            }//If dst.Tables[0].Rows.Count == 0 
                        }//for all the dst2.Tables[0].Rows.Count i'ds
                        // Replaces any per-payment message with the total; for example, three
                        // accepted payments give "3 Payments inserted".
                        _ResultMessage = count.ToString() + " Payments inserted";
                    }//test for dst2.Tables[0].Rows.Count > 0
                    else
                    {
                        if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                        {
                            frmCSMessageBox fMsg = new frmCSMessageBox("NO PAYMENTS WERE FOUND", 3);
                            fMsg.ShowDialog();
                        }
                        _ResultMessage = "No payments found";
                    }
                }
                else
                {
                    _ResultMessage = QuickBooksSession.GetInstance().Error;
                    return;
                }
            }
            catch (System.Exception) 
            {
                // Any exception ends the whole run with an empty message. Records already written
                // stay in place.
                _ResultMessage = "";
            }
		}

    }
}

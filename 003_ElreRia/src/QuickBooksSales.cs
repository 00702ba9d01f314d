/*
 * Sends unposted sales from the local general ledger to QuickBooks as sales receipts. PostSales
 * opens the shared QuickBooksSession and reads GeneralLedger rows with SalesTypeID 1, 2, 4 or 11,
 * DatePosted of 0 and DateSold at or after dateToStart, skipping any that QuickBooksInserted
 * already marks as successful. For each other row it makes sure the member exists as a QuickBooks
 * customer, adding it through QuickBooksMembers when the name lookup fails. It then picks the
 * payment method, item, tax and amount and sends a one-line receipt. Outcomes, including rows it
 * deliberately does not send, are written to QuickBooksInserted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Interop.QBFC6;

namespace ElreRia
{
    /// <summary>
    /// Results come back only through ResultMessage after PostSales returns.
    /// </summary>
    class QuickBooksSales
    {
        private string _ResultMessage;
        private int _StatusCode = 0;
        /// <summary>
        /// Collects the ledger IDs covered by the receipt about to be sent. After the send, a
        /// result record is written for each ID and the list is cleared.
        /// </summary>
        private ArrayList GeneralLedgerIDs = new ArrayList();
        public string ResultMessage { get { return _ResultMessage; } }

		/// <summary>
		/// splashScreen may be null; one is created only when rows are found. dateToStart is
		/// compared as an integer with DateSold, so it must use that column's integer date form.
		/// </summary>
		public void PostSales(SplashScreen splashScreen, int dateToStart)
        {
            try
            {
                if (QuickBooksSession.GetInstance().OpenQuickBooks())
                {
                    int count = 0;
                    StringBuilder theSQL = new StringBuilder();
                    StringBuilder subSQL = new StringBuilder();
                    StringBuilder inventorySQL = new StringBuilder();
                    StringBuilder paymentMethodsSQL = new StringBuilder();
                    DataSet dstInsertedSale = null;
                    DataSet dst = null;
                    DataSet dst2 = null;
                    DataSet dstInventory = null;
                    DataSet dstPaymentMethods = null;
                    DataSet dstGetTaxRate = null;
                    string sku = "NONE";
                    string method = "Cash";
                    string transactionID = "0";
                    int currentGeneral = 0;
                    int taxRateID = 0;
                    int type = 0;
                    string taxName = "Tax";
                    int currentID = 0;
                    QuickBooksGetMemberInfo qbMembersInfo = new QuickBooksGetMemberInfo();

                    // DatePosted = 0 limits the run to ledger rows not yet posted. Ordering by
                    // DateSold and then MemberID sends receipts in date order.
                    subSQL.Append("SELECT * FROM GeneralLedger WHERE ((GeneralLedger.SalesTypeID = 1 Or GeneralLedger.SalesTypeID = 2 Or GeneralLedger.SalesTypeID = 4 Or GeneralLedger.SalesTypeID = 11) AND DatePosted = 0)  AND DateSold >= ");
                    subSQL.Append(dateToStart);
                    subSQL.Append(" ORDER BY DateSold, MemberID");
                    dst2 = CSUtilities.GetDataSet("all sales", subSQL.ToString());

                    // When no rows match, nothing is sent and _ResultMessage keeps its earlier
                    // value. Only this branch sets a summary.
                    if (dst2 != null && dst2.Tables[0].Rows.Count > 0)
                    {
                        if (splashScreen == null)
                            splashScreen = new SplashScreen();

                        splashScreen.UpdateText("Inserting Sales");
                        splashScreen.Refresh();
                        currentID = (int)dst2.Tables[0].Rows[0]["MemberID"];

                        for (int rowIndex = 0; rowIndex < dst2.Tables[0].Rows.Count; rowIndex++)
                        {
                            // currentID is the member handed to QuickBooksMembers.AddCustomers
                            // when the customer is missing from QuickBooks.
                            currentID = (int)dst2.Tables[0].Rows[rowIndex]["MemberID"];
                            // type is checked later: SalesTypeID 2 on a membership plan adds "
                            // Initiation Fee" to the line description.
                            type = (int)dst2.Tables[0].Rows[rowIndex]["SalesTypeID"];

                            theSQL.Remove(0, theSQL.Length);
                            theSQL.Append("Select * from QuickBooksInserted Where LinkedTableID = ");
                            theSQL.Append((int)QuickBooksSync.IMPORT.SALE);
                            theSQL.Append(" AND LinkID = ");
                            theSQL.Append(dst2.Tables[0].Rows[rowIndex]["GeneralLedgerID"]);
                            theSQL.Append(" AND CurrentStatus = 'S'");
                            dstInsertedSale = CSUtilities.GetDataSet("sale inserted", theSQL.ToString());
                            if (dstInsertedSale == null || dstInsertedSale.Tables[0].Rows.Count == 0)
                            {//only try to insert the sale if it has not been successfully inserted
                                // Clears earlier non-success records for this ledger row, so the
                                // new outcome is not stored beside an old failure.
                                theSQL.Remove(0, theSQL.Length);
                                theSQL.Append("Delete from QuickBooksInserted WHERE LinkedTableID = ");
                                theSQL.Append((int)QuickBooksSync.IMPORT.SALE);
                                theSQL.Append(" AND LinkID = ");
                                theSQL.Append(dst2.Tables[0].Rows[rowIndex]["GeneralLedgerID"]);
                                theSQL.Append(" AND CurrentStatus <> 'S'");
                                CSUtilities.IssueNonQuery(theSQL.ToString());

                                // The request set is built before the member lookup. When a
                                // continue below skips the row, the set is simply never sent.
                                IMsgSetRequest requestMsgSet = QuickBooksSession.GetInstance().CreateMessageSetRequest();
                                requestMsgSet.Attributes.OnError = ENRqOnError.roeContinue;
                                ISalesReceiptAdd salesReceiptAdd = requestMsgSet.AppendSalesReceiptAddRq();

                                subSQL.Remove(0, subSQL.Length);
                                subSQL.Append("Select * from Members Where MemberID = ");
                                subSQL.Append(dst2.Tables[0].Rows[rowIndex]["MemberID"]);
                                dst = CSUtilities.GetDataSet("member sale", subSQL.ToString());

                                // If the member row is missing, the ledger row gets no record and
                                // is retried on the next run.
                                if (dst != null && dst.Tables[0].Rows.Count > 0)
                                {
                                    // The QuickBooks customer is looked up by "LastName
                                    // FirstName". For example, Smith and Ann give "Smith Ann", and
                                    // the receipt's customer reference uses the same string.
                                    string memberName = dst.Tables[0].Rows[0]["LastName"].ToString() + " " + dst.Tables[0].Rows[0]["FirstName"].ToString();

                                    splashScreen.UpdateText("Finding member " + memberName);
                                    splashScreen.Refresh();

                                    IResponse response = qbMembersInfo.GetMemberInfo(memberName);

                                    // A nonzero status means the name lookup failed. The member is
                                    // then pushed to QuickBooks with AddCustomers and the lookup
                                    // is repeated.
                                    if (response.StatusCode != 0)
                                    {
                                        QuickBooksMembers qbMembers = new QuickBooksMembers();

                                        qbMembers.AddCustomers(splashScreen, currentID);

                                        response = qbMembersInfo.GetMemberInfo(memberName);

                                        // If the lookup still fails, the member's own
                                        // QuickBooksInserted record (LinkedTableID MEMBER) is set
                                        // to failed and a third lookup is tried. If that also
                                        // fails, AddCustomers runs again and the sale is recorded
                                        // as failed with the member name in its description.
                                        if (response.StatusCode != 0)
                                        {
                                            subSQL.Remove(0, subSQL.Length);
                                            subSQL.Append("Update QuickBooksInserted set CurrentStatus = '");
                                            subSQL.Append(CSConstants.QB_STATUS_FAILED);
                                            subSQL.Append("' Where LinkedTableID = ");
                                            subSQL.Append((int)QuickBooksSync.IMPORT.MEMBER);
                                            subSQL.Append(" AND LinkID = ");
                                            subSQL.Append(currentID);
                                            CSUtilities.IssueNonQuery(subSQL.ToString());

                                            IResponse getMemberInfo = qbMembersInfo.GetMemberInfo(memberName);
                                            if (getMemberInfo.StatusCode != 0)
                                            {
                                                qbMembers.AddCustomers(splashScreen, currentID);
                                                _ResultMessage = "Could not find this member: " + memberName;

                                                theSQL.Remove(0, theSQL.Length);
                                                theSQL.Append("INSERT INTO QuickBooksInserted (LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID) VALUES(");
                                                theSQL.Append((int)QuickBooksSync.IMPORT.SALE);
                                                theSQL.Append(",");
                                                theSQL.Append(dst2.Tables[0].Rows[rowIndex]["GeneralLedgerID"].ToString());
                                                theSQL.Append(",'");
                                                theSQL.Append(CSConstants.QB_STATUS_FAILED);
                                                theSQL.Append("',");
                                                theSQL.Append(CSUtilities.GetDate(System.DateTime.Now));
                                                theSQL.Append(",'");
                                                theSQL.Append(_ResultMessage.Replace("'", "''"));
                                                theSQL.Append("',");
                                                theSQL.Append(CSGlobals.ClubID);
                                                theSQL.Append(")");
                                                CSUtilities.IssueNonQuery(theSQL.ToString());
                                                continue; //Send back to the top of the for loop and pretend like it happened
                                            }
                                        }
                                    }
                                    // Reads the customer list from response. An empty list records
                                    // the sale as failed and moves on to the next row.
                                    ICustomerRetList memberQueryRs = response.Detail as ICustomerRetList;

                                    if (memberQueryRs.Count <= 0) //meaning not found
                                    {
                                        _ResultMessage = "Could not find this member";
                                        theSQL.Remove(0, theSQL.Length);
                                        theSQL.Append("INSERT INTO QuickBooksInserted (LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID) VALUES(");
                                        theSQL.Append((int)QuickBooksSync.IMPORT.SALE);
                                        theSQL.Append(",");
                                        theSQL.Append(dst2.Tables[0].Rows[rowIndex]["GeneralLedgerID"].ToString());
                                        theSQL.Append(",'");
                                        theSQL.Append(CSConstants.QB_STATUS_FAILED);
                                        theSQL.Append("',");
                                        theSQL.Append(CSUtilities.GetDate(System.DateTime.Now));
                                        theSQL.Append(",'");
                                        theSQL.Append(_ResultMessage);
                                        theSQL.Append("',");
                                        theSQL.Append(CSGlobals.ClubID);
                                        theSQL.Append(")");
                                        CSUtilities.IssueNonQuery(theSQL.ToString());
                                        continue; //Send back to the top of the for loop and pretend like it happened
                                    }

                                    salesReceiptAdd.CustomerRef.FullName.SetValue(memberName);
                                    try
                                    {
                                        // method restarts at Cash for each row, so a failed lookup
                                        // or no payment rows keeps Cash.
                                        method = "Cash";
                                        transactionID = dst2.Tables[0].Rows[rowIndex]["TransactionID"].ToString();
                                        paymentMethodsSQL.Remove(0, paymentMethodsSQL.Length);
                                        paymentMethodsSQL.Append("Select * from TransactionPayments Where TransactionID = ");
                                        paymentMethodsSQL.Append(transactionID);
                                        // Zero-amount payment rows are ignored, and the lowest
                                        // remaining PaymentMethodID decides the method. For
                                        // example, rows 2 and 3 give "Check" with the check number
                                        // taken from row 2.
                                        paymentMethodsSQL.Append(" AND PaymentAmount <> 0 ORDER BY PaymentMethodID");
                                        dstPaymentMethods = CSUtilities.GetDataSet("QB Payment methods", paymentMethodsSQL.ToString());

                                        if (dstPaymentMethods != null && dstPaymentMethods.Tables[0].Rows.Count > 0)
                                        {
                                            // Here ID 10 maps to "Check" and ID 7 to "Debit Card".
                                            // Unlisted IDs fall back to "Cash".
                                            switch ((int)dstPaymentMethods.Tables[0].Rows[0]["PaymentMethodID"])
                                            {
                                                case 10:
                                                    method = "Check";
                                                    break;
                                                case 1:
                                                    method = "Cash";
                                                    break;
                                                case 2:
                                                    method = "Check";
                                                    // Only method 2 puts a check number on the receipt.
                                                    salesReceiptAdd.CheckNumber.SetValue(dstPaymentMethods.Tables[0].Rows[0]["CheckNumber"].ToString());
                                                    break;
                                                case 3:
                                                    method = "Visa";
                                                    break;
                                                case 4:
                                                    method = "On Account";
                                                    break;
                                                case 7:
                                                    method = "Debit Card";
                                                    break;
                                                default:
                                                    method = "Cash";
                                                    break;
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }//do nothign
                                    // On-account sales are not sent as receipts. The row is
                                    // recorded as a success with a note, and the loop moves on.
                                    if (method.CompareTo("On Account") == 0)
                                    {
                                        theSQL.Remove(0, theSQL.Length);
                                        theSQL.Append("INSERT INTO QuickBooksInserted (LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID) VALUES(");
                                        theSQL.Append((int)QuickBooksSync.IMPORT.SALE);
                                        theSQL.Append(",");
                                        theSQL.Append(dst2.Tables[0].Rows[rowIndex]["GeneralLedgerID"].ToString());
                                        theSQL.Append(",'");
                                        theSQL.Append(CSConstants.QB_STATUS_SUCCESS);
                                        theSQL.Append("',");
                                        theSQL.Append(CSUtilities.GetDate(System.DateTime.Now));
                                        theSQL.Append(",'on account is done in invoices',");
                                        theSQL.Append(CSGlobals.ClubID);
                                        theSQL.Append(")");
                                        CSUtilities.IssueNonQuery(theSQL.ToString());
                                        continue; //Send back to the top of the for loop and pretend like it happened
                                    }
                                    salesReceiptAdd.PaymentMethodRef.FullName.SetValue(method);

                                    // DateSold, an integer date, becomes the receipt date.
                                    DateTime transactionDate = CSUtilities.MakeDateFromInt((int)dst2.Tables[0].Rows[rowIndex]["DateSold"]);
                                    salesReceiptAdd.TxnDate.SetValue(transactionDate);

                                    // memID holds the line description, not a member ID. With no
                                    // matching item or plan, both it and sku stay "NONE" and
                                    // taxRateID stays 0.
                                    string memID = "NONE";
                                    sku = "NONE";
                                    currentGeneral = (int)dst2.Tables[0].Rows[rowIndex]["TableToLinkTo"];
                                    taxRateID = 0;
                                    taxName = "Tax";

                                    // TableToLinkTo 5 reads the item from InventoryItems by
                                    // LinkedTableID, and 3 reads it from MembershipPlan. Any other
                                    // value keeps the defaults.
                                    if (currentGeneral == 5)
                                    {
                                        inventorySQL.Remove(0, inventorySQL.Length);
                                        inventorySQL.Append("Select * from InventoryItems where ItemID = ");
                                        inventorySQL.Append(dst2.Tables[0].Rows[rowIndex]["LinkedTableID"]);
                                        dstInventory = CSUtilities.GetDataSet("inventory item id", inventorySQL.ToString());
                                        if (dstInventory != null && dstInventory.Tables[0].Rows.Count > 0)
                                        {
                                            // The SKU becomes the line's ItemRef full name, so it
                                            // has to match an item name in QuickBooks.
                                            sku = dstInventory.Tables[0].Rows[0]["SKU"].ToString();
                                            memID = dstInventory.Tables[0].Rows[0]["Description"].ToString();
                                            taxRateID = (int)dstInventory.Tables[0].Rows[0]["TaxRateID"];
                                        }
                                    }
                                    else if (currentGeneral == 3)
                                    {
                                        inventorySQL.Remove(0, inventorySQL.Length);
                                        inventorySQL.Append("Select * from MembershipPlan where PlanID = ");
                                        inventorySQL.Append(dst2.Tables[0].Rows[rowIndex]["LinkedTableID"]);
                                        dstInventory = CSUtilities.GetDataSet("membership plan id", inventorySQL.ToString());
                                        if (dstInventory != null && dstInventory.Tables[0].Rows.Count > 0)
                                        {
                                            // Plan lines use "mem-" plus the plan ID as the item
                                            // name; for example, plan 12 gives "mem-12".
                                            sku = "mem-" + dstInventory.Tables[0].Rows[0]["PlanID"].ToString();
                                            memID = dstInventory.Tables[0].Rows[0]["Name"].ToString();
                                            if (type == 2)
                                                memID += " Initiation Fee";
                                            taxRateID = (int)dstInventory.Tables[0].Rows[0]["TaxRateID"];
                                        }
                                    }

                                    // When a TaxRates row matches, its Description names the
                                    // receipt's sales tax item. Otherwise the receipt is sent
                                    // without one.
                                    dstGetTaxRate = CSUtilities.GetDataSet("QB tax rate", "Select * from TaxRates Where TaxRateID = " + taxRateID.ToString());
                                    if (dstGetTaxRate != null && dstGetTaxRate.Tables[0].Rows.Count > 0)
                                    {
                                        taxName = dstGetTaxRate.Tables[0].Rows[0]["Description"].ToString();
                                        salesReceiptAdd.ItemSalesTaxRef.FullName.SetValue(taxName);
                                    }

                                    // Each receipt carries exactly one line, built from this
                                    // ledger row.
                                    IORSalesReceiptLineAdd salesItem = salesReceiptAdd.ORSalesReceiptLineAddList.Append();
                                    salesItem.SalesReceiptLineAdd.ItemRef.FullName.SetValue(sku);
                                    salesItem.SalesReceiptLineAdd.Desc.SetValue(memID);

                                    // Quantity defaults to 1 when the column cannot be converted,
                                    // for example when it holds DBNull.
                                    double qtyNumber = 1;
                                    try
                                    {
                                        qtyNumber = Convert.ToDouble(dst2.Tables[0].Rows[rowIndex]["Quantity"]);
                                    }
                                    catch (Exception)
                                    {
                                    }//do nothing

                                    // TotalAmount is in hundredths; for example, 1999 becomes
                                    // 19.99.
                                    double amountNoDecimal = 1;
                                    try
                                    {
                                        amountNoDecimal = Convert.ToDouble(dst2.Tables[0].Rows[rowIndex]["TotalAmount"]);
                                        amountNoDecimal = amountNoDecimal / 100;
                                        // A negative total is recorded as successful without being
                                        // sent, with a note pointing to the invoice export.
                                        if (amountNoDecimal < 0)
                                        { //cannot have credits.  do not care.
                                            theSQL.Remove(0, theSQL.Length);
                                            theSQL.Append("INSERT INTO QuickBooksInserted (LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID) VALUES(");
                                            theSQL.Append((int)QuickBooksSync.IMPORT.SALE);
                                            theSQL.Append(",");
                                            theSQL.Append(dst2.Tables[0].Rows[rowIndex]["GeneralLedgerID"].ToString());
                                            theSQL.Append(",'");
                                            theSQL.Append(CSConstants.QB_STATUS_SUCCESS);
                                            theSQL.Append("',");
                                            theSQL.Append(CSUtilities.GetDate(System.DateTime.Now));
                                            theSQL.Append(",'Credits are done in invoice export',");
                                            theSQL.Append(CSGlobals.ClubID);
                                            theSQL.Append(")");
                                            CSUtilities.IssueNonQuery(theSQL.ToString());
                                            continue; //Send back to the top of the for loop and pretend like it happened
                                        }
                                        else if (amountNoDecimal == 0)
                                        {
                                            theSQL.Remove(0, theSQL.Length);
                                            theSQL.Append("INSERT INTO QuickBooksInserted (LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID) VALUES(");
                                            theSQL.Append((int)QuickBooksSync.IMPORT.SALE);
                                            theSQL.Append(",");
                                            theSQL.Append(dst2.Tables[0].Rows[rowIndex]["GeneralLedgerID"].ToString());
                                            theSQL.Append(",'");
                                            theSQL.Append(CSConstants.QB_STATUS_SUCCESS);
                                            theSQL.Append("',");
                                            theSQL.Append(CSUtilities.GetDate(System.DateTime.Now));
                                            theSQL.Append(",'transaction of zero posted',");
                                            theSQL.Append(CSGlobals.ClubID);
                                            theSQL.Append(")");
                                            CSUtilities.IssueNonQuery(theSQL.ToString());
                                            continue; //Send back to the top of the for loop and pretend like it happened
                                        }
                                        salesItem.SalesReceiptLineAdd.Amount.SetValue(amountNoDecimal);
                                    }
                                    catch (Exception) { }

                                    salesItem.SalesReceiptLineAdd.Quantity.SetValue(qtyNumber);
                                    // The line's tax code is "Tax" when an item or plan supplied a
                                    // tax rate, otherwise "Non".
                                    if (taxRateID != 0)
                                        salesItem.SalesReceiptLineAdd.SalesTaxCodeRef.FullName.SetValue("Tax");
                                    else
                                        salesItem.SalesReceiptLineAdd.SalesTaxCodeRef.FullName.SetValue("Non");

                                    // currentGeneral is reused here to hold the ledger ID rather
                                    // than the TableToLinkTo value.
                                    currentGeneral = (int)dst2.Tables[0].Rows[rowIndex]["GeneralLedgerID"];
                                    GeneralLedgerIDs.Add(currentGeneral);

                                    splashScreen.UpdateText("Inserting Sale of " + memID);
                                    splashScreen.Refresh();
                                    // The set is sent with its single receipt. Its response status
                                    // decides every record written below.
                                    IMsgSetResponse responseMsgSet = QuickBooksSession.GetInstance().SessionManager.DoRequests(requestMsgSet);
                                    IResponse oResponse = responseMsgSet.ResponseList.GetAt(0);
                                    this._StatusCode = oResponse.StatusCode;
                                    _ResultMessage = oResponse.StatusMessage;

                                    // Writes one result record per collected ledger ID. Because
                                    // the list is cleared after each receipt, in a normal pass
                                    // this is just the current row, and count rises once per
                                    // successful record.
                                    for (int indexOfGeneralLedgerIDValue = 0; indexOfGeneralLedgerIDValue < GeneralLedgerIDs.Count; indexOfGeneralLedgerIDValue++)
                                    {
                                        theSQL.Remove(0, theSQL.Length);
                                        theSQL.Append("INSERT INTO QuickBooksInserted (LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID) VALUES(");
                                        theSQL.Append((int)QuickBooksSync.IMPORT.SALE);
                                        theSQL.Append(",");
                                        theSQL.Append(GeneralLedgerIDs[indexOfGeneralLedgerIDValue]);
                                        theSQL.Append(",'");
                                        if (this._StatusCode == 0)
                                        {
                                            theSQL.Append(CSConstants.QB_STATUS_SUCCESS);
                                            theSQL.Append("',");
                                            theSQL.Append(CSUtilities.GetDate(System.DateTime.Now));
                                            theSQL.Append(",'");
                                            theSQL.Append(memID.Replace("'", "''"));
                                            theSQL.Append("',");
                                            theSQL.Append(CSGlobals.ClubID);
                                            theSQL.Append(")");
                                            ++count;
                                        }
                                        else
                                        {
                                            theSQL.Append(CSConstants.QB_STATUS_FAILED);
                                            theSQL.Append("',");
                                            theSQL.Append(CSUtilities.GetDate(System.DateTime.Now));
                                            theSQL.Append(",'");
                                            // Messages longer than 128 characters are cut to the
                                            // first 128, and quotes are doubled before the message
                                            // goes into the description.
                                            if (_ResultMessage.Length > 128)
                                                _ResultMessage = _ResultMessage.Substring(0, 128); //only give the first 128 chars
                                            theSQL.Append(_ResultMessage.Replace("'", "''"));
                                            theSQL.Append("',");
                                            theSQL.Append(CSGlobals.ClubID);
                                            theSQL.Append(")");
                                        }
                                        CSUtilities.IssueNonQuery(theSQL.ToString());
                                    }
                                    // Clearing here keeps the next receipt from writing records
                                    // for this row again.
                                    GeneralLedgerIDs.Clear();
                                }
                            }
                        }
                        // Only receipts QuickBooks accepted are counted. Rows recorded as
                        // on-account, credit or zero do not add to the count; for example, five
                        // accepted receipts give "5 Sales inserted".
                        _ResultMessage = count.ToString() + " Sales inserted";
                    }
                }
                else
                {
                    _ResultMessage = QuickBooksSession.GetInstance().Error;
                    return;
                }
            }
            catch (Exception ex)
			{
                // Any exception ends the run with its message. Records already written stay in
                // place.
                _ResultMessage = ex.Message;
			}
        }
    }
}

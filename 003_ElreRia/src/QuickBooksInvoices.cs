/*
 * Copies invoices from the club database into QuickBooks through the shared QBFC session. Each
 * QuickBooks invoice is built from a run of adjacent rows that share a member and an invoice ID.
 * AddInvoices reads joined invoice, detail and general-ledger rows from a start date onward. It
 * uses the QuickBooksInserted table as a ledger: non-'S' entries for link table 12 are cleared
 * first, and any invoice that still has an entry is skipped. For each new invoice it finds the
 * member's QuickBooks customer by name, adding the member through QuickBooksMembers when the
 * lookup fails, and sends the invoice only when that customer's account number equals the member's
 * card number. Each outcome is written back to QuickBooksInserted, and a count ends up in
 * ResultMessage.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Interop.QBFC6;

namespace ElreRia
{
    class QuickBooksInvoices
    {
        /// <summary>
        /// Status code of the last invoice-add response; 0 selects the success form of the
        /// QuickBooksInserted entry.
        /// </summary>
        private int _StatusCode = 0;
        /// <summary>
        /// Holds per-invoice error text while the loop runs. Before AddInvoices returns it is
        /// overwritten by the summary count, the session error or an exception message.
        /// </summary>
        private string _ResultMessage;
        private ArrayList _LinkIDs = new ArrayList();

        /// <summary>
        /// Read after AddInvoices to show the outcome; it reflects only the last assignment made
        /// during the run.
        /// </summary>
        public string ResultMessage
        {
            get { return _ResultMessage; }
        }
        /// <summary>
        /// dateToStart is appended unquoted into the SQL and compared with
        /// InvoiceDetails.TransactionDate, so it must be in the same form that column holds.
        /// splashScreen may be null, in which case one is created once invoices are found.
        /// Exceptions never leave this method; their message becomes ResultMessage.
        /// </summary>
        public void AddInvoices(SplashScreen splashScreen, int dateToStart)
        {
            try
            {
                // Every QuickBooks call below relies on the session opened here; if it cannot be
                // opened, the session's Error text becomes the result and nothing is read.
                if (QuickBooksSession.GetInstance().OpenQuickBooks())
                {
                    int itemsInserted = 0;
                    StringBuilder builder = new StringBuilder();
                    StringBuilder queryBuilder = new StringBuilder();
                    StringBuilder errorBuilder = new StringBuilder();
                    StringBuilder customerAdd = new StringBuilder();

                    StringBuilder statement = new StringBuilder();
                    // One row comes back per invoice detail line. The ORDER BY on MemberID then
                    // InvoiceID keeps all lines of an invoice adjacent, which the grouping loop
                    // further down depends on. Ledger rows with SalesTypeID 7, 8, 9 or 10 are left
                    // out.
                    statement.Append("SELECT Invoices.InvoiceID, Invoices.MemberID, Invoices.DueDate, Invoices.ToDate, InvoiceDetails.Quantity, InvoiceDetails.Amount, ");
                    statement.Append("InvoiceDetails.Description, InvoiceDetails.Total, InvoiceDetails.Tax, InvoiceDetails.TransactionDate,InvoiceDetails.GeneralLedgerID, ");
                    statement.Append("GeneralLedger.TableToLinkTo, GeneralLedger.LinkedTableID, GeneralLedger.TransactionID ");
                    statement.Append("FROM (Invoices INNER JOIN InvoiceDetails ON Invoices.InvoiceID = InvoiceDetails.InvoiceID) INNER JOIN ");
                    statement.Append("GeneralLedger ON InvoiceDetails.GeneralLedgerID = GeneralLedger.GeneralLedgerID ");
                    statement.Append("WHERE (((GeneralLedger.SalesTypeID)<>7) AND ((GeneralLedger.SalesTypeID)<>8) AND ((GeneralLedger.SalesTypeID)<>9) AND ((GeneralLedger.SalesTypeID)<>10))");
                    statement.Append(" AND InvoiceDetails.TransactionDate >= ");
                    statement.Append(dateToStart);
                    statement.Append(" Order by Invoices.MemberID,Invoices.InvoiceID");

                    DataSet dataSetInvoice = CSUtilities.GetDataSet("QbAllInvoices", statement.ToString());
                    DataSet dataSet = null;
                    DataSet dataSetMem = null;
                    queryBuilder.Remove(0, queryBuilder.Length);
                    // Clearing every non-'S' entry for link table 12 before the loop means
                    // invoices that failed on an earlier run have no entry and are tried again,
                    // while 'S' entries keep their invoices from being sent a second time.
                    queryBuilder.Append("Delete from QuickBooksInserted WHERE LinkedTableID = ");
                    queryBuilder.Append(12);
                    queryBuilder.Append(" AND CurrentStatus <> 'S'");
                    CSUtilities.IssueNonQuery(queryBuilder.ToString());

                    if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                    {
                        // The splash screen is only hidden here when one was passed in; a null
                        // splashScreen is created further down.
                        if (splashScreen != null) splashScreen.Hide();
                        frmCSMessageBox messageBox = new frmCSMessageBox("RUNNING QUERY TO FIND ALL INVOICES", 3);
                        messageBox.ShowDialog();
                    }

                    // When the query returns no rows the loop is skipped and the result still
                    // reports 0 invoices added.
                    if (dataSetInvoice != null
                        && dataSetInvoice.Tables[0].Rows.Count > 0)
                    {
                        if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                        {
                            frmCSMessageBox messageBox = new frmCSMessageBox("FOUND INVOICES", 3);
                            messageBox.ShowDialog();
                        }

                        // Terms are read once and applied to every invoice sent in this run.
                        String terms = GetInvoiceTerms();
                        int pMemID = 0;
                        // Shared QuickBooksMembers instance used for GetMembersDetails address
                        // lookups; it is replaced by a fresh one whenever a missing customer has
                        // to be added.
                        QuickBooksMembers members = new QuickBooksMembers();

                        if (splashScreen == null) splashScreen = new SplashScreen();
                        splashScreen.Show();
                        splashScreen.UpdateText("Inserting Invoices");
                        splashScreen.Refresh();
                        QuickBooksGetMemberInfo memInfo = new QuickBooksGetMemberInfo();
                        // i is also advanced inside the grouping loop, so one pass of this for
                        // loop can consume several rows belonging to one invoice.
                        for (int i = 0; i < dataSetInvoice.Tables[0].Rows.Count; i++)
                        {
                            queryBuilder.Remove(0, queryBuilder.Length);
                            // Any remaining entry for this InvoiceID skips the row, including a
                            // failure entry written earlier in this same run.
                            queryBuilder.Append("Select * from QuickBooksInserted Where LinkedTableID = ");
                            queryBuilder.Append(12);
                            queryBuilder.Append(" AND LinkID = ");
                            queryBuilder.Append(dataSetInvoice.Tables[0].Rows[i]["InvoiceID"]);
                            dataSet = CSUtilities.GetDataSet("QB invoice inserted", queryBuilder.ToString());

                            if (dataSet != null
                                && dataSet.Tables[0].Rows.Count <= 0)
                            {
                                builder.Remove(0, builder.Length);
                                builder.Append("Select * From Members WHERE MemberID = ");
                                builder.Append(dataSetInvoice.Tables[0].Rows[i]["MemberID"].ToString());
                                // The member row supplies the name used to find the QuickBooks
                                // customer and the CardNumber checked against that customer's
                                // account number.
                                dataSetMem = CSUtilities.GetDataSet("memberCardNumber", builder.ToString());

                                if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                                {
                                    frmCSMessageBox messageBox = new frmCSMessageBox("SEARCHING FOR MEMBER CARD NUMBER", 3);
                                    messageBox.ShowDialog();
                                }

                                if (dataSetMem != null
                                    && dataSetMem.Tables[0].Rows.Count > 0)
                                {
                                    // The name is built as last name, space, first name, the same
                                    // form QuickBooksMembers.AddCustomers gives the customer Name,
                                    // so a customer added there can be found here.
                                    string memberName = dataSetMem.Tables[0].Rows[0]["LastName"].ToString() + " " + dataSetMem.Tables[0].Rows[0]["FirstName"].ToString();
                                    pMemID = (int)dataSetMem.Tables[0].Rows[0]["MemberID"];
                                    IResponse rsp = memInfo.GetMemberInfo(memberName);

                                    if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                                    {
                                        frmCSMessageBox messageBox = new frmCSMessageBox("FOUND MEMBER " + memberName, 3);
                                        messageBox.ShowDialog();
                                    }

                                    // A non-zero status means the name lookup did not succeed; the
                                    // member is then added to QuickBooks and the lookup is
                                    // repeated once.
                                    if (rsp.StatusCode != 0)
                                    {
                                        if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                                        {
                                            frmCSMessageBox messageBox = new frmCSMessageBox("MEMBER NOT FOUND IN QB", 3);
                                            messageBox.ShowDialog();
                                        }

                                        members = new QuickBooksMembers();
                                        // With a non-zero MemberID, AddCustomers handles only this
                                        // member and skips it if an entry for it remains after its
                                        // own cleanup.
                                        members.AddCustomers(splashScreen, pMemID);
                                        rsp = memInfo.GetMemberInfo(memberName);

                                        if (rsp.StatusCode != 0)
                                        {
                                            _ResultMessage = "Could not find this member: " + memberName;

                                            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                                            {
                                                frmCSMessageBox messageBox = new frmCSMessageBox(_ResultMessage, 3);
                                                messageBox.ShowDialog();
                                            }

                                            errorBuilder.Remove(0, errorBuilder.Length);
                                            // A failure entry is written for this invoice and the
                                            // row is skipped. Later rows of the same invoice then
                                            // find this entry in the lookup above and are skipped
                                            // too.
                                            errorBuilder.Append("INSERT INTO QuickBooksInserted (LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID) VALUES(");
                                            errorBuilder.Append(12);
                                            errorBuilder.Append(",");
                                            errorBuilder.Append(dataSetInvoice.Tables[0].Rows[i]["InvoiceID"].ToString());
                                            errorBuilder.Append(",'");
                                            errorBuilder.Append(CSConstants.QB_STATUS_FAILED);
                                            errorBuilder.Append("',");
                                            errorBuilder.Append(CSUtilities.GetDate(DateTime.Now));
                                            errorBuilder.Append(",'");
                                            errorBuilder.Append(_ResultMessage.Replace("'", "''"));
                                            errorBuilder.Append("',");
                                            errorBuilder.Append(CSGlobals.ClubID);
                                            errorBuilder.Append(")");
                                            CSUtilities.IssueNonQuery(errorBuilder.ToString());

                                            continue;

                                        }//		if (rsp.StatusCode != CSConstants.STATUS_CODE_OK)

                                    }//		if (rsp.StatusCode != CSConstants.STATUS_CODE_OK)

                                    // rsp.Detail is taken as a customer list; only its first
                                    // customer is used.
                                    ICustomerRetList rsList = rsp.Detail as ICustomerRetList;

                                    if (rsList.Count > 0)
                                    {
                                        ICustomerRet rs = rsList.GetAt(0);
                                        // A customer with no account number is compared as an
                                        // empty string.
                                        String account = rs.AccountNumber == null ? "" : rs.AccountNumber.GetValue();

                                        if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                                        {
                                            frmCSMessageBox messageBox = new frmCSMessageBox("QB cust acct number is " + account, 3);
                                            messageBox.ShowDialog();
                                        }
                                        if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                                        {
                                            frmCSMessageBox messageBox = new frmCSMessageBox("Card number in CS is " + dataSetMem.Tables[0].Rows[0]["CardNumber"].ToString(), 3);
                                            messageBox.ShowDialog();
                                        }

                                        // The invoice is sent only when the QuickBooks account
                                        // number equals the member's CardNumber exactly. On a
                                        // mismatch nothing is sent or recorded, and the following
                                        // rows of the same invoice are each checked again on later
                                        // passes.
                                        if (account.CompareTo(dataSetMem.Tables[0].Rows[0]["CardNumber"].ToString()) == 0)
                                        {
                                            // memberToStart and invoiceToStart fix the invoice
                                            // being built. member and invoice are moved to the
                                            // next row's values inside the loop to decide where
                                            // the invoice ends.
                                            string memberToStart = dataSetInvoice.Tables[0].Rows[i]["MemberID"].ToString();
                                            string member = memberToStart;
                                            string invoiceToStart = dataSetInvoice.Tables[0].Rows[i]["InvoiceID"].ToString();
                                            string invoice = invoiceToStart;

                                            IMsgSetRequest requestSet = QuickBooksSession.GetInstance().CreateMessageSetRequest();
                                            // The set holds a single invoice-add request, so only
                                            // the first response is read after DoRequests.
                                            requestSet.Attributes.OnError = ENRqOnError.roeContinue;
                                            IInvoiceAdd invoiceAdd = requestSet.AppendInvoiceAddRq();
                                            invoiceAdd.CustomerRef.FullName.SetValue(memberName);
                                            // ToDate becomes the transaction date and DueDate
                                            // becomes the due date, both converted from their
                                            // integer column form by MakeDateFromInt.
                                            DateTime iDate = CSUtilities.MakeDateFromInt((int)dataSetInvoice.Tables[0].Rows[i]["ToDate"]);
                                            invoiceAdd.TxnDate.SetValue(iDate);
                                            invoiceAdd.RefNumber.SetValue(dataSetInvoice.Tables[0].Rows[i]["InvoiceID"].ToString());
                                            // Loads the member's address into the
                                            // QuickBooksMembers properties. The bill address takes
                                            // the member name as its first line and AddressOne as
                                            // its second. AddressTwo is added as a third line only
                                            // when it is longer than one character.
                                            members.GetMembersDetails(dataSetInvoice.Tables[0].Rows[i]["MemberID"].ToString());
                                            invoiceAdd.BillAddress.Addr1.SetValue(memberName);
                                            invoiceAdd.BillAddress.Addr2.SetValue(members.AddressOne);
                                            if (members.AddressTwo != null
                                                && members.AddressTwo.Length > 1)
                                            {
                                                invoiceAdd.BillAddress.Addr3.SetValue(members.AddressTwo);
                                            }

                                            invoiceAdd.BillAddress.City.SetValue(members.City);
                                            invoiceAdd.BillAddress.State.SetValue(members.State);
                                            invoiceAdd.BillAddress.PostalCode.SetValue(members.ZipCode);
                                            invoiceAdd.TermsRef.FullName.SetValue(terms);
                                            DateTime post = CSUtilities.MakeDateFromInt((int)dataSetInvoice.Tables[0].Rows[i]["DueDate"]);
                                            invoiceAdd.DueDate.SetValue(post);
                                            splashScreen.UpdateText("Inserting invoice for " + memberName);
                                            splashScreen.Refresh();

                                            // Adds one invoice line per row and keeps going while
                                            // the next row has the same MemberID and InvoiceID.
                                            // Example: rows 3, 4 and 5 belong to invoice 500 and
                                            // row 6 belongs to invoice 501. Starting at i = 3, the
                                            // loop adds lines for rows 3, 4 and 5 and stops with i
                                            // = 5 because row 6 differs; the for loop then resumes
                                            // at row 6.
                                            while (memberToStart.CompareTo(member) == 0
                                                && invoiceToStart.CompareTo(invoice) == 0)
                                            {
                                                int tableForQbLink = (int)dataSetInvoice.Tables[0].Rows[i]["TableToLinkTo"];
                                                int pGeneralID = (int)dataSetInvoice.Tables[0].Rows[i]["GeneralLedgerID"];
                                                string pQuantity = dataSetInvoice.Tables[0].Rows[i]["Quantity"].ToString();
                                                string pTransValue = CSUtilities.GetDescriptionOfTransaction(pGeneralID);
                                                String itemNumber = CSUtilities.QbItemNumber;

                                                // A row whose CSUtilities.QbItemNumber is
                                                // "UNDEFINED" adds no line to the invoice but is
                                                // still consumed by the grouping logic below.
                                                if (itemNumber.CompareTo("UNDEFINED") != 0)
                                                {

                                                    IInvoiceLineAdd invoiceLine = invoiceAdd.ORInvoiceLineAddList.Append().InvoiceLineAdd;
                                                    invoiceLine.ItemRef.FullName.SetValue(itemNumber);
                                                    invoiceLine.Desc.SetValue(dataSetInvoice.Tables[0].Rows[i]["Description"].ToString());
                                                    // Amount is stored in cents. For example, 1250 with
                                                    // quantity 3 gives a rate of 12.50 and a line amount
                                                    // of 3750 / 100 = 37.50; the product is formed in
                                                    // int cents before dividing.
                                                    int quickBooksCents = (int)dataSetInvoice.Tables[0].Rows[i]["Amount"];
                                                    double quickBooksPrice = quickBooksCents / 100d;
                                                    invoiceLine.ORRatePriceLevel.Rate.SetValue(quickBooksPrice);
                                                    int invQty = (int)dataSetInvoice.Tables[0].Rows[i]["Quantity"];
                                                    double qbInvQty = invQty;
                                                    invoiceLine.Quantity.SetValue(qbInvQty);

                                                    int totalinCents = quickBooksCents * invQty;
                                                    double quickBooksAmounts = totalinCents / 100d;
                                                    invoiceLine.Amount.SetValue(quickBooksAmounts);

                                                    // Rows whose ledger entry has TableToLinkTo 6 get
                                                    // the "Non" sales tax code; all other rows get
                                                    // "Tax".
                                                    if (tableForQbLink == 6)
                                                        invoiceLine.SalesTaxCodeRef.FullName.SetValue("Non");
                                                    else
                                                        invoiceLine.SalesTaxCodeRef.FullName.SetValue("Tax");

                                                }

                                                // On the last row there is no next row, so member is
                                                // set to "0". This ends the loop provided the
                                                // current MemberID is not "0".
                                                if ((i + 1) < (dataSetInvoice.Tables[0].Rows.Count))
                                                {
                                                    member = dataSetInvoice.Tables[0].Rows[i + 1]["MemberID"].ToString();
                                                    invoice = dataSetInvoice.Tables[0].Rows[i + 1]["InvoiceID"].ToString();
                                                }
                                                else
                                                {

                                                    member = "0";
                                                }

                                                // i is advanced here only when the next row
                                                // continues the same invoice. Otherwise i stays on
                                                // the last consumed row for the for loop to step
                                                // past.
                                                if (member.CompareTo(memberToStart) == 0
                                                    && invoice.CompareTo(invoiceToStart) == 0)
                                                    i++;

                                            }

                                            // DoRequests sends the whole invoice, with all of its
                                            // lines, in one call.
                                            IMsgSetResponse responseSet = QuickBooksSession.GetInstance().SessionManager.DoRequests(requestSet);
                                            IResponse rss = responseSet.ResponseList.GetAt(0);
                                            _StatusCode = rss.StatusCode;
                                            _ResultMessage = rss.StatusMessage;

                                            // The entry uses invoiceToStart as LinkID, the ID
                                            // shared by every row consumed for this invoice.
                                            errorBuilder.Remove(0, errorBuilder.Length);
                                            errorBuilder.Append("INSERT INTO QuickBooksInserted (LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID) VALUES(");
                                            errorBuilder.Append(12);
                                            errorBuilder.Append(",");
                                            errorBuilder.Append(invoiceToStart);
                                            errorBuilder.Append(",'");
                                            // On success the member name is stored as Description
                                            // and the invoice is counted. On failure the
                                            // QuickBooks status message is stored, cut to its
                                            // first 128 characters, with single quotes doubled for
                                            // the SQL literal.
                                            if (_StatusCode == 0)
                                            {
                                                errorBuilder.Append(CSConstants.QB_STATUS_SUCCESS);
                                                errorBuilder.Append("',");
                                                errorBuilder.Append(CSUtilities.GetDate(DateTime.Now));
                                                errorBuilder.Append(",'");
                                                errorBuilder.Append(memberName.Replace("'", "''"));
                                                errorBuilder.Append("',");
                                                errorBuilder.Append(CSGlobals.ClubID);
                                                errorBuilder.Append(")");
                                                itemsInserted++;
                                            }
                                            else
                                            {
                                                errorBuilder.Append(CSConstants.QB_STATUS_FAILED);
                                                errorBuilder.Append("',");
                                                errorBuilder.Append(CSUtilities.GetDate(DateTime.Now));
                                                errorBuilder.Append(",'");
                                                if (_ResultMessage.Length > 128)
                                                    _ResultMessage = _ResultMessage.Substring(0, 128);
                                                errorBuilder.Append(_ResultMessage.Replace("'", "''"));
                                                errorBuilder.Append("',");
                                                errorBuilder.Append(CSGlobals.ClubID);
                                                errorBuilder.Append(")");
                                            }
                                            CSUtilities.IssueNonQuery(errorBuilder.ToString());

                                        }//		if (rs.AccountNumber.GetValue().CompareTo(dataSetMem.Tables[0].Rows[0]["CardNumber"].ToString()) == 0)

                                    }//	if (rsList.Count > 0)
                                    else
                                    {
                                        if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
                                        {
                                            frmCSMessageBox messageBox = new frmCSMessageBox("COULD NOT FIND MEMBER IN QB", 3);
                                            messageBox.ShowDialog();
                                        }
                                        // Reached when the name lookup returned an empty customer
                                        // list; the invoice is then marked failed with a fixed
                                        // message.
                                        _ResultMessage = "Could not find this member";
                                        errorBuilder.Remove(0, errorBuilder.Length);
                                        errorBuilder.Append("INSERT INTO QuickBooksInserted (LinkedTableID,LinkID,CurrentStatus,DateUpdated,Description,ClubID) VALUES(");
                                        errorBuilder.Append(12);
                                        errorBuilder.Append(",");
                                        errorBuilder.Append(dataSetInvoice.Tables[0].Rows[i]["InvoiceID"].ToString());
                                        errorBuilder.Append(",'");
                                        errorBuilder.Append(CSConstants.QB_STATUS_FAILED);
                                        errorBuilder.Append("',");
                                        errorBuilder.Append(CSUtilities.GetDate(DateTime.Now));
                                        errorBuilder.Append(",'");
                                        errorBuilder.Append(_ResultMessage);
                                        errorBuilder.Append("',");
                                        errorBuilder.Append(CSGlobals.ClubID);
                                        errorBuilder.Append(")");
                                        CSUtilities.IssueNonQuery(errorBuilder.ToString());

                                    }//	if (rsList.Count > 0) else

                                }//		if (dataSetMem.Tables[0].Rows.Count > 0)

                            }//		if (dataSet.Tables[0].Rows.Count <= 0)

                        }//		for (int i = 0; i < dataSetInvoice.Tables[0].Rows.Count; i++)

                    }//		if (dataSetInvoice != null)

                    // Overwrites any per-invoice message, so callers see only the count of
                    // successful invoices unless the session failed to open or an exception
                    // occurred.
                    _ResultMessage = itemsInserted.ToString() + " Invoices have been added to QuickBooks";

                }//	if (QuickBooksSession.GetInstance().OpenQuickBooks())
                else
                {
                    _ResultMessage = QuickBooksSession.GetInstance().Error;
                }

            }
            catch (Exception e)
            {
                _ResultMessage = e.Message;
            }

        }//	public void AddInvoices()

        /// <summary>
        /// Maps NetDays from the first InvoiceTerms row to a QuickBooks terms name: 0 gives "Due On
        /// Receipt", and 15, 30 and 60 give the matching "Net" name. Any other value, a missing
        /// table, no rows or a value that cannot be cast to int gives "Net 15"; for example,
        /// NetDays 45 yields "Net 15".
        /// </summary>
        private String GetInvoiceTerms()
        {
            DataSet dataSet = CSUtilities.GetDataSet("qbInvoiceTerms", "Select * from InvoiceTerms");
            if (dataSet != null
                && dataSet.Tables[0].Rows.Count > 0)
            {
                try
                {
                    int days = (int)dataSet.Tables[0].Rows[0]["NetDays"];
                    if (days == 0)
                        return "Due On Receipt";
                    else if (days == 15)
                        return "Net 15";
                    else if (days == 30)
                        return "Net 30";
                    else if (days == 60)
                        return "Net 60";
                    else
                        return "Net 15";
                }
                catch
                {
                    return "Net 15";
                }
            }
            return "Net 15";
        }//	private String GetInvoiceTerms()
    }
}

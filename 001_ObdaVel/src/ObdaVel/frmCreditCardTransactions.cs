/*
 * Shows card payment requests for a chosen date range in a sortable list, with running approved,
 * denied and saved totals, and lets the user print the list or export it to CSV. The Run/Refresh
 * click zeroes the totals and calls RunReport. RunReport walks the EftRequest rows, looks up each
 * linked EFTTransactions row, adds a line per transaction plus lines for any void or refund, and
 * then appends held saved-card transactions. The totals live in form fields that
 * GetDescriptiveStatus and RunReport add to while rows are built, and the print handler reads
 * those same fields afterwards. Print and export read the list items back through the column index
 * constants, and View Report opens the file the last export wrote.
 */
using frmSelectClub = ElreRia.ChooseClub;
using ElreRia;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ObdaVel
{
    /// <summary>
    /// One form holds the query, the list, the totals and the print and export actions; all of them
    /// share the fields below.
    /// </summary>
    public class frmCreditCardTransactions : System.Windows.Forms.Form
    {
        #region Class Variables
        /// <summary>
        /// Running totals for one run, in the integer units of the Amount columns.
        /// btnRunRefresh_Click zeroes them, RunReport and GetDescriptiveStatus add to them, and
        /// btnPrint_Click prints them.
        /// </summary>
        private int _VisaPaidTotal = 0;
        /// <summary>
        /// The saved total takes both held saved-card rows and requests whose status is Saved or
        /// Sent.
        /// </summary>
        private int _VisaSavedTotal = 0;
        /// <summary>
        /// The denied total takes requests whose status is Failed or Rejected.
        /// </summary>
        private int _VisaDeniedTotal = 0;
        /// <summary>
        /// Amount of the row being built. GetDescriptiveStatus adds it to a total, so it must be
        /// set before that call.
        /// </summary>
        private int _Amount = 0;
        /// <summary>
        /// TransactionID of the row being built; the fallback lookup in GetNameOnCard reads it.
        /// </summary>
        private int _TransactionID = 0;
        /// <summary>
        /// Holds the name from the last GetNameOnCard call; the saved-transaction loop also writes
        /// it directly.
        /// </summary>
        private string _NameOnCard = String.Empty;
        /// <summary>
        /// Club picked in the multi-club dialog. It is kept across runs, and stays 0 if the dialog
        /// never appears.
        /// </summary>
        private int _SelectedClubID = 0;

        /// <summary>
        /// Positions of the fields in the row array and of the subitems in each list item. They
        /// must match the column order set in InitializeComponent, because printing and export read
        /// subitems by these numbers.
        /// </summary>
        private const int DATE_INDEX = 0;
        private const int MEMBERS_NAME_INDEX = 1;
        private const int CARD_HOLDERS_NAME_INDEX = 2;
        private const int AMOUNT_INDEX = 3;
        private const int STATUS_INDEX = 4;
        private const int DESCRIPTION_INDEX = 5;
        private const int APPROVAL_NUMBER_INDEX = 6;
        /// <summary>
        /// Number of columns, used as the length of the row array.
        /// </summary>
        private const int MAX_COLUMN_INDEX = 7;

        /// <summary>
        /// Path written by the last successful file choice; View Report opens it.
        /// </summary>
        private string _FileName = string.Empty;
        #endregion

        #region Windows Variables
        private System.Windows.Forms.ListView lstTransactions;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.ColumnHeader colMember;
        private System.Windows.Forms.ColumnHeader colAmount;
        private System.Windows.Forms.ColumnHeader colStatus;
        /// <summary>
        /// Comparer attached to the list in the constructor; column clicks change its SortColumn
        /// and Order.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;
        private System.Windows.Forms.GroupBox grbxDateRange;
        private System.Windows.Forms.Label lblToDate;
        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.DateTimePicker dtpToDate;
        private System.Windows.Forms.DateTimePicker dtpFromDate;
        private System.Windows.Forms.Button btnRunRefresh;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.ColumnHeader colApprovalNumber;
        private System.Windows.Forms.Label lblTotalApproved;
        private System.Windows.Forms.TextBox txtTotalApproved;
        private System.Windows.Forms.TextBox txtTotalDenied;
        private System.Windows.Forms.Label lblTotalDenied;
        private System.Windows.Forms.TextBox txtTotalSaved;
        private System.Windows.Forms.Label lblTotalSaved;
        private System.Windows.Forms.ColumnHeader colNameOnCard;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Button btnViewReport;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Form Constructor

        public frmCreditCardTransactions()
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                //
                // Create an instance of a ListView column sorter and assign it 
                // to the ListView control.
                //
                lvwColumnSorter = new ListViewColumnSorter();
                // Column clicks change this sorter's settings and then call Sort on the list.
                this.lstTransactions.ListViewItemSorter = lvwColumnSorter;
            }
        #endregion

        #region Button Click
        /// <summary>
        /// Zeroes the three totals and clears the list, then runs the report only when the from
        /// date is not after the to date. Equal dates give a one-day report.
        /// </summary>
        private void btnRunRefresh_Click(object sender, System.EventArgs e)
            {
                //
                //  Clear all before filling the list view
                //
                _VisaPaidTotal = 0;
                _VisaSavedTotal = 0;
                _VisaDeniedTotal = 0;
                _Amount = 0;
                lstTransactions.Items.Clear();

                if (CSUtilities.GetDate(dtpFromDate.Value) > CSUtilities.GetDate(dtpToDate.Value))
                {
                    MessageBox.Show("From Date must be less then End Date");
                }
                else
                    RunReport();
            }

        /// <summary>
        /// Builds the whole list in two passes. The first pass adds one line per transaction
        /// reached through the EftRequest rows in the date range, plus lines for its voids and
        /// refunds. The second adds one line per held saved-card transaction. It resets the total
        /// textboxes but not the total fields, so it relies on btnRunRefresh_Click having zeroed
        /// them.
        /// </summary>
        private void RunReport()
            {
                int timeStamp = 0;
                string sResult = "X";
                int eftDate = 0;
                // Default member name, used until a row supplies one.
                string sMembersName = "Walk-In";
                
                // One array refilled for every row. Each branch sets all seven slots before
                // building a ListViewItem, so no value from the previous row carries over.
                string[] psItems = new string[MAX_COLUMN_INDEX];

                lstTransactions.Items.Clear();
                txtTotalApproved.Text = "0";
                txtTotalDenied.Text = "0";
                txtTotalSaved.Text = "0";

                StringBuilder sb = new StringBuilder();
                StringBuilder sb2 = new StringBuilder();
                DataSet getTransactions = null;
                DataSet getEFTRequestData = null;

                // SavedTransactionIDList and FailedTransactionIDList hold TransactionIDs already
                // listed, or already given void and refund lines, in this run.
                // SentTransactionIDList collects MemberIDs in the branch for requests without a
                // transaction.
                List<int> SentTransactionIDList = null;
                List<int> FailedTransactionIDList = null;
                List<int> SavedTransactionIDList = null;

                // With several clubs the user picks one before the query. Otherwise the previous
                // choice stays in force, which is 0 on the first run.
                if (CSGlobals.IsMultiClub)
                {
                    frmSelectClub frmSelectClub = new frmSelectClub();
                    frmSelectClub.ShowDialog();
                    _SelectedClubID = frmSelectClub.ClubID;
                }

                // Dates go into the text as the values GetDate returns, without quotes, and both
                // ends of the range are inclusive.
                sb2.Append("Select * from EftRequest Where CurDate >= ");
                sb2.Append(CSUtilities.GetDate(dtpFromDate.Value));
                sb2.Append(" AND CurDate <= ");
                sb2.Append(CSUtilities.GetDate(dtpToDate.Value));
                // A chosen club keeps the requests of its members; 0 (All Clubs) keeps every request.
                sb2.Append(" AND (? = 0 OR EftID IN (Select EFTTransactions.EftID from EFTTransactions INNER JOIN Members ON EFTTransactions.MemberID = Members.MemberID Where Members.ClubID = ?))");
                // This order decides which request reaches a TransactionID first, and only that
                // first request is listed.
                sb2.Append(" ORDER BY EftRequestID,Status");

                SentTransactionIDList = new List<int>();
                FailedTransactionIDList = new List<int>();
                SavedTransactionIDList = new List<int>();

                bool transactionFound = false;
                bool savedTransactionFound = false;

                // The club ID is passed twice, once for each ? placeholder in the club filter.
                getEFTRequestData = ElreRia.CSUtilities.GetDataSet("eft request", sb2.ToString(), _SelectedClubID, _SelectedClubID);

                //
                //  In this gigenormous Transaction table mess create a StringBuilder to hold card transactions used for voided an refunded cards
                //
                StringBuilder _concatenatedVoidedCards = new StringBuilder();

                DataSet voidedCreditCard = null;


                if (getEFTRequestData != null && getEFTRequestData.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < getEFTRequestData.Tables[0].Rows.Count; i++)
                    {
                        // EftID links a request to its EFTTransactions rows. Only the first
                        // transaction row of each request is used below.
                        timeStamp = (int)getEFTRequestData.Tables[0].Rows[i]["EftID"];
                        sb.Remove(0, sb.Length);
                        // Rows with TransactionID 0 are left out here. A request with no other
                        // rows falls to the else branch.
                        sb.Append("Select * from EFTTransactions Where TransactionID <> 0 AND EftID = ");
                        sb.Append(timeStamp);
                        getTransactions = CSDatabase.GetDataSet("eft transaction", sb.ToString());

                        if (getTransactions != null && getTransactions.Tables[0].Rows.Count > 0)
                        {
                            // Requests linked to bank info rather than a card are left off the
                            // list and out of every total.
                            if ((int)getTransactions.Tables[0].Rows[0]["TableToLinkTo"] == CSConstants.TABLE_LINKID_BANK_INFO)
                                {
                                continue;
                                }

                            _TransactionID = (int)getTransactions.Tables[0].Rows[0]["TransactionID"];

                            // skip after 1st occurance during this run
                            savedTransactionFound = false;
                            foreach (int existingTransctionID in SavedTransactionIDList)
                                {
                                if (_TransactionID == existingTransctionID)
                                    {
                                    savedTransactionFound = true;
                                    break;
                                    }
                                }
                            if (savedTransactionFound)
                                continue;
                            // The ID is added before the row is built, so a later request for the
                            // same transaction is passed over. For example, two requests sharing
                            // TransactionID 42 give one line, taken from the first in query order.
                            SavedTransactionIDList.Add(_TransactionID);

                            sResult = getEFTRequestData.Tables[0].Rows[i]["Status"].ToString();

                            eftDate = (int)getEFTRequestData.Tables[0].Rows[i]["CurDate"];

                            sMembersName = CSUtilities.GetMembersName((int)getTransactions.Tables[0].Rows[0]["MemberID"]);
                            // The return value is not used here. GetNameOnCard leaves the name in
                            // _NameOnCard, which the row reads a few lines down.
                            GetNameOnCard(getTransactions.Tables[0].Rows[0]["LinkedTableID"].ToString());
                            _Amount = (int)getTransactions.Tables[0].Rows[0]["Amount"];

                            // _Amount is set above so that the GetDescriptiveStatus call on the
                            // next line adds this amount to a total.
                            psItems[AMOUNT_INDEX] = CSUtilities.FormatCurrency(_Amount.ToString());

                            // Besides returning the label, this call adds _Amount to the approved,
                            // denied or saved total, depending on the status.
                            psItems[STATUS_INDEX] = GetDescriptiveStatus(sResult);

                            psItems[DATE_INDEX] = CSUtilities.FormatDate(eftDate.ToString());
                            psItems[MEMBERS_NAME_INDEX] = sMembersName;
                            psItems[CARD_HOLDERS_NAME_INDEX] = _NameOnCard;
                            psItems[DESCRIPTION_INDEX] = getEFTRequestData.Tables[0].Rows[i]["ResultMessage"].ToString();

                            // The words APPROVED and DENIED are removed from the result message,
                            // because the Status column already shows the outcome.
                            psItems[DESCRIPTION_INDEX] = psItems[DESCRIPTION_INDEX].Replace("APPROVED", "");
                            psItems[DESCRIPTION_INDEX] = psItems[DESCRIPTION_INDEX].Replace("DENIED", "");
                            psItems[APPROVAL_NUMBER_INDEX] = getTransactions.Tables[0].Rows[0]["ApprovalNumber"].ToString();
                            ListViewItem li = new ListViewItem(psItems);
                            lstTransactions.Items.Add(li);

                            //
                            //  Check for Voided and Refunded transactions and show as negative, Voided but do not add to total
                            //
                            _concatenatedVoidedCards.Remove(0, _concatenatedVoidedCards.Length);
                            // Looks in CardTransaction for void or refund records of the same
                            // transaction; the type codes are given in the trailing comments.
                            _concatenatedVoidedCards.Append("Select * from CardTransaction Where TransactionID = ");
                            _concatenatedVoidedCards.Append(_TransactionID);
                            _concatenatedVoidedCards.Append(" AND (TransactionType = ");
                            _concatenatedVoidedCards.Append(3); // VOID
                            _concatenatedVoidedCards.Append(" OR TransactionType = ");
                            _concatenatedVoidedCards.Append(2); // REFUND
                            _concatenatedVoidedCards.Append(")");

                            voidedCreditCard = CSDatabase.GetDataSet("voided credit card", _concatenatedVoidedCards.ToString());
                            if (voidedCreditCard != null && voidedCreditCard.Tables[0].Rows.Count > 0)
                                {
                                // skip after 1st occurance during this run
                                transactionFound = false;
                                foreach (int existingTransctionID in FailedTransactionIDList)
                                    {
                                    if (_TransactionID == existingTransctionID)
                                        {
                                        transactionFound = true;
                                        break;
                                        }
                                    }
                                if (transactionFound)
                                    continue;

                                // The ID is recorded before the loop, so a transaction's void and
                                // refund lines are added only once per run.
                                FailedTransactionIDList.Add(_TransactionID);

                                for (int j = 0; j < voidedCreditCard.Tables[0].Rows.Count; j++)
                                    {
                                    // Type 2 is labelled REFUND. Anything else the query returned,
                                    // which can only be type 3, is labelled VOIDED.
                                    if ((int)voidedCreditCard.Tables[0].Rows[j]["TransactionType"] == 2)
                                        psItems[STATUS_INDEX] = "REFUND";
                                    else
                                        psItems[STATUS_INDEX] = "VOIDED";

                                    if (_Amount < 0) // Refunds are negative, flip it for Voids
                                        _Amount *= -1;

                                    psItems[AMOUNT_INDEX] = CSUtilities.FormatCurrency(_Amount.ToString());
                                    // The positive amount comes off the approved total. For
                                    // example, a Complete request of 5000 adds 5000 through
                                    // GetDescriptiveStatus, and one refund line then subtracts
                                    // 5000, leaving a net 0.
                                    _VisaPaidTotal -= _Amount; // Subtract on Voids and Refunds

                                    //
                                    //  Use the data from the paid request to populate the line, just overiding Status and Amount
                                    //
                                    psItems[DATE_INDEX] = CSUtilities.FormatDate(eftDate.ToString());
                                    psItems[MEMBERS_NAME_INDEX] = sMembersName;
                                    psItems[CARD_HOLDERS_NAME_INDEX] = _NameOnCard;
                                    psItems[DESCRIPTION_INDEX] = getEFTRequestData.Tables[0].Rows[i]["ResultMessage"].ToString();

                                    psItems[DESCRIPTION_INDEX] = psItems[DESCRIPTION_INDEX].Replace("APPROVED", "");
                                    psItems[DESCRIPTION_INDEX] = psItems[DESCRIPTION_INDEX].Replace("DENIED", "");
                                    psItems[APPROVAL_NUMBER_INDEX] = getTransactions.Tables[0].Rows[0]["ApprovalNumber"].ToString();
                                    ListViewItem liVoidedTransaction = new ListViewItem(psItems);
                                    lstTransactions.Items.Add(liVoidedTransaction);
                                    }
                                }
                        }
                        else
                        {
                            // This request has no EFTTransactions row with a nonzero
                            // TransactionID. The joined query below takes its first
                            // EFTTransactions row whatever its TransactionID.
                            int memberID = 0;

                            //
                            // A request was made with no valid transaction.  Get the members Info
                            //
                            bool memberFound = false;

                            sb2.Remove(0, sb2.Length);
                            sb2.Append("Select EftRequest.*, EftTransactions.* From EftRequest INNER JOIN EFTTransactions ON EftRequest.EftID = EftTransactions.EftID  Where EftRequest.EftID = ");
                            sb2.Append(timeStamp);
                            // If the join returns no rows, the request gets no line.
                            DataSet EftTransactionInfo = CSDatabase.GetDataSet("Members Info Not Found", sb2.ToString());
                            if (EftTransactionInfo != null && EftTransactionInfo.Tables[0].Rows.Count > 0)
                            {
                                memberID = (int)EftTransactionInfo.Tables[0].Rows[0]["MemberID"];

                                foreach (int existingMemberId in SentTransactionIDList)
                                {
                                    if (memberID == existingMemberId)
                                    {
                                        memberFound = true;
                                        break;
                                    }
                                }

                                SentTransactionIDList.Add(memberID);
                                psItems[DATE_INDEX] = CSUtilities.FormatDate(EftTransactionInfo.Tables[0].Rows[0]["CurDate"].ToString());
                                psItems[MEMBERS_NAME_INDEX] = CSUtilities.GetMembersName(memberID);
                                // Here the returned name goes straight into the row.
                                psItems[CARD_HOLDERS_NAME_INDEX] = GetNameOnCard(EftTransactionInfo.Tables[0].Rows[0]["LinkedTableID"].ToString());
                                // Set before GetDescriptiveStatus below, so that call adds this
                                // amount to the matching total.
                                _Amount = (int)EftTransactionInfo.Tables[0].Rows[0]["Amount"];
                                psItems[AMOUNT_INDEX] = CSUtilities.FormatCurrency(_Amount.ToString());

                                // Read by the table-qualified name, since both joined tables carry
                                // a Status column.
                                sResult = EftTransactionInfo.Tables[0].Rows[0]["EftRequest.Status"].ToString();

                                psItems[STATUS_INDEX] = GetDescriptiveStatus(sResult);

                                // Unlike the main branch, this result message keeps any APPROVED
                                // or DENIED text.
                                psItems[DESCRIPTION_INDEX] = EftTransactionInfo.Tables[0].Rows[0]["ResultMessage"].ToString();
                                psItems[APPROVAL_NUMBER_INDEX] = EftTransactionInfo.Tables[0].Rows[0]["ApprovalNumber"].ToString();

                                ListViewItem liCreditTransaction = new ListViewItem(psItems);
                                lstTransactions.Items.Add(liCreditTransaction);
                            }
                        }
                    }
                }

                StringBuilder sbSavedTransactions = new StringBuilder();
                DataSet dsSavedTransactions = null;

                sb.Remove(0, sb.Length);
                // Held saved-card transactions of the chosen club's members. This query has no date
                // filter, so it lists every held one whatever range was chosen.
                sb.Append("select * from EftTransactions inner join CreditCardInfo on EftTransactions.LinkedTableID = CreditCardInfo.CreditCardInfoID Where TableToLinkTo = 7 AND Status = 'H'");
                sb.Append(" AND (? = 0 OR EftTransactions.MemberID IN (Select MemberID from Members Where ClubID = ?))");

                // Uses the same two-placeholder club filter as the request query, with the club ID
                // passed once per placeholder.
                getTransactions = ElreRia.CSUtilities.GetDataSet("saved transactions", sb.ToString(), _SelectedClubID, _SelectedClubID);
                if (getTransactions != null && getTransactions.Tables[0].Rows.Count > 0)
                {
                    for (int l = 0; l < getTransactions.Tables[0].Rows.Count; l++)
                    {
                        // A held transaction is listed only if TransactionsDetails has a row for
                        // it, because that row supplies the member and the date.
                        _TransactionID = (int)getTransactions.Tables[0].Rows[l]["TransactionID"];
                        sbSavedTransactions.Remove(0, sbSavedTransactions.Length);
                        sbSavedTransactions.Append("Select * from TransactionsDetails Where TransactionID = ");
                        sbSavedTransactions.Append(_TransactionID);
                        dsSavedTransactions = CSDatabase.GetDataSet("transactions details", sbSavedTransactions.ToString());
                        if (dsSavedTransactions != null && dsSavedTransactions.Tables[0].Rows.Count > 0)
                        {
                            sMembersName = CSUtilities.GetMembersName((int)dsSavedTransactions.Tables[0].Rows[0]["MemberID"]);
                            // The name comes straight from the joined CreditCardInfo row, without
                            // calling GetNameOnCard.
                            _NameOnCard = getTransactions.Tables[0].Rows[l]["NameOnCard"].ToString();
                            // The date shown is the transaction's own date, because these rows are
                            // not tied to a request.
                            eftDate = (int)dsSavedTransactions.Tables[0].Rows[0]["DateOfTransaction"];
                            psItems[DATE_INDEX] = CSUtilities.FormatDate(eftDate.ToString());
                            psItems[MEMBERS_NAME_INDEX] = sMembersName;
                            psItems[CARD_HOLDERS_NAME_INDEX] = _NameOnCard;
                            _Amount = (int)getTransactions.Tables[0].Rows[l]["Amount"];
                            psItems[AMOUNT_INDEX] = CSUtilities.FormatCurrency(_Amount.ToString());
                            // Saved rows set their labels directly rather than through
                            // GetDescriptiveStatus, so their amount is added to the total by hand
                            // below.
                            psItems[STATUS_INDEX] = "SAVED";
                            psItems[DESCRIPTION_INDEX] = "SAVED";
                            psItems[DESCRIPTION_INDEX] = "PENDING PROCESSING";
                            psItems[DESCRIPTION_INDEX] = "PENDING PROCESSING";
                            psItems[APPROVAL_NUMBER_INDEX] = "N/A";
                            ListViewItem liCreditCardSaved = new ListViewItem(psItems);
                            lstTransactions.Items.Add(liCreditCardSaved);
                            // Only held rows with a details row count here. For example, amounts
                            // 1500 and 2500 add 4000 to the saved total, on top of any Saved or
                            // Sent requests.
                            _VisaSavedTotal += _Amount;
                        }
                    }
                }

                // Totals are shown once, after both passes; until then the textboxes read 0.
                txtTotalApproved.Text = CSUtilities.FormatCurrency(_VisaPaidTotal.ToString());
                txtTotalDenied.Text = CSUtilities.FormatCurrency(_VisaDeniedTotal.ToString());
                txtTotalSaved.Text = CSUtilities.FormatCurrency(_VisaSavedTotal.ToString());
            }

        /// <summary>
        /// Looks the card holder name up in CreditCardInfo by ID. When no row matches, it looks in
        /// CardTransaction using the current _TransactionID. The result is both stored in
        /// _NameOnCard and returned, and it is empty when neither lookup finds a row. The ID string
        /// is placed into the query text as given.
        /// </summary>
        private string GetNameOnCard(string creditCardInfoID)
            {
                // Cleared first so that a failed lookup leaves an empty name rather than the
                // previous row's name.
                _NameOnCard = string.Empty;
                StringBuilder sb = new StringBuilder();
                sb.Append("Select * From CreditCardInfo Where CreditCardInfoID = ");
                sb.Append(creditCardInfoID);
                DataSet ds = CSDatabase.GetDataSet("name on card",sb.ToString());
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                    _NameOnCard = ds.Tables[0].Rows[0]["NameOnCard"].ToString();
                else
                    {
                    sb.Remove(0, sb.Length);
                    sb.Append("Select * From CardTransaction Where TransactionID = ");
                    sb.Append(_TransactionID);
                    ds = CSDatabase.GetDataSet("name on card2",sb.ToString());
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                        {
                        _NameOnCard = ds.Tables[0].Rows[0]["CardHolderName"].ToString();
                        }
                    }
                return _NameOnCard;
            }

        /// <summary>
        /// Maps an EFT status code to the label shown in the Status column. As a side effect it
        /// adds _Amount to the matching total: Complete to approved, Failed and Rejected to denied,
        /// Saved and Sent to saved. Any other code is shown as it is and adds to no total. Calling
        /// it twice for one row counts the amount twice.
        /// </summary>
        private string GetDescriptiveStatus(string status)
            {
                if (status.CompareTo(CSConstants.EFT_STATUS_COMPLETE) == 0)
                    {
                    _VisaPaidTotal += _Amount;
                    return "Complete";
                    }
                else if (status.CompareTo(CSConstants.EFT_STATUS_FAILED) == 0)
                    {
                    _VisaDeniedTotal += _Amount;
                    return "Failed";
                    }
                else if (status.CompareTo(CSConstants.EFT_STATUS_REJECTED) == 0)
                    {
                    _VisaDeniedTotal += _Amount;
                    return "Rejected";
                    }
                else if (status.CompareTo(CSConstants.EFT_STATUS_SAVED) == 0)
                    {
                    _VisaSavedTotal += _Amount;
                    return "Saved";
                    }
                else if (status.CompareTo(CSConstants.EFT_STATUS_SENT) == 0)
                    {
                    _VisaSavedTotal += _Amount;
                    return "Sent";
                    }
                else
                    return status;
            }


        #endregion

        #region Sort column1
        /// <summary>
        /// Clicking the column already sorted flips its direction; clicking another column sorts by
        /// that column ascending.
        /// </summary>
        private void lstTransactions_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is
            // being sorted.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.lstTransactions.Sort();
        }
        #endregion

        #region Print Button
        /// <summary>
        /// Prints the list in landscape, one padded line per row in the list's current order,
        /// followed by the three totals. The totals come from the fields, so they match the last
        /// run whatever sorting was done since.
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            Font reportFont = CSConstants.ReportFontSizeEight;
            string date = string.Empty;
            string membersName = string.Empty;
            string cardHoldersName = string.Empty;
            string amount = string.Empty;
            string status = string.Empty;
            string description = string.Empty;
            string approvalNumber = string.Empty;

            date = "Date";
            membersName = "Members Name";
            cardHoldersName = "Card Holders Name";
            amount = "Amount";
            // The two leading spaces match the ones added in front of each status value below.
            status = "  Status";
            description = "Description";
            approvalNumber = "Approval #";

            // Each header cell is padded to the same width as the matching data cell below, so the
            // columns line up. Amount is padded on the left so it lines up on the right.
            date = CSUtilities.PadRight(date, 90, reportFont);
            membersName = CSUtilities.PadRight(membersName, 225, reportFont);
            cardHoldersName = CSUtilities.PadRight(cardHoldersName, 225, reportFont);
            amount = CSUtilities.PadLeft(amount, 90, reportFont);
            status = CSUtilities.PadRight(status, 125, reportFont);
            description = CSUtilities.PadRight(description, 225, reportFont);
            approvalNumber = CSUtilities.PadRight(approvalNumber, 180, reportFont);

            string sHeader = date + membersName + cardHoldersName + amount + status + description + approvalNumber;
            PrintEngine prnEngine = new PrintEngine(sHeader,null);

            for (int i = 0; i < lstTransactions.Items.Count; i++)
            {
                prtCreditCardTransactions _printData = new prtCreditCardTransactions();

                // Items[i].Text is the first column, the date.
                date = lstTransactions.Items[i].Text;
                membersName = lstTransactions.Items[i].SubItems[MEMBERS_NAME_INDEX].Text;
                cardHoldersName = lstTransactions.Items[i].SubItems[CARD_HOLDERS_NAME_INDEX].Text;
                amount = lstTransactions.Items[i].SubItems[AMOUNT_INDEX].Text;
                status = lstTransactions.Items[i].SubItems[STATUS_INDEX].Text;
                description = lstTransactions.Items[i].SubItems[DESCRIPTION_INDEX].Text;
                approvalNumber = lstTransactions.Items[i].SubItems[APPROVAL_NUMBER_INDEX].Text;

                date = CSUtilities.PadRight(date, 90, reportFont);
                membersName = CSUtilities.PadRight(membersName, 225, reportFont);
                cardHoldersName = CSUtilities.PadRight(cardHoldersName, 225, reportFont);
                amount = CSUtilities.PadLeft(amount, 90, reportFont);
                status = CSUtilities.PadRight("  " + status, 125, reportFont);
                description = CSUtilities.PadRight(description, 225, reportFont);
                approvalNumber = CSUtilities.PadRight(approvalNumber, 180, reportFont);

                _printData.Date = date;
                _printData.MembersName = membersName;
                _printData.CardHoldersName = cardHoldersName;
                _printData.Amount = amount;
                _printData.Status = status;
                _printData.Description = description;
                _printData.ApprovalNumber = approvalNumber;

                prnEngine.AddPrintObject(_printData);
            }

            // An object with no fields set goes in twice, between the rows and the totals.
            prtCreditCardTransactions _printFooter = new prtCreditCardTransactions();
            prnEngine.AddPrintObject(_printFooter);

            prnEngine.AddPrintObject(_printFooter);

            prtCreditCardTransactions _printTotalPaid = new prtCreditCardTransactions();
            _printTotalPaid.Date = "Total Approved: ";
            // Each total uses the Date slot for its label and the MembersName slot for the amount,
            // padded on the left to 75.
            _printTotalPaid.MembersName = CSUtilities.PadLeft(CSUtilities.FormatCurrency(_VisaPaidTotal.ToString()), 75, reportFont);
            
            prnEngine.AddPrintObject(_printTotalPaid);

            prtCreditCardTransactions _printTotalDenied = new prtCreditCardTransactions();
            _printTotalDenied.Date = "Total Denied:   ";
            _printTotalDenied.MembersName = CSUtilities.PadLeft(CSUtilities.FormatCurrency(_VisaDeniedTotal.ToString()), 75, reportFont);

            prnEngine.AddPrintObject(_printTotalDenied);

            prtCreditCardTransactions _printTotalSaved = new prtCreditCardTransactions();
            _printTotalSaved.Date = "Total Saved:    ";
            _printTotalSaved.MembersName = CSUtilities.PadLeft(CSUtilities.FormatCurrency(_VisaSavedTotal.ToString()),75,reportFont);

            prnEngine.AddPrintObject(_printTotalSaved);

            // The report is set to landscape just before printing.
            prnEngine.DefaultPageSettings.Landscape = true;
            prnEngine.Print();
        }
        #endregion

        #region Done Button
        private void btnDone_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Export Button
        /// <summary>
        /// Writes a header and then one comma-separated line per list row, in the list's current
        /// order, to the chosen file. On any exception it resets the cursor, shows the message and
        /// returns without calling ExportComplete.
        /// </summary>
        private void btnExport_Click(object sender, System.EventArgs e)
        {
            string membersName = string.Empty;

            if (GetFileName())
            {
                this.Cursor = Cursors.WaitCursor;
                int i = 0;
                StringBuilder line = new StringBuilder();

                try
                {
                    // The using block closes the file even if a write throws.
                    using (StreamWriter sw = new StreamWriter(_FileName))
                    {

                        line.Append("Date,MembersName,CardHolderName,Amount,Status,Description,Approval Code");
                        sw.WriteLine(line.ToString());
                        for (i = 0; i < lstTransactions.Items.Count; i++)
                        {
                            line.Remove(0, line.Length);
                            line.Append(lstTransactions.Items[i].Text);
                            line.Append(",");
                            membersName = lstTransactions.Items[i].SubItems[MEMBERS_NAME_INDEX].Text;
                            // Commas in member names become spaces so every line keeps seven
                            // fields.
                            membersName = membersName.Replace(",", " ");
                            line.Append(membersName + ",");
                            // The card holder name and description get the same comma replacement.
                            // The date, amount, status and approval number are written as shown.
                            line.Append(lstTransactions.Items[i].SubItems[CARD_HOLDERS_NAME_INDEX].Text.Replace(",", " ") + ",");
                            line.Append(lstTransactions.Items[i].SubItems[AMOUNT_INDEX].Text + ",");
                            line.Append(lstTransactions.Items[i].SubItems[STATUS_INDEX].Text + ",");
                            line.Append(lstTransactions.Items[i].SubItems[DESCRIPTION_INDEX].Text.Replace(",", " ") + ",");
                            line.Append(lstTransactions.Items[i].SubItems[APPROVAL_NUMBER_INDEX].Text);
                            sw.WriteLine(line.ToString());
                        }
                        sw.Flush();
                        sw.Close();
                    }
                }
                catch (Exception exc)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(exc.Message);
                    return;
                }
                this.Cursor = Cursors.Default;
                CSUtilities.ExportComplete(_FileName);
            }
        }

        /// <summary>
        /// Returns true when the dialog leaves a file name longer than three characters; a
        /// cancelled dialog returns false.
        /// </summary>
        private bool GetFileName()
        {
            saveFileDialog.DefaultExt = ".csv";
            saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv";
            saveFileDialog.InitialDirectory = "C:\\elreria\\reports";
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return false;
            // A cancelled dialog returns before this line, so the previous path stays in
            // _FileName.
            _FileName = saveFileDialog.FileName;
            if (_FileName.Length > 3)
                return true;
            return false;
        }
        #endregion

        #region View Report
        /// <summary>
        /// Opens the last exported file. If no file has been chosen yet, _FileName is empty and a
        /// message is shown instead.
        /// </summary>
        private void btnViewReport_Click(object sender, System.EventArgs e)
        {
            if (_FileName == null || _FileName.Length < 3)
            {
                MessageBox.Show("You must export the data prior to viewing");
                return;
            }
            try
            {
                // The file opens in whatever program the desktop links to its type.
                CSUtilities.OpenWithDesktop(_FileName);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        #endregion

        #region Cleanup
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Designer-built layout. The columns are added in the same order as the index constants,
        /// which RunReport, printing and export use to address subitems.
        /// </summary>
        private void InitializeComponent() 
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreditCardTransactions));
            this.lstTransactions = new System.Windows.Forms.ListView();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colMember = new System.Windows.Forms.ColumnHeader();
            this.colNameOnCard = new System.Windows.Forms.ColumnHeader();
            this.colAmount = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colApprovalNumber = new System.Windows.Forms.ColumnHeader();
            this.grbxDateRange = new System.Windows.Forms.GroupBox();
            this.lblToDate = new System.Windows.Forms.Label();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.dtpToDate = new System.Windows.Forms.DateTimePicker();
            this.dtpFromDate = new System.Windows.Forms.DateTimePicker();
            this.btnRunRefresh = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.lblTotalApproved = new System.Windows.Forms.Label();
            this.txtTotalApproved = new System.Windows.Forms.TextBox();
            this.txtTotalDenied = new System.Windows.Forms.TextBox();
            this.lblTotalDenied = new System.Windows.Forms.Label();
            this.txtTotalSaved = new System.Windows.Forms.TextBox();
            this.lblTotalSaved = new System.Windows.Forms.Label();
            this.btnDone = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.btnViewReport = new System.Windows.Forms.Button();
            this.grbxDateRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstTransactions
            // 
            this.lstTransactions.AllowColumnReorder = true;
            this.lstTransactions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDate,
            this.colMember,
            this.colNameOnCard,
            this.colAmount,
            this.colStatus,
            this.colDescription,
            this.colApprovalNumber});
            this.lstTransactions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstTransactions.FullRowSelect = true;
            this.lstTransactions.GridLines = true;
            this.lstTransactions.HideSelection = false;
            this.lstTransactions.Location = new System.Drawing.Point(27, 29);
            this.lstTransactions.Name = "lstTransactions";
            this.lstTransactions.Size = new System.Drawing.Size(1225, 346);
            this.lstTransactions.TabIndex = 0;
            this.lstTransactions.UseCompatibleStateImageBehavior = false;
            this.lstTransactions.View = System.Windows.Forms.View.Details;
            this.lstTransactions.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstTransactions_ColumnClick);
            // 
            // colDate
            // 
            this.colDate.Text = "Date";
            this.colDate.Width = 125;
            // 
            // colMember
            // 
            this.colMember.Text = "Member";
            this.colMember.Width = 240;
            // 
            // colNameOnCard
            // 
            this.colNameOnCard.Text = "Name on card";
            this.colNameOnCard.Width = 240;
            // 
            // colAmount
            // 
            this.colAmount.Text = "Amount";
            this.colAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colAmount.Width = 125;
            // 
            // colStatus
            // 
            this.colStatus.Text = "Status";
            this.colStatus.Width = 120;
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 210;
            // 
            // colApprovalNumber
            // 
            this.colApprovalNumber.Text = "Approval Number";
            this.colApprovalNumber.Width = 150;
            // 
            // grbxDateRange
            // 
            this.grbxDateRange.Controls.Add(this.lblToDate);
            this.grbxDateRange.Controls.Add(this.lblFromDate);
            this.grbxDateRange.Controls.Add(this.dtpToDate);
            this.grbxDateRange.Controls.Add(this.dtpFromDate);
            this.grbxDateRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbxDateRange.Location = new System.Drawing.Point(29, 395);
            this.grbxDateRange.Name = "grbxDateRange";
            this.grbxDateRange.Size = new System.Drawing.Size(265, 138);
            this.grbxDateRange.TabIndex = 0;
            this.grbxDateRange.TabStop = false;
            this.grbxDateRange.Text = "Date Range";
            // 
            // lblToDate
            // 
            this.lblToDate.Location = new System.Drawing.Point(17, 88);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Size = new System.Drawing.Size(102, 22);
            this.lblToDate.TabIndex = 3;
            this.lblToDate.Text = "To Date";
            this.lblToDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFromDate
            // 
            this.lblFromDate.Location = new System.Drawing.Point(17, 35);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Size = new System.Drawing.Size(102, 22);
            this.lblFromDate.TabIndex = 2;
            this.lblFromDate.Text = "From Date";
            this.lblFromDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpToDate
            // 
            this.dtpToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpToDate.Location = new System.Drawing.Point(131, 89);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Size = new System.Drawing.Size(128, 21);
            this.dtpToDate.TabIndex = 1;
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFromDate.Location = new System.Drawing.Point(131, 35);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new System.Drawing.Size(128, 21);
            this.dtpFromDate.TabIndex = 0;
            // 
            // btnRunRefresh
            // 
            this.btnRunRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRunRefresh.Location = new System.Drawing.Point(314, 396);
            this.btnRunRefresh.Name = "btnRunRefresh";
            this.btnRunRefresh.Size = new System.Drawing.Size(159, 80);
            this.btnRunRefresh.TabIndex = 1;
            this.btnRunRefresh.Text = "RUN / REFRESH";
            this.btnRunRefresh.UseVisualStyleBackColor = true;
            this.btnRunRefresh.Click += new System.EventHandler(this.btnRunRefresh_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.Location = new System.Drawing.Point(489, 396);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(159, 80);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "PRINT";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lblTotalApproved
            // 
            this.lblTotalApproved.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalApproved.Location = new System.Drawing.Point(342, 509);
            this.lblTotalApproved.Name = "lblTotalApproved";
            this.lblTotalApproved.Size = new System.Drawing.Size(141, 23);
            this.lblTotalApproved.TabIndex = 4;
            this.lblTotalApproved.Text = "Total Approved";
            this.lblTotalApproved.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalApproved
            // 
            this.txtTotalApproved.Location = new System.Drawing.Point(489, 509);
            this.txtTotalApproved.Name = "txtTotalApproved";
            this.txtTotalApproved.ReadOnly = true;
            this.txtTotalApproved.Size = new System.Drawing.Size(110, 20);
            this.txtTotalApproved.TabIndex = 5;
            // 
            // txtTotalDenied
            // 
            this.txtTotalDenied.Location = new System.Drawing.Point(777, 509);
            this.txtTotalDenied.Name = "txtTotalDenied";
            this.txtTotalDenied.ReadOnly = true;
            this.txtTotalDenied.Size = new System.Drawing.Size(110, 20);
            this.txtTotalDenied.TabIndex = 7;
            // 
            // lblTotalDenied
            // 
            this.lblTotalDenied.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalDenied.Location = new System.Drawing.Point(628, 507);
            this.lblTotalDenied.Name = "lblTotalDenied";
            this.lblTotalDenied.Size = new System.Drawing.Size(141, 23);
            this.lblTotalDenied.TabIndex = 6;
            this.lblTotalDenied.Text = "Total Denied";
            this.lblTotalDenied.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalSaved
            // 
            this.txtTotalSaved.Location = new System.Drawing.Point(1064, 509);
            this.txtTotalSaved.Name = "txtTotalSaved";
            this.txtTotalSaved.ReadOnly = true;
            this.txtTotalSaved.Size = new System.Drawing.Size(110, 20);
            this.txtTotalSaved.TabIndex = 9;
            // 
            // lblTotalSaved
            // 
            this.lblTotalSaved.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalSaved.Location = new System.Drawing.Point(917, 508);
            this.lblTotalSaved.Name = "lblTotalSaved";
            this.lblTotalSaved.Size = new System.Drawing.Size(141, 23);
            this.lblTotalSaved.TabIndex = 8;
            this.lblTotalSaved.Text = "Total Saved";
            this.lblTotalSaved.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDone
            // 
            this.btnDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDone.Location = new System.Drawing.Point(1015, 396);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(159, 80);
            this.btnDone.TabIndex = 5;
            this.btnDone.Text = "DONE";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // btnExport
            // 
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.Location = new System.Drawing.Point(664, 396);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(159, 80);
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "EXPORT";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnViewReport
            // 
            this.btnViewReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewReport.Location = new System.Drawing.Point(839, 396);
            this.btnViewReport.Name = "btnViewReport";
            this.btnViewReport.Size = new System.Drawing.Size(159, 80);
            this.btnViewReport.TabIndex = 4;
            this.btnViewReport.Text = "VIEW REPORT";
            this.btnViewReport.UseVisualStyleBackColor = true;
            this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
            // 
            // frmCreditCardTransactions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1327, 577);
            this.Controls.Add(this.btnViewReport);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.txtTotalSaved);
            this.Controls.Add(this.lblTotalSaved);
            this.Controls.Add(this.txtTotalDenied);
            this.Controls.Add(this.lblTotalDenied);
            this.Controls.Add(this.txtTotalApproved);
            this.Controls.Add(this.lblTotalApproved);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnRunRefresh);
            this.Controls.Add(this.grbxDateRange);
            this.Controls.Add(this.lstTransactions);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCreditCardTransactions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Credit Card Transactions";
            this.grbxDateRange.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
            }
        #endregion
    }
}

/*
 * Builds a ledger report for a date range picked in a dialog, optionally narrowed to one member or
 * one club, and shows one list row per GeneralLedger record with running totals in read-only text
 * boxes. RunReport runs from the constructor and from the Run Report button. It resets the shared
 * integer totals, queries the ledger, and for each nonzero row calls TotalPaymentMethods, which
 * adds that transaction's TransactionPayments rows into per-method totals. The CSV export and the
 * printout both read the list rows, and the printout also reads the total boxes, so they reflect
 * the last run and the current sort order; the View button opens the file the last export dialog
 * chose.
 */
using frmSelectClub = ElreRia.ChooseClub;
using ElreRia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ObdaVel
{
    /// <summary>
    /// Form whose integer fields carry the report totals between RunReport and the boxes, and whose
    /// _FileName links the export and view buttons.
    /// </summary>
    public class frmAllTransactions : Form
    {
        /// <summary>
        /// Set only when the export save dialog returns OK, and left null until then; the View
        /// button checks it before opening the file.
        /// </summary>
        private string _FileName;
        /// <summary>
        /// Running totals kept as plain ints in whatever unit the TotalAmount and PaymentAmount
        /// columns hold; RunReport zeroes all of them before each run so a second run does not add
        /// to the first.
        /// </summary>
        int _CashTotal = 0;
        int _CheckTotal = 0;
        int _CreditCardTotal = 0;
        int _ECheckTotal = 0;
        int _OnAccountTotal = 0;
        int _CouponTotal = 0;
        int _SalesDiscountTotal = 0;
        int _GiftCertificateTotal = 0;
        int _UnknownTotal = 0;
        int _TotalTax = 0;
        int _TotalAmountOfAllTransactions = 0;
        int _TotalMembershipSales = 0;
        int _TotalCredits = 0;
        int _TotalRefunds = 0;
        int _InvoicePayments = 0;

        /// <summary>
        /// Subitem indexes matching the order in which InitializeComponent adds the column headers;
        /// export and print read cells by these, so reordering the headers means changing these
        /// too.
        /// </summary>
        const int COLUMN_TRANSACTIONID = 0;
        const int COLUMN_DATE = 1;
        const int COLUMN_DESCRIPTION = 2;
        const int COLUMN_MEMBER_NAME = 3;
        const int COLUMN_PAYMENT_TYPE = 4;
        const int COLUMN_AMOUNT = 5;
        const int COLUMN_SALE_TYPE = 6;
        /// <summary>
        /// Sizes the per-row string array, one slot per column index above.
        /// </summary>
        const int COLUMN_MAX_COLUMNS = 7;
        /// <summary>
        /// Transaction ID whose payments were most recently totalled, used by TotalPaymentMethods
        /// to skip a repeat of the same ID on the next ledger row.
        /// </summary>
        string _LastTransactionID = "0";

        /// <summary>
        /// One sorter kept for the form's lifetime so its SortColumn and Order survive between
        /// column clicks.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;
        private System.Windows.Forms.ListView lstAllTransactions;
        private System.Windows.Forms.ColumnHeader colSaleID;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.ColumnHeader colMemberName;
        private System.Windows.Forms.ColumnHeader colPaymentType;
        private System.Windows.Forms.ColumnHeader colAmount;
        private System.Windows.Forms.ColumnHeader colSaleType;
        private System.Windows.Forms.Button btnRunReport;
        private System.Windows.Forms.TextBox txtTotalAllTransactions;
        private System.Windows.Forms.Label lblTotalAllTransactions;
        private System.Windows.Forms.Label lblTotalCash;
        private System.Windows.Forms.TextBox txtTotalCash;
        private System.Windows.Forms.Label lblTotalChecks;
        private System.Windows.Forms.TextBox txtTotalChecks;
        private System.Windows.Forms.Label lblTotalCreditCards;
        private System.Windows.Forms.TextBox txtTotalCreditCards;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.Label lblTotalACH;
        private System.Windows.Forms.TextBox txtTotalACH;
        private System.Windows.Forms.Label lblTotalOnAccount;
        private System.Windows.Forms.TextBox txtTotalOnAccount;
        private System.Windows.Forms.Label lblCoupons;
        private System.Windows.Forms.TextBox txtTotalCoupons;
        private System.Windows.Forms.Label lblTotalGiftCertificates;
        private System.Windows.Forms.TextBox txtGiftCertificate;
        private System.Windows.Forms.Label lblDiscounts;
        private System.Windows.Forms.TextBox txtDiscounts;
        private System.Windows.Forms.Label lblTotalUnknown;
        private System.Windows.Forms.TextBox txtTotalUnknown;
        private System.Windows.Forms.Label lblCredits;
        private System.Windows.Forms.TextBox txtTotalCredits;
        private System.Windows.Forms.Label lblRefunds;
        private System.Windows.Forms.TextBox txtTotalRefunds;
        private System.Windows.Forms.Label lblMinusRefunds;
        private System.Windows.Forms.Label lblEqualsDeposit;
        private System.Windows.Forms.Label lblTotalDeposit;
        private System.Windows.Forms.TextBox txtTotalDeposit;
        private System.Windows.Forms.Label lblMinusOthers;
        private System.Windows.Forms.Label lblInvoicePayments;
        private System.Windows.Forms.TextBox txtInvoicePayments;
        private System.Windows.Forms.Label lblCredits2;
        private System.Windows.Forms.TextBox txtTotalCredits2;
        private System.Windows.Forms.Label lblEqualNetSales;
        private System.Windows.Forms.Label lblNetSales;
        private System.Windows.Forms.TextBox txtNetSales;
        private System.Windows.Forms.Label lblDiscountsTop;
        private System.Windows.Forms.TextBox txtDiscountsTopRow;
        private System.Windows.Forms.Button btnPrintReport;
        private System.Windows.Forms.Button btnExportReport;
        private System.Windows.Forms.Button btnViewReport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.ComponentModel.IContainer components = null;

        #region constructor and destruction
        /// <summary>
        /// The sorter is attached before the first run, and RunReport is called here, so the date
        /// dialog (and possibly the club dialog) appears while the form is still being built.
        /// </summary>
        public frmAllTransactions()
        {
            InitializeComponent();
            this.lvwColumnSorter = new ListViewColumnSorter();
            lstAllTransactions.ListViewItemSorter = lvwColumnSorter;
            RunReport();
         }              
        #endregion
        #region database methods
        /// <summary>
        /// Rebuilds the list and every total from scratch. It queries the ledger rows in range and
        /// adds each one to the list. Amounts of some sale types are forced negative. Grand,
        /// invoice, credit and refund totals are summed from those amounts, and payment-method
        /// totals come from TransactionPayments. The derived figures are written to the boxes at
        /// the end.
        /// </summary>
        private void RunReport()
        {
            // Chained assignment sets every total to zero. This is needed because the button can
            // run the report again on the same form instance.
            _TotalRefunds = _SalesDiscountTotal = _CouponTotal = _OnAccountTotal = _ECheckTotal = _CreditCardTotal = _CheckTotal = _CashTotal = 0;
            _TotalCredits = _TotalMembershipSales = _TotalAmountOfAllTransactions = _TotalTax = _UnknownTotal =_GiftCertificateTotal = 0;
            _SalesDiscountTotal =  _InvoicePayments = 0;
            // Reset so that a transaction from the previous run cannot match the first row of this
            // run and have its payments skipped.
            _LastTransactionID = "0";
            // Modal dialog; its start date, end date and member ID are read only after it closes.
            frmChooseMemberAndDate _dialog = new frmChooseMemberAndDate();
            _dialog.ShowDialog();
            // Cleared before querying, so an empty or failed result leaves the list empty.
            lstAllTransactions.Items.Clear();
                      
            // Query text is built by appending values. Dates are formatted by CSUtilities.GetDate,
            // and ledger rows with SalesTypeID 17 are excluded.
            StringBuilder strSQL = new StringBuilder("Select * from GeneralLedger Where DateSold >= ");
            strSQL.Append(CSUtilities.GetDate(_dialog.SelectedStartDate));
            strSQL.Append(" AND DateSold <= ");
            strSQL.Append(CSUtilities.GetDate(_dialog.SelectedEndDate));
            strSQL.Append(" AND SalesTypeID <> ");
            strSQL.Append(17);
            // A member ID of "0" takes the club branch instead. Any other value is parsed, and
            // text that does not parse becomes 0, giving "AND MemberID = 0".
            if (_dialog.SelectedMemberID != "0")
            {
                int memberID;
                int.TryParse(_dialog.SelectedMemberID, out memberID);
                strSQL.Append(" AND MemberID = ");
                strSQL.Append(memberID);
            }
            else 
            {
                // Zero means no club filter; only multi-club setups show the club dialog, and a
                // returned ID of 3, for example, appends " AND ClubID = 3".
                int clubID = 0;
                if (CSGlobals.IsMultiClub)
                {
                    frmSelectClub _club = new frmSelectClub();
                    _club.ShowDialog();
                    clubID = _club.ClubID;
                }

                if (clubID != 0)
                {
                    strSQL.Append(" AND ClubID = ");
                    strSQL.Append(clubID);
                }
            }
            // This ordering decides which rows are adjacent, and only adjacent rows with the same
            // transaction ID are collapsed by TotalPaymentMethods.
            strSQL.Append(" ORDER BY GeneralLedgerID");
            DataSet _AllTransactions = CSDatabase.GetDataSet("all GL records", strSQL.ToString());
            // A null result or an empty table shows the message and clears every total box.
            // The list has already been cleared by then.
            if (_AllTransactions != null && _AllTransactions.Tables[0].Rows.Count > 0)
            {
                // A single array is reused for every row. This works because new
                // ListViewItem(string[]) builds its own subitems from the strings at construction.
                String[] getEachRow = new String[COLUMN_MAX_COLUMNS];
                string transtactionID = "";
                // Wait cursor plus Refresh repaints the form before the loop, which makes several
                // lookups per row.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                this.Refresh();
                int generalLedgerID = 0;
                int salesTypeID = 0;
                int tableID = 0;
                int linkedTableID = 0;
                for (int row = 0; row < _AllTransactions.Tables[0].Rows.Count; row++)
                {
                    // These columns are unboxed with (int) casts, so they must hold non-null int
                    // values; a DBNull or other type throws InvalidCastException and ends the run.
                    transtactionID = _AllTransactions.Tables[0].Rows[row]["TransactionID"].ToString();
                    generalLedgerID = ((int)_AllTransactions.Tables[0].Rows[row]["GeneralLedgerID"]);
                    salesTypeID = ((int)_AllTransactions.Tables[0].Rows[row]["SalesTypeID"]);
                    getEachRow[COLUMN_TRANSACTIONID] = transtactionID;
                    getEachRow[COLUMN_DATE] = CSUtilities.FormatDate(_AllTransactions.Tables[0].Rows[row]["DateSold"].ToString());
                    // Type 14 shows "TAX" and type 9 shows "Account Payment". Every other type
                    // reads TableToLinkTo and LinkedTableID to look up a description, so only
                    // those rows need the link columns.
                    if (salesTypeID == 14)
                        getEachRow[COLUMN_DESCRIPTION] = "TAX";
                    else if (salesTypeID == 9)
                        getEachRow[COLUMN_DESCRIPTION] = "Account Payment";
                    else
                    {
                        tableID = ((int)_AllTransactions.Tables[0].Rows[row]["TableToLinkTo"]);
                        linkedTableID = ((int)_AllTransactions.Tables[0].Rows[row]["LinkedTableID"]);
                        getEachRow[COLUMN_DESCRIPTION] = CSUtilities.GetItemDescription(tableID, linkedTableID);
                    }
                    getEachRow[COLUMN_MEMBER_NAME] = CSUtilities.GetMembersName((int)_AllTransactions.Tables[0].Rows[row]["MemberID"]);
                    int amount = (int)_AllTransactions.Tables[0].Rows[row]["TotalAmount"];
                    // Amounts of types 7, 8 and 18 are forced negative: a stored 2500 becomes
                    // -2500, while a stored -2500 stays as it is.
                    if (salesTypeID == 7 ||
                        salesTypeID == 8 ||
                        salesTypeID == 18)
                    {
                        if (amount > 0)
                            amount = amount * -1;
                    }
                    // Type 16 overrides the description set above and is also forced negative.
                    if (salesTypeID == 16)
                    {
                        getEachRow[COLUMN_DESCRIPTION] = "REVERSED PAYMENT";
                        if (amount > 0)
                            amount = amount * -1;
                    }
                    // The payment-type cell is looked up by transaction ID. Every row of a
                    // transaction therefore shows the same text, even though the totals count its
                    // payments only once.
                    getEachRow[COLUMN_PAYMENT_TYPE] = CSUtilities.GetPaymentMethod(transtactionID);
                    // The displayed amount is the sign-adjusted value, so list, export and print
                    // all show credits and reversals as negatives.
                    getEachRow[COLUMN_AMOUNT] = CSUtilities.FormatCurrency(amount.ToString());
                    getEachRow[COLUMN_SALE_TYPE] = CSUtilities.GetSalesType(salesTypeID.ToString());
                    ListViewItem _Item = new ListViewItem(getEachRow);
                    _Item.Tag = transtactionID;
                    lstAllTransactions.Items.Add(_Item);


                   
                    // Every row except type 7 and the two refund types is added to the grand
                    // total. Type 7 enters the grand total later as a subtraction of
                    // _TotalCredits.
                    if (salesTypeID != 7 &&
                        salesTypeID != Convert.ToInt32(CSUtilities.REFUND) &&
                         salesTypeID != Convert.ToInt32(CSUtilities.TAX_REFUND))
                        _TotalAmountOfAllTransactions = _TotalAmountOfAllTransactions + amount;

                    // Invoice payments net the two types: a type 9 row of 500 and a type 16 row
                    // stored as 500 (forced to -500) total 0.
                    if (salesTypeID == 9 ||
                        salesTypeID == 16)
                        _InvoicePayments += amount;

                    // Zero-amount rows stop here, so they add no credit or refund. They also never
                    // query payments or update _LastTransactionID.
                    if (amount == 0)
                        continue;


                    // Credits are kept as a positive magnitude: -300 becomes 300 before being
                    // added.
                    if (salesTypeID == 7)
                    {
                        if (amount < 0)
                            amount = amount * -1;
                        _TotalCredits = _TotalCredits + amount;
                    }

                    // Refund type IDs come from CSUtilities constants converted with
                    // Convert.ToInt32 on every row; both kinds are summed as positive magnitudes.
                    if (salesTypeID == Convert.ToInt32(CSUtilities.TAX_REFUND) ||
                        salesTypeID == Convert.ToInt32(CSUtilities.REFUND))
                    {
                        if (amount < 0)
                            amount = amount * -1;
                        _TotalRefunds = _TotalRefunds + amount;
                    }



                    // Adds this transaction's payment rows to the per-method totals, once per run
                    // of adjacent rows sharing the ID.
                    TotalPaymentMethods(transtactionID);
                }
                // Worked example: row sum 1000, credits 300, method-11 payments 50 gives 1000 -
                // 300 + 50 = 750 for the grand total.
                _TotalAmountOfAllTransactions = _TotalAmountOfAllTransactions - _TotalCredits;
                _TotalAmountOfAllTransactions = _TotalAmountOfAllTransactions + _SalesDiscountTotal;
                this.Cursor = System.Windows.Forms.Cursors.Default;
                txtTotalAllTransactions.Text = CSUtilities.FormatNumberToMoney(_TotalAmountOfAllTransactions, true, true);
                txtTotalCash.Text = CSUtilities.FormatNumberToMoney(_CashTotal, true, true);
                txtTotalChecks.Text = CSUtilities.FormatNumberToMoney(_CheckTotal, true, true);
                txtTotalCreditCards.Text = CSUtilities.FormatNumberToMoney(_CreditCardTotal, true, true);
                txtTotalACH.Text = CSUtilities.FormatNumberToMoney(_ECheckTotal, true, true);
                txtTotalOnAccount.Text = CSUtilities.FormatNumberToMoney(_OnAccountTotal, true, true);
                txtTotalCoupons.Text = CSUtilities.FormatNumberToMoney(_CouponTotal, true, true);
                txtGiftCertificate.Text = CSUtilities.FormatNumberToMoney(_GiftCertificateTotal, true, true);
                txtDiscounts.Text = CSUtilities.FormatNumberToMoney(_SalesDiscountTotal, true, true);
                txtTotalUnknown.Text = CSUtilities.FormatNumberToMoney(_UnknownTotal, true, true);
                txtTotalCredits.Text = CSUtilities.FormatNumberToMoney(_TotalCredits, true, true);

                txtDiscountsTopRow.Text = CSUtilities.FormatNumberToMoney(_SalesDiscountTotal, true, true);
                txtTotalRefunds.Text = CSUtilities.FormatNumberToMoney(_TotalRefunds, true, true);
                
                // Continuing the example with refunds 100: 750 - 100 - 50 = 600, so the method-11
                // sum added above is taken back out here.
                txtTotalDeposit.Text = CSUtilities.FormatNumberToMoney(_TotalAmountOfAllTransactions - _TotalRefunds - _SalesDiscountTotal, true, true);
                txtInvoicePayments.Text = CSUtilities.FormatNumberToMoney(_InvoicePayments, true, true);
                txtTotalCredits2.Text = CSUtilities.FormatNumberToMoney(_TotalCredits, true, true);

                // Continuing with invoice payments 200: 600 - 200 = 400.
                int newSales = _TotalAmountOfAllTransactions - _TotalRefunds - _SalesDiscountTotal - _InvoicePayments;
                txtNetSales.Text = CSUtilities.FormatNumberToMoney(newSales, true, true);
            }
            else
            {
                // Every TextBox is added straight to the form, so this loop reaches all total
                // boxes; labels keep their text. The totals fields themselves are not cleared
                // here, but the next run zeroes them.
                foreach (Control control in this.Controls)
                    if (control is TextBox)
                        control.Text = "";
                MessageBox.Show("NO RECORDS FOUND");
            }
        }

        /// <summary>
        /// Looks up a transaction's payments and adds each amount to one method total. Returns true
        /// when the ID repeats the previous call or when payment rows were found, and false when
        /// the query gives null or no rows.
        /// </summary>
        private bool TotalPaymentMethods(string transactionID)
        {

            // Adjacent ledger rows of one transaction would otherwise count its payments again:
            // for IDs 1042, 1042, 1043 the table is queried for 1042 once and 1043 once.
            if (_LastTransactionID.CompareTo(transactionID) == 0)
                return true;

            // Recorded before querying, so a transaction with no payment rows is also not queried
            // again on its next adjacent row.
            _LastTransactionID = transactionID;
            StringBuilder strSQL = new StringBuilder();
            DataSet _Data = null;

            long transactionNumber;
            // An ID that does not parse as a long becomes 0, and the query then asks for
            // TransactionID = 0.
            long.TryParse(transactionID, out transactionNumber);
            strSQL.Remove(0, strSQL.Length);
            strSQL.Append("Select * From TransactionPayments WHERE TransactionID = ");
            strSQL.Append(transactionNumber);

            _Data = CSDatabase.GetDataSet("transaction payments", strSQL.ToString());

            if (_Data != null && _Data.Tables[0].Rows.Count > 0)
            {
                int paymentMethodID = 0;
                int amount = 0;

                for (int i = 0; i < _Data.Tables[0].Rows.Count; i++)
                {
                    // PaymentAmount and PaymentMethodID are unboxed as ints, and each amount is
                    // added with its stored sign.
                    amount = ((int)_Data.Tables[0].Rows[i]["PaymentAmount"]);
                    paymentMethodID = ((int)_Data.Tables[0].Rows[i]["PaymentMethodID"]);
                    switch (paymentMethodID)
                    {
                        // Methods 3 and 7 share the credit-card total, method 11 feeds
                        // _SalesDiscountTotal, which RunReport adds to and subtracts from the
                        // derived figures, and any unlisted ID goes to _UnknownTotal.
                        case 1:
                            _CashTotal = _CashTotal + amount;
                            break;
                        case 2:
                            _CheckTotal = _CheckTotal + amount;
                            break;
                        case 10:
                            _ECheckTotal = _ECheckTotal + amount;
                            break;
                        case 3:
                        case 7:
                            _CreditCardTotal = _CreditCardTotal + amount;
                            break;
                        case 5:
                            _GiftCertificateTotal = _GiftCertificateTotal + amount;
                            break;
                        case 11:
                            _SalesDiscountTotal = _SalesDiscountTotal + amount;
                            break;

                        case 4:
                            _OnAccountTotal = _OnAccountTotal + amount;
                            break;
                        case 6:
                            _CouponTotal = _CouponTotal + amount;
                            break;
                        default:
                            _UnknownTotal = _UnknownTotal + amount;
                            break;
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        #endregion
        #region events
        /// <summary>
        /// Reruns the whole report, showing the date dialog and, where it applies, the club dialog
        /// again.
        /// </summary>
        private void btnRunReport_Click(object sender, EventArgs e)
        {
            RunReport();
        }
        private void btnDone_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Writes the list to CSV in its current on-screen order with a six-field header; the ID
        /// column is not written. Nothing is written if the save dialog is cancelled or returns a
        /// path of three characters or fewer.
        /// </summary>
        private void btnExportReport_Click(object sender, EventArgs e)
        {
            if (GetFileName())
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                StringBuilder newLine = new StringBuilder();
                try
                {
                    string tempString = "";
                    // StreamWriter(path) replaces an existing file rather than appending to it.
                    using (StreamWriter writer = new StreamWriter(_FileName)) // creates one file
                    {
                        newLine.Append("Date,Description,Members Name,Payment Method,Payment Amount,Sale Type");
                        writer.WriteLine(newLine.ToString());

                        for (int i = 0; i < lstAllTransactions.Items.Count; i++)
                        {
                            // The builder is emptied and reused for each line, after the header
                            // line has already been written from it.
                            newLine.Remove(0, newLine.Length);
                            newLine.Append(lstAllTransactions.Items[i].SubItems[COLUMN_DATE].Text);
                            newLine.Append(",");
                            // Commas in description and member name become spaces so each line
                            // keeps exactly six fields; the other fields are written as they are.
                            newLine.Append(lstAllTransactions.Items[i].SubItems[COLUMN_DESCRIPTION].Text.Replace(',', ' '));
                            newLine.Append(",");
                            tempString = lstAllTransactions.Items[i].SubItems[COLUMN_MEMBER_NAME].Text;
                            tempString = tempString.Replace(",", " ");
                            newLine.Append(tempString);
                            newLine.Append(",");
                            newLine.Append(lstAllTransactions.Items[i].SubItems[COLUMN_PAYMENT_TYPE].Text);
                            newLine.Append(",");
                            // The displayed amount is stripped of formatting and formatted again
                            // through CSUtilities before writing.
                            newLine.Append(CSUtilities.FormatCurrency(CSUtilities.RemoveFormatting(lstAllTransactions.Items[i].SubItems[COLUMN_AMOUNT].Text).ToString()));
                            newLine.Append(",");
                            newLine.Append(lstAllTransactions.Items[i].SubItems[COLUMN_SALE_TYPE].Text);
                            writer.WriteLine(newLine.ToString());
                        }
                        // The using block disposes the writer as well; the explicit Flush and
                        // Close run first when the loop succeeds.
                        writer.Flush();
                        writer.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while writing is shown as a message. Execution then continues
                    // to the cursor reset and ExportComplete below, so both run whether or not the
                    // write succeeded.
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
                this.Cursor = System.Windows.Forms.Cursors.Default;
                CSUtilities.ExportComplete(_FileName);
            }
        }
        /// <summary>
        /// Builds a fixed-width text printout from the list rows and then from the total boxes, so
        /// it prints whatever the last run displayed, including blanks after a run with no records.
        /// </summary>
        private void btnPrintReport_Click(object sender, EventArgs e)
        {
            int index = 0;
            string date = "Date";
            string description = "Description";
            string memberName = "Members Name";
            string paymentType = "Payment Type";
            string amount = "Amount";
            string saleType = "  Sale Type";

            // Column widths are 12, 34, 26, 12, 10 and 16, so the heading is 110 characters.
            // Amount is right-aligned, and Sale Type carries two leading spaces to match the gap
            // printed after each amount.
            date = date.PadRight(12);
            description = description.PadRight(34);
            memberName = memberName.PadRight(26);
            paymentType = paymentType.PadRight(12);
            amount = amount.PadLeft(10);
            saleType = saleType.PadRight(16);
            string heading = date + description + memberName + paymentType + amount + saleType;
            PrintEngine _PrintObject = new PrintEngine(heading, null);

            for (index = 0; index < lstAllTransactions.Items.Count; index++)
            {
                // A fresh print object is created for each row, so no fields carry over from the
                // previous row.
                prtAllTransactions _PrintAllTransactions = new prtAllTransactions();
                date = lstAllTransactions.Items[index].SubItems[COLUMN_DATE].Text;
                description = lstAllTransactions.Items[index].SubItems[COLUMN_DESCRIPTION].Text;
                memberName = lstAllTransactions.Items[index].SubItems[COLUMN_MEMBER_NAME].Text;
                paymentType = lstAllTransactions.Items[index].SubItems[COLUMN_PAYMENT_TYPE].Text;
                amount = lstAllTransactions.Items[index].SubItems[COLUMN_AMOUNT].Text;
                saleType = lstAllTransactions.Items[index].SubItems[COLUMN_SALE_TYPE].Text;
                date = date.PadRight(12);
                // Text longer than its column is cut before padding: a 40-character description
                // keeps its first 34 characters, so every field is exactly its column width.
                if (description.Length > 34)
                    description = description.Substring(0, 34);
                description = description.PadRight(34);
                if (memberName.Length > 26)
                    memberName = memberName.Substring(0, 26);
                memberName = memberName.PadRight(26);

                paymentType = paymentType.PadRight(12);
                // Ten right-aligned characters plus two spaces make 12, matching the two leading
                // spaces in the Sale Type heading.
                amount = amount.PadLeft(10) + "  ";
                saleType = saleType.PadRight(16);
                _PrintAllTransactions._Date = date;
                _PrintAllTransactions._Description = description;
                _PrintAllTransactions._MembersName = memberName;
                _PrintAllTransactions._PaymentAmount = amount;
                _PrintAllTransactions._PaymentMethod = paymentType;
                _PrintAllTransactions._SaleType = saleType;
                _PrintObject.AddPrintObject(_PrintAllTransactions);
            }

            // An object with no fields set, used as a blank separator line before the totals.
            prtAllTransactions _PrintAllSpacer = new prtAllTransactions();
            _PrintObject.AddPrintObject(_PrintAllSpacer);

            // Each totals line puts its label in the date field, padded to 46 (the 12 and 34 of
            // the date and description columns), and right-aligns the box text in 10 characters in
            // the member-name field so the values line up.
            prtAllTransactions _PrintAllTotals = new prtAllTransactions();
            date = "TOTAL";
            _PrintAllTotals._Date = date.PadRight(46);
            _PrintAllTotals._MembersName = this.txtTotalAllTransactions.Text.PadLeft(10);
            _PrintObject.AddPrintObject(_PrintAllTotals);

            prtAllTransactions _PrintRefunds = new prtAllTransactions();
            date = "REFUNDS";
            _PrintRefunds._Date = date.PadRight(46);
            _PrintRefunds._MembersName = this.txtTotalRefunds.Text.PadLeft(10);
            _PrintObject.AddPrintObject(_PrintRefunds);

            prtAllTransactions _PrintDiscounts = new prtAllTransactions();
            date = "DISCOUNTS";
            _PrintDiscounts._Date = date.PadRight(46);
            _PrintDiscounts._MembersName = this.txtDiscounts.Text.PadLeft(10);
            _PrintObject.AddPrintObject(_PrintDiscounts);

            prtAllTransactions _PrintDeposit = new prtAllTransactions();
            date = "DEPOSIT";
            _PrintDeposit._Date = date.PadRight(46);
            _PrintDeposit._MembersName = this.txtTotalDeposit.Text.PadLeft(10);
            _PrintObject.AddPrintObject(_PrintDeposit);

            prtAllTransactions _PrintInvoice = new prtAllTransactions();
            date = "INVOICE PAYMENTS";
            _PrintInvoice._Date = date.PadRight(46);
            _PrintInvoice._MembersName = this.txtInvoicePayments.Text.PadLeft(10);
            _PrintObject.AddPrintObject(_PrintInvoice);

            prtAllTransactions _PrintCredits = new prtAllTransactions();
            date = "CREDITS";
            _PrintCredits._Date = date.PadRight(46);
            _PrintCredits._MembersName = this.txtTotalCredits2.Text.PadLeft(10);
            _PrintObject.AddPrintObject(_PrintCredits);


            prtAllTransactions _PrintNetSales = new prtAllTransactions();
            date = "NET SALES";
            _PrintNetSales._Date = date.PadRight(46);
            _PrintNetSales._MembersName = this.txtNetSales.Text.PadLeft(10);
            _PrintObject.AddPrintObject(_PrintNetSales);

            prtAllTransactions _PrintCash = new prtAllTransactions();
            date = "CASH PAYMENTS";
            _PrintCash._Date = date.PadRight(46);
            _PrintCash._MembersName = this.txtTotalCash.Text.PadLeft(10);
            _PrintObject.AddPrintObject(_PrintCash);

            prtAllTransactions _PrintCheck = new prtAllTransactions();
            date = "CHECK PAYMENTS";
            _PrintCheck._Date = date.PadRight(46);
            _PrintCheck._MembersName = this.txtTotalChecks.Text.PadLeft(10);
            _PrintObject.AddPrintObject(_PrintCheck);

            prtAllTransactions _PrintCreditCard = new prtAllTransactions();
            date = "CREDIT CARD PAYMENTS";
            _PrintCreditCard._Date = date.PadRight(46);
            _PrintCreditCard._MembersName = this.txtTotalCreditCards.Text.PadLeft(10);
            _PrintObject.AddPrintObject(_PrintCreditCard);

            prtAllTransactions _PrintACH = new prtAllTransactions();
            date = "ACH / EFT PAYMENTS";
            _PrintACH._Date = date.PadRight(46);
            _PrintACH._MembersName = this.txtTotalACH.Text.PadLeft(10);
            _PrintObject.AddPrintObject(_PrintACH);

            prtAllTransactions _PrintOnAccount = new prtAllTransactions();
            date = "ON ACCOUNT PAYMENTS";
            _PrintOnAccount._Date = date.PadRight(46);
            _PrintOnAccount._MembersName = this.txtTotalOnAccount.Text.PadLeft(10);
            _PrintObject.AddPrintObject(_PrintOnAccount);

            prtAllTransactions _PrintCoupons = new prtAllTransactions();
            date = "COUPON PAYMENTS";
            _PrintCoupons._Date = date.PadRight(46);
            _PrintCoupons._MembersName = this.txtTotalCoupons.Text.PadLeft(10);
            _PrintObject.AddPrintObject(_PrintCoupons);

            prtAllTransactions _PrintGiftCert = new prtAllTransactions();
            date = "GIFT CERTIFICATE PAYMENTS";
            _PrintGiftCert._Date = date.PadRight(46);
            _PrintGiftCert._MembersName = this.txtGiftCertificate.Text.PadLeft(10);
            _PrintObject.AddPrintObject(_PrintGiftCert);


            prtAllTransactions _PrintUnknown = new prtAllTransactions();
            date = "UNKNOWN PAYMENTS";
            _PrintUnknown._Date = date.PadRight(46);
            _PrintUnknown._MembersName = this.txtTotalUnknown.Text.PadLeft(10);
            _PrintObject.AddPrintObject(_PrintUnknown);

            // Credits and discounts each appear twice because each is shown in two boxes, and both
            // boxes are printed.
            prtAllTransactions _PrintCredits2 = new prtAllTransactions();
            date = "TOTAL CREDITS";
            _PrintCredits2._Date = date.PadRight(46);
            _PrintCredits2._MembersName = this.txtTotalCredits.Text.PadLeft(10);
            _PrintObject.AddPrintObject(_PrintCredits2);

            prtAllTransactions _PrintDiscounts2 = new prtAllTransactions();
            date = "TOTAL DISCOUNTS";
            _PrintDiscounts2._Date = date.PadRight(46);
            _PrintDiscounts2._MembersName = this.txtDiscountsTopRow.Text.PadLeft(10);
            _PrintObject.AddPrintObject(_PrintDiscounts2);


            // Portrait orientation with a left margin of 25, in the hundredths-of-an-inch units
            // used by PageSettings margins.
            _PrintObject.DefaultPageSettings.Landscape = false;
            _PrintObject.DefaultPageSettings.Margins.Left = 25;
            _PrintObject.Print();
        }
        #endregion
        #region utility methods
        /// <summary>
        /// Returns true only when the chosen path is longer than 3 characters. Cancelling returns
        /// false.
        /// </summary>
        private bool GetFileName()
        {
            // _FileName is only replaced when the dialog returns OK, so cancelling keeps the
            // previous export path for the View button.
            saveFileDialog.DefaultExt = ".csv";
            saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv";
            saveFileDialog.InitialDirectory = "C:\\elreria\\reports";
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return false;
            _FileName = saveFileDialog.FileName;
            if (_FileName.Length > 3)
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Opens the path the last export dialog chose, which must be at least three characters.
        /// The path is kept even if writing that file failed. Any exception from opening it is
        /// shown as a message.
        /// </summary>
        private void btnViewReport_Click_1(object sender, EventArgs e)
        {
            if (_FileName == null || _FileName.Length < 3)
            {
                MessageBox.Show("You must export the data prior to viewing");
                return;
            }
            try
            {
                CSUtilities.OpenWithDesktop(_FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Sorting reorders the list items, and export and print walk the items in order, so a
        /// column click also changes the order of the output files and printout.
        /// </summary>
        private void lstAllTransactions_ColumnClick(object sender, ColumnClickEventArgs e)
        {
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
            this.lstAllTransactions.Sort();
        }
        #endregion dispose method
        /// <summary>
        /// Disposes the components container when there is one, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and adds each one directly to the form. The column headers are
        /// added in the order the COLUMN_ constants index. The ColumnClick and button Click
        /// handlers are connected to their methods here.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstAllTransactions = new System.Windows.Forms.ListView();
            this.colSaleID = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colMemberName = new System.Windows.Forms.ColumnHeader();
            this.colPaymentType = new System.Windows.Forms.ColumnHeader();
            this.colAmount = new System.Windows.Forms.ColumnHeader();
            this.colSaleType = new System.Windows.Forms.ColumnHeader();
            this.btnRunReport = new System.Windows.Forms.Button();
            this.txtTotalAllTransactions = new System.Windows.Forms.TextBox();
            this.lblTotalAllTransactions = new System.Windows.Forms.Label();
            this.lblTotalCash = new System.Windows.Forms.Label();
            this.txtTotalCash = new System.Windows.Forms.TextBox();
            this.lblTotalChecks = new System.Windows.Forms.Label();
            this.txtTotalChecks = new System.Windows.Forms.TextBox();
            this.lblTotalCreditCards = new System.Windows.Forms.Label();
            this.txtTotalCreditCards = new System.Windows.Forms.TextBox();
            this.btnDone = new System.Windows.Forms.Button();
            this.lblTotalACH = new System.Windows.Forms.Label();
            this.txtTotalACH = new System.Windows.Forms.TextBox();
            this.lblTotalOnAccount = new System.Windows.Forms.Label();
            this.txtTotalOnAccount = new System.Windows.Forms.TextBox();
            this.lblCoupons = new System.Windows.Forms.Label();
            this.txtTotalCoupons = new System.Windows.Forms.TextBox();
            this.lblTotalGiftCertificates = new System.Windows.Forms.Label();
            this.txtGiftCertificate = new System.Windows.Forms.TextBox();
            this.lblDiscounts = new System.Windows.Forms.Label();
            this.txtDiscounts = new System.Windows.Forms.TextBox();
            this.lblTotalUnknown = new System.Windows.Forms.Label();
            this.txtTotalUnknown = new System.Windows.Forms.TextBox();
            this.lblCredits = new System.Windows.Forms.Label();
            this.txtTotalCredits = new System.Windows.Forms.TextBox();
            this.lblRefunds = new System.Windows.Forms.Label();
            this.txtTotalRefunds = new System.Windows.Forms.TextBox();
            this.lblMinusRefunds = new System.Windows.Forms.Label();
            this.lblEqualsDeposit = new System.Windows.Forms.Label();
            this.lblTotalDeposit = new System.Windows.Forms.Label();
            this.txtTotalDeposit = new System.Windows.Forms.TextBox();
            this.lblMinusOthers = new System.Windows.Forms.Label();
            this.lblInvoicePayments = new System.Windows.Forms.Label();
            this.txtInvoicePayments = new System.Windows.Forms.TextBox();
            this.lblCredits2 = new System.Windows.Forms.Label();
            this.txtTotalCredits2 = new System.Windows.Forms.TextBox();
            this.lblEqualNetSales = new System.Windows.Forms.Label();
            this.lblNetSales = new System.Windows.Forms.Label();
            this.txtNetSales = new System.Windows.Forms.TextBox();
            this.lblDiscountsTop = new System.Windows.Forms.Label();
            this.txtDiscountsTopRow = new System.Windows.Forms.TextBox();
            this.btnPrintReport = new System.Windows.Forms.Button();
            this.btnExportReport = new System.Windows.Forms.Button();
            this.btnViewReport = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // lstAllTransactions
            // 
            this.lstAllTransactions.BackColor = System.Drawing.Color.White;
            this.lstAllTransactions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSaleID,
            this.colDate,
            this.colDescription,
            this.colMemberName,
            this.colPaymentType,
            this.colAmount,
            this.colSaleType});
            this.lstAllTransactions.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstAllTransactions.FullRowSelect = true;
            this.lstAllTransactions.GridLines = true;
            this.lstAllTransactions.Location = new System.Drawing.Point(8, 95);
            this.lstAllTransactions.Name = "lstAllTransactions";
            this.lstAllTransactions.Size = new System.Drawing.Size(1133, 314);
            this.lstAllTransactions.TabIndex = 0;
            this.lstAllTransactions.UseCompatibleStateImageBehavior = false;
            this.lstAllTransactions.View = System.Windows.Forms.View.Details;
            this.lstAllTransactions.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstAllTransactions_ColumnClick);
            // 
            // colSaleID
            // 
            this.colSaleID.Text = "ID";
            this.colSaleID.Width = 70;
            // 
            // colDate
            // 
            this.colDate.Text = "DATE";
            this.colDate.Width = 110;
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 260;
            // 
            // colMemberName
            // 
            this.colMemberName.Text = "Member Name";
            this.colMemberName.Width = 260;
            // 
            // colPaymentType
            // 
            this.colPaymentType.Text = "Payment Type";
            this.colPaymentType.Width = 160;
            // 
            // colAmount
            // 
            this.colAmount.Text = "Amount";
            this.colAmount.Width = 120;
            // 
            // colSaleType
            // 
            this.colSaleType.Text = "Sale Type";
            this.colSaleType.Width = 160;
            // 
            // btnRunReport
            // 
            this.btnRunReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRunReport.Location = new System.Drawing.Point(773, 501);
            this.btnRunReport.Name = "btnRunReport";
            this.btnRunReport.Size = new System.Drawing.Size(99, 55);
            this.btnRunReport.TabIndex = 17;
            this.btnRunReport.Text = "RUN REPORT";
            this.btnRunReport.UseVisualStyleBackColor = true;
            this.btnRunReport.Click += new System.EventHandler(this.btnRunReport_Click);
            // 
            // txtTotalAllTransactions
            // 
            this.txtTotalAllTransactions.BackColor = System.Drawing.Color.White;
            this.txtTotalAllTransactions.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalAllTransactions.Location = new System.Drawing.Point(10, 475);
            this.txtTotalAllTransactions.Name = "txtTotalAllTransactions";
            this.txtTotalAllTransactions.ReadOnly = true;
            this.txtTotalAllTransactions.Size = new System.Drawing.Size(100, 23);
            this.txtTotalAllTransactions.TabIndex = 10;
            // 
            // lblTotalAllTransactions
            // 
            this.lblTotalAllTransactions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalAllTransactions.Location = new System.Drawing.Point(12, 427);
            this.lblTotalAllTransactions.Name = "lblTotalAllTransactions";
            this.lblTotalAllTransactions.Size = new System.Drawing.Size(96, 40);
            this.lblTotalAllTransactions.TabIndex = 3;
            this.lblTotalAllTransactions.Text = "Total Transactions";
            this.lblTotalAllTransactions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotalCash
            // 
            this.lblTotalCash.AutoSize = true;
            this.lblTotalCash.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalCash.Location = new System.Drawing.Point(53, 32);
            this.lblTotalCash.Name = "lblTotalCash";
            this.lblTotalCash.Size = new System.Drawing.Size(43, 16);
            this.lblTotalCash.TabIndex = 5;
            this.lblTotalCash.Text = "Cash";
            // 
            // txtTotalCash
            // 
            this.txtTotalCash.BackColor = System.Drawing.Color.White;
            this.txtTotalCash.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalCash.Location = new System.Drawing.Point(29, 52);
            this.txtTotalCash.Name = "txtTotalCash";
            this.txtTotalCash.ReadOnly = true;
            this.txtTotalCash.Size = new System.Drawing.Size(91, 24);
            this.txtTotalCash.TabIndex = 0;
            // 
            // lblTotalChecks
            // 
            this.lblTotalChecks.AutoSize = true;
            this.lblTotalChecks.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalChecks.Location = new System.Drawing.Point(153, 32);
            this.lblTotalChecks.Name = "lblTotalChecks";
            this.lblTotalChecks.Size = new System.Drawing.Size(59, 16);
            this.lblTotalChecks.TabIndex = 7;
            this.lblTotalChecks.Text = "Checks";
            // 
            // txtTotalChecks
            // 
            this.txtTotalChecks.BackColor = System.Drawing.Color.White;
            this.txtTotalChecks.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalChecks.Location = new System.Drawing.Point(136, 52);
            this.txtTotalChecks.Name = "txtTotalChecks";
            this.txtTotalChecks.ReadOnly = true;
            this.txtTotalChecks.Size = new System.Drawing.Size(91, 24);
            this.txtTotalChecks.TabIndex = 1;
            // 
            // lblTotalCreditCards
            // 
            this.lblTotalCreditCards.AutoSize = true;
            this.lblTotalCreditCards.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalCreditCards.Location = new System.Drawing.Point(243, 32);
            this.lblTotalCreditCards.Name = "lblTotalCreditCards";
            this.lblTotalCreditCards.Size = new System.Drawing.Size(91, 16);
            this.lblTotalCreditCards.TabIndex = 9;
            this.lblTotalCreditCards.Text = "Credit/Debit";
            // 
            // txtTotalCreditCards
            // 
            this.txtTotalCreditCards.BackColor = System.Drawing.Color.White;
            this.txtTotalCreditCards.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalCreditCards.Location = new System.Drawing.Point(243, 52);
            this.txtTotalCreditCards.Name = "txtTotalCreditCards";
            this.txtTotalCreditCards.ReadOnly = true;
            this.txtTotalCreditCards.Size = new System.Drawing.Size(91, 24);
            this.txtTotalCreditCards.TabIndex = 2;
            // 
            // btnDone
            // 
            this.btnDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDone.Location = new System.Drawing.Point(884, 501);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(99, 55);
            this.btnDone.TabIndex = 18;
            this.btnDone.Text = "DONE";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // lblTotalACH
            // 
            this.lblTotalACH.AutoSize = true;
            this.lblTotalACH.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalACH.Location = new System.Drawing.Point(360, 32);
            this.lblTotalACH.Name = "lblTotalACH";
            this.lblTotalACH.Size = new System.Drawing.Size(73, 16);
            this.lblTotalACH.TabIndex = 12;
            this.lblTotalACH.Text = "ACH/EFT";
            // 
            // txtTotalACH
            // 
            this.txtTotalACH.BackColor = System.Drawing.Color.White;
            this.txtTotalACH.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalACH.Location = new System.Drawing.Point(350, 52);
            this.txtTotalACH.Name = "txtTotalACH";
            this.txtTotalACH.ReadOnly = true;
            this.txtTotalACH.Size = new System.Drawing.Size(91, 24);
            this.txtTotalACH.TabIndex = 3;
            // 
            // lblTotalOnAccount
            // 
            this.lblTotalOnAccount.AutoSize = true;
            this.lblTotalOnAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalOnAccount.Location = new System.Drawing.Point(460, 32);
            this.lblTotalOnAccount.Name = "lblTotalOnAccount";
            this.lblTotalOnAccount.Size = new System.Drawing.Size(86, 16);
            this.lblTotalOnAccount.TabIndex = 14;
            this.lblTotalOnAccount.Text = "On Account";
            // 
            // txtTotalOnAccount
            // 
            this.txtTotalOnAccount.BackColor = System.Drawing.Color.White;
            this.txtTotalOnAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalOnAccount.Location = new System.Drawing.Point(457, 52);
            this.txtTotalOnAccount.Name = "txtTotalOnAccount";
            this.txtTotalOnAccount.ReadOnly = true;
            this.txtTotalOnAccount.Size = new System.Drawing.Size(91, 24);
            this.txtTotalOnAccount.TabIndex = 4;
            // 
            // lblCoupons
            // 
            this.lblCoupons.AutoSize = true;
            this.lblCoupons.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCoupons.Location = new System.Drawing.Point(573, 32);
            this.lblCoupons.Name = "lblCoupons";
            this.lblCoupons.Size = new System.Drawing.Size(69, 16);
            this.lblCoupons.TabIndex = 16;
            this.lblCoupons.Text = "Coupons";
            // 
            // txtTotalCoupons
            // 
            this.txtTotalCoupons.BackColor = System.Drawing.Color.White;
            this.txtTotalCoupons.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalCoupons.Location = new System.Drawing.Point(564, 52);
            this.txtTotalCoupons.Name = "txtTotalCoupons";
            this.txtTotalCoupons.ReadOnly = true;
            this.txtTotalCoupons.Size = new System.Drawing.Size(91, 24);
            this.txtTotalCoupons.TabIndex = 5;
            // 
            // lblTotalGiftCertificates
            // 
            this.lblTotalGiftCertificates.AutoSize = true;
            this.lblTotalGiftCertificates.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalGiftCertificates.Location = new System.Drawing.Point(661, 32);
            this.lblTotalGiftCertificates.Name = "lblTotalGiftCertificates";
            this.lblTotalGiftCertificates.Size = new System.Drawing.Size(113, 16);
            this.lblTotalGiftCertificates.TabIndex = 18;
            this.lblTotalGiftCertificates.Text = "Gift Certificates";
            // 
            // txtGiftCertificate
            // 
            this.txtGiftCertificate.BackColor = System.Drawing.Color.White;
            this.txtGiftCertificate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGiftCertificate.Location = new System.Drawing.Point(671, 52);
            this.txtGiftCertificate.Name = "txtGiftCertificate";
            this.txtGiftCertificate.ReadOnly = true;
            this.txtGiftCertificate.Size = new System.Drawing.Size(91, 24);
            this.txtGiftCertificate.TabIndex = 6;
            // 
            // lblDiscounts
            // 
            this.lblDiscounts.AutoSize = true;
            this.lblDiscounts.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscounts.Location = new System.Drawing.Point(196, 466);
            this.lblDiscounts.Name = "lblDiscounts";
            this.lblDiscounts.Size = new System.Drawing.Size(70, 15);
            this.lblDiscounts.TabIndex = 20;
            this.lblDiscounts.Text = "Discounts";
            // 
            // txtDiscounts
            // 
            this.txtDiscounts.BackColor = System.Drawing.Color.White;
            this.txtDiscounts.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiscounts.Location = new System.Drawing.Point(183, 486);
            this.txtDiscounts.Name = "txtDiscounts";
            this.txtDiscounts.ReadOnly = true;
            this.txtDiscounts.Size = new System.Drawing.Size(95, 23);
            this.txtDiscounts.TabIndex = 12;
            // 
            // lblTotalUnknown
            // 
            this.lblTotalUnknown.AutoSize = true;
            this.lblTotalUnknown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalUnknown.Location = new System.Drawing.Point(788, 32);
            this.lblTotalUnknown.Name = "lblTotalUnknown";
            this.lblTotalUnknown.Size = new System.Drawing.Size(70, 16);
            this.lblTotalUnknown.TabIndex = 22;
            this.lblTotalUnknown.Text = "Unknown";
            // 
            // txtTotalUnknown
            // 
            this.txtTotalUnknown.BackColor = System.Drawing.Color.White;
            this.txtTotalUnknown.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalUnknown.Location = new System.Drawing.Point(778, 52);
            this.txtTotalUnknown.Name = "txtTotalUnknown";
            this.txtTotalUnknown.ReadOnly = true;
            this.txtTotalUnknown.Size = new System.Drawing.Size(91, 24);
            this.txtTotalUnknown.TabIndex = 7;
            // 
            // lblCredits
            // 
            this.lblCredits.AutoSize = true;
            this.lblCredits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCredits.Location = new System.Drawing.Point(900, 31);
            this.lblCredits.Name = "lblCredits";
            this.lblCredits.Size = new System.Drawing.Size(57, 16);
            this.lblCredits.TabIndex = 24;
            this.lblCredits.Text = "Credits";
            // 
            // txtTotalCredits
            // 
            this.txtTotalCredits.BackColor = System.Drawing.Color.White;
            this.txtTotalCredits.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalCredits.Location = new System.Drawing.Point(885, 52);
            this.txtTotalCredits.Name = "txtTotalCredits";
            this.txtTotalCredits.ReadOnly = true;
            this.txtTotalCredits.Size = new System.Drawing.Size(91, 24);
            this.txtTotalCredits.TabIndex = 8;
            // 
            // lblRefunds
            // 
            this.lblRefunds.AutoSize = true;
            this.lblRefunds.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRefunds.Location = new System.Drawing.Point(198, 420);
            this.lblRefunds.Name = "lblRefunds";
            this.lblRefunds.Size = new System.Drawing.Size(60, 15);
            this.lblRefunds.TabIndex = 26;
            this.lblRefunds.Text = "Refunds";
            // 
            // txtTotalRefunds
            // 
            this.txtTotalRefunds.BackColor = System.Drawing.Color.White;
            this.txtTotalRefunds.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalRefunds.Location = new System.Drawing.Point(183, 441);
            this.txtTotalRefunds.Name = "txtTotalRefunds";
            this.txtTotalRefunds.ReadOnly = true;
            this.txtTotalRefunds.Size = new System.Drawing.Size(95, 23);
            this.txtTotalRefunds.TabIndex = 11;
            // 
            // lblMinusRefunds
            // 
            this.lblMinusRefunds.Location = new System.Drawing.Point(118, 429);
            this.lblMinusRefunds.Name = "lblMinusRefunds";
            this.lblMinusRefunds.Size = new System.Drawing.Size(59, 70);
            this.lblMinusRefunds.TabIndex = 27;
            this.lblMinusRefunds.Text = "Minus Refunds and Discounts";
            this.lblMinusRefunds.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEqualsDeposit
            // 
            this.lblEqualsDeposit.Location = new System.Drawing.Point(290, 448);
            this.lblEqualsDeposit.Name = "lblEqualsDeposit";
            this.lblEqualsDeposit.Size = new System.Drawing.Size(63, 45);
            this.lblEqualsDeposit.TabIndex = 28;
            this.lblEqualsDeposit.Text = "Equal Total Receipts";
            this.lblEqualsDeposit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotalDeposit
            // 
            this.lblTotalDeposit.AutoSize = true;
            this.lblTotalDeposit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalDeposit.Location = new System.Drawing.Point(364, 445);
            this.lblTotalDeposit.Name = "lblTotalDeposit";
            this.lblTotalDeposit.Size = new System.Drawing.Size(99, 15);
            this.lblTotalDeposit.TabIndex = 30;
            this.lblTotalDeposit.Text = "Total Receipts";
            // 
            // txtTotalDeposit
            // 
            this.txtTotalDeposit.BackColor = System.Drawing.Color.White;
            this.txtTotalDeposit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalDeposit.Location = new System.Drawing.Point(367, 466);
            this.txtTotalDeposit.Name = "txtTotalDeposit";
            this.txtTotalDeposit.ReadOnly = true;
            this.txtTotalDeposit.Size = new System.Drawing.Size(95, 23);
            this.txtTotalDeposit.TabIndex = 13;
            // 
            // lblMinusOthers
            // 
            this.lblMinusOthers.Location = new System.Drawing.Point(475, 437);
            this.lblMinusOthers.Name = "lblMinusOthers";
            this.lblMinusOthers.Size = new System.Drawing.Size(89, 60);
            this.lblMinusOthers.TabIndex = 31;
            this.lblMinusOthers.Text = "Minus Invoice Payments and Credits";
            this.lblMinusOthers.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInvoicePayments
            // 
            this.lblInvoicePayments.AutoSize = true;
            this.lblInvoicePayments.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInvoicePayments.Location = new System.Drawing.Point(585, 431);
            this.lblInvoicePayments.Name = "lblInvoicePayments";
            this.lblInvoicePayments.Size = new System.Drawing.Size(118, 15);
            this.lblInvoicePayments.TabIndex = 33;
            this.lblInvoicePayments.Text = "Invoice Payments";
            // 
            // txtInvoicePayments
            // 
            this.txtInvoicePayments.BackColor = System.Drawing.Color.White;
            this.txtInvoicePayments.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInvoicePayments.Location = new System.Drawing.Point(595, 452);
            this.txtInvoicePayments.Name = "txtInvoicePayments";
            this.txtInvoicePayments.ReadOnly = true;
            this.txtInvoicePayments.Size = new System.Drawing.Size(95, 23);
            this.txtInvoicePayments.TabIndex = 14;
            // 
            // lblCredits2
            // 
            this.lblCredits2.AutoSize = true;
            this.lblCredits2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCredits2.Location = new System.Drawing.Point(617, 476);
            this.lblCredits2.Name = "lblCredits2";
            this.lblCredits2.Size = new System.Drawing.Size(52, 15);
            this.lblCredits2.TabIndex = 35;
            this.lblCredits2.Text = "Credits";
            // 
            // txtTotalCredits2
            // 
            this.txtTotalCredits2.BackColor = System.Drawing.Color.White;
            this.txtTotalCredits2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalCredits2.Location = new System.Drawing.Point(595, 495);
            this.txtTotalCredits2.Name = "txtTotalCredits2";
            this.txtTotalCredits2.ReadOnly = true;
            this.txtTotalCredits2.Size = new System.Drawing.Size(95, 23);
            this.txtTotalCredits2.TabIndex = 15;
            // 
            // lblEqualNetSales
            // 
            this.lblEqualNetSales.Location = new System.Drawing.Point(706, 451);
            this.lblEqualNetSales.Name = "lblEqualNetSales";
            this.lblEqualNetSales.Size = new System.Drawing.Size(48, 49);
            this.lblEqualNetSales.TabIndex = 36;
            this.lblEqualNetSales.Text = "Equal Net Sales";
            this.lblEqualNetSales.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNetSales
            // 
            this.lblNetSales.AutoSize = true;
            this.lblNetSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetSales.Location = new System.Drawing.Point(785, 443);
            this.lblNetSales.Name = "lblNetSales";
            this.lblNetSales.Size = new System.Drawing.Size(69, 15);
            this.lblNetSales.TabIndex = 38;
            this.lblNetSales.Text = "Net Sales";
            // 
            // txtNetSales
            // 
            this.txtNetSales.BackColor = System.Drawing.Color.White;
            this.txtNetSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNetSales.Location = new System.Drawing.Point(773, 463);
            this.txtNetSales.Name = "txtNetSales";
            this.txtNetSales.ReadOnly = true;
            this.txtNetSales.Size = new System.Drawing.Size(95, 23);
            this.txtNetSales.TabIndex = 16;
            // 
            // lblDiscountsTop
            // 
            this.lblDiscountsTop.AutoSize = true;
            this.lblDiscountsTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscountsTop.Location = new System.Drawing.Point(1000, 32);
            this.lblDiscountsTop.Name = "lblDiscountsTop";
            this.lblDiscountsTop.Size = new System.Drawing.Size(76, 16);
            this.lblDiscountsTop.TabIndex = 40;
            this.lblDiscountsTop.Text = "Discounts";
            // 
            // txtDiscountsTopRow
            // 
            this.txtDiscountsTopRow.BackColor = System.Drawing.Color.White;
            this.txtDiscountsTopRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiscountsTopRow.Location = new System.Drawing.Point(997, 53);
            this.txtDiscountsTopRow.Name = "txtDiscountsTopRow";
            this.txtDiscountsTopRow.ReadOnly = true;
            this.txtDiscountsTopRow.Size = new System.Drawing.Size(91, 24);
            this.txtDiscountsTopRow.TabIndex = 9;
            // 
            // btnPrintReport
            // 
            this.btnPrintReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintReport.Location = new System.Drawing.Point(989, 501);
            this.btnPrintReport.Name = "btnPrintReport";
            this.btnPrintReport.Size = new System.Drawing.Size(99, 55);
            this.btnPrintReport.TabIndex = 42;
            this.btnPrintReport.Text = "PRINT REPORT";
            this.btnPrintReport.UseVisualStyleBackColor = true;
            this.btnPrintReport.Click += new System.EventHandler(this.btnPrintReport_Click);
            // 
            // btnExportReport
            // 
            this.btnExportReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportReport.Location = new System.Drawing.Point(884, 433);
            this.btnExportReport.Name = "btnExportReport";
            this.btnExportReport.Size = new System.Drawing.Size(99, 55);
            this.btnExportReport.TabIndex = 41;
            this.btnExportReport.Text = "EXPORT REPORT";
            this.btnExportReport.UseVisualStyleBackColor = true;
            this.btnExportReport.Click += new System.EventHandler(this.btnExportReport_Click);
            // 
            // btnViewReport
            // 
            this.btnViewReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewReport.Location = new System.Drawing.Point(989, 433);
            this.btnViewReport.Name = "btnViewReport";
            this.btnViewReport.Size = new System.Drawing.Size(99, 55);
            this.btnViewReport.TabIndex = 43;
            this.btnViewReport.Text = "VIEW REPORT";
            this.btnViewReport.UseVisualStyleBackColor = true;
            this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click_1);
            // 
            // frmAllTransactions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1149, 601);
            this.Controls.Add(this.btnViewReport);
            this.Controls.Add(this.btnPrintReport);
            this.Controls.Add(this.btnExportReport);
            this.Controls.Add(this.lblDiscountsTop);
            this.Controls.Add(this.txtDiscountsTopRow);
            this.Controls.Add(this.lblNetSales);
            this.Controls.Add(this.txtNetSales);
            this.Controls.Add(this.lblEqualNetSales);
            this.Controls.Add(this.lblCredits2);
            this.Controls.Add(this.txtTotalCredits2);
            this.Controls.Add(this.lblInvoicePayments);
            this.Controls.Add(this.txtInvoicePayments);
            this.Controls.Add(this.lblMinusOthers);
            this.Controls.Add(this.lblTotalDeposit);
            this.Controls.Add(this.txtTotalDeposit);
            this.Controls.Add(this.lblEqualsDeposit);
            this.Controls.Add(this.lblMinusRefunds);
            this.Controls.Add(this.lblRefunds);
            this.Controls.Add(this.txtTotalRefunds);
            this.Controls.Add(this.lblCredits);
            this.Controls.Add(this.txtTotalCredits);
            this.Controls.Add(this.lblTotalUnknown);
            this.Controls.Add(this.txtTotalUnknown);
            this.Controls.Add(this.lblDiscounts);
            this.Controls.Add(this.txtDiscounts);
            this.Controls.Add(this.lblTotalGiftCertificates);
            this.Controls.Add(this.txtGiftCertificate);
            this.Controls.Add(this.lblCoupons);
            this.Controls.Add(this.txtTotalCoupons);
            this.Controls.Add(this.lblTotalOnAccount);
            this.Controls.Add(this.txtTotalOnAccount);
            this.Controls.Add(this.lblTotalACH);
            this.Controls.Add(this.txtTotalACH);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lblTotalCreditCards);
            this.Controls.Add(this.txtTotalCreditCards);
            this.Controls.Add(this.lblTotalChecks);
            this.Controls.Add(this.txtTotalChecks);
            this.Controls.Add(this.lblTotalCash);
            this.Controls.Add(this.txtTotalCash);
            this.Controls.Add(this.lblTotalAllTransactions);
            this.Controls.Add(this.txtTotalAllTransactions);
            this.Controls.Add(this.btnRunReport);
            this.Controls.Add(this.lstAllTransactions);
            this.Name = "frmAllTransactions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "All Transactions";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

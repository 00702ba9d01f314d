/*
 * Lists the EFT requests dated within a chosen range, then prints the list or exports it to a CSV
 * file that can be opened afterwards. Run/Refresh resets the running totals and calls RunReport.
 * For each request, RunReport looks up its transaction, the member's bank record and a card
 * transaction reference, then adds a list row. GetDescriptiveStatus turns the raw status into text
 * and also adds the row's amount, held in _Amount, to the approved or denied total, so it has to
 * run once per row after _Amount is set. Print and Export read back the list rows and the totals
 * left by the last run, and View Report opens the file chosen in the last Export dialog.
 */
using frmSelectClub = ElreRia.ChooseClub;
using ElreRia;
namespace ObdaVel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using System.Drawing;
    using System.IO;
    using System.Diagnostics;

    public class frmACHTransactions : Form
    {
        // Fields
        private int _SelectedClubID;
        private const int DATE_INDEX = 0;
        private const int MEMBERS_NAME_INDEX = 1;
        private const int AMOUNT_INDEX = 2;
        private const int STATUS_INDEX = 3;
        private const int NAME_ON_ACCOUNT_INDEX = 4;
        private const int REFERENCE_NUMBER_INDEX = 5;
        private const int TRANSACTION_ID_INDEX = 6;
        private const int MAX_COLUMN_INDEX = 7; // make sure this is always last
        /// <summary>
        /// Path picked in the last save dialog. View Report reads it, so it is null until the first
        /// export dialog is confirmed.
        /// </summary>
        private string _FileName;
        private ListViewColumnSorter lvwColumnSorter;
        private Button btnViewReport;
        private Button btnExport;
        private Button btnDone;
        private TextBox txtTotalDenied;
        private Label lblTotalDenied;
        private TextBox txtTotalApproved;
        private Label lblTotalApproved;
        private Button btnPrint;
        private Button btnRunRefresh;
        private GroupBox grbxDateRange;
        private Label lblToDate;
        private Label lblFromDate;
        private DateTimePicker dtpToDate;
        private DateTimePicker dtpFromDate;
        private ListView lstTransactions;
        private ColumnHeader colDate;
        private ColumnHeader colMember;
        private ColumnHeader colAmount;
        private ColumnHeader colStatus;
        private ColumnHeader colNameOnAccount;
        private ColumnHeader colReferenceNumber;
        private ColumnHeader colTransactionID;
        private SaveFileDialog saveFileDialog;
        /// <summary>
        /// Running totals built up by GetDescriptiveStatus during RunReport. Run/Refresh zeroes
        /// them, and Print reads them.
        /// </summary>
        private int _PaidTotal = 0;
        private int _DeniedTotal = 0;
        /// <summary>
        /// Amount of the row being built. RunReport sets it from the transaction row just before
        /// GetDescriptiveStatus adds it to a total.
        /// </summary>
        private int _Amount = 0;
        private int _TransactionID = 0;
        private string _NameOnBankAccount = string.Empty;
        private System.ComponentModel.IContainer components = null;

        public frmACHTransactions()
        {
            // The sorter is attached only after InitializeComponent, because the list view does
            // not exist before that call.
            this.InitializeComponent();
            this.lvwColumnSorter = new ListViewColumnSorter();
            this.lstTransactions.ListViewItemSorter = this.lvwColumnSorter;
        }

        private void btnRunRefresh_Click(object sender, EventArgs e)
        {
            // The totals are cleared here because GetDescriptiveStatus only adds to them; without
            // this, a second run would add onto the first run's sums.
            this._PaidTotal = 0;
            this._DeniedTotal = 0;
            this._Amount = 0;
            this.lstTransactions.Items.Clear();
            // The values GetDate returns are compared here and are also written straight into the
            // query text by RunReport. When the range is reversed, the list is emptied and nothing
            // is queried.
            if (CSUtilities.GetDate(this.dtpFromDate.Value) > CSUtilities.GetDate(this.dtpToDate.Value))
            {
                MessageBox.Show("From Date must be less then End Date");
            }
            else
            {
                this.RunReport();
            }
        }

        private void RunReport()
        {
            string nameOnAccount = string.Empty;
            string reference = string.Empty;
            int memberID = 0;
            string id = string.Empty;
            string purpose = "X";
            string curDate = string.Empty;
            string memberName = "Walk-In";
            // Seven slots, one for each list column in the order InitializeComponent adds them.
            // The array is reused for every row, which works because each ListViewItem builds its
            // own subitems from the strings when it is created.
            string[] vals = new string[7];
            this.lstTransactions.Items.Clear();
            this.txtTotalApproved.Text = "0";
            this.txtTotalDenied.Text = "0";

            StringBuilder query = new StringBuilder();
            StringBuilder bankQuery = new StringBuilder();
            StringBuilder cardQuery = new StringBuilder();
            DataSet ds = null;
            DataSet bankDS = null;

            // The club dialog appears on every run, and the club it returns filters this run's
            // requests.
            if (CSGlobals.IsMultiClub)
            {
                frmSelectClub clubView = new frmSelectClub();
                clubView.ShowDialog();
                this._SelectedClubID = clubView.ClubID;
            }

            query.Append("Select * from EftRequest Where CurDate >= ");
            query.Append(CSUtilities.GetDate(dtpFromDate.Value));
            query.Append(" AND CurDate <= ");
            query.Append(CSUtilities.GetDate(dtpToDate.Value));
            // A chosen club keeps the requests of its members; 0 (All Clubs) keeps every request.
            query.Append(" AND (? = 0 OR EftID IN (Select EFTTransactions.EftID from EFTTransactions INNER JOIN Members ON EFTTransactions.MemberID = Members.MemberID Where Members.ClubID = ?))");
            query.Append(" ORDER BY EftRequestID,Status");
            // The club ID is passed twice, once for each ? placeholder in the filter, in the order
            // they appear.
            bankDS = ElreRia.CSUtilities.GetDataSet("ach transactions", query.ToString(), this._SelectedClubID, this._SelectedClubID);
            // A null or empty result leaves the list empty, and both totals show the formatted
            // zero.
            if (bankDS != null && bankDS.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < bankDS.Tables[0].Rows.Count; i++)
                {
                    id = bankDS.Tables[0].Rows[i]["EftID"].ToString();
                    curDate = bankDS.Tables[0].Rows[i]["CurDate"].ToString();
                    curDate = CSUtilities.FormatDate(curDate);
                    purpose = bankDS.Tables[0].Rows[i]["Status"].ToString();

                    // Clearing the builder reuses it for the per-request lookup; the request query
                    // was already run above.
                    query.Remove(0, query.Length);
                    query.Append("Select * from EFTTransactions Where EFTID = ");
                    query.Append(id);
                    ds = CSDatabase.GetDataSet("eft transaction", query.ToString());
                    // A request with no EFTTransactions row is skipped. If several rows match,
                    // only the first is used.
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        memberID = (int)ds.Tables[0].Rows[0]["MemberID"];
                        this._TransactionID = (int)ds.Tables[0].Rows[0]["TransactionID"];
                        this._Amount = (int)ds.Tables[0].Rows[0]["Amount"];
                        memberName = CSUtilities.GetMembersName(memberID);
                        nameOnAccount = memberName;

                        bankQuery.Remove(0, bankQuery.Length);
                        bankQuery.Append("Select * from BankInformation Where MemberID = ");
                        bankQuery.Append(memberID);
                        DataSet dsBank = CSDatabase.GetDataSet("bank information for ach report", bankQuery.ToString());
                        // A member without a BankInformation row is left out of the list and out
                        // of both totals, because GetDescriptiveStatus is only reached inside this
                        // branch.
                        if (dsBank != null && dsBank.Tables[0].Rows.Count > 0)
                        {
                            nameOnAccount = dsBank.Tables[0].Rows[0]["NameOnAccount"].ToString();
                            // The reference is reset for each row, so a row with no matching card
                            // transaction shows an empty reference instead of the previous row's
                            // value.
                            reference = string.Empty;
                            cardQuery.Remove(0, cardQuery.Length);
                            cardQuery.Append("Select * from CardTransaction Where MemberID = ");
                            // The card lookup uses the responsible member's ID, not the member's
                            // own ID, together with this transaction ID and type 7 or 6.
                            cardQuery.Append(CSUtilities.GetResponsibleMemberID(memberID));
                            cardQuery.Append(" AND TransactionID = ");
                            cardQuery.Append(this._TransactionID);
                            cardQuery.Append(" AND (TransactionType = ");
                            cardQuery.Append(7);
                            cardQuery.Append(" OR TransactionType = ");
                            cardQuery.Append(6);
                            cardQuery.Append(")");

                            DataSet cardDs = CSDatabase.GetDataSet("Card Transaction row for ACH report", cardQuery.ToString());
                            if (cardDs != null && cardDs.Tables[0].Rows.Count > 0)
                            {
                                reference = cardDs.Tables[0].Rows[0]["AcquirerReference"].ToString();
                            }

                            vals[0] = curDate;
                            vals[1] = memberName;
                            vals[2] = CSUtilities.FormatCurrency(this._Amount.ToString());
                            // GetDescriptiveStatus must run here, after _Amount is set, because it
                            // adds this row's amount to a total. For example, an amount of 2500
                            // with the complete status raises _PaidTotal by 2500.
                            vals[3] = this.GetDescriptiveStatus(purpose);
                            vals[4] = nameOnAccount;
                            vals[5] = reference;
                            vals[6] = this._TransactionID.ToString();

                            ListViewItem item1 = new ListViewItem(vals);
                            // Rows whose raw status is anything other than "C" get a red
                            // background.
                            if (purpose != "C") item1.BackColor = Color.Red;
                            this.lstTransactions.Items.Add(item1);
                        }
                    }
                }
            }

            // The totals are shown only after the loop, once every row has added its amount.
            this.txtTotalApproved.Text = CSUtilities.FormatCurrency(this._PaidTotal.ToString());
            this.txtTotalDenied.Text = CSUtilities.FormatCurrency(this._DeniedTotal.ToString());
        }

        /// <summary>
        /// Compares the raw status with the three EFT status constants. A match adds _Amount to the
        /// paid total for complete, or to the denied total for failed or rejected, and returns a
        /// word for it. Any other status is returned unchanged and adds nothing to either total.
        /// </summary>
        private string GetDescriptiveStatus(string status)
        {
            if (status.CompareTo(CSConstants.EFT_STATUS_COMPLETE) == 0)
            {
                this._PaidTotal += this._Amount;
                return "Complete";
            }
            else if (status.CompareTo(CSConstants.EFT_STATUS_FAILED) == 0)
            {
                this._DeniedTotal += this._Amount;
                return "Failed";
            }
            else if (status.CompareTo(CSConstants.EFT_STATUS_REJECTED) == 0)
            {
                this._DeniedTotal += this._Amount;
                return "Rejected";
            }

            return status;
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The comparer attached in the constructor reads SortColumn and Order each time
        /// lstTransactions.Sort() runs.
        /// </summary>
        private void LstTransactions_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == this.lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (this.lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    this.lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    this.lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                this.lvwColumnSorter.SortColumn  = e.Column;
                this.lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.lstTransactions.Sort();
        }

        /// <summary>
        /// Prints a landscape report with a header line and then one line per list row. Two blank
        /// lines and the approved and denied totals from the last run follow.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            /****  format strings to fixed length  ****/
            Font font = CSConstants.ReportFontSizeEight;
            string date = string.Empty;
            string members = string.Empty;
            string amount = string.Empty;
            string status = string.Empty;
            string nameOnAccount = string.Empty;
            string referenceNumber = string.Empty;
            string transactionID = string.Empty;

            // pad our strings
            date = "Date";
            members = "Members Name";
            amount = "Amount";
            status = "  Status";
            nameOnAccount = "Account Holders Name";
            referenceNumber = "Reference Number";
            transactionID = "Transaction ID";

            // Each column is padded to a fixed width with the report font. The rows below use the
            // same widths, which keeps each column lined up under its header. Amount is padded on
            // the left, so it sits against the right edge of its column.
            date = CSUtilities.PadRight(date, 90, font);
            members = CSUtilities.PadRight(members, 180, font);
            nameOnAccount = CSUtilities.PadRight(nameOnAccount, 180, font);
            amount = CSUtilities.PadLeft(amount, 100, font);
            status = CSUtilities.PadRight(status, 100, font);
            referenceNumber = CSUtilities.PadRight(referenceNumber, 120, font);
            transactionID = CSUtilities.PadRight(transactionID, 80, font);

            // The print order differs from the list order: name on account comes right after the
            // member's name.
            string printText = date + members + nameOnAccount + amount + status + referenceNumber + transactionID;

            // create print object - give object sting to print
            PrintEngine printer = new PrintEngine(printText, null);

            for (int i = 0; i < this.lstTransactions.Items.Count; i++)
            {
                // The fields of the credit card print record are reused here. CardHoldersName
                // holds the name on the account, Description holds the reference number, and
                // ApprovalNumber holds the transaction ID.
                prtCreditCardTransactions printRecord = new prtCreditCardTransactions();

                date = this.lstTransactions.Items[i].Text;
                // The subitem indexes follow the order RunReport used to fill vals: 1 member, 2
                // amount, 3 status, 4 name on account, 5 reference, 6 transaction ID.
                members = this.lstTransactions.Items[i].SubItems[1].Text;
                nameOnAccount = this.lstTransactions.Items[i].SubItems[4].Text;
                amount = this.lstTransactions.Items[i].SubItems[2].Text;
                status = this.lstTransactions.Items[i].SubItems[3].Text;
                referenceNumber = this.lstTransactions.Items[i].SubItems[5].Text;
                transactionID = this.lstTransactions.Items[i].SubItems[6].Text;

                date = CSUtilities.PadRight(date, 90, font);
                members = CSUtilities.PadRight(members, 180, font);
                nameOnAccount = CSUtilities.PadRight(nameOnAccount, 180, font);
                amount = CSUtilities.PadLeft(amount, 100, font);
                // Status gets the same two leading spaces as its header, so the text lines up
                // under it.
                status = CSUtilities.PadRight("  " + status, 100, font);
                referenceNumber = CSUtilities.PadRight(referenceNumber, 120, font);
                transactionID = CSUtilities.PadRight(transactionID, 80, font);

                printRecord.Date = date;
                printRecord.MembersName = members;
                printRecord.CardHoldersName = nameOnAccount;
                printRecord.Amount = amount;
                printRecord.Status = status;
                printRecord.Description = referenceNumber;
                printRecord.ApprovalNumber = transactionID;

                printer.AddPrintObject(printRecord);
            }

            // print a couple of blank lines
            prtCreditCardTransactions printVoid = new prtCreditCardTransactions();
            // The same empty record is added twice to give two blank lines.
            printer.AddPrintObject(printVoid);
            printer.AddPrintObject(printVoid);

            #region Print Approved Total
            prtCreditCardTransactions printTotalAmount = new prtCreditCardTransactions();
            printTotalAmount.Date = "Total Approved: ";
            // The totals come from the fields set by the last run, not from the rows currently
            // listed.
            printTotalAmount.MembersName = CSUtilities.PadLeft(CSUtilities.FormatCurrency(this._PaidTotal.ToString()), 75, font);
            printer.AddPrintObject(printTotalAmount);
            #endregion

            #region Print Denied Total
            prtCreditCardTransactions printDeniedTotalAmount = new prtCreditCardTransactions();
            printDeniedTotalAmount.Date = "Total Denied:   ";
            printDeniedTotalAmount.MembersName = CSUtilities.PadLeft(CSUtilities.FormatCurrency(this._DeniedTotal.ToString()), 75, font);
            printer.AddPrintObject(printDeniedTotalAmount);
            #endregion

            printer.DefaultPageSettings.Landscape = true;

            // Finally print and go
            printer.Print();
        }

        /// <summary>
        /// Writes a header line and then one comma-separated line per list row, in list order. The
        /// fields are the seven list columns in their subitem order.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            string memberName = string.Empty;

            if (this.GetFileName())
            {
                this.Cursor = Cursors.WaitCursor;
                int loop = 0;
                StringBuilder row = new StringBuilder();
                // create header row
                try
                {
                    // The using block closes the file even when writing throws. The catch then
                    // restores the cursor, shows the message and returns before ExportComplete
                    // runs.
                    using (StreamWriter sw = new StreamWriter(this._FileName))
                    {
                        row.Append("Date,MembersName,Amount,Status,Name On Account,Reference Number,Transaction ID");
                        sw.WriteLine(row.ToString());
                        loop = 0;
                        while (loop < this.lstTransactions.Items.Count)
                        {
                            row.Remove(0, row.Length);
                            row.Append(this.lstTransactions.Items[loop].Text);
                            row.Append(",");
                            memberName = this.lstTransactions.Items[loop].SubItems[1].Text;
                            // Commas in the member name and the name on account become spaces so
                            // the row keeps exactly seven fields.
                            memberName = memberName.Replace(",", " ");

                            row.Append(memberName + ",");
                            row.Append(this.lstTransactions.Items[loop].SubItems[2].Text + ",");
                            row.Append(this.lstTransactions.Items[loop].SubItems[3].Text + ",");
                            row.Append(this.lstTransactions.Items[loop].SubItems[4].Text.Replace(",", " ") + ",");
                            row.Append(this.lstTransactions.Items[loop].SubItems[5].Text + ",");
                            row.Append(this.lstTransactions.Items[loop].SubItems[6].Text);

                            sw.WriteLine(row.ToString());
                            ++loop;
                        }

                        sw.Flush();
                        sw.Close();
                    }
                }
                catch (Exception exception)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(exception.Message);
                    return;
                }

                this.Cursor = Cursors.Default;
                // let the user know the file was created and saved
                CSUtilities.ExportComplete(this._FileName);
            }
        }

        /// <summary>
        /// Returns true when the dialog leaves a name longer than three characters. A cancelled
        /// dialog returns false.
        /// </summary>
        private bool GetFileName()
        {
            this.saveFileDialog.DefaultExt = ".csv";
            this.saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv";
            this.saveFileDialog.InitialDirectory = "C:\\elreria\\reports";
            if (this.saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // The name is stored before the length check, so View Report can still see it even
            // when this method returns false and the export is skipped.
            this._FileName = this.saveFileDialog.FileName;
            if (this._FileName.Length > 3)
            {
                return true;
            }
            return false;
        }

        private void btnViewReport_Click(object sender, EventArgs e)
        {
            // View Report works only after a save dialog has stored a name in _FileName.
            if ((this._FileName == null) || (this._FileName.Length < 3))
            {
                MessageBox.Show("You must export the data prior to viewing");
            }
            else
            {
                try
                {
                    // OpenWithDesktop opens the file with the program the desktop associates with
                    // its extension.
                    CSUtilities.OpenWithDesktop(this._FileName);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of the columns in the AddRange call below sets the subitem indexes that
        /// RunReport fills and that Print and Export read. AllowColumnReorder changes only the
        /// displayed order of the columns, not those indexes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmACHTransactions));
            this.btnViewReport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.txtTotalDenied = new System.Windows.Forms.TextBox();
            this.lblTotalDenied = new System.Windows.Forms.Label();
            this.txtTotalApproved = new System.Windows.Forms.TextBox();
            this.lblTotalApproved = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnRunRefresh = new System.Windows.Forms.Button();
            this.grbxDateRange = new System.Windows.Forms.GroupBox();
            this.lblToDate = new System.Windows.Forms.Label();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.dtpToDate = new System.Windows.Forms.DateTimePicker();
            this.dtpFromDate = new System.Windows.Forms.DateTimePicker();
            this.lstTransactions = new System.Windows.Forms.ListView();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colMember = new System.Windows.Forms.ColumnHeader();
            this.colAmount = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colNameOnAccount = new System.Windows.Forms.ColumnHeader();
            this.colReferenceNumber = new System.Windows.Forms.ColumnHeader();
            this.colTransactionID = new System.Windows.Forms.ColumnHeader();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.grbxDateRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnViewReport
            // 
            this.btnViewReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewReport.Location = new System.Drawing.Point(854, 396);
            this.btnViewReport.Name = "btnViewReport";
            this.btnViewReport.Size = new System.Drawing.Size(159, 80);
            this.btnViewReport.TabIndex = 15;
            this.btnViewReport.Text = "VIEW REPORT";
            this.btnViewReport.UseVisualStyleBackColor = true;
            this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.Location = new System.Drawing.Point(679, 396);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(159, 80);
            this.btnExport.TabIndex = 14;
            this.btnExport.Text = "EXPORT";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnDone
            // 
            this.btnDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDone.Location = new System.Drawing.Point(1030, 396);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(159, 80);
            this.btnDone.TabIndex = 17;
            this.btnDone.Text = "DONE";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // txtTotalDenied
            // 
            this.txtTotalDenied.Location = new System.Drawing.Point(792, 509);
            this.txtTotalDenied.Name = "txtTotalDenied";
            this.txtTotalDenied.ReadOnly = true;
            this.txtTotalDenied.Size = new System.Drawing.Size(110, 20);
            this.txtTotalDenied.TabIndex = 20;
            // 
            // lblTotalDenied
            // 
            this.lblTotalDenied.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalDenied.Location = new System.Drawing.Point(643, 507);
            this.lblTotalDenied.Name = "lblTotalDenied";
            this.lblTotalDenied.Size = new System.Drawing.Size(141, 23);
            this.lblTotalDenied.TabIndex = 19;
            this.lblTotalDenied.Text = "Total Denied";
            this.lblTotalDenied.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalApproved
            // 
            this.txtTotalApproved.Location = new System.Drawing.Point(504, 509);
            this.txtTotalApproved.Name = "txtTotalApproved";
            this.txtTotalApproved.ReadOnly = true;
            this.txtTotalApproved.Size = new System.Drawing.Size(110, 20);
            this.txtTotalApproved.TabIndex = 18;
            // 
            // lblTotalApproved
            // 
            this.lblTotalApproved.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalApproved.Location = new System.Drawing.Point(357, 509);
            this.lblTotalApproved.Name = "lblTotalApproved";
            this.lblTotalApproved.Size = new System.Drawing.Size(141, 23);
            this.lblTotalApproved.TabIndex = 16;
            this.lblTotalApproved.Text = "Total Approved";
            this.lblTotalApproved.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.Location = new System.Drawing.Point(504, 396);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(159, 80);
            this.btnPrint.TabIndex = 13;
            this.btnPrint.Text = "PRINT";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnRunRefresh
            // 
            this.btnRunRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRunRefresh.Location = new System.Drawing.Point(329, 396);
            this.btnRunRefresh.Name = "btnRunRefresh";
            this.btnRunRefresh.Size = new System.Drawing.Size(159, 80);
            this.btnRunRefresh.TabIndex = 12;
            this.btnRunRefresh.Text = "RUN / REFRESH";
            this.btnRunRefresh.UseVisualStyleBackColor = true;
            this.btnRunRefresh.Click += new System.EventHandler(this.btnRunRefresh_Click);
            // 
            // grbxDateRange
            // 
            this.grbxDateRange.Controls.Add(this.lblToDate);
            this.grbxDateRange.Controls.Add(this.lblFromDate);
            this.grbxDateRange.Controls.Add(this.dtpToDate);
            this.grbxDateRange.Controls.Add(this.dtpFromDate);
            this.grbxDateRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbxDateRange.Location = new System.Drawing.Point(44, 395);
            this.grbxDateRange.Name = "grbxDateRange";
            this.grbxDateRange.Size = new System.Drawing.Size(265, 138);
            this.grbxDateRange.TabIndex = 10;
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
            // lstTransactions
            // 
            this.lstTransactions.AllowColumnReorder = true;
            this.lstTransactions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDate,
            this.colMember,
            this.colAmount,
            this.colStatus,
            this.colNameOnAccount,
            this.colReferenceNumber,
            this.colTransactionID});
            this.lstTransactions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstTransactions.FullRowSelect = true;
            this.lstTransactions.GridLines = true;
            this.lstTransactions.HideSelection = false;
            this.lstTransactions.Location = new System.Drawing.Point(118, 29);
            this.lstTransactions.Name = "lstTransactions";
            this.lstTransactions.Size = new System.Drawing.Size(1044, 346);
            this.lstTransactions.TabIndex = 11;
            this.lstTransactions.UseCompatibleStateImageBehavior = false;
            this.lstTransactions.View = System.Windows.Forms.View.Details;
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
            // colAmount
            // 
            this.colAmount.Text = "Amount";
            this.colAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colAmount.Width = 105;
            // 
            // colStatus
            // 
            this.colStatus.Text = "Status";
            this.colStatus.Width = 120;
            // 
            // colNameOnAccount
            // 
            this.colNameOnAccount.Text = "Name On Account";
            this.colNameOnAccount.Width = 210;
            // 
            // colReferenceNumber
            // 
            this.colReferenceNumber.Text = "Reference Number";
            this.colReferenceNumber.Width = 125;
            // 
            // colTransactionID
            // 
            this.colTransactionID.Text = "Transaction ID";
            this.colTransactionID.Width = 105;
            // 
            // frmACHTransactions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1212, 562);
            this.Controls.Add(this.btnViewReport);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.txtTotalDenied);
            this.Controls.Add(this.lblTotalDenied);
            this.Controls.Add(this.txtTotalApproved);
            this.Controls.Add(this.lblTotalApproved);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnRunRefresh);
            this.Controls.Add(this.grbxDateRange);
            this.Controls.Add(this.lstTransactions);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmACHTransactions";
            this.Text = "ACH Transactions";
            this.grbxDateRange.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

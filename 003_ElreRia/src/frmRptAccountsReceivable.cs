/*
 * Builds an accounts receivable report as a sortable list, with one row per invoice whose
 * remaining balance is not zero, filtered by the three option check boxes. RunReport reads the
 * invoices ordered by member and start date. For each member's first row it calls GetPayments and
 * GetCurrentActivity, which total that member's ledger entries posted after that row's end date.
 * It then carries the payment total down the member's later rows while adding to a grand total.
 * previousMemberID ties the rows of one member together during a run, and lvwColumnSorter is
 * shared by RunReport and the column-click handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ElreRia
{
    public class frmRptAccountsReceivable : Form
    {

        /// <summary>
        /// Holds the member of the row just handled; RunReport resets it to 0 so the first row of a
        /// run with a nonzero MemberID always triggers the payment and activity lookups.
        /// </summary>
        int previousMemberID = 0;
        int currentMemberID = 0;

        public frmRptAccountsReceivable()
        {
            this.InitializeComponent();
            // Checking this box fires its handler, which clears the other two boxes, so the form
            // opens with only the current-invoice filter.
            chbxCurrentOnly.Checked = true;
            btnRunRefresh.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.lvwColumnSorter = new ListViewColumnSorter();
            this.lstInvoices.ListViewItemSorter = this.lvwColumnSorter;
        }

        /// <summary>
        /// Checking this box clears the other two through its handler, so the next RunReport adds
        /// no ActiveInvoice condition; it does not run the report itself.
        /// </summary>
        public void SetCheckBoxAll()
        {
            chbxDisplayBoth.Checked = true;
        }

        private void btnRunRefresh_Click(object sender, EventArgs e)
        {
            this.RunReport();
        }

        /// <summary>
        /// Rebuilds the list and total from scratch on each call; if the query returns null or no
        /// rows, the list stays empty and the total box keeps its previous text.
        /// </summary>
        private void RunReport()
        {
            StringBuilder rpt = new StringBuilder();
            DataSet ds = null;
            this.lstInvoices.Items.Clear();
            previousMemberID = 0;

            // The condition is <> 0, so invoices with negative remaining balances are listed and
            // counted too.
            rpt.Append("Select * From Invoices Where RemainingBalance <> 0 ");
            if (chbxPastDue.Checked)
            {
                // When CSGlobals.DBMS is 5 the flag is compared with true or false, otherwise with
                // 0 or nonzero; with neither box checked no flag condition is added.
                if (CSGlobals.DBMS == 5)
                {
                    rpt.Append(" AND ActiveInvoice = false");
                }
                else
                {
                    rpt.Append(" AND ActiveInvoice = 0 ");
                }
            }
            else if (chbxCurrentOnly.Checked)
            {
                if (CSGlobals.DBMS == 5)
                {
                    rpt.Append(" AND ActiveInvoice = true");
                }
                else
                {
                    rpt.Append(" AND ActiveInvoice <> 0 ");
                }
            }

            // Ordering by MemberID puts each member's invoices next to each other, which the
            // previousMemberID check relies on; FromDate puts the earliest invoice first.
            rpt.Append(" ORDER BY MemberID, FromDate");

            ds = CSUtilities.GetDataSet("accounts receivable report", rpt.ToString());

            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                string fullName = "";
               
                // One array is reused for every row, and each of its six slots is rewritten before
                // the row's item is built.
                string[] items = new string[(int)ListColumns.ColumnCount];
               
                int invoiceTotal = 0;
                int newBalance = 0;
                int grandTotal = 0;
                int payments = 0;
                int newCharges = 0;
                int fromDate = 0;
                int toDate = 0;

                string FromToDate = "";

               
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                
                    // The casts unbox the columns directly, so each must hold a non-null Int32 or
                    // the cast throws.
                    fullName = CSUtilities.GetMembersNameAndCardNumber((int)ds.Tables[0].Rows[i]["MemberID"], true);
                    
                    invoiceTotal = (int)ds.Tables[0].Rows[i]["GrandTotal"];
                    newBalance = (int)ds.Tables[0].Rows[i]["RemainingBalance"];
                    fromDate = (int)ds.Tables[0].Rows[i]["FromDate"];
                    toDate = (int)ds.Tables[0].Rows[i]["ToDate"];
                    FromToDate = CSUtilities.FormatDate(fromDate.ToString()) + " - ";
                    FromToDate += CSUtilities.FormatDate(toDate.ToString());

                    currentMemberID = System.Convert.ToInt32((int)ds.Tables[0].Rows[i]["MemberID"]);

                
                    items[(int)ListColumns.MembersName] = fullName;
                    items[(int)ListColumns.InvoiceDate] = FromToDate;
                    items[(int)ListColumns.InvoiceAmount] = CSUtilities.FormatNumberToMoney(invoiceTotal, true);

                    // Only a member's first row, which is its earliest invoice, queries the
                    // ledger, so both lookups use that invoice's ToDate as the cutoff for all of
                    // the member's rows.
                    if (previousMemberID != currentMemberID)
                    {
                       
                        payments = GetPayments(System.Convert.ToInt32((int)ds.Tables[0].Rows[i]["MemberID"]), toDate);
                       
                        newCharges = GetCurrentActivity(currentMemberID, toDate);
                        previousMemberID = currentMemberID;
                    }

                    items[(int)ListColumns.Payments] = CSUtilities.FormatNumberToMoney(payments, false);
                    items[(int)ListColumns.NewCharges] = CSUtilities.FormatNumberToMoney(newCharges, false);

                    // newCharges is zeroed after each row, so only a member's first row shows
                    // activity in its Balance column; later rows show their remaining balance
                    // alone.
                    newBalance += newCharges;

                    items[(int)ListColumns.CurrentBalance] = CSUtilities.FormatNumberToMoney(newBalance, false);

                   
                    ListViewItem msg = new ListViewItem(items);
                    msg.Tag = currentMemberID;
                    lstInvoices.Items.Add(msg);
                    
                    // Whatever payment is left after covering this invoice carries to the member's
                    // next row. For example, invoices of 100 and 50, payments of 120 and activity
                    // of 30 give: row one shows 120, leaves 20, and adds 100-20+30; row two shows
                    // 20, leaves 0, and adds 50. The grand total is 160.
                    if (payments > invoiceTotal)
                    {
                        payments = payments - invoiceTotal;
                    }
                    else
                    {
                        payments = 0;
                    }
                    
                    // Each row adds its invoice amount less any payment surplus carried past it,
                    // and the member's first row adds the new charges its Balance shows.
                    grandTotal = grandTotal + invoiceTotal - payments + newCharges;
                    newCharges = 0;
                }

                txtTotalAccountsReceivable.Text = CSUtilities.FormatNumberToMoney(grandTotal,true);
                // The sorter starts unsorted, so the first run defaults to ascending on its
                // current column, and later runs keep the order the user chose.
                if (lvwColumnSorter.Order == SortOrder.None) lvwColumnSorter.Order = SortOrder.Ascending;
                lstInvoices.Sort();
            }
        }

        private void lstInvoices_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clicking the sorted column again flips its direction, and clicking another column sorts
        /// it ascending; any exception from the sort is shown in a message box.
        /// </summary>
        private void lstInvoices_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                if (e.Column == lvwColumnSorter.SortColumn)
                {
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
                    lvwColumnSorter.SortColumn = e.Column;
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }

                lstInvoices.Sort();
            }
            catch (Exception ex)
            {
                string msg = "There was an error sorting the member's list: ";
                msg += ex.Message;
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// The three boxes act as a choice of one: checking any box clears the others. Each handler
        /// acts only on a check, so clearing a box does not loop back. Unchecking the chosen box
        /// leaves none checked, and the query then behaves as it does for both.
        /// </summary>
        private void chbxCurrentOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (chbxCurrentOnly.Checked)
            {
                chbxDisplayBoth.Checked = false;
                chbxPastDue.Checked = false;
            }
        }

        private void chbxPastDue_CheckedChanged(object sender, EventArgs e)
        {
            if (chbxPastDue.Checked)
            {
                chbxCurrentOnly.Checked = false;
                chbxDisplayBoth.Checked = false;
            }
        }

        private void chbxDisplayBoth_CheckedChanged(object sender, EventArgs e)
        {
            if (chbxDisplayBoth.Checked)
            {
                chbxCurrentOnly.Checked = false;
                chbxPastDue.Checked = false;
            }
        }

        /// <summary>
        /// Returns the net of this member's ledger lines posted after invoiceEndDate, excluding
        /// SalesTypeID 9. Types 7 and 8 subtract, the listed types add, and any other type is
        /// ignored. For example, a type 7 line of 10 and a type 1 line of 25 give 15.
        /// </summary>
        private int GetCurrentActivity(int memberID, int invoiceEndDate)
        {
            int newCharges = 0;
            int currentPayment = 0;

            StringBuilder rpt = new StringBuilder();
            DataSet ds = null;

            rpt.Append("Select InvoiceDetails.*,GeneralLedger.Amount AS Payment,GeneralLedger.SalesTypeID, GeneralLedger.DatePosted, GeneralLedger.MemberID From InvoiceDetails inner join GeneralLedger ON InvoiceDetails.GeneralLedgerID = GeneralLedger.GeneralLedgerID");
            rpt.Append(" Where GeneralLedger.GeneralLedgerID = InvoiceDetails.GeneralLedgerID ");
            rpt.Append(" AND DatePosted > ");
            // DatePosted is compared with the same integer date form that the invoices' FromDate
            // and ToDate use.
            rpt.Append(invoiceEndDate);
            rpt.Append(" AND SalesTypeID <> ");
            rpt.Append(9);
            rpt.Append(" AND GeneralLedger.MemberID = ");
            rpt.Append(memberID);

            ds = CSUtilities.GetDataSet("Invoice Payments AR Report", rpt.ToString());

            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                int salesType = 0;

                

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                   
                    currentPayment = (int)ds.Tables[0].Rows[i]["Payment"];
                   
                   
                    salesType = (int)ds.Tables[0].Rows[i]["SalesTypeID"];
                    switch (salesType)
                    {
                        case 7:
                        case 8:
                           
                            newCharges = newCharges - currentPayment;
                            break;
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 11:
                        case 13:
                        case 16:
                            
                            newCharges = newCharges + currentPayment;
                            break;
                    }
                }
            }
            return newCharges;
        }

        /// <summary>
        /// Sums the absolute value of this member's SalesTypeID 9 ledger lines posted after
        /// invoiceEndDate, so -40 and 15 give 55; with no rows it returns 0.
        /// </summary>
        private int GetPayments(int memberID, int invoiceEndDate)
        {
            int payments = 0;
            int currentPayment = 0;

            StringBuilder rpt = new StringBuilder();
            DataSet ds = null;

            rpt.Append("Select InvoiceDetails.*,GeneralLedger.Amount AS Payment,GeneralLedger.SalesTypeID, GeneralLedger.DatePosted, GeneralLedger.MemberID From InvoiceDetails inner join GeneralLedger ON InvoiceDetails.GeneralLedgerID = GeneralLedger.GeneralLedgerID");
            rpt.Append(" Where GeneralLedger.GeneralLedgerID = InvoiceDetails.GeneralLedgerID ");
            rpt.Append(" AND DatePosted > ");
            rpt.Append(invoiceEndDate);
            rpt.Append(" AND SalesTypeID = ");
            rpt.Append(9);
            rpt.Append(" AND GeneralLedger.MemberID = ");
            rpt.Append(memberID);

            ds = CSUtilities.GetDataSet("Invoice Payments AR Report", rpt.ToString());

            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
               

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                   
                    currentPayment = (int)ds.Tables[0].Rows[i]["Payment"];
                
                    if (currentPayment < 0)
                    {
                        currentPayment = currentPayment * -1;
                    }
                
                    payments = payments + currentPayment;
                }
            }
            return payments;
        }

        /// <summary>
        /// Gives each list column's index in the items array; the order must match the headers
        /// added in InitializeComponent, and ColumnCount sizes the array.
        /// </summary>
        private enum ListColumns
        {
            MembersName = 0,
            InvoiceDate,
            InvoiceAmount,
            Payments,
            NewCharges,
            CurrentBalance,
            ColumnCount
        };
       
        private ListView lstInvoices;
      
        private ColumnHeader colMembersName;
        private ColumnHeader colInvoiceDate;
        private ColumnHeader colInvoiceAmount;
        private ColumnHeader colPayments;
        private ColumnHeader colNewCharges;
        private ColumnHeader colCurrentBalance;

        private CheckBox chbxCurrentOnly;
        private GroupBox groupBox1;
        private CheckBox chbxPastDue;
        private CheckBox chbxDisplayBoth;
        private Button btnRunRefresh;
        private Label label1;
      
        /// <summary>
        /// Created in the constructor and set as the list's item sorter; RunReport and the
        /// column-click handler both change its column or order before calling Sort.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;
        private Label label2;
        private Label lblTotalAccountsReceivable;
        private TextBox txtTotalAccountsReceivable;
       

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and attaches the click, column-click and check-changed handlers; the
        /// headers are added in the same order as ListColumns.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRptAccountsReceivable));
            this.lstInvoices = new System.Windows.Forms.ListView();
            this.colMembersName = new System.Windows.Forms.ColumnHeader();
            this.colInvoiceDate = new System.Windows.Forms.ColumnHeader();
            this.colInvoiceAmount = new System.Windows.Forms.ColumnHeader();
            this.colPayments = new System.Windows.Forms.ColumnHeader();
            this.colNewCharges = new System.Windows.Forms.ColumnHeader();
            this.colCurrentBalance = new System.Windows.Forms.ColumnHeader();
            this.chbxCurrentOnly = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chbxDisplayBoth = new System.Windows.Forms.CheckBox();
            this.chbxPastDue = new System.Windows.Forms.CheckBox();
            this.btnRunRefresh = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTotalAccountsReceivable = new System.Windows.Forms.Label();
            this.txtTotalAccountsReceivable = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstInvoices
            // 
            this.lstInvoices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMembersName,
            this.colInvoiceDate,
            this.colInvoiceAmount,
            this.colPayments,
            this.colNewCharges,
            this.colCurrentBalance});
            this.lstInvoices.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstInvoices.FullRowSelect = true;
            this.lstInvoices.GridLines = true;
            this.lstInvoices.HideSelection = false;
            this.lstInvoices.Location = new System.Drawing.Point(385, 21);
            this.lstInvoices.Name = "lstInvoices";
            this.lstInvoices.Size = new System.Drawing.Size(958, 650);
            this.lstInvoices.TabIndex = 0;
            this.lstInvoices.UseCompatibleStateImageBehavior = false;
            this.lstInvoices.View = System.Windows.Forms.View.Details;
            this.lstInvoices.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstInvoices_ColumnClick);
            this.lstInvoices.SelectedIndexChanged += new System.EventHandler(this.lstInvoices_SelectedIndexChanged);
            // 
            // colMembersName
            // 
            this.colMembersName.Text = "Member";
            this.colMembersName.Width = 310;
            // 
            // colInvoiceDate
            // 
            this.colInvoiceDate.Text = "Invoice Date Range";
            this.colInvoiceDate.Width = 160;
            // 
            // colInvoiceAmount
            // 
            this.colInvoiceAmount.Text = "Invoice Amount";
            this.colInvoiceAmount.Width = 120;
            // 
            // colPayments
            // 
            this.colPayments.Text = "Payments";
            this.colPayments.Width = 120;
            // 
            // colNewCharges
            // 
            this.colNewCharges.Text = "Current Activity";
            this.colNewCharges.Width = 120;
            // 
            // colCurrentBalance
            // 
            this.colCurrentBalance.Text = "Balance";
            this.colCurrentBalance.Width = 120;
            // 
            // chbxCurrentOnly
            // 
            this.chbxCurrentOnly.AutoSize = true;
            this.chbxCurrentOnly.Location = new System.Drawing.Point(71, 30);
            this.chbxCurrentOnly.Name = "chbxCurrentOnly";
            this.chbxCurrentOnly.Size = new System.Drawing.Size(121, 17);
            this.chbxCurrentOnly.TabIndex = 1;
            this.chbxCurrentOnly.Text = "Display Current Only";
            this.chbxCurrentOnly.UseVisualStyleBackColor = true;
            this.chbxCurrentOnly.CheckedChanged += new System.EventHandler(this.chbxCurrentOnly_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chbxDisplayBoth);
            this.groupBox1.Controls.Add(this.chbxPastDue);
            this.groupBox1.Controls.Add(this.chbxCurrentOnly);
            this.groupBox1.Location = new System.Drawing.Point(12, 26);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(336, 130);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Current or Past";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "label1";
            // 
            // chbxDisplayBoth
            // 
            this.chbxDisplayBoth.AutoSize = true;
            this.chbxDisplayBoth.Location = new System.Drawing.Point(71, 93);
            this.chbxDisplayBoth.Name = "chbxDisplayBoth";
            this.chbxDisplayBoth.Size = new System.Drawing.Size(165, 17);
            this.chbxDisplayBoth.TabIndex = 3;
            this.chbxDisplayBoth.Text = "Display Past Due and Current";
            this.chbxDisplayBoth.UseVisualStyleBackColor = true;
            this.chbxDisplayBoth.CheckedChanged += new System.EventHandler(this.chbxDisplayBoth_CheckedChanged);
            // 
            // chbxPastDue
            // 
            this.chbxPastDue.AutoSize = true;
            this.chbxPastDue.Location = new System.Drawing.Point(71, 63);
            this.chbxPastDue.Name = "chbxPastDue";
            this.chbxPastDue.Size = new System.Drawing.Size(131, 17);
            this.chbxPastDue.TabIndex = 2;
            this.chbxPastDue.Text = "Display Past Due Only";
            this.chbxPastDue.UseVisualStyleBackColor = true;
            this.chbxPastDue.CheckedChanged += new System.EventHandler(this.chbxPastDue_CheckedChanged);
            // 
            // btnRunRefresh
            // 
            this.btnRunRefresh.Location = new System.Drawing.Point(83, 180);
            this.btnRunRefresh.Name = "btnRunRefresh";
            this.btnRunRefresh.Size = new System.Drawing.Size(172, 58);
            this.btnRunRefresh.TabIndex = 3;
            this.btnRunRefresh.Text = "RUN / REFRESH";
            this.btnRunRefresh.UseVisualStyleBackColor = true;
            this.btnRunRefresh.Click += new System.EventHandler(this.btnRunRefresh_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "label2";
            // 
            // lblTotalAccountsReceivable
            // 
            this.lblTotalAccountsReceivable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalAccountsReceivable.Location = new System.Drawing.Point(9, 277);
            this.lblTotalAccountsReceivable.Name = "lblTotalAccountsReceivable";
            this.lblTotalAccountsReceivable.Size = new System.Drawing.Size(200, 23);
            this.lblTotalAccountsReceivable.TabIndex = 5;
            this.lblTotalAccountsReceivable.Text = "Total Accounts Receivable";
            this.lblTotalAccountsReceivable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalAccountsReceivable
            // 
            this.txtTotalAccountsReceivable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalAccountsReceivable.Location = new System.Drawing.Point(226, 277);
            this.txtTotalAccountsReceivable.Name = "txtTotalAccountsReceivable";
            this.txtTotalAccountsReceivable.Size = new System.Drawing.Size(133, 22);
            this.txtTotalAccountsReceivable.TabIndex = 6;
            // 
            // frmRptAccountsReceivable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1398, 683);
            this.Controls.Add(this.txtTotalAccountsReceivable);
            this.Controls.Add(this.lblTotalAccountsReceivable);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnRunRefresh);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lstInvoices);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRptAccountsReceivable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Accounts Receivable";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

/*
 * Builds a new-membership sales report for a date range, an optional member and, in multi-club
 * setups, a club, listing one row per payment with totals for each payment method.
 * PopulateControls opens the selection dialogs and then queries GeneralLedger. It keeps
 * transactions that have a Memberships record joined in the range and not cancelled by its end. It
 * sums each transaction's ledger lines, then reads TransactionPayments to fill the list rows and
 * the total boxes. The constructor and Refresh Report both run that whole path, and Export writes
 * the list to a CSV file whose path View Report needs before it can open it.
 */
using frmSelectClub = ElreRia.ChooseClub;
using ElreRia;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Text;

namespace ObdaVel
{
    public class frmMembershipSales : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnViewReport;
        /// <summary>
        /// Path of the last export, set by GetFileName after the save dialog returns OK;
        /// btnViewReport_Click refuses to open anything while this is null or shorter than 3
        /// characters.
        /// </summary>
        private string _FileName;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ListView lstYear;
        private System.Windows.Forms.ColumnHeader colMembersName;
        private System.Windows.Forms.ColumnHeader colPayment;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.TextBox txtTotalSales;
        private System.Windows.Forms.ColumnHeader colMembership;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColumnHeader colPaymentMethod;
        private System.Windows.Forms.Label lblCashPayment;
        private System.Windows.Forms.TextBox txtCashPayments;
        private System.Windows.Forms.TextBox txtSalesDiscounts;
        private System.Windows.Forms.Label lblSalesDiscounts;
        private System.Windows.Forms.Label lblCreditCardSales;
        private System.Windows.Forms.TextBox txtCreditCardSales;
        private System.Windows.Forms.TextBox txtAchPayments;
        private System.Windows.Forms.Label lblAchFunds;
        private System.Windows.Forms.TextBox txtGiftCertificates;
        private System.Windows.Forms.Label lblGiftCertificates;
        private System.Windows.Forms.Label lblNetSales;
        private System.Windows.Forms.TextBox txtNetSales;
        private System.Windows.Forms.TextBox txtUnknown;
        private System.Windows.Forms.Label lblUnknown;
        private System.Windows.Forms.TextBox txtOnAccount;
        private System.Windows.Forms.Label lblOnAccount;
        private System.Windows.Forms.Label lblExplanation;
        /// <summary>
        /// Subitem indices for each list row; they must match the header order given to
        /// Columns.AddRange in InitializeComponent, because PopulateControls fills ary and
        /// btnExport_Click reads SubItems by these same numbers.
        /// </summary>
        private const int COLUMN_MEMBERS_NAME = 0;
        private const int COLUMN_MEMBERSHIP = 1;
        private const int COLUMN_COST = 2;
        private const int COLUMN_TAX = 3;
        private const int COLUMN_PAYMENT = 4;
        private const int COLUMN_DATE_PAID = 5;
        private const int COLUMN_PAYMENT_METHOD = 6;
        private const int COLUMN_MAX = 7;
        private System.Windows.Forms.ColumnHeader colCost;
        private System.Windows.Forms.ColumnHeader colTax;
        private System.Windows.Forms.Label lblTaxes;
        private System.Windows.Forms.TextBox txtTotalTaxes;
        /// <summary>
        /// Keeps the current sort column and direction between header clicks; lstYear_ColumnClick
        /// changes it and then asks the list to sort.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;
        private System.Windows.Forms.Button btnRefreshReport;
 
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// PopulateControls runs before the sorter is attached, so the first rows appear in query
		/// order and sorting starts only with the first header click.
		/// </summary>
		public frmMembershipSales()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            PopulateControls();
            lvwColumnSorter = new ListViewColumnSorter();
            lstYear.ListViewItemSorter = lvwColumnSorter;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Contained components are released only on an explicit Dispose, not from the
			// finalizer path where disposing is false.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Designer layout; the Columns.AddRange order fixes which subitem each COLUMN_ constant
        /// addresses, and the Click and ColumnClick handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMembershipSales));
            this.btnExport = new System.Windows.Forms.Button();
            this.btnViewReport = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.lstYear = new System.Windows.Forms.ListView();
            this.colMembersName = new System.Windows.Forms.ColumnHeader();
            this.colMembership = new System.Windows.Forms.ColumnHeader();
            this.colCost = new System.Windows.Forms.ColumnHeader();
            this.colTax = new System.Windows.Forms.ColumnHeader();
            this.colPayment = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colPaymentMethod = new System.Windows.Forms.ColumnHeader();
            this.txtTotalSales = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCashPayment = new System.Windows.Forms.Label();
            this.txtCashPayments = new System.Windows.Forms.TextBox();
            this.txtSalesDiscounts = new System.Windows.Forms.TextBox();
            this.lblSalesDiscounts = new System.Windows.Forms.Label();
            this.lblCreditCardSales = new System.Windows.Forms.Label();
            this.txtCreditCardSales = new System.Windows.Forms.TextBox();
            this.txtAchPayments = new System.Windows.Forms.TextBox();
            this.lblAchFunds = new System.Windows.Forms.Label();
            this.txtGiftCertificates = new System.Windows.Forms.TextBox();
            this.lblGiftCertificates = new System.Windows.Forms.Label();
            this.lblNetSales = new System.Windows.Forms.Label();
            this.txtNetSales = new System.Windows.Forms.TextBox();
            this.txtUnknown = new System.Windows.Forms.TextBox();
            this.lblUnknown = new System.Windows.Forms.Label();
            this.txtOnAccount = new System.Windows.Forms.TextBox();
            this.lblOnAccount = new System.Windows.Forms.Label();
            this.lblExplanation = new System.Windows.Forms.Label();
            this.lblTaxes = new System.Windows.Forms.Label();
            this.txtTotalTaxes = new System.Windows.Forms.TextBox();
            this.btnRefreshReport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnExport
            // 
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.Location = new System.Drawing.Point(452, 650);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(115, 66);
            this.btnExport.TabIndex = 10;
            this.btnExport.Text = "Export Data";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnViewReport
            // 
            this.btnViewReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewReport.Location = new System.Drawing.Point(589, 650);
            this.btnViewReport.Name = "btnViewReport";
            this.btnViewReport.Size = new System.Drawing.Size(115, 63);
            this.btnViewReport.TabIndex = 11;
            this.btnViewReport.Text = "View Report";
            this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
            // 
            // lstYear
            // 
            this.lstYear.BackColor = System.Drawing.Color.White;
            this.lstYear.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMembersName,
            this.colMembership,
            this.colCost,
            this.colTax,
            this.colPayment,
            this.colDate,
            this.colPaymentMethod});
            this.lstYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstYear.FullRowSelect = true;
            this.lstYear.GridLines = true;
            this.lstYear.Location = new System.Drawing.Point(5, 16);
            this.lstYear.MultiSelect = false;
            this.lstYear.Name = "lstYear";
            this.lstYear.Size = new System.Drawing.Size(1170, 442);
            this.lstYear.TabIndex = 12;
            this.lstYear.UseCompatibleStateImageBehavior = false;
            this.lstYear.View = System.Windows.Forms.View.Details;
            this.lstYear.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstYear_ColumnClick);
            this.lstYear.SelectedIndexChanged += new System.EventHandler(this.lstYear_SelectedIndexChanged);
            // 
            // colMembersName
            // 
            this.colMembersName.Text = "Members Name";
            this.colMembersName.Width = 260;
            // 
            // colMembership
            // 
            this.colMembership.Text = "Membership";
            this.colMembership.Width = 290;
            // 
            // colCost
            // 
            this.colCost.Text = "Cost";
            this.colCost.Width = 115;
            // 
            // colTax
            // 
            this.colTax.Text = "Tax";
            this.colTax.Width = 110;
            // 
            // colPayment
            // 
            this.colPayment.Text = "Payment";
            this.colPayment.Width = 115;
            // 
            // colDate
            // 
            this.colDate.Text = "Date Paid";
            this.colDate.Width = 125;
            // 
            // colPaymentMethod
            // 
            this.colPaymentMethod.Text = "Payment Method";
            this.colPaymentMethod.Width = 175;
            // 
            // txtTotalSales
            // 
            this.txtTotalSales.BackColor = System.Drawing.Color.White;
            this.txtTotalSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalSales.Location = new System.Drawing.Point(897, 546);
            this.txtTotalSales.Name = "txtTotalSales";
            this.txtTotalSales.Size = new System.Drawing.Size(95, 23);
            this.txtTotalSales.TabIndex = 6;
            this.txtTotalSales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(789, 551);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 15);
            this.label1.TabIndex = 35;
            this.label1.Text = "Total Sales";
            // 
            // lblCashPayment
            // 
            this.lblCashPayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCashPayment.Location = new System.Drawing.Point(240, 546);
            this.lblCashPayment.Name = "lblCashPayment";
            this.lblCashPayment.Size = new System.Drawing.Size(152, 19);
            this.lblCashPayment.TabIndex = 36;
            this.lblCashPayment.Text = "Cash Payments";
            // 
            // txtCashPayments
            // 
            this.txtCashPayments.BackColor = System.Drawing.Color.White;
            this.txtCashPayments.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCashPayments.Location = new System.Drawing.Point(397, 545);
            this.txtCashPayments.Name = "txtCashPayments";
            this.txtCashPayments.Size = new System.Drawing.Size(95, 23);
            this.txtCashPayments.TabIndex = 0;
            this.txtCashPayments.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSalesDiscounts
            // 
            this.txtSalesDiscounts.BackColor = System.Drawing.Color.White;
            this.txtSalesDiscounts.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSalesDiscounts.Location = new System.Drawing.Point(897, 608);
            this.txtSalesDiscounts.Name = "txtSalesDiscounts";
            this.txtSalesDiscounts.Size = new System.Drawing.Size(95, 23);
            this.txtSalesDiscounts.TabIndex = 8;
            this.txtSalesDiscounts.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSalesDiscounts
            // 
            this.lblSalesDiscounts.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSalesDiscounts.Location = new System.Drawing.Point(789, 611);
            this.lblSalesDiscounts.Name = "lblSalesDiscounts";
            this.lblSalesDiscounts.Size = new System.Drawing.Size(102, 17);
            this.lblSalesDiscounts.TabIndex = 38;
            this.lblSalesDiscounts.Text = "Discounts";
            // 
            // lblCreditCardSales
            // 
            this.lblCreditCardSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreditCardSales.Location = new System.Drawing.Point(243, 577);
            this.lblCreditCardSales.Name = "lblCreditCardSales";
            this.lblCreditCardSales.Size = new System.Drawing.Size(149, 20);
            this.lblCreditCardSales.TabIndex = 40;
            this.lblCreditCardSales.Text = "Credit / Debit Card";
            // 
            // txtCreditCardSales
            // 
            this.txtCreditCardSales.BackColor = System.Drawing.Color.White;
            this.txtCreditCardSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCreditCardSales.Location = new System.Drawing.Point(397, 574);
            this.txtCreditCardSales.Name = "txtCreditCardSales";
            this.txtCreditCardSales.Size = new System.Drawing.Size(95, 23);
            this.txtCreditCardSales.TabIndex = 1;
            this.txtCreditCardSales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAchPayments
            // 
            this.txtAchPayments.BackColor = System.Drawing.Color.White;
            this.txtAchPayments.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAchPayments.Location = new System.Drawing.Point(397, 600);
            this.txtAchPayments.Name = "txtAchPayments";
            this.txtAchPayments.Size = new System.Drawing.Size(95, 23);
            this.txtAchPayments.TabIndex = 2;
            this.txtAchPayments.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblAchFunds
            // 
            this.lblAchFunds.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAchFunds.Location = new System.Drawing.Point(246, 603);
            this.lblAchFunds.Name = "lblAchFunds";
            this.lblAchFunds.Size = new System.Drawing.Size(146, 19);
            this.lblAchFunds.TabIndex = 42;
            this.lblAchFunds.Text = "EFT Sales";
            // 
            // txtGiftCertificates
            // 
            this.txtGiftCertificates.BackColor = System.Drawing.Color.White;
            this.txtGiftCertificates.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGiftCertificates.Location = new System.Drawing.Point(618, 546);
            this.txtGiftCertificates.Name = "txtGiftCertificates";
            this.txtGiftCertificates.Size = new System.Drawing.Size(95, 23);
            this.txtGiftCertificates.TabIndex = 3;
            this.txtGiftCertificates.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblGiftCertificates
            // 
            this.lblGiftCertificates.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGiftCertificates.Location = new System.Drawing.Point(498, 546);
            this.lblGiftCertificates.Name = "lblGiftCertificates";
            this.lblGiftCertificates.Size = new System.Drawing.Size(114, 19);
            this.lblGiftCertificates.TabIndex = 44;
            this.lblGiftCertificates.Text = "Gift Certificates";
            // 
            // lblNetSales
            // 
            this.lblNetSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetSales.Location = new System.Drawing.Point(789, 638);
            this.lblNetSales.Name = "lblNetSales";
            this.lblNetSales.Size = new System.Drawing.Size(102, 17);
            this.lblNetSales.TabIndex = 47;
            this.lblNetSales.Text = "Net Sales";
            // 
            // txtNetSales
            // 
            this.txtNetSales.BackColor = System.Drawing.Color.White;
            this.txtNetSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNetSales.Location = new System.Drawing.Point(897, 635);
            this.txtNetSales.Name = "txtNetSales";
            this.txtNetSales.Size = new System.Drawing.Size(95, 23);
            this.txtNetSales.TabIndex = 9;
            this.txtNetSales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtUnknown
            // 
            this.txtUnknown.BackColor = System.Drawing.Color.White;
            this.txtUnknown.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUnknown.Location = new System.Drawing.Point(618, 603);
            this.txtUnknown.Name = "txtUnknown";
            this.txtUnknown.Size = new System.Drawing.Size(95, 23);
            this.txtUnknown.TabIndex = 5;
            this.txtUnknown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblUnknown
            // 
            this.lblUnknown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnknown.Location = new System.Drawing.Point(498, 604);
            this.lblUnknown.Name = "lblUnknown";
            this.lblUnknown.Size = new System.Drawing.Size(114, 18);
            this.lblUnknown.TabIndex = 48;
            this.lblUnknown.Text = "Unknown";
            // 
            // txtOnAccount
            // 
            this.txtOnAccount.BackColor = System.Drawing.Color.White;
            this.txtOnAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOnAccount.Location = new System.Drawing.Point(618, 576);
            this.txtOnAccount.Name = "txtOnAccount";
            this.txtOnAccount.Size = new System.Drawing.Size(95, 23);
            this.txtOnAccount.TabIndex = 4;
            this.txtOnAccount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblOnAccount
            // 
            this.lblOnAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOnAccount.Location = new System.Drawing.Point(498, 576);
            this.lblOnAccount.Name = "lblOnAccount";
            this.lblOnAccount.Size = new System.Drawing.Size(114, 17);
            this.lblOnAccount.TabIndex = 50;
            this.lblOnAccount.Text = "On Account";
            // 
            // lblExplanation
            // 
            this.lblExplanation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblExplanation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExplanation.ForeColor = System.Drawing.Color.Red;
            this.lblExplanation.Location = new System.Drawing.Point(207, 476);
            this.lblExplanation.Name = "lblExplanation";
            this.lblExplanation.Size = new System.Drawing.Size(818, 65);
            this.lblExplanation.TabIndex = 51;
            this.lblExplanation.Text = "THIS REPORT IS FOR NEW MEMBERSHIP SALES ONLY. IT DOES NOT INCLUDE RECURRING PAYMEN" +
                "TS AND REFUNDS.";
            this.lblExplanation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTaxes
            // 
            this.lblTaxes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTaxes.Location = new System.Drawing.Point(789, 580);
            this.lblTaxes.Name = "lblTaxes";
            this.lblTaxes.Size = new System.Drawing.Size(102, 17);
            this.lblTaxes.TabIndex = 53;
            this.lblTaxes.Text = "Taxes";
            // 
            // txtTotalTaxes
            // 
            this.txtTotalTaxes.BackColor = System.Drawing.Color.White;
            this.txtTotalTaxes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalTaxes.Location = new System.Drawing.Point(897, 577);
            this.txtTotalTaxes.Name = "txtTotalTaxes";
            this.txtTotalTaxes.Size = new System.Drawing.Size(95, 23);
            this.txtTotalTaxes.TabIndex = 7;
            this.txtTotalTaxes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnRefreshReport
            // 
            this.btnRefreshReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshReport.Location = new System.Drawing.Point(312, 651);
            this.btnRefreshReport.Name = "btnRefreshReport";
            this.btnRefreshReport.Size = new System.Drawing.Size(115, 65);
            this.btnRefreshReport.TabIndex = 54;
            this.btnRefreshReport.Text = "Refresh Report";
            this.btnRefreshReport.Click += new System.EventHandler(this.btnRefreshReport_Click);
            // 
            // frmMembershipSales
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1232, 741);
            this.Controls.Add(this.btnRefreshReport);
            this.Controls.Add(this.lblTaxes);
            this.Controls.Add(this.txtTotalTaxes);
            this.Controls.Add(this.lblExplanation);
            this.Controls.Add(this.txtOnAccount);
            this.Controls.Add(this.lblOnAccount);
            this.Controls.Add(this.txtUnknown);
            this.Controls.Add(this.lblUnknown);
            this.Controls.Add(this.lblNetSales);
            this.Controls.Add(this.txtNetSales);
            this.Controls.Add(this.txtGiftCertificates);
            this.Controls.Add(this.lblGiftCertificates);
            this.Controls.Add(this.txtAchPayments);
            this.Controls.Add(this.lblAchFunds);
            this.Controls.Add(this.txtCreditCardSales);
            this.Controls.Add(this.lblCreditCardSales);
            this.Controls.Add(this.txtSalesDiscounts);
            this.Controls.Add(this.lblSalesDiscounts);
            this.Controls.Add(this.txtCashPayments);
            this.Controls.Add(this.lblCashPayment);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtTotalSales);
            this.Controls.Add(this.lstYear);
            this.Controls.Add(this.btnViewReport);
            this.Controls.Add(this.btnExport);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMembershipSales";
            this.Text = "Membership Sales";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Amounts are handled as integers, the unit AddToSB calls cents. The running values
        /// payment, salesAmount and taxAmount live outside the loop and build up over one
        /// transaction's ledger lines, so each exit path must set them back to zero.
        /// </summary>
        private void PopulateControls()
        {
            // The dialog is modal, and its SelectedStartDate, SelectedEndDate and SelectedMemberID
            // are read after it closes, whichever way it was closed.
            frmChooseMemberAndDate view = new frmChooseMemberAndDate();
            view.ShowDialog();
            // Clearing first makes a refresh replace the rows instead of adding to them.
            lstYear.Items.Clear();
            int payment = 0;
            int salesAmount = 0;
            int taxAmount = 0;
            string transactionID = "0";
            string lastTransactionID = "0";
            string salesTypeID = "0";
            // One array is reused for every row and sized for the seven columns, indices 0 to 6.
            string[] ary = new String[7];  // COLUMN_PAYMENT_METHOD + 1
            StringBuilder sqlQuery = new StringBuilder();
            StringBuilder sb = new StringBuilder();
            System.Data.DataSet ds = null;

            // The ledger filter takes lines linked to membership plans or to link table 10, sold
            // between the chosen dates, both ends included.
            sqlQuery.Append("Select * from GeneralLedger Where (TableToLinkTo = ");
            sqlQuery.Append(CSConstants.MEMBERSHIPPLANS_TABLE_LINK_ID);
            sqlQuery.Append(" OR TableToLinkTo = ");
            sqlQuery.Append(10);
            sqlQuery.Append(") AND DateSold >= ");
            sqlQuery.Append(CSUtilities.GetDate(view.SelectedStartDate));
            sqlQuery.Append(" AND DateSold <= ");
            sqlQuery.Append(CSUtilities.GetDate(view.SelectedEndDate));

            // "0" means no member was chosen; a value that does not parse leaves memberID at 0, so
            // the filter becomes MemberID = 0.
            if(view.SelectedMemberID != "0")
            {
                int memberID;
                int.TryParse(view.SelectedMemberID, out memberID);
                sqlQuery.Append(" AND MemberID = ");
                sqlQuery.Append(memberID);
            }

            int clubID = 0;
            // The club dialog appears only in multi-club setups; a ClubID of 0 adds no club
            // condition.
            if(CSGlobals.IsMultiClub)
            {
                frmSelectClub club = new frmSelectClub();
                club.ShowDialog();
                clubID = club.ClubID;
            }
            if(clubID != 0)
            {
                sqlQuery.Append(" AND ClubID = ");
                sqlQuery.Append(clubID);
            }

            System.Data.DataSet dataSet01 = CSDatabase.GetDataSet("new member sales", sqlQuery.ToString());
            // With no matching rows the list is cleared and the total boxes are set to zero.
            if(dataSet01 != null && dataSet01.Tables[0].Rows.Count > 0)
            {
                string realName = "UNKNOWN";
                string planName = "UNKNOWN";
                int invCost = 0;
                int totalSales = 0;
                int totalTaxes = 0;
                int cashTotal = 0;
                int discountTotal = 0;
                int ccTotal = 0;
                int achTotal = 0;
                int cashErr = 0;
                int accountTotal = 0;
                int cardsCompleted = 0;
                int cardsNotCompleted = 0;
                int giftCertificateTotal = 0;
                bool paidInFull;
                bool skip = false;
                StringBuilder sb2 = new StringBuilder();
                System.Data.DataSet dataSet02 = null;
                for(int i = 0; i < dataSet01.Tables[0].Rows.Count; i++)
                {
                    // Name and plan lookups run for every ledger row, including rows the duplicate
                    // check below then skips.
                    realName = CSUtilities.GetMembersName((int)dataSet01.Tables[0].Rows[i]["MemberID"]);
                    planName = CSUtilities.GetMembershipPlan(dataSet01.Tables[0].Rows[i]["LinkedTableID"].ToString());
                    transactionID = dataSet01.Tables[0].Rows[i]["TransactionID"].ToString();

                    // Only the previous accepted transaction is compared, so repeated rows of one
                    // transaction are dropped only when they come one after another. For rows T5,
                    // T5, T7, the second T5 is skipped, and lastTransactionID moves only after the
                    // Memberships check below passes.
                    if(transactionID == lastTransactionID)
                    {
                        continue;
                    }
                    // A transaction counts only if a Memberships row with the same TransactionID
                    // joined inside the range and was never cancelled (DateCancelled = 0) or was
                    // cancelled after the end date; an exception here is caught and the
                    // transaction goes on as if the check passed.
                    try
                    {
                        sb2.Remove(0, sb2.Length);
                        sb2.Append("Select * from Memberships Where TransactionID = ");
                        sb2.Append(transactionID);
                        sb2.Append(" AND JoinDate >= ");
                        sb2.Append(CSUtilities.GetDate(view.SelectedStartDate));
                        sb2.Append(" AND JoinDate <= ");
                        sb2.Append(CSUtilities.GetDate(view.SelectedEndDate));
                        sb2.Append(" AND (DateCancelled = 0 OR ");
                        sb2.Append("DateCancelled > ");
                        sb2.Append(CSUtilities.GetDate(view.SelectedEndDate));
                        sb2.Append(")");
                        dataSet02 = CSDatabase.GetDataSet("new sale", sb2.ToString());
                        if(dataSet02 == null || dataSet02.Tables[0].Rows.Count < 1)
                        {
                            continue;
                        }
                    }
                    catch(System.Exception)
                    {
                    }

                    lastTransactionID = transactionID;
                    sb.Remove(0, sb.Length);
                    sb.Append("Select * From GeneralLedger WHERE TransactionID = ");
                    sb.Append(transactionID);
                    // This reads every ledger line of the transaction, not only the lines inside
                    // the date range.
                    ds = CSDatabase.GetDataSet("total GL", sb.ToString());
                    // Each ledger line overwrites dateSold, so the row date is the DateSold of the
                    // last line read.
                    string dateSold = "20070101"; // Start with a valid date.
                    skip = false;
                    invCost = 0;

                    if(ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        for(int j = 0; j < ds.Tables[0].Rows.Count; j++)
                        {
                            // Membership, initiation, renewal and discount lines add to
                            // salesAmount, tax lines add to taxAmount, and inventory lines add to
                            // invCost. Any other sales type stops the loop and drops the whole
                            // transaction.
                            salesTypeID = ds.Tables[0].Rows[j]["SalesTypeID"].ToString();
                            dateSold = ds.Tables[0].Rows[j]["DateSold"].ToString();
                            if(salesTypeID == CSUtilities.MEMBERHIP_SALE)
                            {
                                salesAmount += (int)ds.Tables[0].Rows[j]["TotalAmount"];
                                // PaidInFull runs one AccountsReceivable query for each membership
                                // line.
                                paidInFull = PaidInFull(transactionID);
                                if(paidInFull)
                                    cardsCompleted++;
                                else
                                    cardsNotCompleted++;
                            }
                            else if(salesTypeID == CSUtilities.INITIATION_FEE)
                            {
                                salesAmount += (int)ds.Tables[0].Rows[j]["TotalAmount"];
                            }
                            else if(salesTypeID == CSUtilities.SALES_TAX)
                            {
                                taxAmount += (int)ds.Tables[0].Rows[j]["TotalAmount"];
                            }
                            else if(salesTypeID == CSUtilities.RENEWAL_FEE)
                            {
                                salesAmount += (int)ds.Tables[0].Rows[j]["TotalAmount"];
                                dateSold = ds.Tables[0].Rows[j]["DateSold"].ToString();
                                // The suffix is appended once for each renewal line the
                                // transaction has.
                                planName += " - renewal";
                            }
                            else if(salesTypeID == CSUtilities.DISCOUNT)
                            {
                                int tempPayment = (int)ds.Tables[0].Rows[j]["TotalAmount"];
                                // A discount line adds its absolute value to the cost, so -500 and
                                // 500 both add 500.
                                if(tempPayment < 0) tempPayment *= -1;
                                salesAmount += tempPayment;
                            }
                            else if(salesTypeID == CSUtilities.INVENTORY_ITEM)
                            {
                                invCost += (int)ds.Tables[0].Rows[j]["TotalAmount"];
                            }
                            else
                            {
                                skip = true;
                                break;
                            }
                        }
                        // A dropped transaction adds nothing to the totals; its partial sums are
                        // zeroed here, and invCost is zeroed when the next transaction starts.
                        if(skip)
                        {
                            salesAmount = 0;
                            taxAmount = 0;
                            continue;
                        }

                        // Tax is counted only for transactions that passed every check above.
                        totalTaxes += taxAmount;
                        // Check to see if there are payments for this transaction and get
                        // the payment method they used. 
                        StringBuilder sqlQuery2 = new StringBuilder();
                        sqlQuery2.Append("Select * From TransactionPayments WHERE TransactionID = ");
                        sqlQuery2.Append(transactionID);
                        System.Data.DataSet dataSet2 = CSDatabase.GetDataSet("transaction payments", sqlQuery2.ToString());
                        if(dataSet2 != null && dataSet2.Tables[0].Rows.Count > 0)
                        {
                            int paymentMethodID = 0;
                            string paymentMethodDesc = "UNKNOWN";
                            for(int j = 0; j < dataSet2.Tables[0].Rows.Count; j++)
                            {
                                // Inventory cost comes off the first payment only, because invCost
                                // is zeroed right after. With invCost 1200 and payments 5000 and
                                // 3000, the rows show 3800 and 3000.
                                payment = (int)dataSet2.Tables[0].Rows[j]["PaymentAmount"];
                                paymentMethodID = (int)dataSet2.Tables[0].Rows[j]["PaymentMethodID"];
                                // Invetory item payments will be included in the payment so
                                // we need to subtract the invCost out since it's added in
                                // the inventory report.
                                payment -= invCost;
                                invCost = 0;
                                // Cash and check share cashTotal, credit and debit share ccTotal,
                                // and any ID not listed goes to cashErr, which is shown in the
                                // Unknown box.
                                switch(paymentMethodID)
                                {
                                    case 1: // CASH
                                        cashTotal += payment;
                                        paymentMethodDesc = "CASH";
                                        break;
                                    case 2: // CHECK
                                        cashTotal += payment;
                                        paymentMethodDesc = "CHECK";
                                        break;
                                    case 10: // ACH
                                        achTotal += payment;
                                        paymentMethodDesc = "ACH";
                                        break;
                                    case 3: // 3 = Credit Card, 7 = Debit Card
                                        ccTotal += payment;
                                        paymentMethodDesc = "CREDIT CARD";
                                        break;
                                    case 7: // 3 = Credit Card, 7 = Debit Card
                                        ccTotal += payment;
                                        paymentMethodDesc = "DEBIT CARD";
                                        break;
                                    case 5: // GIFT CERTIFICATE
                                        giftCertificateTotal += payment;
                                        paymentMethodDesc = "GIFT CERTIFICATE";
                                        break;
                                    // A discount payment of 500 adds 500 to discountTotal, takes
                                    // 500 off salesAmount and is shown as -500. If this is the
                                    // first payment, the Cost column built below already has the
                                    // 500 removed.
                                    case 11: // SALES DISCOUNT
                                        discountTotal += payment;
                                        salesAmount -= payment;
                                        if(payment > 0) payment *= -1;
                                        paymentMethodDesc = "SALES DISCOUNT";
                                        break;
                                    case 4: 
                                        accountTotal += payment;
                                        paymentMethodDesc = "On Account";
                                        break;
                                    default: // We don't know the payment method.
                                        cashErr += payment;
                                        paymentMethodDesc = "UNKNOWN";
                                        break;
                                }
                                // Rows after the first leave Cost and Tax blank, so the
                                // transaction's cost and tax appear only once in the list.
                                if(j > 0)
                                {
                                    // Only report a sale for the first payment.
                                    ary[COLUMN_MEMBERS_NAME] = realName;
                                    ary[COLUMN_MEMBERSHIP] = planName;
                                    ary[COLUMN_COST] = "";
                                    ary[COLUMN_TAX] = "";
                                    ary[COLUMN_PAYMENT] = CSUtilities.FormatNumberToMoney(payment, true, true);
                                    ary[COLUMN_DATE_PAID] = CSUtilities.FormatDate(dateSold);
                                    ary[COLUMN_PAYMENT_METHOD] = paymentMethodDesc;
                                    ListViewItem lv1 = new ListViewItem(ary);
                                    lstYear.Items.Add(lv1);
                                }
                                else
                                {
                                    ary[COLUMN_MEMBERS_NAME] = realName;
                                    ary[COLUMN_MEMBERSHIP] = planName;
                                    ary[COLUMN_COST] = CSUtilities.FormatNumberToMoney(salesAmount, true, true);
                                    ary[COLUMN_TAX] = CSUtilities.FormatNumberToMoney(taxAmount, true, true);
                                    ary[COLUMN_PAYMENT] = CSUtilities.FormatNumberToMoney(payment, true, true);
                                    ary[COLUMN_DATE_PAID] = CSUtilities.FormatDate(dateSold);
                                    ary[COLUMN_PAYMENT_METHOD] = paymentMethodDesc;
                                    ListViewItem lv1 = new ListViewItem(ary);
                                    lstYear.Items.Add(lv1);
                                }
                                // Every payment adds its absolute value to totalSales, so a
                                // discount shown as -500 still adds 500.
                                if(payment < 0) payment *= -1;
                                totalSales += payment;
                            }
                        }
                        else
                        {
                            // With no payment records, the row shows salesAmount as the payment
                            // and takes its method text from GetPaymentMethod.
                            ary[COLUMN_MEMBERS_NAME] = realName;
                            ary[COLUMN_MEMBERSHIP] = planName;
                            ary[COLUMN_COST] = CSUtilities.FormatNumberToMoney(salesAmount, true, true);
                            ary[COLUMN_TAX] = CSUtilities.FormatNumberToMoney(taxAmount, true, true);
                            ary[COLUMN_PAYMENT] = CSUtilities.FormatNumberToMoney(salesAmount, true, true);
                            ary[COLUMN_DATE_PAID] = CSUtilities.FormatDate(dateSold);
                            ary[COLUMN_PAYMENT_METHOD] = CSUtilities.GetPaymentMethod(transactionID); ;
                            ListViewItem lv1 = new ListViewItem(ary);
                            lstYear.Items.Add(lv1);
                            if(payment < 0) payment *= -1;
                            totalSales += payment;
                        }
                        // These are zeroed so the next transaction starts from nothing.
                        salesAmount = 0;
                        taxAmount = 0;
                        payment = 0;
                    }
                }
                // Total Sales is the payment sum minus taxes, and Net Sales is the payment sum
                // minus discounts. Payments of 10000, a 500 discount and 700 tax give a sum of
                // 10500, so Total Sales is 9800 and Net Sales is 10000.
                txtTotalSales.Text = CSUtilities.FormatNumberToMoney(totalSales - totalTaxes, true, true);
                txtTotalTaxes.Text = CSUtilities.FormatNumberToMoney(totalTaxes, true, true);
                txtCashPayments.Text = CSUtilities.FormatNumberToMoney(cashTotal, true, true);
                txtCreditCardSales.Text = CSUtilities.FormatNumberToMoney(ccTotal, true, true);
                txtAchPayments.Text = CSUtilities.FormatNumberToMoney(achTotal, true, true);
                txtUnknown.Text = CSUtilities.FormatNumberToMoney(cashErr, true, true);
                txtGiftCertificates.Text = CSUtilities.FormatNumberToMoney(giftCertificateTotal, true, true);
                txtOnAccount.Text = CSUtilities.FormatNumberToMoney(accountTotal, true, true);
                txtSalesDiscounts.Text = CSUtilities.FormatNumberToMoney(discountTotal, true, true);
                txtNetSales.Text = CSUtilities.FormatNumberToMoney(totalSales - discountTotal, true, true);
            }
            else
            {
                string zero = CSUtilities.FormatNumberToMoney(0, true, true);
                txtTotalSales.Text = zero;
                txtTotalTaxes.Text = zero;
                txtCashPayments.Text = zero;
                txtCreditCardSales.Text = zero;
                txtAchPayments.Text = zero;
                txtUnknown.Text = zero;
                txtGiftCertificates.Text = zero;
                txtOnAccount.Text = zero;
                txtSalesDiscounts.Text = zero;
                txtNetSales.Text = zero;
            }
        }

        /// <summary>
        /// Returns false when the transaction has any AccountsReceivable row; a null result from
        /// the query counts as paid in full.
        /// </summary>
        private bool PaidInFull(string transactionID)
        {
            // Check to make sure the responsible is not in the AR file. 
            string sqlQuery = "Select * from AccountsReceivable WHERE TransactionID = ";
            sqlQuery += transactionID;

            System.Data.DataSet dataSet01 = CSDatabase.GetDataSet("has payments", sqlQuery);
            // If responsible is in the AR, return false.
            if(dataSet01 != null && dataSet01.Tables[0].Rows.Count > 0) return false;
            else return true;
        }

        /// <summary>
        /// The CSV has eight columns against the list's seven, because a Discounts column is
        /// inserted between Tax and Payments. Each money cell is reformatted through AddToSB.
        /// </summary>
        private void btnExport_Click(object sender, System.EventArgs e)
        {
            int i;
            if(GetFileName())
            {
                this.Cursor = Cursors.WaitCursor;
                i = 0;
                StringBuilder sb = new StringBuilder();
                string amt;
                string disc;
                try
                {
                    using(System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(_FileName))
                    {
                        sb.Append("Members Name,Membership,Cost,Tax,Discounts,Payments,Date Paid,Payment Method");
                        streamWriter.WriteLine(sb.ToString());
                        for(i = 0; i < lstYear.Items.Count; i++)
                        {
                            string name = lstYear.Items[i].SubItems[COLUMN_MEMBERS_NAME].Text;
                            // Names can contain commas which causes a problem with CSV.
                            name = name.Replace(",", " ");

                            string description =  lstYear.Items[i].SubItems[COLUMN_MEMBERSHIP].Text;
                            // Plan text gets the same comma-to-space change as names, so the field
                            // count per line stays at eight.
                            description = description.Replace(",", " ");
                            sb.Remove(0, sb.Length);
                            sb.Append(name);
                            sb.Append("," + description + ",");
                            amt = lstYear.Items[i].SubItems[COLUMN_COST].Text;
                            AddToSB(amt, sb);
                            amt = lstYear.Items[i].SubItems[COLUMN_TAX].Text;
                            AddToSB(amt, sb);
                            // For a sales-discount row, the payment amount goes into the Discounts
                            // column and Payments gets "0", so the amount is not written twice.
                            if(lstYear.Items[i].SubItems[COLUMN_PAYMENT_METHOD].Text.CompareTo("SALES DISCOUNT") == 0)
                            {
                                disc = lstYear.Items[i].SubItems[COLUMN_PAYMENT].Text;
                                AddToSB(disc, sb);
                                amt = "0"; // We already wrote the payment as discount above.
                            }
                            else
                            {
                                // Other rows write a formatted zero discount, using the same
                                // format flags as AddToSB, so the column is uniform.
                                disc = CSUtilities.FormatNumberToMoney(0, true, false);
                                sb.Append(disc);
                                sb.Append(",");
                                amt = lstYear.Items[i].SubItems[COLUMN_PAYMENT].Text;
                            }
                            AddToSB(amt, sb);
                            // The date and method are written as shown; the method is the last
                            // field, so no comma follows it.
                            sb.Append(lstYear.Items[i].SubItems[COLUMN_DATE_PAID].Text);
                            sb.Append(",");
                            sb.Append(lstYear.Items[i].SubItems[COLUMN_PAYMENT_METHOD].Text);
                            streamWriter.WriteLine(sb.ToString());
                        }
                        // Flush and Close run before the using block disposes the writer.
                        streamWriter.Flush();
                        streamWriter.Close();
                    }
                }
                catch(System.Exception ex)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(ex.Message);
                }
                // The cursor is restored, and ExportComplete is called with _FileName once the try
                // block ends.
                this.Cursor = Cursors.Default;
                CSUtilities.ExportComplete(_FileName);
            }
        }

        /// <summary>
        /// Parses displayed money text back to an integer with RemoveFormatting, reformats it with
        /// the third flag false, and appends a trailing comma as the field separator.
        /// </summary>
        private void AddToSB(string amount, StringBuilder sb)
        {
            int cents = CSUtilities.RemoveFormatting(amount);
            sb.Append(CSUtilities.FormatNumberToMoney(cents, true, false));
            sb.Append(",");
        }

        /// <summary>
        /// The dialog options are set on every call. The method returns false when the dialog is
        /// not confirmed or the chosen name is 3 characters or fewer, and _FileName is assigned
        /// before the length check.
        /// </summary>
        private bool GetFileName()
        {
            saveFileDialog.DefaultExt = ".csv";
            saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv";
            saveFileDialog.InitialDirectory = "C:\\elreria\\reports";
            if(saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            _FileName = saveFileDialog.FileName;
            // A cancelled dialog or a name this short means no export happens.
            if(_FileName.Length <= 3)
            {
                return false;
            }
            return true;
        }

        private void btnViewReport_Click(object sender, System.EventArgs e)
        {
            // Viewing needs a path from an earlier export in this form's lifetime.
            if(_FileName == null || _FileName.Length < 3)
            {
                MessageBox.Show("You must export the data prior to viewing");
                return;
            }
            try
            {
                // OpenWithDesktop is given the exported path; any exception it throws is shown as
                // a message box.
                CSUtilities.OpenWithDesktop(_FileName);
            }
            catch(System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Clicking the current sort column flips its direction; clicking another column sorts that
        /// column ascending.
        /// </summary>
        private void lstYear_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            if(e.Column == lvwColumnSorter.SortColumn)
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
            this.lstYear.Sort();		
        }

        private void lstYear_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void btnRefreshReport_Click(object sender, System.EventArgs e)
        {
            // This runs the member/date dialog and, in multi-club setups, the club dialog again,
            // then rebuilds the list and every total from new queries.
            PopulateControls();
        }
	}
}

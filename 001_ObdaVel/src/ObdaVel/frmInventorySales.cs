/*
 * Builds an inventory sales report from the ledger when the form is created. The constructor asks
 * for a member and date range, a department and, on multi-club setups, a club, then runs one
 * query. PopulateControls walks the rows in query order, lists each ledger line, adds red
 * department total rows and calls GetPayments once per distinct transaction. GetPayments adds that
 * transaction's payments into shared per-method fields, which are shown after the loop along with
 * the sales, tax and refund sums. Export writes the listed rows to a CSV file, and View Report
 * opens the last exported file, so an export must come first.
 */
using frmSelectClub = ElreRia.ChooseClub;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace ObdaVel
{
    public class frmInventorySales : System.Windows.Forms.Form
    {
        /// <summary>
        /// Running totals per payment method, in the integer units that
        /// CSUtilities.FormatNumberToMoney formats. GetPayments adds into them, and
        /// PopulateControls resets them to zero before the loop and displays them after it.
        /// </summary>
        private int _CashTotal = 0;
        private int _CheckTotal = 0;
        private int _CreditCardTotal = 0;
        private int _ECheckTotal = 0;
        private int _OnAccountTotal = 0;
        private int _CouponTotal = 0;
        private int _SalesDiscountTotal = 0;
        private int _GiftCertificateTotal = 0;
        private int _UnknownTotal = 0;
        /// <summary>
        /// Unlike the payment fields above, this one is filled in PopulateControls from ledger rows
        /// of sales type "14", not from payment rows.
        /// </summary>
        private int _TotalTax = 0;
        /// <summary>
        /// Column indexes into each list row's five sub-items, in the order the columns are added
        /// to lstYear; InputEmptyRow uses them to size and fill its blank rows.
        /// </summary>
        private int COLUMN_MEMBERS_NAME = 0;
        private int COLUMN_DESCRIPTION = 1;
        private int COLUMN_PAYMENT_AMOUNT = 2;
        private int COLUMN_PAYMENT_DATE = 3;
        private int COLUMN_PAYMENT_METHOD = 4;
        private int COLUMN_MAX = 5;

        private System.Windows.Forms.Label lblYearToDate;
        private System.Windows.Forms.TextBox txtGrandTotal;
        private System.Windows.Forms.ListView lstYear;
        private System.Windows.Forms.ColumnHeader colMembersNameYear;
        private System.Windows.Forms.ColumnHeader colPaymentYear;
        private System.Windows.Forms.ColumnHeader colDateYear;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnViewReport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ColumnHeader colDescriptionYear;
        private System.Windows.Forms.ColumnHeader colPaymentMethod;
        /// <summary>
        /// Path from the last save dialog that returned OK. It stays null until then, and
        /// btnViewReport_Click will not open anything while it is null or shorter than 3
        /// characters.
        /// </summary>
        private string _FileName;
        private System.Windows.Forms.TextBox txtTotalCash;
        private System.Windows.Forms.Label lblTotalCash;
        private System.Windows.Forms.Label lblTotalChecks;
        private System.Windows.Forms.TextBox txtTotalChecks;
        private System.Windows.Forms.Label lblCreditCards;
        private System.Windows.Forms.TextBox txtTotalCreditCards;
        private System.Windows.Forms.Label lblEcheckTotal;
        private System.Windows.Forms.TextBox txtTotalEcheck;
        private System.Windows.Forms.Label lblOnaccountTotal;
        private System.Windows.Forms.TextBox txtOnAccountTotal;
        private System.Windows.Forms.Label lblCouponTotal;
        private System.Windows.Forms.TextBox txtTotalCoupons;
        private System.Windows.Forms.Label lblDiscountsTotal;
        private System.Windows.Forms.TextBox txtTotalDiscounts;
        private System.Windows.Forms.Label lblTotalGiftCertificate;
        private System.Windows.Forms.TextBox txtTotalGiftCertificates;
        private System.Windows.Forms.Label lblGrandTotal;
        private System.Windows.Forms.Label lblTotalSales;
        private System.Windows.Forms.TextBox txtTotalSales;
        private System.Windows.Forms.Label lblTotalTax;
        private System.Windows.Forms.TextBox txtTotalTax;
        private System.Windows.Forms.Label lblRefunds;
        private System.Windows.Forms.TextBox txtRefunds;
        private System.Windows.Forms.Label lblNetSales;
        private System.Windows.Forms.TextBox txtNetSales;
        private System.Windows.Forms.Label lblTaxRefunds;
        private System.Windows.Forms.TextBox txtTaxRefunds;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// PopulateControls runs inside the constructor, after InitializeComponent has created the
        /// controls it fills, so the selection dialogs and the query run before the form is ever
        /// shown.
        /// </summary>
        public frmInventorySales()
        {
            InitializeComponent();
            PopulateControls();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates and places every control. lstYear's five columns are added in the same order as
        /// the COLUMN_ indexes and the sub-item arrays built in PopulateControls, and only the two
        /// buttons get click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInventorySales));
            this.lblYearToDate = new System.Windows.Forms.Label();
            this.txtGrandTotal = new System.Windows.Forms.TextBox();
            this.lstYear = new System.Windows.Forms.ListView();
            this.colMembersNameYear = new System.Windows.Forms.ColumnHeader();
            this.colDescriptionYear = new System.Windows.Forms.ColumnHeader();
            this.colPaymentYear = new System.Windows.Forms.ColumnHeader();
            this.colDateYear = new System.Windows.Forms.ColumnHeader();
            this.colPaymentMethod = new System.Windows.Forms.ColumnHeader();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnViewReport = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.txtTotalCash = new System.Windows.Forms.TextBox();
            this.lblTotalCash = new System.Windows.Forms.Label();
            this.lblTotalChecks = new System.Windows.Forms.Label();
            this.txtTotalChecks = new System.Windows.Forms.TextBox();
            this.lblCreditCards = new System.Windows.Forms.Label();
            this.txtTotalCreditCards = new System.Windows.Forms.TextBox();
            this.lblEcheckTotal = new System.Windows.Forms.Label();
            this.txtTotalEcheck = new System.Windows.Forms.TextBox();
            this.lblOnaccountTotal = new System.Windows.Forms.Label();
            this.txtOnAccountTotal = new System.Windows.Forms.TextBox();
            this.lblCouponTotal = new System.Windows.Forms.Label();
            this.txtTotalCoupons = new System.Windows.Forms.TextBox();
            this.lblDiscountsTotal = new System.Windows.Forms.Label();
            this.txtTotalDiscounts = new System.Windows.Forms.TextBox();
            this.lblTotalGiftCertificate = new System.Windows.Forms.Label();
            this.txtTotalGiftCertificates = new System.Windows.Forms.TextBox();
            this.lblGrandTotal = new System.Windows.Forms.Label();
            this.lblTotalSales = new System.Windows.Forms.Label();
            this.txtTotalSales = new System.Windows.Forms.TextBox();
            this.lblTotalTax = new System.Windows.Forms.Label();
            this.txtTotalTax = new System.Windows.Forms.TextBox();
            this.lblRefunds = new System.Windows.Forms.Label();
            this.txtRefunds = new System.Windows.Forms.TextBox();
            this.lblNetSales = new System.Windows.Forms.Label();
            this.txtNetSales = new System.Windows.Forms.TextBox();
            this.lblTaxRefunds = new System.Windows.Forms.Label();
            this.txtTaxRefunds = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblYearToDate
            // 
            this.lblYearToDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblYearToDate.Location = new System.Drawing.Point(179, 9);
            this.lblYearToDate.Name = "lblYearToDate";
            this.lblYearToDate.Size = new System.Drawing.Size(213, 20);
            this.lblYearToDate.TabIndex = 44;
            this.lblYearToDate.Text = "INVENTORY SALES";
            this.lblYearToDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtGrandTotal
            // 
            this.txtGrandTotal.BackColor = System.Drawing.Color.White;
            this.txtGrandTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGrandTotal.Location = new System.Drawing.Point(471, 481);
            this.txtGrandTotal.Name = "txtGrandTotal";
            this.txtGrandTotal.ReadOnly = true;
            this.txtGrandTotal.Size = new System.Drawing.Size(100, 23);
            this.txtGrandTotal.TabIndex = 43;
            this.txtGrandTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lstYear
            // 
            this.lstYear.BackColor = System.Drawing.Color.White;
            this.lstYear.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMembersNameYear,
            this.colDescriptionYear,
            this.colPaymentYear,
            this.colDateYear,
            this.colPaymentMethod});
            this.lstYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstYear.FullRowSelect = true;
            this.lstYear.GridLines = true;
            this.lstYear.Location = new System.Drawing.Point(12, 35);
            this.lstYear.Name = "lstYear";
            this.lstYear.Size = new System.Drawing.Size(960, 407);
            this.lstYear.TabIndex = 41;
            this.lstYear.UseCompatibleStateImageBehavior = false;
            this.lstYear.View = System.Windows.Forms.View.Details;

            this.colMembersNameYear.Text = "Members Name";
            this.colMembersNameYear.Width = 260;

            this.colDescriptionYear.Text = "Description";
            this.colDescriptionYear.Width = 280;

            this.colPaymentYear.Text = "Payment";
            this.colPaymentYear.Width = 115;

            this.colDateYear.Text = "Date Paid";
            this.colDateYear.Width = 110;

            this.colPaymentMethod.Text = "Payment Method";
            this.colPaymentMethod.Width = 185;

            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.Location = new System.Drawing.Point(12, 452);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(94, 68);
            this.btnExport.TabIndex = 45;
            this.btnExport.Text = "Export Data";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnViewReport
            // 
            this.btnViewReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewReport.Location = new System.Drawing.Point(122, 452);
            this.btnViewReport.Name = "btnViewReport";
            this.btnViewReport.Size = new System.Drawing.Size(94, 68);
            this.btnViewReport.TabIndex = 46;
            this.btnViewReport.Text = "View Report";
            this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);

            // Cash
            this.txtTotalCash.BackColor = System.Drawing.Color.White;
            this.txtTotalCash.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalCash.Location = new System.Drawing.Point(1039, 46);
            this.txtTotalCash.Name = "txtTotalCash";
            this.txtTotalCash.ReadOnly = true;
            this.txtTotalCash.Size = new System.Drawing.Size(100, 23);
            this.txtTotalCash.TabIndex = 47;
            this.txtTotalCash.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblTotalCash.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalCash.Location = new System.Drawing.Point(1013, 23);
            this.lblTotalCash.Name = "lblTotalCash";
            this.lblTotalCash.Size = new System.Drawing.Size(153, 18);
            this.lblTotalCash.TabIndex = 48;
            this.lblTotalCash.Text = "CASH";
            this.lblTotalCash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // Checks
            this.lblTotalChecks.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalChecks.Location = new System.Drawing.Point(1013, 74);
            this.lblTotalChecks.Name = "lblTotalChecks";
            this.lblTotalChecks.Size = new System.Drawing.Size(153, 18);
            this.lblTotalChecks.TabIndex = 50;
            this.lblTotalChecks.Text = "CHECKS";
            this.lblTotalChecks.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtTotalChecks.BackColor = System.Drawing.Color.White;
            this.txtTotalChecks.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalChecks.Location = new System.Drawing.Point(1039, 96);
            this.txtTotalChecks.Name = "txtTotalChecks";
            this.txtTotalChecks.ReadOnly = true;
            this.txtTotalChecks.Size = new System.Drawing.Size(100, 23);
            this.txtTotalChecks.TabIndex = 49;
            this.txtTotalChecks.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // Credit Cards
            this.lblCreditCards.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreditCards.Location = new System.Drawing.Point(1013, 126);
            this.lblCreditCards.Name = "lblCreditCards";
            this.lblCreditCards.Size = new System.Drawing.Size(153, 18);
            this.lblCreditCards.TabIndex = 52;
            this.lblCreditCards.Text = "CREDIT CARDS";
            this.lblCreditCards.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtTotalCreditCards.BackColor = System.Drawing.Color.White;
            this.txtTotalCreditCards.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalCreditCards.Location = new System.Drawing.Point(1039, 148);
            this.txtTotalCreditCards.Name = "txtTotalCreditCards";
            this.txtTotalCreditCards.ReadOnly = true;
            this.txtTotalCreditCards.Size = new System.Drawing.Size(100, 23);
            this.txtTotalCreditCards.TabIndex = 51;
            this.txtTotalCreditCards.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // Echeck
            this.lblEcheckTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEcheckTotal.Location = new System.Drawing.Point(1013, 177);
            this.lblEcheckTotal.Name = "lblEcheckTotal";
            this.lblEcheckTotal.Size = new System.Drawing.Size(153, 18);
            this.lblEcheckTotal.TabIndex = 54;
            this.lblEcheckTotal.Text = "E CHECK (ACH)";
            this.lblEcheckTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtTotalEcheck.BackColor = System.Drawing.Color.White;
            this.txtTotalEcheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalEcheck.Location = new System.Drawing.Point(1039, 199);
            this.txtTotalEcheck.Name = "txtTotalEcheck";
            this.txtTotalEcheck.ReadOnly = true;
            this.txtTotalEcheck.Size = new System.Drawing.Size(100, 23);
            this.txtTotalEcheck.TabIndex = 53;
            this.txtTotalEcheck.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // On Account
            this.lblOnaccountTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOnaccountTotal.Location = new System.Drawing.Point(1013, 226);
            this.lblOnaccountTotal.Name = "lblOnaccountTotal";
            this.lblOnaccountTotal.Size = new System.Drawing.Size(153, 18);
            this.lblOnaccountTotal.TabIndex = 56;
            this.lblOnaccountTotal.Text = "ON ACCOUNT";
            this.lblOnaccountTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtOnAccountTotal.BackColor = System.Drawing.Color.White;
            this.txtOnAccountTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOnAccountTotal.Location = new System.Drawing.Point(1039, 246);
            this.txtOnAccountTotal.Name = "txtOnAccountTotal";
            this.txtOnAccountTotal.ReadOnly = true;
            this.txtOnAccountTotal.Size = new System.Drawing.Size(100, 23);
            this.txtOnAccountTotal.TabIndex = 55;
            this.txtOnAccountTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // Coupons
            this.lblCouponTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCouponTotal.Location = new System.Drawing.Point(1013, 275);
            this.lblCouponTotal.Name = "lblCouponTotal";
            this.lblCouponTotal.Size = new System.Drawing.Size(153, 18);
            this.lblCouponTotal.TabIndex = 58;
            this.lblCouponTotal.Text = "COUPONS";
            this.lblCouponTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtTotalCoupons.BackColor = System.Drawing.Color.White;
            this.txtTotalCoupons.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalCoupons.Location = new System.Drawing.Point(1039, 297);
            this.txtTotalCoupons.Name = "txtTotalCoupons";
            this.txtTotalCoupons.ReadOnly = true;
            this.txtTotalCoupons.Size = new System.Drawing.Size(100, 23);
            this.txtTotalCoupons.TabIndex = 57;
            this.txtTotalCoupons.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // Discounts
            this.lblDiscountsTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscountsTotal.Location = new System.Drawing.Point(1013, 325);
            this.lblDiscountsTotal.Name = "lblDiscountsTotal";
            this.lblDiscountsTotal.Size = new System.Drawing.Size(153, 18);
            this.lblDiscountsTotal.TabIndex = 60;
            this.lblDiscountsTotal.Text = "DISCOUNTS";
            this.lblDiscountsTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtTotalDiscounts.BackColor = System.Drawing.Color.White;
            this.txtTotalDiscounts.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalDiscounts.Location = new System.Drawing.Point(1039, 348);
            this.txtTotalDiscounts.Name = "txtTotalDiscounts";
            this.txtTotalDiscounts.ReadOnly = true;
            this.txtTotalDiscounts.Size = new System.Drawing.Size(100, 23);
            this.txtTotalDiscounts.TabIndex = 59;
            this.txtTotalDiscounts.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // Gift
            this.lblTotalGiftCertificate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalGiftCertificate.Location = new System.Drawing.Point(1013, 376);
            this.lblTotalGiftCertificate.Name = "lblTotalGiftCertificate";
            this.lblTotalGiftCertificate.Size = new System.Drawing.Size(153, 18);
            this.lblTotalGiftCertificate.TabIndex = 62;
            this.lblTotalGiftCertificate.Text = "GIFT CERTIFCATES";
            this.lblTotalGiftCertificate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtTotalGiftCertificates.BackColor = System.Drawing.Color.White;
            this.txtTotalGiftCertificates.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalGiftCertificates.Location = new System.Drawing.Point(1039, 396);
            this.txtTotalGiftCertificates.Name = "txtTotalGiftCertificates";
            this.txtTotalGiftCertificates.ReadOnly = true;
            this.txtTotalGiftCertificates.Size = new System.Drawing.Size(100, 23);
            this.txtTotalGiftCertificates.TabIndex = 61;
            this.txtTotalGiftCertificates.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // Grand Total
            this.lblGrandTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGrandTotal.Location = new System.Drawing.Point(460, 460);
            this.lblGrandTotal.Name = "lblGrandTotal";
            this.lblGrandTotal.Size = new System.Drawing.Size(120, 18);
            this.lblGrandTotal.TabIndex = 63;
            this.lblGrandTotal.Text = "GRAND TOTAL";
            this.lblGrandTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter; 
            // Total Sales
            this.lblTotalSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalSales.Location = new System.Drawing.Point(225, 460);
            this.lblTotalSales.Name = "lblTotalSales";
            this.lblTotalSales.Size = new System.Drawing.Size(123, 18);
            this.lblTotalSales.TabIndex = 65;
            this.lblTotalSales.Text = "TOTAL SALES";
            this.lblTotalSales.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtTotalSales.BackColor = System.Drawing.Color.White;
            this.txtTotalSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalSales.Location = new System.Drawing.Point(234, 481);
            this.txtTotalSales.Name = "txtTotalSales";
            this.txtTotalSales.ReadOnly = true;
            this.txtTotalSales.Size = new System.Drawing.Size(100, 23);
            this.txtTotalSales.TabIndex = 64;
            this.txtTotalSales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right; 
            // Total Tax
            this.lblTotalTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalTax.Location = new System.Drawing.Point(351, 460);
            this.lblTotalTax.Name = "lblTotalTax";
            this.lblTotalTax.Size = new System.Drawing.Size(108, 18);
            this.lblTotalTax.TabIndex = 67;
            this.lblTotalTax.Text = "SALES TAX";
            this.lblTotalTax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtTotalTax.BackColor = System.Drawing.Color.White;
            this.txtTotalTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalTax.Location = new System.Drawing.Point(352, 481);
            this.txtTotalTax.Name = "txtTotalTax";
            this.txtTotalTax.ReadOnly = true;
            this.txtTotalTax.Size = new System.Drawing.Size(100, 23);
            this.txtTotalTax.TabIndex = 66;
            this.txtTotalTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right; 
            // Refunds
            this.lblRefunds.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRefunds.Location = new System.Drawing.Point(581, 460);
            this.lblRefunds.Name = "lblRefunds";
            this.lblRefunds.Size = new System.Drawing.Size(123, 18);
            this.lblRefunds.TabIndex = 69;
            this.lblRefunds.Text = "REFUNDS";
            this.lblRefunds.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtRefunds.BackColor = System.Drawing.Color.White;
            this.txtRefunds.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRefunds.Location = new System.Drawing.Point(590, 481);
            this.txtRefunds.Name = "txtRefunds";
            this.txtRefunds.ReadOnly = true;
            this.txtRefunds.Size = new System.Drawing.Size(100, 23);
            this.txtRefunds.TabIndex = 68;
            this.txtRefunds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             
            // 
            // lblNetSales
            // 
            this.lblNetSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetSales.Location = new System.Drawing.Point(843, 458);
            this.lblNetSales.Name = "lblNetSales";
            this.lblNetSales.Size = new System.Drawing.Size(95, 18);
            this.lblNetSales.TabIndex = 71;
            this.lblNetSales.Text = "NET SALES";
            this.lblNetSales.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtNetSales
            // 
            this.txtNetSales.BackColor = System.Drawing.Color.White;
            this.txtNetSales.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNetSales.Location = new System.Drawing.Point(842, 478);
            this.txtNetSales.Name = "txtNetSales";
            this.txtNetSales.ReadOnly = true;
            this.txtNetSales.Size = new System.Drawing.Size(100, 23);
            this.txtNetSales.TabIndex = 70;
            this.txtNetSales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTaxRefunds
            // 
            this.lblTaxRefunds.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTaxRefunds.Location = new System.Drawing.Point(702, 458);
            this.lblTaxRefunds.Name = "lblTaxRefunds";
            this.lblTaxRefunds.Size = new System.Drawing.Size(123, 19);
            this.lblTaxRefunds.TabIndex = 73;
            this.lblTaxRefunds.Text = "TAX REFUNDS";
            this.lblTaxRefunds.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtTaxRefunds
            // 
            this.txtTaxRefunds.BackColor = System.Drawing.Color.White;
            this.txtTaxRefunds.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTaxRefunds.Location = new System.Drawing.Point(711, 479);
            this.txtTaxRefunds.Name = "txtTaxRefunds";
            this.txtTaxRefunds.ReadOnly = true;
            this.txtTaxRefunds.Size = new System.Drawing.Size(100, 23);
            this.txtTaxRefunds.TabIndex = 72;
            this.txtTaxRefunds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // frmInventorySales
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1192, 608);
            this.Controls.Add(this.lblTaxRefunds);
            this.Controls.Add(this.txtTaxRefunds);
            this.Controls.Add(this.lblNetSales);
            this.Controls.Add(this.txtNetSales);
            this.Controls.Add(this.lblRefunds);
            this.Controls.Add(this.txtRefunds);
            this.Controls.Add(this.lblTotalTax);
            this.Controls.Add(this.txtTotalTax);
            this.Controls.Add(this.lblTotalSales);
            this.Controls.Add(this.txtTotalSales);
            this.Controls.Add(this.lblGrandTotal);
            this.Controls.Add(this.lblTotalGiftCertificate);
            this.Controls.Add(this.txtTotalGiftCertificates);
            this.Controls.Add(this.lblDiscountsTotal);
            this.Controls.Add(this.txtTotalDiscounts);
            this.Controls.Add(this.lblCouponTotal);
            this.Controls.Add(this.txtTotalCoupons);
            this.Controls.Add(this.lblOnaccountTotal);
            this.Controls.Add(this.txtOnAccountTotal);
            this.Controls.Add(this.lblEcheckTotal);
            this.Controls.Add(this.txtTotalEcheck);
            this.Controls.Add(this.lblCreditCards);
            this.Controls.Add(this.txtTotalCreditCards);
            this.Controls.Add(this.lblTotalChecks);
            this.Controls.Add(this.txtTotalChecks);
            this.Controls.Add(this.lblTotalCash);
            this.Controls.Add(this.txtTotalCash);
            this.Controls.Add(this.btnViewReport);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.lblYearToDate);
            this.Controls.Add(this.txtGrandTotal);
            this.Controls.Add(this.lstYear);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmInventorySales";
            this.Text = "Inventory Sales";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Private Methods
        /// <summary>
        /// Reads the filters from three or four modal dialogs, builds and runs the ledger query,
        /// fills lstYear row by row and then writes every total box.
        /// </summary>
        private void PopulateControls()
        {
            frmChooseMemberAndDate chooseMemberAndDate = new frmChooseMemberAndDate();
            chooseMemberAndDate.ShowDialog();
            
            
             frmChooseDepartment frmDept = new ObdaVel.frmChooseDepartment();
            frmDept.ShowDialog();

            int amount = 0;
            string transactionID = "0";
            string description = "";
            string payAmount = "0";
            StringBuilder loadRecentTransactions = new StringBuilder();
            StringBuilder builder = new StringBuilder();

              // Keeps ledger rows with TableToLinkTo = 5 and a SalesTypeID other than 17, joined
              // to their member and inventory item, with DateSold inclusive between the two chosen
              // dates.
              loadRecentTransactions.Append("SELECT Members.FirstName, Members.LastName, GeneralLedger.TotalAmount, GeneralLedger.TransactionID, GeneralLedger.SalesTypeID, GeneralLedger.DateSold, InventoryItems.Description, ");
            loadRecentTransactions.Append("InventoryItems.DepartmentID FROM ((GeneralLedger INNER JOIN Members ON GeneralLedger.MemberID = Members.MemberID) INNER JOIN InventoryItems ON GeneralLedger.LinkedTableID = InventoryItems.ItemID) " );
            loadRecentTransactions.Append(" WHERE TableToLinkTo = 5 AND SalesTypeID <> 17 ");
            loadRecentTransactions.Append(" AND GeneralLedger.DateSold >= ");
            loadRecentTransactions.Append(CSUtilities.GetDate(chooseMemberAndDate.SelectedStartDate));
            loadRecentTransactions.Append(" AND GeneralLedger.DateSold <= ");
            loadRecentTransactions.Append(CSUtilities.GetDate(chooseMemberAndDate.SelectedEndDate));
            
            // A member ID of "0" adds no member filter. Any other ID is parsed as long and
            // appended as a number, so text that does not parse filters on member 0.
            if (chooseMemberAndDate.SelectedMemberID != "0")
            {
                long memberID;
                long.TryParse(chooseMemberAndDate.SelectedMemberID, out memberID);
                loadRecentTransactions.Append(" AND GeneralLedger.MemberID = ");
                loadRecentTransactions.Append(memberID);
            }

            int clubID = 0;

            // The club dialog appears only on multi-club setups; a club ID of 0 leaves the club
            // filter off.
            if (CSGlobals.IsMultiClub)
            {
                frmSelectClub frmClubReport = new frmSelectClub();
                frmClubReport.ShowDialog();
                clubID = frmClubReport.ClubID;
            }

            if (clubID != 0)
            {
                loadRecentTransactions.Append(" AND GeneralLedger.ClubID = ");
                loadRecentTransactions.Append(clubID);
            }

            // Ordering by transaction ID keeps each transaction's rows together, which the
            // prevTransactionID check in the loop relies on. With all departments, sorting by
            // department first groups the rows so a change of DepartmentID marks the end of a
            // group.
            if (frmDept.SelectedDepartment != 0)
            {
                loadRecentTransactions.Append(" AND InventoryItems.DepartmentID = ");
                loadRecentTransactions.Append(frmDept.SelectedDepartment);
                loadRecentTransactions.Append(" ORDER BY GeneralLedger.TransactionID, GeneralLedger.SalesTypeID");
            }
            else
            {
                loadRecentTransactions.Append(" ORDER BY InventoryItems.DepartmentID, GeneralLedger.TransactionID,GeneralLedger.SalesTypeID");
            }
         
            // A null DataSet or an empty table skips everything below, so the list and every total
            // box stay empty.
            DataSet dsLoadRecentTransactions = CSDatabase.GetDataSet("new member sales", loadRecentTransactions.ToString());

            if (dsLoadRecentTransactions != null && dsLoadRecentTransactions.Tables[0].Rows.Count > 0)
            {
                String[] subItems = new String[5];
                String memberName = "UNKNOWN";
                // Reset before the loop because GetPayments adds into these fields rather than
                // assigning them.
                _CashTotal = _CheckTotal = _CouponTotal = _CreditCardTotal = _ECheckTotal = _GiftCertificateTotal = _OnAccountTotal = _SalesDiscountTotal = _UnknownTotal = _TotalTax = 0;
                int accumulatedSales = 0;
                int accumulatedRefunds = 0;
                int accumulateTaxRefunds = 0;
                int salesTotal = 0;
                int departmentID = 0;
                string prevTransactionID;
                // Holds transaction IDs whose payments were already added. If an ID shows up again
                // later, for example under another department, GetPayments is not called twice for
                // it.
                HashSet<string> countedTransactions = new HashSet<string>();

                // Seeding from the first row means no department total is written before the first
                // group and no payment lookup happens on the first row.
                departmentID = (int)dsLoadRecentTransactions.Tables[0].Rows[0]["DepartmentID"];
                prevTransactionID = dsLoadRecentTransactions.Tables[0].Rows[0]["TransactionID"].ToString();
               
                for (int index = 0; index < dsLoadRecentTransactions.Tables[0].Rows.Count; index++)
                {
                     memberName = dsLoadRecentTransactions.Tables[0].Rows[index]["LastName"].ToString() + ", " + dsLoadRecentTransactions.Tables[0].Rows[index]["FirstName"].ToString();
                      transactionID = dsLoadRecentTransactions.Tables[0].Rows[index]["TransactionID"].ToString();
                      // Despite its name, payAmount holds the row's SalesTypeID as text; the
                      // switch below uses it to choose a bucket.
                      payAmount = dsLoadRecentTransactions.Tables[0].Rows[index]["SalesTypeID"].ToString();
                      amount = (int)dsLoadRecentTransactions.Tables[0].Rows[index]["TotalAmount"];                      
                     description = dsLoadRecentTransactions.Tables[0].Rows[index]["Description"].ToString();
                    
                    // A new DepartmentID closes the previous group with a blank row, a red total
                    // row and another blank row, then resets salesTotal. Example: department 1
                    // rows of 500 and 300 followed by a department 2 row of 200 write a total of
                    // 800 before the 200 row is listed.
                    if (departmentID != (int)dsLoadRecentTransactions.Tables[0].Rows[index]["DepartmentID"])
                    {
                        InputEmptyRow();
                        subItems[0] = "DEPARTMENT TOTAL";
                        subItems[1] = GetDepartmentName(departmentID);
                        subItems[2] = CSUtilities.FormatNumberToMoney(salesTotal, true, true);
                        subItems[3] = " ";
                        subItems[4] = " ";

                        ListViewItem item = new System.Windows.Forms.ListViewItem(subItems);
                        item.ForeColor = Color.Red;
                        lstYear.Items.Add(item);
                        InputEmptyRow();
                        salesTotal = 0;
                        departmentID = (int)dsLoadRecentTransactions.Tables[0].Rows[index]["DepartmentID"];
                    }

                    // The transaction has changed, so the one just finished gets its payments
                    // added, once only.
                    if (prevTransactionID.CompareTo(transactionID) != 0)
                    {
                       if (countedTransactions.Add(prevTransactionID))
                           GetPayments(prevTransactionID);
                       prevTransactionID = transactionID;
                    }
                 
                    subItems[0] = memberName;
                    subItems[1] = description;
                    subItems[2] = CSUtilities.FormatNumberToMoney(amount, true, true);
                    subItems[3] = CSUtilities.FormatDate(dsLoadRecentTransactions.Tables[0].Rows[index]["DateSold"].ToString());
                    // The payment method is looked up by transaction ID for each row, so every row
                    // of one transaction shows the same method text.
                    subItems[4] = CSUtilities.GetPaymentMethod(transactionID);

                    ListViewItem item2 = new System.Windows.Forms.ListViewItem(subItems);
                    lstYear.Items.Add(item2);

                    // Refund types are forced negative so they subtract wherever they are summed.
                    // Tax goes to _TotalTax, and every other type counts as a sale. Example: a
                    // type "8" row stored as 250 becomes -250, adding -250 to accumulatedRefunds
                    // and to salesTotal.
                    switch ( payAmount)
                    {
                        case "18": // TAX REFUND
                            if (amount > 0) amount *= -1;
                            accumulateTaxRefunds += amount;
                            break;
                        case "14": // TAX
                            _TotalTax += amount;
                            break;
                        case "8": // REFUND
                            if (amount > 0) amount *= -1;
                            accumulatedRefunds += amount;
                            break;
                        default:
                            accumulatedSales += amount;
                            break;
                    }

                    // The department total mixes sales, tax and the negated refunds of that group,
                    // so it is a net figure.
                    salesTotal += amount;
                    amount = 0;
                }

                // Closes the last group. With a single department chosen, the change check above
                // never fires and this is skipped, so no department total row appears.
                if (frmDept.SelectedDepartment == 0)
                {
                    InputEmptyRow();
                    subItems[0] = "DEPARTMENT TOTAL";
                    subItems[1] = GetDepartmentName(departmentID);
                    subItems[2] = CSUtilities.FormatNumberToMoney(salesTotal, true, true);
                    subItems[3] = " ";
                    subItems[4] = " ";

                    ListViewItem item = new System.Windows.Forms.ListViewItem(subItems);
                    item.ForeColor = Color.Red;
                    lstYear.Items.Add(item);
                }

                // The loop only handles a transaction's payments once the next transaction begins,
                // so the last transaction is handled here.
                if (countedTransactions.Add(transactionID))
                    GetPayments(transactionID); 
                txtOnAccountTotal.Text = CSUtilities.FormatNumberToMoney(_OnAccountTotal, true, true);
                txtTotalCash.Text = CSUtilities.FormatNumberToMoney(_CashTotal, true, true);
                txtTotalChecks.Text = CSUtilities.FormatNumberToMoney(_CheckTotal, true, true);
                txtTotalCoupons.Text = CSUtilities.FormatNumberToMoney(_CouponTotal, true, true);
                txtTotalCreditCards.Text = CSUtilities.FormatNumberToMoney(_CreditCardTotal, true, true);
                txtTotalDiscounts.Text = CSUtilities.FormatNumberToMoney(_SalesDiscountTotal, true, true);
                txtTotalEcheck.Text = CSUtilities.FormatNumberToMoney(_ECheckTotal, true, true);
                txtTotalGiftCertificates.Text = CSUtilities.FormatNumberToMoney(_GiftCertificateTotal, true, true);
                txtTotalSales.Text = CSUtilities.FormatNumberToMoney(accumulatedSales, true, true);
                txtTotalTax.Text = CSUtilities.FormatNumberToMoney(_TotalTax, true, true);
                // Grand total is sales plus tax. Net adds the already negative refunds and tax
                // refunds: sales 10000, tax 700, refunds -2000 and tax refunds -140 give 10700 and
                // 8560.
                txtGrandTotal.Text = CSUtilities.FormatNumberToMoney(accumulatedSales + _TotalTax, true, true);
                txtRefunds.Text = CSUtilities.FormatNumberToMoney(accumulatedRefunds, true, true);
                txtTaxRefunds.Text = CSUtilities.FormatNumberToMoney(accumulateTaxRefunds, true, true);
                txtNetSales.Text = CSUtilities.FormatNumberToMoney(accumulatedSales + accumulatedRefunds + _TotalTax + accumulateTaxRefunds, true, true);
            }

        }

        /// <summary>
        /// Writes every row of lstYear to the chosen CSV file, including the blank rows and the
        /// department total rows.
        /// </summary>
        private void btnExport_Click(object sender, System.EventArgs e)
        {
            // These local constants hide the fields of the same names but hold the same values.
            const int COLUMN_DESCRIPTION = 1;
            const int COLUMN_PAYMENT_AMOUNT = 2;
            const int COLUMN_PAYMENT_DATE = 3;
            const int COLUMN_PAYMENT_METHOD = 4;
            
            // Nothing is written if the dialog is cancelled or gives back a name of three
            // characters or fewer.
            if (GetFileName() == true)
            {
                this.Cursor = Cursors.WaitCursor;

                int index = 0;
                string memberName = "";
                string description = "";
                string payAmount ="";
                int amount = 0;
                string lineToWrite = "";

                lineToWrite = "MembersName,Description,Payment,DatePaid ,PaymentMethod";
             
                try
                {
                    using (StreamWriter writer = new StreamWriter(_FileName))
                    {
                        writer.WriteLine(lineToWrite);
                        for (index = 0; index < lstYear.Items.Count; index++)
                        {
                            // Commas in the name and description are replaced by spaces so they
                            // cannot split a CSV field; the date and method columns are written as
                            // shown.
                            memberName = lstYear.Items[index].Text.Replace(',', ' ');
                            description = lstYear.Items[index].SubItems[COLUMN_DESCRIPTION].Text;
                            description = description.Replace(',', ' ');
                            payAmount = lstYear.Items[index].SubItems[COLUMN_PAYMENT_AMOUNT].Text;
                            // The displayed money text is parsed back to an integer and
                            // reformatted with FormatCurrency, so the file gets FormatCurrency's
                            // format rather than the list's. Blank rows go through the same path.
                            amount = CSUtilities.RemoveFormatting(payAmount);

                          
                            payAmount = CSUtilities.FormatCurrency(amount.ToString());
                            lineToWrite = memberName;
                            lineToWrite = lineToWrite + "," + description + "," + payAmount + "," + lstYear.Items[index].SubItems[COLUMN_PAYMENT_DATE].Text + "," + lstYear.Items[index].SubItems[COLUMN_PAYMENT_METHOD].Text;
                            
                            writer.WriteLine(lineToWrite);
                        }

                        writer.Flush();
                        writer.Close();
                    }

                }
                catch (Exception ex)
                {
                    // On any write error the cursor is restored, the message is shown and
                    // ExportComplete is skipped. _FileName still holds the chosen path, so View
                    // Report may open a partial file.
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(ex.Message);
                    return;
                }

                this.Cursor = Cursors.Default;
                CSUtilities.ExportComplete(_FileName);
            }
         }

         /// <summary>
         /// Shows the save dialog and stores the chosen path in _FileName. Returns true only on OK
         /// with a name longer than 3 characters.
         /// </summary>
         private bool GetFileName()
         {
            saveFileDialog.DefaultExt = ".cvs";
            saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv";
            saveFileDialog.InitialDirectory = "C:\\ElreRia\\reports";

            // On Cancel, _FileName keeps whatever path an earlier export stored.
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            _FileName = saveFileDialog.FileName;

            if (_FileName.Length > 3)
            {
                return true;
            }

            return false;
         }

         /// <summary>
         /// Opens the file from the last export with the desktop's default handler, and reports any
         /// error in a message box.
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
                 CSUtilities.OpenWithDesktop(_FileName);
             }
             catch (Exception ex)
             {
                 MessageBox.Show(ex.Message);
             }
         }

         /// <summary>
         /// Appends a row of five empty strings to lstYear, used to space out the department total
         /// rows.
         /// </summary>
         private void InputEmptyRow()
         {
             String[] subItems = new String[COLUMN_MAX];

             subItems[COLUMN_MEMBERS_NAME] = "";
             subItems[COLUMN_DESCRIPTION] = "";
             subItems[COLUMN_PAYMENT_AMOUNT] = "";
             subItems[COLUMN_PAYMENT_DATE] = "";
             subItems[COLUMN_PAYMENT_METHOD] = "";

             ListViewItem item2 = new System.Windows.Forms.ListViewItem(subItems);
             lstYear.Items.Add(item2);

         }

         /// <summary>
         /// Runs one query per call and returns the Description of the matching department, or
         /// "UNKNOWN" when the result is null or has no rows.
         /// </summary>
         private string GetDepartmentName(int departmentID)
         {
             StringBuilder builder = new StringBuilder();
             builder.Append("Select * from Departments Where DepartmentID = ");
             builder.Append(departmentID);

             DataSet departmentName = CSDatabase.GetDataSet("department name", builder.ToString());

             if (departmentName != null && departmentName.Tables[0].Rows.Count > 0)
             {
                 return departmentName.Tables[0].Rows[0]["Description"].ToString();
             }

             return "UNKNOWN";
         }

         /// <summary>
         /// Queries every payment row of one transaction and adds each PaymentAmount to the field
         /// chosen by its PaymentMethodID. The ID text is appended directly into the query.
         /// PopulateControls makes sure this runs at most once per transaction ID.
         /// </summary>
         private void GetPayments(string transactionID)
         {
             StringBuilder builder = new StringBuilder();

             builder.Append("Select * From TransactionPayments WHERE TransactionID = ");
             builder.Append(transactionID);

             DataSet paymentData = CSDatabase.GetDataSet("transaction payments", builder.ToString());
             int amount = 0;
             int id = 0;

             if (paymentData != null && paymentData.Tables[0].Rows.Count > 0)
             {
                 id = 0;
                 amount = 0;
                 for (int index = 0; index < paymentData.Tables[0].Rows.Count; index++)
                 {
                     amount = (int)paymentData.Tables[0].Rows[index]["PaymentAmount"];
                     id = (int)paymentData.Tables[0].Rows[index]["PaymentMethodID"];

                     switch (id)
                     {
                         case 1: // CASH
                             _CashTotal += amount;
                             break;
                         case 2: // CHECK
                             _CheckTotal += amount;
                             break;
                         case 10: // E CHECK
                             _ECheckTotal += amount;
                             break;
                         case 3: // CREDIT CARD
                             _CreditCardTotal += amount;
                             break;
                             case 5: // GIFT CERTIFICATE
                             _GiftCertificateTotal += amount;
                             break;
                         case 6: // COUPON
                             _CouponTotal += amount;
                             break;
                         case 11: // SALES DISCOUNT
                             _SalesDiscountTotal += amount;
                             break;
                         // Method ID 4 goes to _OnAccountTotal.
                         case 4:
                             _OnAccountTotal += amount;
                             break;
                        
                         // IDs that match no case are added to _UnknownTotal.
                         default:
                             _UnknownTotal += amount;
                             break;
                     }

                 }
             }
         }

         #endregion
    }
}

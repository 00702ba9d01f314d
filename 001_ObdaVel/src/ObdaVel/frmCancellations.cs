/*
 * Shows the membership cancellations in a date range chosen when the form is built, and sums by
 * due month the receivable amounts tied to those cancelled memberships. The constructor runs
 * PopulateControls. It opens a member-and-date dialog, and on multi-club setups a club dialog,
 * then builds one query from those choices. It fills the list view and refund total, and calls
 * GetAccountsReceivable for each row to add into the month fields and running total. _StartDate
 * and the reset sums must be in place before those calls, because the receivable query and the
 * sums depend on them. Export writes the loaded DataSet to a CSV file, whose path the view button
 * later opens.
 */
using frmSelectClub = ElreRia.ChooseClub;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.IO;
using System.Diagnostics;

namespace ObdaVel
{
	/// <summary>
	/// Summary description for frmCancellations.
	/// </summary>
	public class frmCancellations : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblCancelledMembershipsToday;
		private System.Windows.Forms.TextBox txtCancelledTodayAmount;
		private System.Windows.Forms.ListView lstCancelledToday;
		private System.Windows.Forms.ColumnHeader colMembersName;
		private System.Windows.Forms.ColumnHeader colCancelDate;
		private System.Windows.Forms.ColumnHeader colPlanName;
		private System.Windows.Forms.ColumnHeader colReason;
		/// <summary>
		/// Result of the cancellation query, kept after loading so ExportData writes the same rows
		/// without querying again.
		/// </summary>
		private DataSet _CancelledMembershipsDS;
		/// <summary>
		/// Path picked in the save dialog; btnViewReport_Click treats null or a length under 3 as
		/// not yet exported.
		/// </summary>
		private string _FileName;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.Button btnViewReport;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ColumnHeader colRefund;
		private System.Windows.Forms.Label lblTotalRefunds;
		private System.Windows.Forms.TextBox txtTotalRefunds;
		private System.Windows.Forms.Label lblJanuary;
		private System.Windows.Forms.TextBox txtJanuary;
		private System.Windows.Forms.Label lblLostRevenue;
		private System.Windows.Forms.TextBox txtFebruary;
		private System.Windows.Forms.Label lblFebruary;
		private System.Windows.Forms.TextBox txtMarch;
		private System.Windows.Forms.Label lblMarch;
		private System.Windows.Forms.TextBox txtApril;
		private System.Windows.Forms.Label lblApril;
		private System.Windows.Forms.TextBox txtMay;
		private System.Windows.Forms.Label lblMay;
		private System.Windows.Forms.TextBox txtJune;
		private System.Windows.Forms.Label lblJune;
		private System.Windows.Forms.TextBox txtJuly;
		private System.Windows.Forms.Label lblJuly;
		private System.Windows.Forms.TextBox txtAugust;
		private System.Windows.Forms.Label lblAugust;
		private System.Windows.Forms.TextBox txtSeptember;
		private System.Windows.Forms.Label lblSeptember;
		private System.Windows.Forms.TextBox txtOctober;
		private System.Windows.Forms.Label lblOctober;
		private System.Windows.Forms.TextBox txtNovember;
		private System.Windows.Forms.Label lblNovember;
		private System.Windows.Forms.TextBox txtDecember;
		private System.Windows.Forms.Label lblDecember;

		/// <summary>
		/// Start of the range as the integer CSUtilities.GetDate returns; the arithmetic in this
		/// class reads it as YYYYMMDD, and it is also the lower bound for receivable due dates.
		/// </summary>
		private int _StartDate;
		/// <summary>
		/// Per-month sums of receivable Amount values, filled by GetAccountsReceivable from the
		/// month of each DueDate regardless of year; _TotalRevenues takes every amount, and
		/// _UnknownRevenues takes those whose month is outside 1 to 12.
		/// </summary>
		private int _JanuaryRevenues;
		private int _FebruaryRevenues;
		private int _MarchRevenues;
		private int _AprilRevenues;
		private int _Mayrevenues;
		private int _JuneRevenues;
		private int _JulyRevenues;
		private int _AugustRevenues;
		private int _SeptemberRevenues;
		private int _OctoberRevenues;
		private int _NovemberRevenues;
		private int _DecemberRevenues;
		private int _TotalRevenues;
		private int _UnknownRevenues;
		private System.Windows.Forms.TextBox txtTotalLostRevenues;
		private System.Windows.Forms.Label lblTotalLostRevenues;
		/// <summary>
		/// Comparer attached to the list view in the constructor; its column and order are changed
		/// on each header click.
		/// </summary>
		ListViewColumnSorter lvwColumnSorter;

		public frmCancellations()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// PopulateControls shows its dialogs and runs the queries here, so the form is already
			// filled when it is first shown.
			PopulateControls() ;
			lvwColumnSorter = new ListViewColumnSorter();
			this.lstCancelledToday.ListViewItemSorter = lvwColumnSorter;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCancellations));
			this.lblCancelledMembershipsToday = new System.Windows.Forms.Label();
			this.txtCancelledTodayAmount = new System.Windows.Forms.TextBox();
			this.lstCancelledToday = new System.Windows.Forms.ListView();
			this.colPlanName = new System.Windows.Forms.ColumnHeader();
			this.colMembersName = new System.Windows.Forms.ColumnHeader();
			this.colCancelDate = new System.Windows.Forms.ColumnHeader();
			this.colReason = new System.Windows.Forms.ColumnHeader();
			this.colRefund = new System.Windows.Forms.ColumnHeader();
			this.btnExport = new System.Windows.Forms.Button();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.btnViewReport = new System.Windows.Forms.Button();
			this.lblTotalRefunds = new System.Windows.Forms.Label();
			this.txtTotalRefunds = new System.Windows.Forms.TextBox();
			this.lblJanuary = new System.Windows.Forms.Label();
			this.txtJanuary = new System.Windows.Forms.TextBox();
			this.lblLostRevenue = new System.Windows.Forms.Label();
			this.txtFebruary = new System.Windows.Forms.TextBox();
			this.lblFebruary = new System.Windows.Forms.Label();
			this.txtMarch = new System.Windows.Forms.TextBox();
			this.lblMarch = new System.Windows.Forms.Label();
			this.txtApril = new System.Windows.Forms.TextBox();
			this.lblApril = new System.Windows.Forms.Label();
			this.txtMay = new System.Windows.Forms.TextBox();
			this.lblMay = new System.Windows.Forms.Label();
			this.txtJune = new System.Windows.Forms.TextBox();
			this.lblJune = new System.Windows.Forms.Label();
			this.txtJuly = new System.Windows.Forms.TextBox();
			this.lblJuly = new System.Windows.Forms.Label();
			this.txtAugust = new System.Windows.Forms.TextBox();
			this.lblAugust = new System.Windows.Forms.Label();
			this.txtSeptember = new System.Windows.Forms.TextBox();
			this.lblSeptember = new System.Windows.Forms.Label();
			this.txtOctober = new System.Windows.Forms.TextBox();
			this.lblOctober = new System.Windows.Forms.Label();
			this.txtNovember = new System.Windows.Forms.TextBox();
			this.lblNovember = new System.Windows.Forms.Label();
			this.txtDecember = new System.Windows.Forms.TextBox();
			this.lblDecember = new System.Windows.Forms.Label();
			this.txtTotalLostRevenues = new System.Windows.Forms.TextBox();
			this.lblTotalLostRevenues = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblCancelledMembershipsToday
			// 
			this.lblCancelledMembershipsToday.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCancelledMembershipsToday.Location = new System.Drawing.Point(347, 21);
			this.lblCancelledMembershipsToday.Name = "lblCancelledMembershipsToday";
			this.lblCancelledMembershipsToday.Size = new System.Drawing.Size(287, 21);
			this.lblCancelledMembershipsToday.TabIndex = 0;
			this.lblCancelledMembershipsToday.Text = "Cancelled Memberships";
			this.lblCancelledMembershipsToday.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// txtCancelledTodayAmount
			// 
			this.txtCancelledTodayAmount.BackColor = System.Drawing.Color.White;
			this.txtCancelledTodayAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtCancelledTodayAmount.Location = new System.Drawing.Point(437, 55);
			this.txtCancelledTodayAmount.Name = "txtCancelledTodayAmount";
			this.txtCancelledTodayAmount.ReadOnly = true;
			this.txtCancelledTodayAmount.Size = new System.Drawing.Size(116, 26);
			this.txtCancelledTodayAmount.TabIndex = 3;
			// 
			// lstCancelledToday
			// 
			this.lstCancelledToday.BackColor = System.Drawing.Color.White;
			this.lstCancelledToday.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                                 this.colPlanName,
                                                                                                 this.colMembersName,
                                                                                                 this.colCancelDate,
                                                                                                 this.colReason,
                                                                                                 this.colRefund});
			this.lstCancelledToday.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstCancelledToday.FullRowSelect = true;
			this.lstCancelledToday.GridLines = true;
			this.lstCancelledToday.Location = new System.Drawing.Point(30, 90);
			this.lstCancelledToday.Name = "lstCancelledToday";
			this.lstCancelledToday.Size = new System.Drawing.Size(1126, 557);
			this.lstCancelledToday.TabIndex = 6;
			this.lstCancelledToday.UseCompatibleStateImageBehavior = false;
			this.lstCancelledToday.View = System.Windows.Forms.View.Details;
			this.lstCancelledToday.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstCancelledToday_ColumnClick);
			// 
			// colPlanName
			// 
			this.colPlanName.Text = "Membership Plan";
			this.colPlanName.Width = 260;
			// 
			// colMembersName
			// 
			this.colMembersName.Text = "Members Name";
			this.colMembersName.Width = 260;
			// 
			// colCancelDate
			// 
			this.colCancelDate.Text = "Cancel Date";
			this.colCancelDate.Width = 120;
			// 
			// colReason
			// 
			this.colReason.Text = "Reason";
			this.colReason.Width = 320;
			// 
			// colRefund
			// 
			this.colRefund.Text = "Refund Amount";
			this.colRefund.Width = 160;
			// 
			// btnExport
			// 
			this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnExport.Location = new System.Drawing.Point(63, 663);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(107, 65);
			this.btnExport.TabIndex = 9;
			this.btnExport.Text = "Export Data";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnViewReport
			// 
			this.btnViewReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnViewReport.Location = new System.Drawing.Point(242, 663);
			this.btnViewReport.Name = "btnViewReport";
			this.btnViewReport.Size = new System.Drawing.Size(106, 65);
			this.btnViewReport.TabIndex = 10;
			this.btnViewReport.Text = "View Report";
			this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
			// 
			// lblTotalRefunds
			// 
			this.lblTotalRefunds.AutoSize = true;
			this.lblTotalRefunds.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTotalRefunds.Location = new System.Drawing.Point(396, 663);
			this.lblTotalRefunds.Name = "lblTotalRefunds";
			this.lblTotalRefunds.Size = new System.Drawing.Size(105, 16);
			this.lblTotalRefunds.TabIndex = 11;
			this.lblTotalRefunds.Text = "Total Refunds";
			// 
			// txtTotalRefunds
			// 
			this.txtTotalRefunds.BackColor = System.Drawing.Color.White;
			this.txtTotalRefunds.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtTotalRefunds.Location = new System.Drawing.Point(387, 689);
			this.txtTotalRefunds.Name = "txtTotalRefunds";
			this.txtTotalRefunds.ReadOnly = true;
			this.txtTotalRefunds.Size = new System.Drawing.Size(114, 22);
			this.txtTotalRefunds.TabIndex = 12;
			// 
			// lblJanuary
			// 
			this.lblJanuary.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblJanuary.Location = new System.Drawing.Point(1190, 68);
			this.lblJanuary.Name = "lblJanuary";
			this.lblJanuary.Size = new System.Drawing.Size(100, 23);
			this.lblJanuary.TabIndex = 13;
			this.lblJanuary.Text = "January";
			this.lblJanuary.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtJanuary
			// 
			this.txtJanuary.BackColor = System.Drawing.Color.White;
			this.txtJanuary.Location = new System.Drawing.Point(1190, 92);
			this.txtJanuary.Name = "txtJanuary";
			this.txtJanuary.ReadOnly = true;
			this.txtJanuary.Size = new System.Drawing.Size(104, 20);
			this.txtJanuary.TabIndex = 14;
			// 
			// lblLostRevenue
			// 
			this.lblLostRevenue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLostRevenue.Location = new System.Drawing.Point(972, 21);
			this.lblLostRevenue.Name = "lblLostRevenue";
			this.lblLostRevenue.Size = new System.Drawing.Size(151, 33);
			this.lblLostRevenue.TabIndex = 15;
			this.lblLostRevenue.Text = "LOST REVENUE";
			this.lblLostRevenue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtFebruary
			// 
			this.txtFebruary.BackColor = System.Drawing.Color.White;
			this.txtFebruary.Location = new System.Drawing.Point(1190, 143);
			this.txtFebruary.Name = "txtFebruary";
			this.txtFebruary.ReadOnly = true;
			this.txtFebruary.Size = new System.Drawing.Size(104, 20);
			this.txtFebruary.TabIndex = 17;
			// 
			// lblFebruary
			// 
			this.lblFebruary.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFebruary.Location = new System.Drawing.Point(1190, 119);
			this.lblFebruary.Name = "lblFebruary";
			this.lblFebruary.Size = new System.Drawing.Size(100, 23);
			this.lblFebruary.TabIndex = 16;
			this.lblFebruary.Text = "February";
			this.lblFebruary.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtMarch
			// 
			this.txtMarch.BackColor = System.Drawing.Color.White;
			this.txtMarch.Location = new System.Drawing.Point(1190, 196);
			this.txtMarch.Name = "txtMarch";
			this.txtMarch.ReadOnly = true;
			this.txtMarch.Size = new System.Drawing.Size(104, 20);
			this.txtMarch.TabIndex = 19;
			// 
			// lblMarch
			// 
			this.lblMarch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMarch.Location = new System.Drawing.Point(1190, 172);
			this.lblMarch.Name = "lblMarch";
			this.lblMarch.Size = new System.Drawing.Size(100, 23);
			this.lblMarch.TabIndex = 18;
			this.lblMarch.Text = "March";
			this.lblMarch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtApril
			// 
			this.txtApril.BackColor = System.Drawing.Color.White;
			this.txtApril.Location = new System.Drawing.Point(1190, 250);
			this.txtApril.Name = "txtApril";
			this.txtApril.ReadOnly = true;
			this.txtApril.Size = new System.Drawing.Size(104, 20);
			this.txtApril.TabIndex = 21;
			// 
			// lblApril
			// 
			this.lblApril.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblApril.Location = new System.Drawing.Point(1190, 226);
			this.lblApril.Name = "lblApril";
			this.lblApril.Size = new System.Drawing.Size(100, 23);
			this.lblApril.TabIndex = 20;
			this.lblApril.Text = "April";
			this.lblApril.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtMay
			// 
			this.txtMay.BackColor = System.Drawing.Color.White;
			this.txtMay.Location = new System.Drawing.Point(1190, 306);
			this.txtMay.Name = "txtMay";
			this.txtMay.ReadOnly = true;
			this.txtMay.Size = new System.Drawing.Size(104, 20);
			this.txtMay.TabIndex = 23;
			// 
			// lblMay
			// 
			this.lblMay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMay.Location = new System.Drawing.Point(1190, 282);
			this.lblMay.Name = "lblMay";
			this.lblMay.Size = new System.Drawing.Size(100, 23);
			this.lblMay.TabIndex = 22;
			this.lblMay.Text = "May";
			this.lblMay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtJune
			// 
			this.txtJune.BackColor = System.Drawing.Color.White;
			this.txtJune.Location = new System.Drawing.Point(1190, 362);
			this.txtJune.Name = "txtJune";
			this.txtJune.ReadOnly = true;
			this.txtJune.Size = new System.Drawing.Size(103, 20);
			this.txtJune.TabIndex = 25;
			// 
			// lblJune
			// 
			this.lblJune.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblJune.Location = new System.Drawing.Point(1190, 338);
			this.lblJune.Name = "lblJune";
			this.lblJune.Size = new System.Drawing.Size(100, 23);
			this.lblJune.TabIndex = 24;
			this.lblJune.Text = "June";
			this.lblJune.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtJuly
			// 
			this.txtJuly.BackColor = System.Drawing.Color.White;
			this.txtJuly.Location = new System.Drawing.Point(1190, 418);
			this.txtJuly.Name = "txtJuly";
			this.txtJuly.ReadOnly = true;
			this.txtJuly.Size = new System.Drawing.Size(103, 20);
			this.txtJuly.TabIndex = 27;
			// 
			// lblJuly
			// 
			this.lblJuly.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblJuly.Location = new System.Drawing.Point(1190, 394);
			this.lblJuly.Name = "lblJuly";
			this.lblJuly.Size = new System.Drawing.Size(100, 23);
			this.lblJuly.TabIndex = 26;
			this.lblJuly.Text = "July";
			this.lblJuly.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtAugust
			// 
			this.txtAugust.BackColor = System.Drawing.Color.White;
			this.txtAugust.Location = new System.Drawing.Point(1190, 474);
			this.txtAugust.Name = "txtAugust";
			this.txtAugust.ReadOnly = true;
			this.txtAugust.Size = new System.Drawing.Size(104, 20);
			this.txtAugust.TabIndex = 29;
			// 
			// lblAugust
			// 
			this.lblAugust.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAugust.Location = new System.Drawing.Point(1190, 450);
			this.lblAugust.Name = "lblAugust";
			this.lblAugust.Size = new System.Drawing.Size(100, 23);
			this.lblAugust.TabIndex = 28;
			this.lblAugust.Text = "August";
			this.lblAugust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtSeptember
			// 
			this.txtSeptember.BackColor = System.Drawing.Color.White;
			this.txtSeptember.Location = new System.Drawing.Point(1190, 528);
			this.txtSeptember.Name = "txtSeptember";
			this.txtSeptember.ReadOnly = true;
			this.txtSeptember.Size = new System.Drawing.Size(104, 20);
			this.txtSeptember.TabIndex = 31;
			// 
			// lblSeptember
			// 
			this.lblSeptember.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSeptember.Location = new System.Drawing.Point(1190, 504);
			this.lblSeptember.Name = "lblSeptember";
			this.lblSeptember.Size = new System.Drawing.Size(100, 23);
			this.lblSeptember.TabIndex = 30;
			this.lblSeptember.Text = "Semptember";
			this.lblSeptember.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtOctober
			// 
			this.txtOctober.BackColor = System.Drawing.Color.White;
			this.txtOctober.Location = new System.Drawing.Point(1190, 581);
			this.txtOctober.Name = "txtOctober";
			this.txtOctober.ReadOnly = true;
			this.txtOctober.Size = new System.Drawing.Size(104, 20);
			this.txtOctober.TabIndex = 33;
			// 
			// lblOctober
			// 
			this.lblOctober.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOctober.Location = new System.Drawing.Point(1190, 557);
			this.lblOctober.Name = "lblOctober";
			this.lblOctober.Size = new System.Drawing.Size(100, 23);
			this.lblOctober.TabIndex = 32;
			this.lblOctober.Text = "October";
			this.lblOctober.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtNovember
			// 
			this.txtNovember.BackColor = System.Drawing.Color.White;
			this.txtNovember.Location = new System.Drawing.Point(1190, 631);
			this.txtNovember.Name = "txtNovember";
			this.txtNovember.ReadOnly = true;
			this.txtNovember.Size = new System.Drawing.Size(104, 20);
			this.txtNovember.TabIndex = 35;
			// 
			// lblNovember
			// 
			this.lblNovember.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNovember.Location = new System.Drawing.Point(1190, 607);
			this.lblNovember.Name = "lblNovember";
			this.lblNovember.Size = new System.Drawing.Size(100, 23);
			this.lblNovember.TabIndex = 34;
			this.lblNovember.Text = "November";
			this.lblNovember.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtDecember
			// 
			this.txtDecember.BackColor = System.Drawing.Color.White;
			this.txtDecember.Location = new System.Drawing.Point(1190, 683);
			this.txtDecember.Name = "txtDecember";
			this.txtDecember.ReadOnly = true;
			this.txtDecember.Size = new System.Drawing.Size(104, 20);
			this.txtDecember.TabIndex = 37;
			// 
			// lblDecember
			// 
			this.lblDecember.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDecember.Location = new System.Drawing.Point(1190, 659);
			this.lblDecember.Name = "lblDecember";
			this.lblDecember.Size = new System.Drawing.Size(100, 23);
			this.lblDecember.TabIndex = 36;
			this.lblDecember.Text = "December";
			this.lblDecember.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtTotalLostRevenues
			// 
			this.txtTotalLostRevenues.BackColor = System.Drawing.Color.White;
			this.txtTotalLostRevenues.Location = new System.Drawing.Point(587, 704);
			this.txtTotalLostRevenues.Name = "txtTotalLostRevenues";
			this.txtTotalLostRevenues.ReadOnly = true;
			this.txtTotalLostRevenues.Size = new System.Drawing.Size(164, 20);
			this.txtTotalLostRevenues.TabIndex = 39;
			// 
			// lblTotalLostRevenues
			// 
			this.lblTotalLostRevenues.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTotalLostRevenues.Location = new System.Drawing.Point(584, 656);
			this.lblTotalLostRevenues.Name = "lblTotalLostRevenues";
			this.lblTotalLostRevenues.Size = new System.Drawing.Size(176, 45);
			this.lblTotalLostRevenues.TabIndex = 38;
			this.lblTotalLostRevenues.Text = "Total Lost Revenues One Year From Date";
			this.lblTotalLostRevenues.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmCancellations
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1369, 853);
			this.Controls.Add(this.txtTotalLostRevenues);
			this.Controls.Add(this.lblTotalLostRevenues);
			this.Controls.Add(this.txtDecember);
			this.Controls.Add(this.lblDecember);
			this.Controls.Add(this.txtNovember);
			this.Controls.Add(this.lblNovember);
			this.Controls.Add(this.txtOctober);
			this.Controls.Add(this.lblOctober);
			this.Controls.Add(this.txtSeptember);
			this.Controls.Add(this.lblSeptember);
			this.Controls.Add(this.txtAugust);
			this.Controls.Add(this.lblAugust);
			this.Controls.Add(this.txtJuly);
			this.Controls.Add(this.lblJuly);
			this.Controls.Add(this.txtJune);
			this.Controls.Add(this.lblJune);
			this.Controls.Add(this.txtMay);
			this.Controls.Add(this.lblMay);
			this.Controls.Add(this.txtApril);
			this.Controls.Add(this.lblApril);
			this.Controls.Add(this.txtMarch);
			this.Controls.Add(this.lblMarch);
			this.Controls.Add(this.txtFebruary);
			this.Controls.Add(this.lblFebruary);
			this.Controls.Add(this.lblLostRevenue);
			this.Controls.Add(this.txtJanuary);
			this.Controls.Add(this.lblJanuary);
			this.Controls.Add(this.txtTotalRefunds);
			this.Controls.Add(this.lblTotalRefunds);
			this.Controls.Add(this.btnViewReport);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.lstCancelledToday);
			this.Controls.Add(this.txtCancelledTodayAmount);
			this.Controls.Add(this.lblCancelledMembershipsToday);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmCancellations";
			this.Text = "Membership Cancellations";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		private void PopulateControls()
		{

			// All sums are reset first because GetAccountsReceivable only adds to them.
			_StartDate = 0 ;
			_JanuaryRevenues = _FebruaryRevenues = _MarchRevenues = _AprilRevenues = 
				_Mayrevenues = _JuneRevenues = _JulyRevenues = _AugustRevenues = 
				_SeptemberRevenues = _OctoberRevenues = _NovemberRevenues = _DecemberRevenues =
				_TotalRevenues = _UnknownRevenues = 0 ;
			frmChooseMemberAndDate fmCMAD = new frmChooseMemberAndDate() ;
			// ShowDialog blocks until the dialog closes; the start date, end date and member are
			// then read from it.
			fmCMAD.ShowDialog() ;
			_StartDate = CSUtilities.GetDate(fmCMAD.SelectedStartDate) ;
			StringBuilder sbCancelled = new StringBuilder() ;
			sbCancelled.Append("SELECT CancelledMemberships.*, Members.FirstName, Members.LastName, Members.CardNumber") ;
			sbCancelled.Append(", Memberships.DateCancelled,Memberships.PlanID,Memberships.TransactionID AS TransID") ;
			sbCancelled.Append(",Memberships.MemberID as MemID, MembershipPlan.Name") ;
			sbCancelled.Append(" FROM (Members INNER JOIN (CancelledMemberships INNER JOIN Memberships ON CancelledMemberships.MembershipID = Memberships.MembershipID)") ;
			sbCancelled.Append(" ON Members.MemberID = Memberships.MemberID) INNER JOIN MembershipPlan ON Memberships.PlanID = MembershipPlan.PlanID") ;
			// Both date bounds are inclusive and are written as bare integers, in the form GetDate
			// returns.
			sbCancelled.Append(" WHERE DateCancelled >= ") ;
			sbCancelled.Append(_StartDate) ;
			sbCancelled.Append(" AND DateCancelled <= ") ;
			sbCancelled.Append(CSUtilities.GetDate(fmCMAD.SelectedEndDate)) ;

			// A clubID of 0 means no club filter; it stays 0 when the setup is not multi-club, or
			// when the club dialog returns 0.
			int clubID = 0 ;
			if (CSGlobals.IsMultiClub == true)
			{
				frmSelectClub fmSC = new frmSelectClub() ;
				fmSC.ShowDialog() ;
				clubID = fmSC.ClubID ;
			}
			if( clubID != 0)
			{
				sbCancelled.Append(" AND Members.ClubID = ");
				sbCancelled.Append(clubID) ;
			}
			// A member ID of "0" means all members; any other value is parsed and added as a
			// member filter.
			if (fmCMAD.SelectedMemberID != "0")
			{
				int selectedMemberID ;
				int.TryParse(fmCMAD.SelectedMemberID, out selectedMemberID) ;
				sbCancelled.Append(" AND Members.MemberID = ") ;
				sbCancelled.Append(selectedMemberID) ;
			}
		
			// A null result or an empty first table leads to the no-results message below instead
			// of filling the form.
			_CancelledMembershipsDS = CSDatabase.GetDataSet("cancelled Memberships", sbCancelled.ToString()) ;
		
			if (_CancelledMembershipsDS != null && _CancelledMembershipsDS.Tables[0].Rows.Count > 0)
			{
				// Row values become display strings, while refunds are kept as ints so they can be
				// summed into refundTotal.
				string memberName = "", dateCancelled = "" ;
				string memberShipName = "", cancelledReason = "", refundAmount = "";
				int refInt = 0 ;
				int refundTotal = 0 ;
				// One array is reused for every row; the ListViewItem constructor builds its
				// subitems from the array's current values, so filling it for the next row leaves
				// earlier items unchanged.
				string[] sa = new string[5] ;
				int total = 0 ;
				for (int i=0; i < _CancelledMembershipsDS.Tables[0].Rows.Count; i++)
				{

					// Name is shown as first name, last name, and card number in parentheses; the
					// sa entries follow the column order Plan, Name, Date, Reason, Refund set in
					// InitializeComponent.
					memberName = _CancelledMembershipsDS.Tables[0].Rows[i]["FirstName"].ToString() ;
					memberName = memberName + " " + _CancelledMembershipsDS.Tables[0].Rows[i]["LastName"].ToString() ;
					memberName = memberName + " (" + _CancelledMembershipsDS.Tables[0].Rows[i]["CardNumber"].ToString() + ")" ;
					dateCancelled = CSUtilities.FormatDate(_CancelledMembershipsDS.Tables[0].Rows[i]["DateCancelled"].ToString()) ;
					memberShipName = _CancelledMembershipsDS.Tables[0].Rows[i]["Name"].ToString() ;
					cancelledReason = _CancelledMembershipsDS.Tables[0].Rows[i]["Description"].ToString() ;
					// RefundGiven is unboxed straight to int, so the column value must be a boxed
					// int or the cast throws.
					refInt = (int) _CancelledMembershipsDS.Tables[0].Rows[i]["RefundGiven"] ;
					refundAmount = CSUtilities.FormatNumberToMoney(refInt, false,true) ;
					sa[0] = memberShipName ;
					sa[1] = memberName ;
					sa[2] = dateCancelled ;
					sa[3] = cancelledReason ;
					sa[4] = refundAmount ;
					refundTotal += refInt ;
					ListViewItem fmLVI = new ListViewItem(sa) ;
					lstCancelledToday.Items.Add(fmLVI) ;
					total++ ;
					// The receivable lookup for each row has its own try block, so a failure there
					// drops only that row's lost revenue; the row stays in the list and the loop
					// goes on.
					try
					{
						string strTransactionID = _CancelledMembershipsDS.Tables[0].Rows[i]["TransID"].ToString() ;
						string strPlanID =  _CancelledMembershipsDS.Tables[0].Rows[i]["PlanID"].ToString() ;
						string strMemberID =  _CancelledMembershipsDS.Tables[0].Rows[i]["MemID"].ToString() ;
						GetAccountsReceivable(strTransactionID,strPlanID ,strMemberID ) ;
					}
					catch (Exception)
					{
					
					}
				}
				// Counts, totals and month fields are written only when rows were found; otherwise
				// they keep their designer state.
				txtCancelledTodayAmount.Text = total.ToString() ;
				txtTotalRefunds.Text = CSUtilities.FormatNumberToMoney(refundTotal, true,true) ;

				txtJanuary.Text = CSUtilities.FormatNumberToMoney(_JanuaryRevenues, true,true) ;
				txtFebruary.Text = CSUtilities.FormatNumberToMoney(_FebruaryRevenues, true,true) ;
				txtMarch.Text = CSUtilities.FormatNumberToMoney(_MarchRevenues, true,true) ;
				txtApril.Text = CSUtilities.FormatNumberToMoney(_AprilRevenues, true,true) ;
				txtMay.Text = CSUtilities.FormatNumberToMoney(_Mayrevenues, true,true) ;
				txtJune.Text = CSUtilities.FormatNumberToMoney(_JuneRevenues, true,true) ;
				txtJuly.Text = CSUtilities.FormatNumberToMoney(_JulyRevenues, true,true) ;
				txtAugust.Text = CSUtilities.FormatNumberToMoney(_AugustRevenues, true,true) ;
				txtSeptember.Text = CSUtilities.FormatNumberToMoney(_SeptemberRevenues, true,true) ;
				txtOctober.Text = CSUtilities.FormatNumberToMoney(_OctoberRevenues, true,true) ;
				txtNovember.Text = CSUtilities.FormatNumberToMoney(_NovemberRevenues, true,true) ;
				txtDecember.Text = CSUtilities.FormatNumberToMoney(_DecemberRevenues, true,true) ;
				txtTotalLostRevenues.Text = CSUtilities.FormatNumberToMoney(_TotalRevenues, true,true) ;
			}
			else
			{
				MessageBox.Show("There were no cancelled memberships found") ;
			}

		}
		private void btnExport_Click(object sender, System.EventArgs e)
		{
			// Export runs only after a usable path is chosen in GetFileName.
			if (GetFileName() == true)
			{
				this.Cursor = Cursors.WaitCursor ;
				ExportData() ;
				this.Cursor = Cursors.Default ;
				CSUtilities.ExportComplete(_FileName) ;
			}
		}
		/// <summary>
		/// Returns true only for a path longer than three characters; a cancelled dialog returns
		/// false, so no export happens.
		/// </summary>
		private bool GetFileName()
		{
			// Dialog settings are applied again on every call; InitialDirectory only sets where
			// the dialog opens.
			saveFileDialog.DefaultExt = ".csv" ;
			saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv" ;
			saveFileDialog.InitialDirectory = "C:\\elreria\\reports" ;
			if(saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return false ;
			}
			_FileName = saveFileDialog.FileName ;
			if(_FileName.Length > 3)
			{
				return true ;
			}
			return false ;				

		}
		/// <summary>
		/// Returns true only when the DataSet holds rows; with no rows, only the header line is
		/// written and it returns false. Errors opening or writing the file are shown in a message
		/// box.
		/// </summary>
		private bool ExportData()
		{

			this.Cursor = Cursors.WaitCursor ;
			StringBuilder sb = new StringBuilder() ;

			sb.Append("Membership,Members Name,Date Cancelled,Reason ,Refund") ;

			try
			{
				string memberName, cancelledReason, membershipName ;
				// StreamWriter creates or overwrites the chosen file; the using block closes it
				// even on the early return.
				using (StreamWriter sw = new StreamWriter(_FileName))
				{
					sw.WriteLine(sb.ToString()) ;
					if (_CancelledMembershipsDS != null && _CancelledMembershipsDS.Tables[0].Rows.Count >0)
					{
						for (int i=0; i < _CancelledMembershipsDS.Tables[0].Rows.Count ; i++)
						{
							// The builder that held the header line is cleared and reused for each
							// row.
							sb.Remove(0,sb.Length) ;
							memberName = _CancelledMembershipsDS.Tables[0].Rows[i]["FirstName"].ToString() ;
							memberName = memberName + " " + _CancelledMembershipsDS.Tables[0].Rows[i]["LastName"].ToString() ;
							memberName = memberName + " (" + _CancelledMembershipsDS.Tables[0].Rows[i]["CardNumber"].ToString() + ")" ;
							// Commas in the text fields are replaced by spaces because fields are
							// written unquoted, and a comma would shift the later columns.
							memberName = memberName.Replace(',',' ') ;
							membershipName = _CancelledMembershipsDS.Tables[0].Rows[i]["Name"].ToString() ;
							membershipName = membershipName.Replace(',',' ') ;
							cancelledReason = _CancelledMembershipsDS.Tables[0].Rows[i]["Description"].ToString() ;
							cancelledReason = cancelledReason.Replace(',',' ')	;
							sb.Append(membershipName );
							sb.Append(",");
							sb.Append(memberName) ;
							sb.Append(",");
							sb.Append(CSUtilities.FormatDate(_CancelledMembershipsDS.Tables[0].Rows[i]["DateCancelled"].ToString())) ;
							sb.Append(",");
							sb.Append(cancelledReason);
							sb.Append(",");
							// Refund is written without a dollar sign or thousands commas, so the
							// file holds plain numbers.
							sb.Append(CSUtilities.FormatNumberToMoney((int) _CancelledMembershipsDS.Tables[0].Rows[i]["RefundGiven"], false, false));
							sw.WriteLine(sb.ToString()) ;

						}
						sw.Flush() ;
						sw.Close() ;
						this.Cursor = Cursors.Default ;
						return true ;
					}
				}
			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default ;
				MessageBox.Show(ex.Message) ;
			}
			return false ;
		}


		private void btnViewReport_Click(object sender, System.EventArgs e)
		{
			// _FileName is set only by GetFileName, so this checks that a save path has been
			// chosen.
			if( _FileName == null || _FileName.Length < 3)
			{
				MessageBox.Show("You must export the data prior to viewing") ;
			}
			else
			{
				try
				{
					CSUtilities.OpenWithDesktop(_FileName) ;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message) ;
				}
			}
		}
		private void SetMonthLabels()
		{
			// _StartDate is read as YYYYMMDD: 12340315 % 10000 = 315 and 315 / 100 = 3 give the
			// month, and 12340315 / 10000 = 1234 gives the year.
			int startMonth = (_StartDate % 10000) / 100 ;
			int startYear = _StartDate / 10000 ;
			int revYear = startYear + 1 ;
			lblJanuary.Text = "January " + startYear.ToString() ;
			lblFebruary.Text = "February " + startYear.ToString()  ;
			lblMarch.Text = "March " + startYear.ToString()  ;
			lblApril.Text = "April " + startYear.ToString()  ;
			lblMay.Text = "May " + startYear.ToString()  ;
			lblJune.Text = "June " + startYear.ToString()  ;
			lblJuly.Text = "July " + startYear.ToString()  ;
			lblAugust.Text = "August " + startYear.ToString()  ;
			lblSeptember.Text = "September " + startYear.ToString()  ;
			lblOctober.Text = "October " + startYear.ToString()  ;
			lblNovember.Text = "November " + startYear.ToString()  ;
			lblDecember.Text = "December " + startYear.ToString()  ;
			// Every label first gets the start year; then only the month just before the start
			// month moves to the next year. A start in March labels February with the start year
			// plus one, and a start in January changes nothing.
			switch (startMonth)
			{
				case 1:
					break ;
				case 2:
					lblJanuary.Text = "January " + revYear.ToString() ;
					break ;
				case 3:
					lblFebruary.Text = "February " + revYear.ToString() ;
					break ;
				case 4:
					lblMarch.Text = "March " + revYear.ToString() ;
					break ;
				case 5:
					lblApril.Text = "April " + revYear.ToString() ;
					break ;
				case 6:
					lblMay.Text = "May " + revYear.ToString() ;
					break ;
				case 7:
					lblJune.Text = "June " + revYear.ToString() ;
					break ;
				case 8:
					lblJuly.Text = "July " + revYear.ToString() ;
					break ;
				case 9:
					lblAugust.Text = "August " + revYear.ToString() ;
					break ;
				case 10:
					lblSeptember.Text = "September " + revYear.ToString() ;
					break ;
				case 11:
					lblOctober.Text = "October " + revYear.ToString() ;
					break ;
				case 12:
					lblNovember.Text = "November " + revYear.ToString() ;
					break ;

			}
		}
		/// <summary>
		/// Sums the receivable entries of one cancelled membership into the month fields. The query
		/// matches the plan, transaction and member from the cancellation row, two fixed codes, and
		/// a DueDate strictly after _StartDate.
		/// </summary>
		private void GetAccountsReceivable(string transactionID, string planID, string memberID)
		{
			StringBuilder sb = new StringBuilder("Select * from AccountsReceivable ");
			sb.Append("Where PaymentMethodID = 8 AND TableToLinkTo = 3 AND LinkedTableID = ") ;
			sb.Append(planID) ;
			sb.Append(" AND TransactionID = ") ;
			sb.Append(transactionID) ;
			sb.Append(" AND MemberID = ") ;
			sb.Append(memberID) ;
			sb.Append(" AND DueDate > ") ;
			sb.Append(_StartDate) ;
			DataSet myDataSet = CSDatabase.GetDataSet("accounts receivabel cancelled", sb.ToString()) ;
			if(myDataSet != null && myDataSet.Tables[0].Rows.Count > 0)
			{
				for (int i=0; i < myDataSet.Tables[0].Rows.Count ; i++)
				{
					// get the information
					int amount = 0 ;
					int due = 0 ;
					int month = 0 ;
					try
					{
						// Amount and DueDate are unboxed to int; if a cast throws, the catch skips
						// that entry and it adds to no sum.
						amount = (int) myDataSet.Tables[0].Rows[i]["Amount"] ;
						due = (int) myDataSet.Tables[0].Rows[i]["DueDate"] ;
						// The month comes from the DueDate digits: 12340715 % 10000 = 715, and 715
						// / 100 = 7, so the amount goes to July. The year is dropped, so amounts
						// due in the same month of different years share one field.
						month =( due % 10000) /100 ;
						switch (month)
						{
							case 1:
								_JanuaryRevenues += amount ;
								break ;
							case 2:
								_FebruaryRevenues += amount ;
								break ;
							case 3:
								_MarchRevenues += amount ;
								break ;
							case 4:
								_AprilRevenues += amount ;
								break ;
							case 5:
								_Mayrevenues += amount ;
								break ;
							case 6:
								_JuneRevenues += amount ;
								break ;
							case 7:
								_JulyRevenues += amount ;
								break ;
							case 8:
								_AugustRevenues += amount ;
								break ;
							case 9:
								_SeptemberRevenues += amount ;
								break ;
							case 10:
								_OctoberRevenues += amount ;
								break ;
							case 11:
								_NovemberRevenues += amount ;
								break ;
							case 12:
								_DecemberRevenues += amount ;
								break ;
							default:
								_UnknownRevenues += amount ;
								break ;
						}
						// Every amount, including those counted as unknown, goes into the total
						// shown as lost revenue.
						_TotalRevenues += amount ;
					}
					catch (Exception)
					{
					}
				}

			}
		}

		/// <summary>
		/// Clicking the column already sorted flips its order; a new column starts ascending. Sort
		/// then reorders the items through lvwColumnSorter.
		/// </summary>
		private void lstCancelledToday_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if ( e.Column == lvwColumnSorter.SortColumn )
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending)
				{
					lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn = e.Column;
				lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
			}
			
			// Perform the sort with these new sort options.
			this.lstCancelledToday.Sort();

		}

	}
}

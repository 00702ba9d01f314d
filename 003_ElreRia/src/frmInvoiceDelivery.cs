/*
 * Lets staff view, print, email and charge members' invoices, one at a time or in batches, and
 * records each result in the database. Picking a member fills the invoice list, and picking an
 * invoice sets m_SelectedMemberID and m_CurrentInvoiceID, which the single-invoice actions read;
 * the batch handlers overwrite those same fields row by row as they loop over invoice queries.
 * CreateReport loads the invoice report for the current invoice, and printing, PDF export for
 * email and viewing all work from that report. Each delivery or payment attempt adds an
 * InvoiceActions row through UpdateInvoiceActions, and successful ones stamp PrintedDate through
 * UpdateInvoiceTable. GetEmailSettings must run before GetMembersEmailAddress, and both must run
 * before EmailThisInvoice.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Data.OleDb;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.IO;

namespace ElreRia  {
	public class frmInvoiceDelivery : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listViewMembers;
		private System.Windows.Forms.ColumnHeader colMembersName;
		private System.Windows.Forms.ColumnHeader colCardNumber;
		private System.Windows.Forms.ColumnHeader colMemberID;
		private System.Windows.Forms.Panel panelList;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelMainInfo;
		private System.Windows.Forms.ListView listViewInvoices;
		private System.Windows.Forms.ColumnHeader colInvoiceNumber;
		private System.Windows.Forms.ColumnHeader colFromDate;
		private System.Windows.Forms.ColumnHeader colToDate;
		private System.Windows.Forms.ColumnHeader colTotalAmount;
		private System.Windows.Forms.ColumnHeader colBalance;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonPrint;
		private System.Windows.Forms.Button buttonView;
		private System.Windows.Forms.Button bottonDone;
		private System.Windows.Forms.Button buttonEmail;
		private System.Windows.Forms.Button buttonPrintAll;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtMember;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtMethodOfDelivery;
		private System.Windows.Forms.ColumnHeader colDelivered;
		private System.Windows.Forms.ColumnHeader colMethod;
		private System.Windows.Forms.ColumnHeader colDeliveryDate;
		/// <summary>
		/// Report built by CreateReport for the current invoice. Each build replaces it, and
		/// PrintInvoice disposes and clears it after printing.
		/// </summary>
		private CrystalDecisions.CrystalReports.Engine.ReportDocument m_CurrentReport;
		/// <summary>
		/// Set true only when GetEmailSettings finds a settings row. GetMembersEmailAddress then
		/// narrows it to also need a member address, and EmailThisInvoice will not send while it is
		/// false.
		/// </summary>
		private bool m_FoundEmailSettings = false;
		private string m_MembersEmail;
		private string m_FromEmail;
		private string m_EmailSubjectLine;
		private string m_EmailBody;
		/// <summary>
		/// Email body with the member's database fields merged in by GetMembersEmailAddress.
		/// m_EmailBody keeps the unmerged template, so it can be merged again for the next member.
		/// </summary>
		private string m_ThisMembersEmailBody;
		private string m_EmailSMTP;
		private string m_CopyTo;
		private string m_BlindCopy;
		private string m_EmailAccountName;
		private string m_EmailPassword;
		private string m_EmailPort;
		private bool m_EmailUsingAuthentication;
		private bool m_EmailUsingSSL;
		private bool m_EmailUsingMSOutLook;
		/// <summary>
		/// Amount to charge, as formatted money text. It holds either the Balance column of the
		/// selected invoice or a capped balance that the EFT handlers format.
		/// </summary>
		private string m_Amount;
		private System.Windows.Forms.Button buttonEftInvoice;
		private System.Windows.Forms.Button buttonEftAll;
		/// <summary>
		/// Shared progress window. Handlers create it when it is null; some dispose and null it,
		/// others only hide it, so each use checks for null first.
		/// </summary>
		private SplashScreen splashScreen;
		private System.Windows.Forms.Button buttonEmailAll;
		private System.Windows.Forms.Button buttonViewAll;
		private System.Windows.Forms.Button buttonEFTbatch;
		private System.Windows.Forms.Button btnPrintAllInvoiceWithBalance;
		private System.Windows.Forms.Button btnProcessByDeliveryMethod;
		/// <summary>
		/// EFT helper reused across calls. Its member and settings state, such as MembersEftType,
		/// Token and EftID, carries over from one call to the next.
		/// </summary>
		private CSEft eftClass;
 
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
 
		/// <summary>
		/// Starting path only; the constructor and each report builder replace it with the folder
		/// chosen by database type.
		/// </summary>
		private string m_ReportPath = CSGlobals.InstallDir + @"\Reports\";
		private string m_PicturesPath = CSGlobals.PicturesDir;
		/// <summary>
		/// Zero means no member or invoice is chosen, and the single-invoice buttons test
		/// m_CurrentInvoiceID for zero. Batch loops overwrite both fields, so after a batch they
		/// hold the last row processed.
		/// </summary>
		private int m_SelectedMemberID = 0;
		private int m_CurrentInvoiceID = 0;
		/// <summary>
		/// Delivery methods chosen for ProcessBySelectedDeliveryMethod. They are set either by the
		/// selection dialog or by ProcessByDeliveryMethod.
		/// </summary>
		private bool _DeliveryCreditCard = false;
		private bool _DeliveryEMail = false;
		private bool _DeliveryPostal = false;
		private bool _DeliveryPayInPerson = false;
		private bool _DeliveryCheckingSavings = false;
		/// <summary>
		/// Set inside the EFT loops when bank-transfer merchant settings cannot be loaded. This
		/// gives one message after the loop instead of one per invoice, and the flag is reset after
		/// the message.
		/// </summary>
		private bool _AttemptedNachaFileAndNotSetupForNacha = false;
		/// <summary>
		/// Exported PDFs are named Invoice_ plus the member ID plus .pdf in the report folder; for
		/// example, member 42 gives Invoice_42.pdf.
		/// </summary>
		private string m_InvoiceFileName = "Invoice";
		private string m_InvoiceFileExt = ".pdf";
		/// <summary>
		/// When true, EFT amounts use the sum of all the member's remaining balances instead of one
		/// invoice's balance, and UpdateInvoiceTable also stamps the member's later invoices.
		/// </summary>
		private bool _SumAllInvoices = false;
		/// <summary>
		/// Reused query buffer; each use clears it with Remove before appending the member's query.
		/// </summary>
		private System.Text.StringBuilder SumAllInvoicesSQL = new System.Text.StringBuilder();
		private System.Data.DataSet SumAllInvoicesDS = null;
 
		public frmInvoiceDelivery()
		{
			InitializeComponent();
			// Colours are applied after InitializeComponent because the buttons do not exist
			// before that call.
			btnPrintAllInvoiceWithBalance.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnProcessByDeliveryMethod.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			buttonEftAll.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			buttonEFTbatch.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			buttonEftInvoice.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			buttonEmail.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			buttonEmailAll.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			buttonEFTbatch.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			buttonEftInvoice.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			buttonEmail.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			buttonEmailAll.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			buttonPrint.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			buttonPrintAll.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			buttonView.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			buttonViewAll.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			bottonDone.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
 
			_DeliveryCreditCard = false;
			_DeliveryEMail = false;
			_DeliveryPostal = false;
			_DeliveryPayInPerson = false;
			_DeliveryCheckingSavings = false;
			// eftClass must exist before any member is selected, because PopulateMethodOfDelivery
			// queries it.
			eftClass = new CSEft();
			splashScreen = null;
			// Fills the member list behind the splash window with only those members who still owe
			// on some invoice.
			PopulateMembersList();
			m_CurrentReport = null;
			// The three EFT buttons stay enabled only when card processing is paid for or the
			// program runs as a demo.
			if(!CSGlobals.paidForCreditCards && !CSGlobals.isDemo)
			{
				buttonEftAll.Enabled = false;
				buttonEftInvoice.Enabled = false;
				buttonEFTbatch.Enabled = false;
			}
			// Spreads the invoice list's width evenly over its columns, replacing the designer
			// widths.
			SizeColumns();
			// InstallDir gets a trailing "/" so the report folder names can be appended
			// directly.
			if(!CSGlobals.InstallDir.EndsWith("/")) CSGlobals.InstallDir += "/";
			// The report folder depends on the database kind: ODBC and Access use ReportsODBC, SQL
			// uses ReportsSQL, and any other kind uses Reports. CreateReport and buttonViewAll
			// repeat this choice before each load.
			if(CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.ODBC_DATABASE || CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.MS_ACCESS_DATABASE)
				m_ReportPath = CSGlobals.InstallDir + "ReportsODBC/";
			else if(CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.SQL_DATABASE)
				m_ReportPath = CSGlobals.InstallDir + "ReportsSQL/";
			else
				m_ReportPath = CSGlobals.InstallDir + "Reports/";
			_AttemptedNachaFileAndNotSetupForNacha = false;
			// The sum-all setting is read only here, so a change in BatchProcessing takes effect
			// only when a new form is created.
			CheckForSumAllInvoices();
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
 
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.listViewMembers = new System.Windows.Forms.ListView();
			this.colMembersName = new System.Windows.Forms.ColumnHeader();
			this.colCardNumber = new System.Windows.Forms.ColumnHeader();
			this.colMemberID = new System.Windows.Forms.ColumnHeader();
			this.panelList = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelMainInfo = new System.Windows.Forms.Panel();
			this.txtMethodOfDelivery = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtMember = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnProcessByDeliveryMethod = new System.Windows.Forms.Button();
			this.btnPrintAllInvoiceWithBalance = new System.Windows.Forms.Button();
			this.buttonEFTbatch = new System.Windows.Forms.Button();
			this.buttonViewAll = new System.Windows.Forms.Button();
			this.buttonEftAll = new System.Windows.Forms.Button();
			this.buttonEftInvoice = new System.Windows.Forms.Button();
			this.buttonPrintAll = new System.Windows.Forms.Button();
			this.buttonEmailAll = new System.Windows.Forms.Button();
			this.bottonDone = new System.Windows.Forms.Button();
			this.buttonView = new System.Windows.Forms.Button();
			this.buttonPrint = new System.Windows.Forms.Button();
			this.buttonEmail = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.listViewInvoices = new System.Windows.Forms.ListView();
			this.colInvoiceNumber = new System.Windows.Forms.ColumnHeader();
			this.colFromDate = new System.Windows.Forms.ColumnHeader();
			this.colToDate = new System.Windows.Forms.ColumnHeader();
			this.colTotalAmount = new System.Windows.Forms.ColumnHeader();
			this.colBalance = new System.Windows.Forms.ColumnHeader();
			this.colDelivered = new System.Windows.Forms.ColumnHeader();
			this.colMethod = new System.Windows.Forms.ColumnHeader();
			this.colDeliveryDate = new System.Windows.Forms.ColumnHeader();
			this.panelList.SuspendLayout();
			this.panelMainInfo.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// listViewMembers
			// 
			this.listViewMembers.BackColor = System.Drawing.Color.White;
			this.listViewMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.colMembersName,
																							  this.colCardNumber,
																							  this.colMemberID});
			this.listViewMembers.Dock = DockStyle.Fill;
			this.listViewMembers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listViewMembers.FullRowSelect = true;
			this.listViewMembers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewMembers.HideSelection = false;
			this.listViewMembers.Location = new System.Drawing.Point(0, 0);
			this.listViewMembers.MultiSelect = false;
			this.listViewMembers.Name = "listViewMembers";
			this.listViewMembers.Size = new System.Drawing.Size(283, 615);
			this.listViewMembers.TabIndex = 0;
			this.listViewMembers.UseCompatibleStateImageBehavior = false;
			this.listViewMembers.View = System.Windows.Forms.View.Details;
			this.listViewMembers.SelectedIndexChanged += new System.EventHandler(this.listViewMembers_SelectedIndexChanged);
			// 
			// colMembersName
			// 
			this.colMembersName.Text = "Members Name";
			this.colMembersName.Width = 200;
			// 
			// colCardNumber
			// 
			this.colCardNumber.Text = "Card #";
			this.colCardNumber.Width = 80;
			// 
			// colMemberID
			// 
			this.colMemberID.Text = "ID";
			this.colMemberID.Width = 0;
			// 
			// panelList
			// 
			this.panelList.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.listViewMembers});
			this.panelList.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelList.Location = new System.Drawing.Point(0, 0);
			this.panelList.Name = "panelList";
			this.panelList.Size = new System.Drawing.Size(283, 615);
			this.panelList.TabIndex = 1;
			// 
			// splitter1
			// 
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitter1.Location = new System.Drawing.Point(283, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(16, 615);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// panelMainInfo
			// 
			this.panelMainInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.txtMethodOfDelivery,
																						this.label3,
																						this.txtMember,
																						this.label2,
																						this.groupBox1,
																						this.label1,
																						this.listViewInvoices});
			this.panelMainInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMainInfo.Location = new System.Drawing.Point(299, 0);
			this.panelMainInfo.Name = "panelMainInfo";
			this.panelMainInfo.Size = new System.Drawing.Size(907, 615);
			this.panelMainInfo.TabIndex = 0;
			// 
			// txtMethodOfDelivery
			// 
			this.txtMethodOfDelivery.Location = new System.Drawing.Point(187, 96);
			this.txtMethodOfDelivery.Name = "txtMethodOfDelivery";
			this.txtMethodOfDelivery.Size = new System.Drawing.Size(278, 20);
			this.txtMethodOfDelivery.TabIndex = 1;
			this.txtMethodOfDelivery.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(187, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(278, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "Method Of Delivery";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtMember
			// 
			this.txtMember.Location = new System.Drawing.Point(162, 32);
			this.txtMember.Name = "txtMember";
			this.txtMember.Size = new System.Drawing.Size(328, 20);
			this.txtMember.TabIndex = 0;
			this.txtMember.Text = "ALL";
			this.txtMember.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(222, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(208, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "Current Member";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.btnProcessByDeliveryMethod,
																					this.btnPrintAllInvoiceWithBalance,
																					this.buttonEFTbatch,
																					this.buttonViewAll,
																					this.buttonEftAll,
																					this.buttonEftInvoice,
																					this.buttonPrintAll,
																					this.buttonEmailAll,
																					this.bottonDone,
																					this.buttonView,
																					this.buttonPrint,
																					this.buttonEmail});
			this.groupBox1.Location = new System.Drawing.Point(24, 352);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(720, 192);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Actions";
			// 
			// btnProcessByDeliveryMethod
			// 
			this.btnProcessByDeliveryMethod.Location = new System.Drawing.Point(377, 128);
			this.btnProcessByDeliveryMethod.Name = "btnProcessByDeliveryMethod";
			this.btnProcessByDeliveryMethod.Size = new System.Drawing.Size(143, 48);
			this.btnProcessByDeliveryMethod.TabIndex = 10;
			this.btnProcessByDeliveryMethod.Text = "Process By Delivery Method";
			this.btnProcessByDeliveryMethod.Click += new System.EventHandler(this.btnProcessByDeliveryMethod_Click);
			// 
			// btnPrintAllInvoiceWithBalance
			// 
			this.btnPrintAllInvoiceWithBalance.Location = new System.Drawing.Point(202, 128);
			this.btnPrintAllInvoiceWithBalance.Name = "btnPrintAllInvoiceWithBalance";
			this.btnPrintAllInvoiceWithBalance.Size = new System.Drawing.Size(143, 48);
			this.btnPrintAllInvoiceWithBalance.TabIndex = 9;
			this.btnPrintAllInvoiceWithBalance.Text = "Print All Invoices With a Balance";
			this.btnPrintAllInvoiceWithBalance.Click += new System.EventHandler(this.btnPrintAllInvoiceWithBalance_Click);
			// 
			// buttonEFTbatch
			// 
			this.buttonEFTbatch.Location = new System.Drawing.Point(17, 128);
			this.buttonEFTbatch.Name = "buttonEFTbatch";
			this.buttonEFTbatch.Size = new System.Drawing.Size(143, 48);
			this.buttonEFTbatch.TabIndex = 8;
			this.buttonEFTbatch.Text = "EFT Batch Files (NACHA) ";
			this.buttonEFTbatch.Click += new System.EventHandler(this.buttonEFTbatch_Click);
			// 
			// buttonViewAll
			// 
			this.buttonViewAll.Location = new System.Drawing.Point(16, 72);
			this.buttonViewAll.Name = "buttonViewAll";
			this.buttonViewAll.Size = new System.Drawing.Size(143, 48);
			this.buttonViewAll.TabIndex = 4;
			this.buttonViewAll.Text = "View All Invoices";
			this.buttonViewAll.Click += new System.EventHandler(this.buttonViewAll_Click);
			// 
			// buttonEftAll
			// 
			this.buttonEftAll.Location = new System.Drawing.Point(554, 72);
			this.buttonEftAll.Name = "buttonEftAll";
			this.buttonEftAll.Size = new System.Drawing.Size(143, 48);
			this.buttonEftAll.TabIndex = 7;
			this.buttonEftAll.Text = "Process All Invoices";
			this.buttonEftAll.Click += new System.EventHandler(this.buttonEftAll_Click);
			// 
			// buttonEftInvoice
			// 
			this.buttonEftInvoice.Location = new System.Drawing.Point(554, 16);
			this.buttonEftInvoice.Name = "buttonEftInvoice";
			this.buttonEftInvoice.Size = new System.Drawing.Size(143, 48);
			this.buttonEftInvoice.TabIndex = 3;
			this.buttonEftInvoice.Text = "Process Selected Invoice";
			this.buttonEftInvoice.Click += new System.EventHandler(this.buttonEftInvoice_Click);
			// 
			// buttonPrintAll
			// 
			this.buttonPrintAll.Location = new System.Drawing.Point(202, 72);
			this.buttonPrintAll.Name = "buttonPrintAll";
			this.buttonPrintAll.Size = new System.Drawing.Size(143, 48);
			this.buttonPrintAll.TabIndex = 5;
			this.buttonPrintAll.Text = "Print All Invoices";
			this.buttonPrintAll.Click += new System.EventHandler(this.buttonPrintAll_Click);
			// 
			// buttonEmailAll
			// 
			this.buttonEmailAll.Location = new System.Drawing.Point(377, 72);
			this.buttonEmailAll.Name = "buttonEmailAll";
			this.buttonEmailAll.Size = new System.Drawing.Size(143, 48);
			this.buttonEmailAll.TabIndex = 6;
			this.buttonEmailAll.Text = "Email All Invoices";
			this.buttonEmailAll.Click += new System.EventHandler(this.buttonDeliverAll_Click);
			// 
			// bottonDone
			// 
			this.bottonDone.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bottonDone.Location = new System.Drawing.Point(554, 128);
			this.bottonDone.Name = "bottonDone";
			this.bottonDone.Size = new System.Drawing.Size(143, 48);
			this.bottonDone.TabIndex = 11;
			this.bottonDone.Text = "Done";
			// 
			// buttonView
			// 
			this.buttonView.Location = new System.Drawing.Point(17, 16);
			this.buttonView.Name = "buttonView";
			this.buttonView.Size = new System.Drawing.Size(143, 48);
			this.buttonView.TabIndex = 0;
			this.buttonView.Text = "View Selected Invoice";
			this.buttonView.Click += new System.EventHandler(this.buttonView_Click);
			// 
			// buttonPrint
			// 
			this.buttonPrint.Location = new System.Drawing.Point(200, 16);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new System.Drawing.Size(143, 48);
			this.buttonPrint.TabIndex = 1;
			this.buttonPrint.Text = "Print Selected Invoice";
			this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
			// 
			// buttonEmail
			// 
			this.buttonEmail.Location = new System.Drawing.Point(380, 16);
			this.buttonEmail.Name = "buttonEmail";
			this.buttonEmail.Size = new System.Drawing.Size(143, 48);
			this.buttonEmail.TabIndex = 2;
			this.buttonEmail.Text = "Email Selected Invoice";
			this.buttonEmail.Click += new System.EventHandler(this.buttonEmail_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(102, 136);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(448, 24);
			this.label1.TabIndex = 1;
			this.label1.Text = "INVOICES";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// listViewInvoices
			// 
			this.listViewInvoices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.colInvoiceNumber,
																							   this.colFromDate,
																							   this.colToDate,
																							   this.colTotalAmount,
																							   this.colBalance,
																							   this.colDelivered,
																							   this.colMethod,
																							   this.colDeliveryDate});
			this.listViewInvoices.FullRowSelect = true;
			this.listViewInvoices.GridLines = true;
			this.listViewInvoices.Location = new System.Drawing.Point(34, 168);
			this.listViewInvoices.Name = "listViewInvoices";
			this.listViewInvoices.Size = new System.Drawing.Size(710, 168);
			this.listViewInvoices.TabIndex = 2;
			this.listViewInvoices.UseCompatibleStateImageBehavior = false;
			this.listViewInvoices.View = System.Windows.Forms.View.Details;
			this.listViewInvoices.SelectedIndexChanged += new System.EventHandler(this.listViewInvoices_SelectedIndexChanged);
			// 
			// colInvoiceNumber
			// 
			this.colInvoiceNumber.Text = "Number";
			this.colInvoiceNumber.Width = 55;
			// 
			// colFromDate
			// 
			this.colFromDate.Text = "From Date";
			this.colFromDate.Width = 95;
			// 
			// colToDate
			// 
			this.colToDate.Text = "To Date";
			this.colToDate.Width = 95;
			// 
			// colTotalAmount
			// 
			this.colTotalAmount.Text = "Total";
			this.colTotalAmount.Width = 85;
			// 
			// colBalance
			// 
			this.colBalance.Text = "Balance";
			this.colBalance.Width = 85;
			// 
			// colDelivered
			// 
			this.colDelivered.Text = "Delivered";
			this.colDelivered.Width = 65;
			// 
			// colMethod
			// 
			this.colMethod.Text = "Delivery Method";
			this.colMethod.Width = 110;
			// 
			// colDeliveryDate
			// 
			this.colDeliveryDate.Text = "Date Delivered";
			this.colDeliveryDate.Width = 110;
			// 
			// frmInvoiceDelivery
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1206, 615);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panelMainInfo,
																		  this.splitter1,
																		  this.panelList});
			this.Name = "frmInvoiceDelivery";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Invoice Delivery";
			this.panelList.ResumeLayout(false);
			this.panelMainInfo.ResumeLayout(false);
			this.panelMainInfo.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		private void CheckForSumAllInvoices()
		{
			System.Data.DataSet SumAllInvoiceDS = CSUtilities.GetDataSet("sum all invoices","Select SumAllInvoices From BatchProcessing");
			// The cast needs the first column of the first row to be a boxed int. A null dataset,
			// no rows or any other column type throws, and the catch turns every such failure into
			// false.
			try{
				if((int)SumAllInvoiceDS.Tables[0].Rows[0][0] == 0)
					_SumAllInvoices = false;
				else
					_SumAllInvoices = true;
			}
			catch(System.Exception )
			{_SumAllInvoices = false;}
		}
		private void PopulateMembersList()
		{
			if(splashScreen == null)
				splashScreen = new SplashScreen();
			splashScreen.UpdateText("LOADING INVOICES");
			splashScreen.Show();
			splashScreen.Refresh();
			// Only members with at least one invoice whose RemainingBalance is not zero are
			// listed, sorted by last name and then first name.
			StringBuilder sbSelect = new StringBuilder("Select * from Members WHERE MemberID IN (Select MemberID From Invoices WHERE RemainingBalance <> 0)",300);
			sbSelect.Append(" order by LastName ASC, FirstName ASC");
			DataSet dsMembersMain = CSUtilities.GetDataSet("MemberInfo",sbSelect.ToString());
			// When the query returns null, the list stays as it was and the splash window is
			// neither disposed nor nulled.
			if(dsMembersMain == null)
			{}
			else
			{
				if(listViewMembers.Items.Count != 0)
				{
					listViewMembers.Items.Clear();
				}
				// Items are added in row order into a cleared list, so Items[i] is the item just
				// added. The MemberID goes into Tag, not into the hidden ID column.
				for(int i=0;i<dsMembersMain.Tables[0].Rows.Count;i++)
				{
					DataRow dr = dsMembersMain.Tables[0].Rows[i];
					string strFullName = (string)dr["LastName"] + ", " + (string)dr["FirstName"];
					string strCardNumber = (string)dr["CardNumber"];
					// The second argument of Add is an image index, which receives i here.
					listViewMembers.Items.Add(strFullName,i);
					listViewMembers.Items[i].SubItems.Add(strCardNumber);
					listViewMembers.Items[i].Tag = (int)dr["MemberID"];
				}
				dsMembersMain.Dispose();
				dsMembersMain = null;
				splashScreen.Dispose();
				splashScreen = null;
			}
		}
 
		/// <summary>
		/// Exports the current invoice as a PDF and mails it to m_MembersEmail, then logs the
		/// result. It returns true only when the send succeeds, and it relies on the email
		/// settings, the member address and both ID fields already being set.
		/// </summary>
		private bool EmailThisInvoice()
		{
			if(splashScreen == null)
			{
				splashScreen = new SplashScreen();
			}
			splashScreen.Show();
			// Without settings it returns false at once and leaves the message showing on the
			// splash window.
			if(!m_FoundEmailSettings)
			{
				splashScreen.UpdateText("Unable to obtain email settings, please check your settings screen");
				splashScreen.Refresh();
				return false;
			}
			if(splashScreen != null)
			{
				splashScreen.UpdateText("Creating Invoice");
				splashScreen.Refresh();
			}
			m_CurrentReport = CreateReport();
			// The path is built after CreateReport, because CreateReport resets m_ReportPath for
			// the database kind.
			string reportPath = m_ReportPath + m_InvoiceFileName + "_" + m_SelectedMemberID.ToString() + m_InvoiceFileExt;
			// An existing PDF at this path is deleted first, followed by a half-second pause, so
			// the file attached later is the one exported in this call.
			if(File.Exists(reportPath))
			{
				File.Delete(reportPath);
				System.Threading.Thread.Sleep(500);
			}
			if(m_CurrentReport != null)
			{
				string strInstalledPrinter = CSGlobals.ReportPrinter;
				bool bFoundPrinter = false;
				//Make sure the printer they have selected is installed
				foreach(String sPrinter in System.Drawing.Printing.PrinterSettings.InstalledPrinters)   
				{
					if(strInstalledPrinter == sPrinter)
					{
						bFoundPrinter = true;
						break;
					}
				}
				// The configured printer is set on the report only when it is not the none value
				// and appears in the installed list; otherwise the report keeps its own saved
				// printer.
				if(strInstalledPrinter != CSGlobals.PrinterNone & bFoundPrinter)
				{
					m_CurrentReport.PrintOptions.PrinterName = strInstalledPrinter;
				}
				// The report is exported to reportPath as PDF. If the export throws, the splash is
				// hidden, a message is shown and the method returns false.
				DiskFileDestinationOptions diskOpts = new DiskFileDestinationOptions();
				m_CurrentReport.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
				m_CurrentReport.ExportOptions.ExportFormatType = ExportFormatType.PortableDocFormat;
				diskOpts.DiskFileName = reportPath;
				m_CurrentReport.ExportOptions.DestinationOptions = diskOpts;
				try
				{
					m_CurrentReport.Export();
				}
				catch(System.Exception )
				{
					if(splashScreen != null)
						splashScreen.Hide();
					MessageBox.Show("There was a problem exporting this invoice");
					return false;
				}
			}
			else
			{
				if(splashScreen != null)
					splashScreen.Hide();
				MessageBox.Show("There was a problem creating this invoice");
				return false;
			}
			if(splashScreen != null)
			{
				string strSplash = "EMailing Invoice To " + m_MembersEmail;
				splashScreen.UpdateText(strSplash);
				splashScreen.Refresh();
			}
			// One-second pause between the export and the send.
			System.Threading.Thread.Sleep(1000);
			if(m_EmailUsingMSOutLook)
			{
				CSEmailOutlook clsOutlook = new CSEmailOutlook();
				clsOutlook.ToEmail = m_MembersEmail;
				clsOutlook.FromEmail = m_FromEmail;
				// Copy and blind copy addresses are used only when longer than two characters, so
				// empty settings add no recipients.
				if(m_CopyTo.Length > 2)
				{
					clsOutlook.CopyAddress = m_CopyTo;
				}
				if(m_BlindCopy.Length > 2)
				{
					clsOutlook.BlindCopyAddress = m_BlindCopy;
				}
				clsOutlook.Subject = m_EmailSubjectLine;
				clsOutlook.Body = m_ThisMembersEmailBody;
				clsOutlook.FileAttachment = reportPath;
				clsOutlook.Password = m_EmailPassword;
				clsOutlook.AccountName = m_EmailAccountName;
				if(clsOutlook.SendMail(true))
				{
					// On success a delivered action of the SMTP type is logged and PrintedDate is
					// stamped. On failure a delivery-failed action is logged and the method
					// returns before the list refresh.
					UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_SMTP,CSConstants.INVOICE_ACTION_DELIVERED);
					UpdateInvoiceTable();
				}
				else
				{
					UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_SMTP,CSConstants.INVOICE_ACTION_DELIVERY_FAILED);
					if(splashScreen != null)
						splashScreen.Hide();
					MessageBox.Show(this,clsOutlook.GetErrorMessage);
					return false;
				}
			}
			else
			{
				CSEmail clsEmail = new CSEmail();
				clsEmail.ToEmail = m_MembersEmail;
				// GetMembersName returns UNKNOWN when it finds no name, and in that case no
				// display name is set.
				string name = CSUtilities.GetMembersName(m_SelectedMemberID);
				if(name.CompareTo("UNKNOWN") != 0)
					clsEmail.ToName = name;
				clsEmail.FromEmail = m_FromEmail;
				if(m_CopyTo.Length > 2)
				{
					clsEmail.CopyAddress = m_CopyTo;
				}
				if(m_BlindCopy.Length > 2)
				{
					clsEmail.BlindCopyAddress = m_BlindCopy;
				}
				clsEmail.Subject = m_EmailSubjectLine;
				clsEmail.Body = m_ThisMembersEmailBody;
				clsEmail.FileAttachment = reportPath;
				clsEmail.SMTPserver = m_EmailSMTP;
				try
				{
					// A port that is not a number, such as an empty setting, falls back to 25.
					clsEmail.Port = Convert.ToInt32(m_EmailPort);
				}
				catch(Exception )
				{
					clsEmail.Port = 25;
				}
				clsEmail.Password = m_EmailPassword;
				clsEmail.AccountName = m_EmailAccountName;
				clsEmail.UsingAuthentication = m_EmailUsingAuthentication;
				clsEmail.UsingSSL = m_EmailUsingSSL;
				if(splashScreen != null)
				{
					string strSplash = "EMailing Invoice To " + m_MembersEmail;
					splashScreen.UpdateText(strSplash);
					splashScreen.Refresh();
				}
				if(clsEmail.SendMail(true))
				{
					UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_SMTP,CSConstants.INVOICE_ACTION_DELIVERED);
					UpdateInvoiceTable();
				}
				else
				{
					UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_SMTP,CSConstants.INVOICE_ACTION_DELIVERY_FAILED);
					if(splashScreen != null)
						splashScreen.Hide();
					MessageBox.Show(this,clsEmail.GetErrorMessage);
					return false;
				}
			}
			// The report is closed only on the success path, and the list refresh then shows the
			// new delivery row.
			m_CurrentReport.Close();
			System.Threading.Thread.Sleep(1000);
			PopulateInvoicesList();
			if(splashScreen != null)
				splashScreen.Hide();
			return true;
		}
		private void listViewMembers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so the loop runs at most once. When the selection is cleared it
			// runs zero times, and the lists reload for the previous member.
			ListView.SelectedListViewItemCollection items = listViewMembers.SelectedItems;
			foreach(ListViewItem item in items)
			{
				string temp = item.SubItems[0].Text;
				temp += " (" + item.SubItems[1].Text + ")";
				txtMember.Text = temp;
				m_SelectedMemberID = (int)item.Tag;
			}
			PopulateInvoicesList();
			PopulateMethodOfDelivery();
			// The invoice list has just been rebuilt with nothing selected, so the invoice choice
			// is cleared and must be made again.
			m_CurrentInvoiceID = 0;
		}
 
		private void PopulateInvoicesList()
		{
			listViewInvoices.Items.Clear();
			// Lists the member's invoices whose ToDate is later than today's date integer minus
			// 10000, together with any that still have a balance, ordered by FromDate.
			int curDate = CSUtilities.GetDate(DateTime.Now);
			curDate = curDate - 10000;
			StringBuilder sbSelect = new StringBuilder("Select * FROM Invoices WHERE MemberID = ",300);
			sbSelect.Append(m_SelectedMemberID);
			sbSelect.Append(" AND (ToDate > ");
			sbSelect.Append(curDate);
			sbSelect.Append(" OR RemainingBalance <> 0 )");
 
			sbSelect.Append(" ORDER BY FromDate");
			DataSet dsInvoices = CSUtilities.GetDataSet("invoices",sbSelect.ToString());
			int invID = 0;
			if(dsInvoices != null && dsInvoices.Tables[0].Rows.Count > 0)
			{
				for(int i=0;i<dsInvoices.Tables[0].Rows.Count;i++)
				{
					invID = (int)dsInvoices.Tables[0].Rows[i]["InvoiceID"];
					int iFromDate,iToDate,iTotal,iBalance;
					string strFromDate;
					string strToDate;
					string strTotal;
					string strBalance;
					System.DateTime dt;
					iFromDate = (int)dsInvoices.Tables[0].Rows[i]["FromDate"];
					dt = CSUtilities.MakeDateFromInt(iFromDate);
					strFromDate = String.Format("{0:d}",dt);
					// iFromDate is reused here to hold the ToDate value.
					iFromDate = (int)dsInvoices.Tables[0].Rows[i]["ToDate"];
					dt = CSUtilities.MakeDateFromInt(iFromDate);
					strToDate = String.Format("{0:d}",dt);
					iTotal = (int)dsInvoices.Tables[0].Rows[i]["GrandTotal"];
					strTotal = CSUtilities.FormatNumberToMoney(iTotal,false);
					iBalance = (int)dsInvoices.Tables[0].Rows[i]["RemainingBalance"];
					strBalance = CSUtilities.FormatNumberToMoney(iBalance,false);
					// Each invoice gets one extra query on InvoiceActions. Any row marks the
					// invoice delivered, and the first row returned supplies the method and date,
					// since the query sets no order.
					string sqlDet = "Select * FROM InvoiceActions WHERE InvoiceID = ";
					sqlDet += invID.ToString();
					DataSet dsInvoices2 = CSUtilities.GetDataSet("actions",sqlDet);
					string strDel = "NO";
					string strMethod = "N/A";
					string strDate = "NONE";
					if(dsInvoices2 != null && dsInvoices2.Tables[0].Rows.Count > 0)
					{
						strDel = "YES";
						strMethod = dsInvoices2.Tables[0].Rows[0]["ActionType"].ToString();
						// Known action types are mapped to display names; a type not listed is
						// shown as stored.
						if(strMethod.CompareTo(CSConstants.INVOICE_DELIVERY_SMTP) == 0)
						{
							strMethod = "Email";
						}
						else if(strMethod.CompareTo(CSConstants.INVOICE_DELIVERY_MAIL) == 0)
						{
							strMethod = "Printed";
						}
						else if(strMethod.CompareTo(CSConstants.INVOICE_DELIVERY_CARD) == 0)
						{
							strMethod = "Credit/Bank Card";
						}
						else if(strMethod.CompareTo(CSConstants.INVOICE_DELIVERY_NACHA) == 0)
						{
							strMethod = "Bank EFT";
						}
						else if(strMethod.CompareTo(CSConstants.INVOICE_DELIVERY_IN_PERSON) == 0)
						{
							strMethod = "In Person";
						}
						iToDate = (int)dsInvoices2.Tables[0].Rows[0]["ActionDate"];
						dt = CSUtilities.MakeDateFromInt(iToDate);
						strDate = String.Format("{0:d}",dt);
					}
					// The list was cleared at the start, so Items[i] is this invoice. Tag holds
					// the InvoiceID that the selection handler reads back.
					listViewInvoices.Items.Add(invID.ToString(),i);
					listViewInvoices.Items[i].SubItems.Add(strFromDate);
					listViewInvoices.Items[i].SubItems.Add(strToDate);
					listViewInvoices.Items[i].SubItems.Add(strTotal);
					listViewInvoices.Items[i].SubItems.Add(strBalance);
					listViewInvoices.Items[i].SubItems.Add(strDel);
					listViewInvoices.Items[i].SubItems.Add(strMethod);
					listViewInvoices.Items[i].SubItems.Add(strDate);
					listViewInvoices.Items[i].Tag = invID;
				}
			}
		}
		private void PopulateMethodOfDelivery()
		{
			// Maps the member's default delivery method to a label. Any value not matched,
			// including an empty one, is shown as IN PERSON.
			string deliveryMethod = eftClass.GetMembersDefaultDeliveryMethod(m_SelectedMemberID);
			if(deliveryMethod == CSConstants.INVOICE_DELIVERY_IN_PERSON)
			{
				txtMethodOfDelivery.Text = "IN PERSON";
			}
			else if(deliveryMethod == CSConstants.INVOICE_DELIVERY_MAIL)
			{
				txtMethodOfDelivery.Text = "POSTAL DELIVERY";
			}
			else if(deliveryMethod == CSConstants.INVOICE_DELIVERY_SMTP)
			{
				txtMethodOfDelivery.Text = "E-Mail (SMTP)";
			}
			else if(deliveryMethod == CSConstants.INVOICE_DELIVERY_NACHA)
			{
				txtMethodOfDelivery.Text = "EFT (savings/checking)";
			}
			else if(deliveryMethod == CSConstants.INVOICE_DELIVERY_CARD)
			{
				txtMethodOfDelivery.Text = "Credit/Bank Card";
			}
			else
			{
				txtMethodOfDelivery.Text = "IN PERSON";
			}
		}
		private void buttonView_Click(object sender, System.EventArgs e)
		{
			if(m_CurrentInvoiceID == 0)
			{
				MessageBox.Show("You Must Select An Invoice First");
				return;
			}
			// CreateReport also checks for a chosen invoice and returns null without one. The
			// viewer opens modally with the report.
			m_CurrentReport = CreateReport();
			if(m_CurrentReport == null)
			{
				MessageBox.Show("Unable to create report");
				return;
			}
			frmReportViewer report = new frmReportViewer();
			report.Report = m_CurrentReport;
			report.ShowDialog();
		}
		/// <summary>
		/// Loads the invoice report for m_CurrentInvoiceID, points every report table at the
		/// current database and filters the report to that invoice. It returns null only when no
		/// invoice is chosen, and exceptions from loading or log-on are not caught here.
		/// </summary>
		private CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			// The cursor goes back to default only on the normal return at the end.
			this.Cursor = Cursors.WaitCursor;
			if(m_CurrentInvoiceID == 0)
			{
				MessageBox.Show("You Must Select An Invoice From The List");
				return null;
			}
			if(!CSGlobals.InstallDir.EndsWith("/")) CSGlobals.InstallDir += "/";
			if(CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.ODBC_DATABASE || CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.MS_ACCESS_DATABASE)
				m_ReportPath = CSGlobals.InstallDir + "ReportsODBC/";
			else if(CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.SQL_DATABASE)
				m_ReportPath = CSGlobals.InstallDir + "ReportsSQL/";
			else
				m_ReportPath = CSGlobals.InstallDir + "Reports/";
			string rptPath = m_ReportPath + "invoice.rpt";
			//Check to see if this is the current invoice or not
			StringBuilder sbInvoice = new StringBuilder();
			sbInvoice.Append("Select * from Invoices Where InvoiceID = ");
			sbInvoice.Append(m_CurrentInvoiceID);
			DataSet ds = CSUtilities.GetDataSet("active invoice",sbInvoice.ToString());
			// If the invoice row is found and is no longer active, past_invoice.rpt is used; if
			// the row is missing, invoice.rpt is kept.
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				bool bCurrent = true;
				// For these two database kinds ActiveInvoice is read as a boolean. For the others
				// its text is converted to a number and any value above zero counts as current, so
				// 1 is current and 0 is past.
				if(CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.MS_ACCESS_DATABASE || CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.ODBC_CUSTOMERS_MAIN)
					bCurrent = (bool)ds.Tables[0].Rows[0]["ActiveInvoice"];
				else
				{
					string active = ds.Tables[0].Rows[0]["ActiveInvoice"].ToString();
					try
					{
						if(Convert.ToInt32(active) > 0)
							bCurrent = true;
						else
							bCurrent = false;
					}
					catch(Exception newErr)
					{
						// A value that cannot be converted is treated as current, and the error
						// text is shown only on the customised system.
						if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
						{
							frmCSMessageBox errBox = new frmCSMessageBox(newErr.Message,(int)CSConstants.MSGBOX_TYPE.OK);
							errBox.ShowDialog();
						}
						bCurrent = true;
					}
				}
				// Past invoices use their own report layout from the same folder.
				if(!bCurrent)
					rptPath = m_ReportPath + "past_invoice.rpt";
			}
			ReportDocument ourReport = new ReportDocument ();
			ourReport.Load(rptPath);
			// Connection details follow the database kind; a kind not listed here leaves
			// ConnectionInfo empty.
			ConnectionInfo connectioninfo = new ConnectionInfo();
			if(CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.ODBC_DATABASE)
			{
				connectioninfo.ServerName = "ElreRia_SQL";
				connectioninfo.Password = CSUtilities.DatabasePassword;
				connectioninfo.UserID = CSUtilities.DatabaseUserName;
			}
			else if(CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.MS_ACCESS_DATABASE )
			{
				connectioninfo.ServerName = "ElreRia";
				connectioninfo.Password = CSUtilities.DatabasePassword;
				connectioninfo.UserID = CSUtilities.DatabaseUserName;
			}
			else if(CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.ODBC_CUSTOMERS_MAIN)
			{
				connectioninfo.DatabaseName = CSGlobals.DatabaseName;
				connectioninfo.Password = CSUtilities.DatabasePassword;
				connectioninfo.UserID = "";
			}
			else if(CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.SQL_DATABASE )
			{
				connectioninfo.ServerName = CSGlobals.DatabaseServer;
				connectioninfo.DatabaseName = CSGlobals.DatabaseName;
				connectioninfo.Password = CSUtilities.DatabasePassword;
				connectioninfo.UserID = CSUtilities.DatabaseUserName;
			}
			Database crDB = ourReport.Database;
			Tables crTables = crDB.Tables;
			// Every table in the report gets the same ConnectionInfo, so all of them read one
			// database.
			foreach (Table tables in crTables)
			{
				TableLogOnInfo logonInfo = tables.LogOnInfo;
				/*
					Exported data may be incomplete because client database software is unavailable to export a complete record set fora group, Saved data with Save Data With Records and Saved Grouping Hierarchy options."	x	
					"Client database information can be made available in three ways. Use the correct version of the client database driver,use the Database Expert to set relevant client database information in the data source locaton nodes (Set Location commands) in the Report Definition (.rpt file), or (in special cases only) set the client database information on your DatabaseController (SetTableLogOnInfo method) before opening the report." 	x	

					may need to set this only for odbc connections
				*/
				if(CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.ODBC_CUSTOMERS_MAIN)
				{
					// These two settings go on the table's existing connection info, which the
					// next statement then replaces with connectioninfo.
					logonInfo.ConnectionInfo.AllowCustomConnection = true;
					logonInfo.ConnectionInfo.DatabaseName = CSGlobals.DatabaseName;
				}
				 
				logonInfo.ConnectionInfo = connectioninfo;
				tables.ApplyLogOnInfo(logonInfo);
			}
			// The Crystal record selection formula limits the report to one invoice; for example,
			// InvoiceID 57 gives {Invoices.InvoiceID} = 57.
			string strRecordSelection = "{Invoices.InvoiceID} = ";
			strRecordSelection += m_CurrentInvoiceID.ToString();
			ourReport.DataDefinition.RecordSelectionFormula = strRecordSelection;
			this.Cursor = Cursors.Default;
			return ourReport;
		}
 
		private void buttonPrint_Click(object sender, System.EventArgs e)
		{
			if(m_CurrentInvoiceID == 0)
			{
				MessageBox.Show("You Must Select An Invoice First");
				return;
			}
			// PrintInvoice logs the mail action itself, and PrintedDate is stamped here only when
			// printing succeeded.
			if(!PrintInvoice())
				MessageBox.Show("Unable to create report");
			else
				UpdateInvoiceTable();
		}
 
		private void buttonEmail_Click(object sender, System.EventArgs e)
		{
			if(m_CurrentInvoiceID == 0)
			{
				MessageBox.Show("You Must Select An Invoice First");
				this.Cursor = Cursors.Default;
				return;
			}
			// Settings must load before the member lookup, because GetMembersEmailAddress reads
			// m_CopyTo, m_BlindCopy and m_EmailBody that are set here.
			GetEmailSettings();
			GetMembersEmailAddress();
			// The flag is false when either the settings row or the member's address is missing,
			// and both cases show the same message.
			if(!m_FoundEmailSettings)
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show("Unable to find Members Email Address");
				return;
			}
			else
			{
				if(EmailThisInvoice())
				{
					this.Cursor = Cursors.Default;
					MessageBox.Show("Invoice Has Been Emailed");
				}
				else
				{
					this.Cursor = Cursors.Default;
					MessageBox.Show("Unable to email this invoice");
				}
			}
		}
		private void GetEmailSettings()
		{
			// Only the first settings row for this ClubID is used.
			string sqlEmail = "SELECT * FROM EmailSettings WHERE ClubID = ";
			sqlEmail += CSGlobals.ClubID.ToString();
			DataSet dsEmail = CSUtilities.GetDataSet("email",sqlEmail);
			if(dsEmail != null && dsEmail.Tables[0].Rows.Count > 0)
			{
				m_FromEmail = dsEmail.Tables[0].Rows[0]["FromAddress"].ToString();
				m_FromEmail = m_FromEmail.Trim();
				m_EmailSubjectLine = dsEmail.Tables[0].Rows[0]["SubjectLine"].ToString();
				m_EmailBody = dsEmail.Tables[0].Rows[0]["Body"].ToString();
				m_EmailSMTP = dsEmail.Tables[0].Rows[0]["SMTPserver"].ToString();
				m_CopyTo = dsEmail.Tables[0].Rows[0]["CopyAddress"].ToString();
				m_CopyTo = m_CopyTo.Trim();
				m_BlindCopy = dsEmail.Tables[0].Rows[0]["BlindCopyAddress"].ToString();
				m_BlindCopy = m_BlindCopy.Trim();
				m_EmailAccountName = dsEmail.Tables[0].Rows[0]["AccountName"].ToString();
				m_EmailAccountName = m_EmailAccountName.Trim();
				m_EmailPassword = dsEmail.Tables[0].Rows[0]["PWD"].ToString();
				m_EmailPassword = m_EmailPassword.Trim();
				m_EmailPort = dsEmail.Tables[0].Rows[0]["Port"].ToString();
				m_EmailPort = m_EmailPort.Trim();
				// Authentication and SSL are stored as numbers, and any nonzero value means on. If
				// either fails to convert, SSL is turned off and authentication is assumed only
				// when the password has two or more characters.
				try
				{
					string useAuth = dsEmail.Tables[0].Rows[0]["UsingAuthentication"].ToString();
					int au = Convert.ToInt32(useAuth.Trim());
					if(au != 0)
						m_EmailUsingAuthentication = true;
					else
						m_EmailUsingAuthentication = false;
					useAuth = dsEmail.Tables[0].Rows[0]["UsingSSL"].ToString();
					int au2 = Convert.ToInt32(useAuth.Trim());
					if(au2 != 0)
						m_EmailUsingSSL = true;
					else
						m_EmailUsingSSL = false;
				}
				catch(Exception )
				{
					m_EmailUsingSSL = false;
					if(m_EmailPassword == null || m_EmailPassword.Length < 2)
						m_EmailUsingAuthentication = false;
					else
						m_EmailUsingAuthentication = true;
				}
				// An SMTP server entry equal to CSConstants.MSOutlook sends through CSEmailOutlook
				// instead of CSEmail.
				if(m_EmailSMTP.CompareTo(CSConstants.MSOutlook) == 0)
				{
					m_EmailUsingMSOutLook = true;
				}
				else
				{
					m_EmailUsingMSOutLook = false;
				}
				m_FoundEmailSettings = true;
			}
			else
			{
				// When no row is found, the other fields keep their values from any earlier
				// successful call.
				m_FoundEmailSettings = false;
			}
		}
		private void GetMembersEmailAddress()
		{
			string sql = "Select Email FROM MemberDetails WHERE MemberID = ";
			sql += m_SelectedMemberID.ToString();
			DataSet ds = CSUtilities.GetDataSet("emailaddress",sql);
			// Cleared first, so a member without a row does not keep the previous member's
			// address.
			m_MembersEmail = "";
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				m_MembersEmail = ds.Tables[0].Rows[0]["Email"].ToString();
				// m_FoundEmailSettings is overwritten here with whether settings are loaded and the
				// member has an email address. GetEmailSettings must therefore run before this method, and the flag
				// after this call means both the settings row and a member address were found.
				m_FoundEmailSettings = (m_CopyTo != null && m_BlindCopy != null);
			}
			else
			{
				m_FoundEmailSettings = false;
			}
			// An empty Email column also counts as not found.
			if(m_MembersEmail.Length == 0)
			{
				m_FoundEmailSettings = false;
			}
			CSLetterCreator clsCreator = new CSLetterCreator(0);
			clsCreator.MemberID = m_SelectedMemberID;
			// The merged body is rebuilt for each member. An empty template gives a fixed fallback
			// text instead.
			if(m_EmailBody == null || m_EmailBody.Length == 0)
				m_ThisMembersEmailBody = "Your invoice is attached. Error getting body of email";
			else
				m_ThisMembersEmailBody = clsCreator.InsertDatabaseFields(m_EmailBody);
		}
		private void buttonDeliverAll_Click(object sender, System.EventArgs e)
		{
			if(splashScreen == null)
			{
				splashScreen = new SplashScreen();
			}
			splashScreen.Show();
			splashScreen.UpdateText("Getting All Invoices");
			splashScreen.Refresh();
			int i = 0;
			// Settings load once for the run, while each member's address is looked up inside the
			// loop.
			GetEmailSettings();
			// All active invoices are read, and only those whose member's default method is SMTP
			// are emailed.
			string sSql = "SELECT * FROM Invoices WHERE ActiveInvoice <> 0";
			DataSet dsInvoices = CSUtilities.GetDataSet("invoices",sSql);
			if(dsInvoices != null && dsInvoices.Tables[0].Rows.Count > 0)
			{
				for(int x=0;x<dsInvoices.Tables[0].Rows.Count;x++)
				{
					m_SelectedMemberID = (int)dsInvoices.Tables[0].Rows[x]["MemberID"];
					m_CurrentInvoiceID = (int)dsInvoices.Tables[0].Rows[x]["InvoiceID"];
					//Get The Members Preferred Method Of Delivery
					string type = eftClass.GetMembersDefaultDeliveryMethod(m_SelectedMemberID);
					if(type.CompareTo(CSConstants.INVOICE_DELIVERY_SMTP) != 0)
						continue;
					GetMembersEmailAddress();
					// The first member without an address, or the first failed send, ends the
					// whole run with a message. Invoices already sent stay sent, and the count is
					// not shown.
					if(m_FoundEmailSettings && EmailThisInvoice())
					{
						i++;
					}
					else
					{
						splashScreen.Dispose();
						splashScreen = null;
						MessageBox.Show("There Were Some Errors While Emailing Invoices\nNot All Invoices Were Delivered");
						return;
					}
				}
			}
			if(splashScreen != null)
			{
				splashScreen.Dispose();
				splashScreen = null;
			}
			// The count covers only invoices sent; for example, three SMTP members sent and two
			// members with other methods skipped gives 3.
			string strMsg = i.ToString() + " Invoices were delivered";
			MessageBox.Show(this,strMsg,"Invoices Delivered");
 
		}
		/// <summary>
		/// Appends one InvoiceActions row for m_CurrentInvoiceID with the action code, the delivery
		/// type as text and today's date integer. Rows are only inserted, never updated, so
		/// repeated attempts add repeated rows.
		/// </summary>
		private void UpdateInvoiceActions(string type, int action)
		{
			StringBuilder sbInsert = new StringBuilder("INSERT INTO InvoiceActions (InvoiceID,ActionID,ActionType,ActionDate) Values(",350);
			sbInsert.Append(m_CurrentInvoiceID);
			sbInsert.Append(",");
			sbInsert.Append(action);
			sbInsert.Append(",'");
			sbInsert.Append(type);
			sbInsert.Append("',");
			sbInsert.Append(CSUtilities.GetDate(DateTime.Now));
			sbInsert.Append(")");
			CSUtilities.IssueNonQuery(sbInsert.ToString());
		}
		/// <summary>
		/// Stamps today's date integer into PrintedDate, which buttonPrintAll compares with 0 to
		/// find unprinted invoices.
		/// </summary>
		private void UpdateInvoiceTable()
		{
			StringBuilder sbUpdate = new StringBuilder(200,500);
			sbUpdate.Append("UPDATE Invoices SET PrintedDate = ");
			sbUpdate.Append(CSUtilities.GetDate(DateTime.Now));
			// With sum-all on, every invoice of the member from the current ID upward is stamped;
			// for example, invoices 5, 7 and 9 with current 7 stamps 7 and 9. Otherwise only the
			// current invoice is stamped.
			if(_SumAllInvoices)
			{
				sbUpdate.Append(" Where MemberID = ");
				sbUpdate.Append(m_SelectedMemberID);
				sbUpdate.Append(" AND InvoiceID >= ");
				sbUpdate.Append(m_CurrentInvoiceID);
			}
			else
			{
				sbUpdate.Append(" WHERE InvoiceID = ");
				sbUpdate.Append(m_CurrentInvoiceID);
			}
			CSUtilities.IssueNonQuery(sbUpdate.ToString());
		}
		/// <summary>
		/// Builds the current invoice's report and prints one uncollated copy. On success it
		/// disposes the report, logs a mail delivered action and returns true, and stamping
		/// PrintedDate is left to callers.
		/// </summary>
		private bool PrintInvoice()
		{
			m_CurrentReport = CreateReport();
			if(m_CurrentReport == null)
			{
				return false;
			}
			else
			{
				System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument();
				bool bFoundPrinter = false;
				string strInstalledPrinter = CSGlobals.ReportPrinter;
				// With no printer configured, the default printer name from a new PrintDocument is
				// used, provided any printer is installed.
				if(strInstalledPrinter == CSGlobals.PrinterNone)
				{
					if(System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0)
					{
						strInstalledPrinter = doc.PrinterSettings.PrinterName;
					}
				}
				foreach(String sPrinter in System.Drawing.Printing.PrinterSettings.InstalledPrinters)   
				{
					if(strInstalledPrinter == sPrinter)
					{
						bFoundPrinter = true;
						break;
					}
				}
				// If the chosen name is not in the installed list, the report prints to its own
				// saved printer.
				if(strInstalledPrinter != CSGlobals.PrinterNone & bFoundPrinter)
				{
					m_CurrentReport.PrintOptions.PrinterName = strInstalledPrinter;
				}
				try
				{
					m_CurrentReport.PrintToPrinter(1,false,0,0);
				}
				catch(Exception newErr)
				{
					// A print error disposes the report and returns false without logging an
					// action. The error text is shown only on the customised system.
					if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SYSTEM)
					{
						frmCSMessageBox errBox = new frmCSMessageBox(newErr.Message,(int)CSConstants.MSGBOX_TYPE.OK);
						errBox.ShowDialog();
					}
					m_CurrentReport.Dispose();
					m_CurrentReport = null;
					return false;
				}
				m_CurrentReport.Dispose();
				m_CurrentReport = null;
				UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_MAIL,CSConstants.INVOICE_ACTION_DELIVERED);
				return true;
			}
		}
 
		private void buttonPrintAll_Click(object sender, System.EventArgs e)
		{
			string sSql = "SELECT * FROM Invoices WHERE ActiveInvoice <> 0 AND PrintedDate = 0";
			// An OK result from the YES/NO box includes invoices that were already handled. Any
			// other result keeps only active invoices whose PrintedDate is still 0.
			frmCSMessageBox confirmDlg = new frmCSMessageBox("WOULD YOU LIKE TO PRINT THE INVOICES THAT HAVE ALREADY BEEN PRINTED, EMAILED OR ELECTRONICALLY PROCESSED?",(int)CSConstants.MSGBOX_TYPE.YESNO);
			if(confirmDlg.ShowDialog() == DialogResult.OK)
				sSql = "SELECT * FROM Invoices WHERE ActiveInvoice <> 0";
			else
				sSql = "SELECT * FROM Invoices WHERE ActiveInvoice <> 0 AND PrintedDate = 0";
 
			string strTemp = "PRINTING INVOICES";
			if(splashScreen == null)
			{
				splashScreen = new SplashScreen();
			}
			splashScreen.Show();
			splashScreen.UpdateText("Getting All Invoices");
			splashScreen.Refresh();
			DataSet dsInvoices = CSUtilities.GetDataSet("invoices",sSql);
			int i = 0;
			if(dsInvoices != null && dsInvoices.Tables[0].Rows.Count > 0)
			{
				for(int x=0;x<dsInvoices.Tables[0].Rows.Count;x++)
				{
					m_SelectedMemberID = (int)dsInvoices.Tables[0].Rows[x]["MemberID"];
					m_CurrentInvoiceID = (int)dsInvoices.Tables[0].Rows[x]["InvoiceID"];
					strTemp = "Printing Invoice for ";
					strTemp += CSUtilities.GetMembersName(m_SelectedMemberID);
					splashScreen.UpdateText(strTemp);
					splashScreen.Refresh();
					// Only successful prints are counted and stamped, and failures are passed over
					// without a message.
					if(PrintInvoice())
					{
						i++;
						UpdateInvoiceTable();
					}
					// Two-second pause after each invoice, so a run of n invoices takes at least
					// 2n seconds.
					System.Threading.Thread.Sleep(2000);
				}
			}
			if(splashScreen != null)
			{
				splashScreen.Dispose();
				splashScreen = null;
			}
			string strMsg = i.ToString() + " Invoices were sent to the printer";
			MessageBox.Show(this,strMsg,"Invoices Printed");
 
		}
 
		private void listViewInvoices_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListView.SelectedListViewItemCollection items = listViewInvoices.SelectedItems;
			foreach(ListViewItem item in items)
			{
				m_CurrentInvoiceID = (int)item.Tag;
				// SubItems[4] is the Balance column, so m_Amount takes the selected invoice's
				// remaining balance text.
				m_Amount = item.SubItems[4].Text;
			}
		}
 
		private void buttonEftInvoice_Click(object sender, System.EventArgs e)
		{
			if(m_CurrentInvoiceID == 0)
				MessageBox.Show("You Must Select An Invoice First");
			else
			{
				//Check to see if CS is setup for NACHA file
				if(CSGlobals.Processor == CSConstants.PROCESSOR_NACHA_FILE)
				{
					//Let them know that if this is a NACHA file, they have to process the entire batch
					string msg = "You are configured to use a NACHA file, individual invoices can not be sent by this method\nplease click the ";
					// A NACHA-file processor cannot charge single invoices, so the message names
					// the batch button by its own text.
					msg += buttonEFTbatch.Text;
					frmCSMessageBox msgBox = new frmCSMessageBox(msg,(int)CSConstants.MSGBOX_TYPE.OK);
					msgBox.ShowDialog();
				}
				else
				{
					// The signature setting is saved here and restored after the card branch,
					// which switches it off for the charge.
					int saveSigReq = CSGlobals.SignatureRequired;
					CSBilling billing = new CSBilling();
					// If billing shows less owed than the selected balance, the user may lower the
					// charge. For example, 3000 owed against a balance of 5000 lets 3000 be
					// charged, and answering No keeps 5000.
					int amountOwed = billing.GetCurrentAmountOwed(m_SelectedMemberID);
					if(amountOwed < CSUtilities.RemoveFormatting(m_Amount))
					{
						string strTemp = "This member owes ";
						strTemp += CSUtilities.FormatNumberToMoney(amountOwed,false);
						strTemp += " but, the invoice amount is ";
						strTemp += CSUtilities.FormatNumberToMoney(CSUtilities.RemoveFormatting(m_Amount),false);
						strTemp += " , Would you like to process only what the member owes?";
						if(MessageBox.Show(strTemp,"HOW MUCH TO PROCESS?",MessageBoxButtons.YesNo) == DialogResult.Yes)
							m_Amount = CSUtilities.FormatNumberToMoney(amountOwed,false);
					}
					// The branch follows eftClass.MembersEftType, the state eftClass holds from
					// its earlier calls, not the default method read here.
					if(eftClass.MembersEftType == CSConstants.INVOICE_DELIVERY_CARD)
					{
						if(!eftClass.GetEftSettings(CSConstants.EFT_TYPE_CREDIT_CARD))
						{
							MessageBox.Show("There was a problem obtaining your merchant information for credit cards");
							return;
						}
						if(!eftClass.GetMembersCreditCardInfo(m_SelectedMemberID))
						{
							MessageBox.Show("There was a problem obtaining this member's EFT information");
							return;
						}
						// Both early returns above come before this change, so every path that
						// changes the setting reaches its restore.
						CSGlobals.SignatureRequired = (int)CSConstants.SIGNATURE_REQUIRED.DO_NOT_REQUIRE;
						eftClass.CreditCardAmount = m_Amount;
						if(eftClass.GetApprovalCreditCard(0,eftClass.Token))
						{
							// The formatted amount is converted back to an integer for the sale
							// record and the payment.
							int charged = CSUtilities.RemoveFormatting(m_Amount);
							// SalesTransaction is a shared instance; Init is called on it before
							// it is filled and again after the payment is recorded.
							SalesTransaction cashRegSale = SalesTransaction.GetInstance();
							cashRegSale.Init();
							cashRegSale.CreditCardAmount = charged;
							cashRegSale.EftApprovalNumber = eftClass.ApprovalNumber;
							cashRegSale.EftApproved = true;
							cashRegSale.EftLinkedID = eftClass.LinkedTableID;
							cashRegSale.EftStatus = CSConstants.EFT_STATUS_COMPLETE;
							cashRegSale.EftTableToLinkTo = (int)CSConstants.EFT_LINKED_TABLE.EFT_LINK_INVOICES;
							cashRegSale.EftTransactionNumber = eftClass.TransactionNumber;
							cashRegSale.EftTransactionsID = eftClass.EftID;
							billing.AcceptPayment(m_SelectedMemberID,charged);
							UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_CARD,CSConstants.INVOICE_ACTION_PAID);
							UpdateInvoiceTable();
							cashRegSale.Init();
							frmCSMessageBox accepted = new frmCSMessageBox("Payment Has Been Accepted",(int)CSConstants.MSGBOX_TYPE.OK);
							accepted.ShowDialog();
						}
						else
						{
							// A rejected charge links its EftTransactions row to this member and
							// the invoice table and logs a rejected action. No payment is
							// recorded.
							StringBuilder sbEft = new StringBuilder(150,300);
							sbEft.Append("UPDATE EftTransactions SET MemberID = ");
							sbEft.Append(m_SelectedMemberID);
							sbEft.Append(",TableToLinkTo = ");
							sbEft.Append((int)CSConstants.EFT_LINKED_TABLE.EFT_LINK_INVOICES);
							sbEft.Append(",LinkedTableID = ");
							sbEft.Append(eftClass.LinkedTableID);
							sbEft.Append(" WHERE EftID = ");
							sbEft.Append(eftClass.EftID);
							CSUtilities.IssueNonQuery(sbEft.ToString());
							UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_CARD,CSConstants.INVOICE_ACTION_REJECTED);
							string msg = "Payment Has Not Been Processed By The Bank\r\n" + eftClass.ResultMessage;
							frmCSMessageBox rejected = new frmCSMessageBox(msg,(int)CSConstants.MSGBOX_TYPE.OK);
							rejected.ShowDialog();
						}
						CSGlobals.SignatureRequired = saveSigReq;
					}
					else if(eftClass.MembersEftType == CSConstants.INVOICE_DELIVERY_NACHA)
					{
						if(!eftClass.GetEftSettings(CSConstants.EFT_TYPE_BANK_TRANSFER))
						{
							frmCSMessageBox err = new frmCSMessageBox("There was a problem obtaining your merchant information for ACH",(int)CSConstants.MSGBOX_TYPE.OK);
							err.ShowDialog();
							return;
						}
						if(!eftClass.GetMembersBankInformation(m_SelectedMemberID))
						{
							frmCSMessageBox err = new frmCSMessageBox("There was a problem obtaining this member's EFT information",(int)CSConstants.MSGBOX_TYPE.OK);
							err.ShowDialog();
							return;
						}
						eftClass.EftAmount = m_Amount;
						if(eftClass.GetAchApproval(0, String.Empty) )
						{
							int charged = CSUtilities.RemoveFormatting(m_Amount);
							SalesTransaction cashRegSale = SalesTransaction.GetInstance();
							cashRegSale.Init();
							cashRegSale.AchAmount = charged;
							cashRegSale.EftApprovalNumber = eftClass.ApprovalNumber;
							cashRegSale.EftApproved = true;
							cashRegSale.EftLinkedID = eftClass.LinkedTableID;
							cashRegSale.EftStatus = CSConstants.EFT_STATUS_COMPLETE;
							cashRegSale.EftTableToLinkTo = (int)CSConstants.EFT_LINKED_TABLE.EFT_LINK_INVOICES_ACH;
							cashRegSale.EftTransactionNumber = eftClass.TransactionNumber;
							cashRegSale.EftTransactionsID = eftClass.EftID;
							billing.AcceptPayment(m_SelectedMemberID,charged);
							UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_NACHA,CSConstants.INVOICE_ACTION_PAID);
							UpdateInvoiceTable();
							cashRegSale.Init();
							frmCSMessageBox msg = new frmCSMessageBox("Payment Has Been Delivered",(int)CSConstants.MSGBOX_TYPE.OK);
							msg.ShowDialog();
						}
						else
						{
							// The link update for a rejected bank transfer is guarded: a failure
							// shows its message, and the rejected action is still logged.
							try
							{
								StringBuilder sbEft = new StringBuilder(150,300);
								sbEft.Append("UPDATE EftTransactions SET MemberID = ");
								sbEft.Append(m_SelectedMemberID);
								sbEft.Append(",TableToLinkTo = ");
								sbEft.Append((int)CSConstants.EFT_LINKED_TABLE.EFT_LINK_INVOICES_ACH);
								sbEft.Append(",LinkedTableID = ");
								sbEft.Append(eftClass.LinkedTableID);
								sbEft.Append(" WHERE EftID = ");
								sbEft.Append(eftClass.EftID);
								CSUtilities.IssueNonQuery(sbEft.ToString());
							}
							catch(Exception except)
							{
								frmCSMessageBox errMsg = new frmCSMessageBox(except.Message,(int)CSConstants.MSGBOX_TYPE.OK);
								errMsg.ShowDialog();
							}
							UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_NACHA,CSConstants.INVOICE_ACTION_REJECTED);
							string msg = "Payment Has Not Been Accepted By The Bank\r\n" + eftClass.ResultMessage;
							frmCSMessageBox rejected = new frmCSMessageBox(msg,(int)CSConstants.MSGBOX_TYPE.OK);
							rejected.ShowDialog();
						}
					}
					else
					{
						frmCSMessageBox sorry = new frmCSMessageBox("Members Payment Method Is Not Set For EFT",(int)CSConstants.MSGBOX_TYPE.OK);
						sorry.ShowDialog();
					}
					// Reloads the list so the new action rows show; the early returns above skip
					// this step.
					PopulateInvoicesList();
				}
			}
		}
 
		/// <summary>
		/// Charges every member who has a nonzero balance, by card or bank transfer, for no more
		/// than billing says is owed. The signature requirement is switched off for the run and
		/// restored at the end.
		/// </summary>
		private void buttonEftAll_Click(object sender, System.EventArgs e)
		{
			int lastMember = 0;
			int saveSigReq = CSGlobals.SignatureRequired;
			CSGlobals.SignatureRequired = (int)CSConstants.SIGNATURE_REQUIRED.DO_NOT_REQUIRE;
			if(splashScreen == null)
			{
				splashScreen = new SplashScreen();
			}
			CSBilling billing = new CSBilling();
			splashScreen.Show();
			splashScreen.UpdateText("Getting All Invoices");
			splashScreen.Refresh();
			// Rows come grouped by member, with the highest InvoiceID first.
			string sSql = "SELECT * FROM Invoices WHERE RemainingBalance <> 0 ORDER BY MemberID,InvoiceID DESC";
			DataSet dsInvoices = CSUtilities.GetDataSet("invoices",sSql);
 
			for(int x=0;x<dsInvoices.Tables[0].Rows.Count;x++)
			{
				// lastMember is set only when a charge is rejected, so after a rejection the
				// member's remaining rows are skipped. After an approval, later rows of the same
				// member are processed too.
				m_SelectedMemberID = (int)dsInvoices.Tables[0].Rows[x]["MemberID"];
				//Make sure we only process the last invoice
				if(lastMember == m_SelectedMemberID)
				{
					//Do Not Process
 
				}
				else
				{
					m_CurrentInvoiceID = (int)dsInvoices.Tables[0].Rows[x]["InvoiceID"];
					int balanceDue = (int)dsInvoices.Tables[0].Rows[x]["RemainingBalance"];
					int amountOwed = billing.GetCurrentAmountOwed(m_SelectedMemberID);
					// With sum-all on, balanceDue becomes the sum of all the member's remaining
					// balances; a failed sum query keeps the single invoice's balance.
					if(_SumAllInvoices)
					{
						try
						{
							SumAllInvoicesSQL.Remove(0,SumAllInvoicesSQL.Length);
							SumAllInvoicesSQL.Append("Select Sum(RemainingBalance) as BalanceDue From Invoices Where MemberID = ");
							SumAllInvoicesSQL.Append(m_SelectedMemberID);
							SumAllInvoicesDS = CSUtilities.GetDataSet("sum all invoices",SumAllInvoicesSQL.ToString());
							if(SumAllInvoicesDS != null && SumAllInvoicesDS.Tables[0].Rows.Count > 0)
							{
								balanceDue = Convert.ToInt32(SumAllInvoicesDS.Tables[0].Rows[0]["BalanceDue"]);
							}
						}
						catch(System.Exception )
						{}
					}
					// The charge is capped at the amount billing says is owed; for example, a
					// balance of 5000 with 3000 owed charges 3000. Zero or less skips the row.
					if(amountOwed < balanceDue)
						balanceDue = amountOwed;
					if(balanceDue > 0)
					{
						m_Amount = CSUtilities.FormatNumberToMoney(balanceDue,false);
 
						string type = eftClass.GetMembersDefaultDeliveryMethod(m_SelectedMemberID);
						// Card charging needs the member's default method to be card. A merchant
						// settings failure ends the whole run after restoring the signature
						// setting.
						if(type.CompareTo(CSConstants.INVOICE_DELIVERY_CARD) == 0)
						{
							if(!eftClass.GetEftSettings(CSConstants.EFT_TYPE_CREDIT_CARD))
							{
								MessageBox.Show("There was a problem obtaining your merchant information for credit cards");
								CSGlobals.SignatureRequired = saveSigReq;
								return;
							}
							if(eftClass.MembersEftType == CSConstants.INVOICE_DELIVERY_CARD)
							{
								// A member without card data is skipped, and no action is logged.
								if(!eftClass.GetMembersCreditCardInfo(m_SelectedMemberID))
									continue;
								eftClass.CreditCardAmount = m_Amount;
								if(eftClass.GetApprovalCreditCard(0,eftClass.Token))
								{
									SalesTransaction cashRegSale = SalesTransaction.GetInstance();
									cashRegSale.Init();
									cashRegSale.CreditCardAmount = balanceDue;
									cashRegSale.EftApprovalNumber = eftClass.ApprovalNumber;
									cashRegSale.EftApproved = true;
									cashRegSale.EftLinkedID = eftClass.LinkedTableID;
									cashRegSale.EftStatus = CSConstants.EFT_STATUS_COMPLETE;
									cashRegSale.EftTableToLinkTo = (int)CSConstants.EFT_LINKED_TABLE.EFT_LINK_INVOICES;
									cashRegSale.EftTransactionNumber = eftClass.TransactionNumber;
									cashRegSale.EftTransactionsID = eftClass.EftID;
									billing.AcceptPayment(m_SelectedMemberID,balanceDue);
									UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_CARD,CSConstants.INVOICE_ACTION_PAID);
									UpdateInvoiceTable();
									cashRegSale.Init();
									splashScreen.UpdateText("payment accepted");
									splashScreen.Refresh();
								}
								else
								{
									StringBuilder sbEft = new StringBuilder(150,300);
									sbEft.Append("UPDATE EftTransactions SET MemberID = ");
									sbEft.Append(m_SelectedMemberID);
									sbEft.Append(",TableToLinkTo = ");
									sbEft.Append((int)CSConstants.EFT_LINKED_TABLE.EFT_LINK_INVOICES);
									sbEft.Append(",LinkedTableID = ");
									sbEft.Append(eftClass.LinkedTableID);
									sbEft.Append(" WHERE EftID = ");
									sbEft.Append(eftClass.EftID);
									CSUtilities.IssueNonQuery(sbEft.ToString());
									splashScreen.UpdateText("payment rejected");
									splashScreen.Refresh();
									UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_CARD,CSConstants.INVOICE_ACTION_REJECTED);
									lastMember = m_SelectedMemberID;
								}
							}
						}
						else if(eftClass.MembersEftType == CSConstants.INVOICE_DELIVERY_NACHA)
						{
							// This branch tests MembersEftType from eftClass state, not the
							// default method. Missing merchant settings only set the flag, which
							// is reported once after the loop.
							if(!eftClass.GetEftSettings(CSConstants.EFT_TYPE_BANK_TRANSFER))
							{
								_AttemptedNachaFileAndNotSetupForNacha = true;
							}
							else
							{
								if(!eftClass.GetMembersBankInformation(m_SelectedMemberID))
									continue;
								eftClass.EftAmount = m_Amount;
								if(eftClass.GetAchApproval(0, String.Empty) )
								{
									SalesTransaction cashRegSale = SalesTransaction.GetInstance();
									cashRegSale.Init();
									cashRegSale.AchAmount = balanceDue;
									cashRegSale.EftApprovalNumber = eftClass.ApprovalNumber;
									cashRegSale.EftApproved = true;
									cashRegSale.EftLinkedID = eftClass.LinkedTableID;
									cashRegSale.EftStatus = CSConstants.EFT_STATUS_COMPLETE;
									cashRegSale.EftTableToLinkTo = (int)CSConstants.EFT_LINKED_TABLE.EFT_LINK_INVOICES_ACH;
									cashRegSale.EftTransactionNumber = eftClass.TransactionNumber;
									cashRegSale.EftTransactionsID = eftClass.EftID;
									billing.AcceptPayment(m_SelectedMemberID,balanceDue);
									UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_NACHA,CSConstants.INVOICE_ACTION_PAID);
									UpdateInvoiceTable();
									cashRegSale.Init();
									splashScreen.UpdateText("payment accepted");
									splashScreen.Refresh();
								}
								else
								{
									// Here a rejection sets lastMember before the link update, so
									// the member's other rows are skipped.
									lastMember = m_SelectedMemberID;
									try
									{
										StringBuilder sbEft = new StringBuilder(150,300);
										sbEft.Append("UPDATE EftTransactions SET MemberID = ");
										sbEft.Append(m_SelectedMemberID);
										sbEft.Append(",TableToLinkTo = ");
										sbEft.Append((int)CSConstants.EFT_LINKED_TABLE.EFT_LINK_INVOICES_ACH);
										sbEft.Append(",LinkedTableID = ");
										sbEft.Append(eftClass.LinkedTableID);
										sbEft.Append(" WHERE EftID = ");
										sbEft.Append(eftClass.EftID);
										CSUtilities.IssueNonQuery(sbEft.ToString());
									}
									catch(Exception except)
									{
										MessageBox.Show(except.Message);
									}
									UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_NACHA,CSConstants.INVOICE_ACTION_REJECTED);
									splashScreen.UpdateText("payment rejected");
									splashScreen.Refresh();
								}
							}
						}
					}
				}
			}
			// The splash is hidden but not disposed, so the next handler reuses it.
			splashScreen.UpdateText("");
			splashScreen.Hide();
			if(_AttemptedNachaFileAndNotSetupForNacha)
			{
				_AttemptedNachaFileAndNotSetupForNacha = false;
				string strMsg = "There was a problem obtaining your merchant information for ACH\nIf you use a NACHA file, please click the ";
				strMsg += buttonEFTbatch.Text;
				frmCSMessageBox msg = new frmCSMessageBox(strMsg,(int)CSConstants.MSGBOX_TYPE.OK);
				msg.ShowDialog();
			}
			CSGlobals.SignatureRequired = saveSigReq;
			PopulateInvoicesList();
		}
		/// <summary>
		/// Builds invoice.rpt with the same folder and connection rules as CreateReport but selects
		/// every active invoice, then shows it modally. The cursor returns to default after the
		/// viewer closes.
		/// </summary>
		private void buttonViewAll_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			if(!CSGlobals.InstallDir.EndsWith("/")) CSGlobals.InstallDir += "/";
			if(CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.ODBC_DATABASE || CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.MS_ACCESS_DATABASE)
				m_ReportPath = CSGlobals.InstallDir + "ReportsODBC/";
			else if(CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.SQL_DATABASE)
				m_ReportPath = CSGlobals.InstallDir + "ReportsSQL/";
			else
				m_ReportPath = CSGlobals.InstallDir + "Reports/";
			string rptPath = m_ReportPath + "invoice.rpt";
			ReportDocument ourReport = new ReportDocument ();
			ourReport.Load(rptPath);
			ConnectionInfo connectioninfo = new ConnectionInfo();
			if(CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.ODBC_DATABASE)
			{
				connectioninfo.ServerName = "ElreRia_SQL";
				connectioninfo.Password = CSUtilities.DatabasePassword;
				connectioninfo.UserID = CSUtilities.DatabaseUserName;
			}
			else if(CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.MS_ACCESS_DATABASE )
			{
				connectioninfo.ServerName = "ElreRia";
				connectioninfo.Password = CSUtilities.DatabasePassword;
				connectioninfo.UserID = CSUtilities.DatabaseUserName;
			}
			else if(CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.ODBC_CUSTOMERS_MAIN)
			{
				connectioninfo.DatabaseName = CSGlobals.DatabaseName;
				connectioninfo.Password = CSUtilities.DatabasePassword;
				connectioninfo.UserID = "";
			}
			else if(CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.SQL_DATABASE )
			{
				connectioninfo.ServerName = CSGlobals.DatabaseServer;
				connectioninfo.DatabaseName = CSGlobals.DatabaseName;
				connectioninfo.Password = CSUtilities.DatabasePassword;
				connectioninfo.UserID = CSUtilities.DatabaseUserName;
			}
			Database crDB = ourReport.Database;
			Tables crTables = crDB.Tables;
			foreach (Table tables in crTables)
			{
				TableLogOnInfo logonInfo = tables.LogOnInfo;
				/*
					Exported data may be incomplete because client database software is unavailable to export a complete record set fora group, Saved data with Save Data With Records and Saved Grouping Hierarchy options."	x	
					"Client database information can be made available in three ways. Use the correct version of the client database driver,use the Database Expert to set relevant client database information in the data source locaton nodes (Set Location commands) in the Report Definition (.rpt file), or (in special cases only) set the client database information on your DatabaseController (SetTableLogOnInfo method) before opening the report." 	x	

					may need to set this only for odbc connections
				*/
				if(CSGlobals.DBMS == (int)CSConstants.DBMS_TYPE.ODBC_CUSTOMERS_MAIN)
				{
					logonInfo.ConnectionInfo.AllowCustomConnection = true;
					logonInfo.ConnectionInfo.DatabaseName = CSGlobals.DatabaseName;
				}
				 
				logonInfo.ConnectionInfo = connectioninfo;
				tables.ApplyLogOnInfo(logonInfo);
			}
			// Selects every invoice whose ActiveInvoice is nonzero, with no member filter.
			string strRecordSelection = "{Invoices.ActiveInvoice} <> 0";
			ourReport.DataDefinition.RecordSelectionFormula = strRecordSelection;
			frmReportViewer reportView = new frmReportViewer();
			reportView.Report = ourReport;
			reportView.ShowDialog();
			this.Cursor = Cursors.Default;
		}
		private void SizeColumns()
		{
			int width = listViewInvoices.Width;
			int count = listViewInvoices.Columns.Count;
			// Integer division: 710 pixels over eight columns gives 88 each, leaving 6 pixels
			// unassigned.
			int adjwidth = width / count;
			for(int i=0;i<count;i++)
			{
				listViewInvoices.Columns[i].Width=adjwidth;
			}
		}
 
		private void btnPrintAllInvoiceWithBalance_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			// Prints every active invoice with a nonzero balance, whatever its PrintedDate or
			// delivery method. Only the wait cursor shows progress.
			string sSql = "SELECT * FROM Invoices WHERE RemainingBalance <> 0 AND ActiveInvoice <> 0";
			DataSet dsInvoices = CSUtilities.GetDataSet("invoices",sSql);
			int i = 0;
			if(dsInvoices != null && dsInvoices.Tables[0].Rows.Count > 0)
			{
				for(int x=0;x<dsInvoices.Tables[0].Rows.Count;x++)
				{
					m_SelectedMemberID = (int)dsInvoices.Tables[0].Rows[x]["MemberID"];
					m_CurrentInvoiceID = (int)dsInvoices.Tables[0].Rows[x]["InvoiceID"];
					if(PrintInvoice())
					{
						i++;
						UpdateInvoiceTable();
					}
					System.Threading.Thread.Sleep(2000);
				}
			}
			this.Cursor = Cursors.Default;
			string strMsg = i.ToString() + " Invoices were sent to the printer";
			MessageBox.Show(this,strMsg,"Invoices Printed");
		}
 
		private void btnProcessByDeliveryMethod_Click(object sender, System.EventArgs e)
		{
			frmSelectDeliveryMethod frmMethod = new frmSelectDeliveryMethod();
			// Cancel leaves the previous delivery flags unchanged.
			if(frmMethod.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			_DeliveryCreditCard = frmMethod.DeliveryCreditCard;
			_DeliveryEMail  = frmMethod.DeliveryEMail;
			_DeliveryPostal = frmMethod.DeliveryPostal;
			_DeliveryPayInPerson = frmMethod.DeliveryPayInPerson; 
			_DeliveryCheckingSavings = frmMethod.DeliveryCheckingSavings; 
			ProcessBySelectedDeliveryMethod();
		}
		/// <summary>
		/// Delivers the invoices of the given methods without asking, as batch processing does.
		/// </summary>
		public void ProcessByDeliveryMethod(bool creditCard, bool eMail, bool postal, bool checkingSavings)
		{
			_DeliveryCreditCard = creditCard;
			_DeliveryEMail = eMail;
			_DeliveryPostal = postal;
			// Pay in person is always off through this entry point.
			_DeliveryPayInPerson = false;
			_DeliveryCheckingSavings = checkingSavings;
			ProcessBySelectedDeliveryMethod();
		}

		/// <summary>
		/// Creates the NACHA file of the invoices due, as the EFT batch button does.
		/// </summary>
		public void CreateNachaFile()
		{
			// The handler never reads its sender or arguments, so this runs exactly what the batch
			// button runs.
			buttonEFTbatch_Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// Walks all active invoices with a balance and delivers each one by its member's method
		/// when that method is selected: card charge, bank charge, email or printing. Amounts
		/// follow the same sum-all and amount-owed rules as buttonEftAll, and the signature
		/// requirement is off for the run.
		/// </summary>
		private void ProcessBySelectedDeliveryMethod()
		{
			int saveSigReq = CSGlobals.SignatureRequired;
			CSGlobals.SignatureRequired = (int)CSConstants.SIGNATURE_REQUIRED.DO_NOT_REQUIRE;
			if(splashScreen == null)
			{
				splashScreen = new SplashScreen();
			}
			CSBilling billing = new CSBilling();
			splashScreen.Show();
			splashScreen.UpdateText("Getting All Invoices");
			splashScreen.Refresh();
			string sSql = "SELECT * FROM Invoices WHERE ActiveInvoice <> 0 AND RemainingBalance <> 0";
			DataSet dsInvoices = CSUtilities.GetDataSet("invoices",sSql);
			// Every row is handled, with no per-member skip, so a member with several invoices is
			// handled once per row.
			for(int i=0;i<dsInvoices.Tables[0].Rows.Count;i++)
			{
				m_SelectedMemberID = (int)dsInvoices.Tables[0].Rows[i]["MemberID"];
				m_CurrentInvoiceID = (int)dsInvoices.Tables[0].Rows[i]["InvoiceID"];
				int balanceDue = (int)dsInvoices.Tables[0].Rows[i]["RemainingBalance"];
				int amountOwed = billing.GetCurrentAmountOwed(m_SelectedMemberID);
				if(_SumAllInvoices)
				{
					try
					{
						SumAllInvoicesSQL.Remove(0,SumAllInvoicesSQL.Length);
						SumAllInvoicesSQL.Append("Select Sum(RemainingBalance) as BalanceDue From Invoices Where MemberID = ");
						SumAllInvoicesSQL.Append(m_SelectedMemberID);
						SumAllInvoicesDS = CSUtilities.GetDataSet("sum all invoices",SumAllInvoicesSQL.ToString());
						if(SumAllInvoicesDS != null && SumAllInvoicesDS.Tables[0].Rows.Count > 0)
						{
							balanceDue = Convert.ToInt32(SumAllInvoicesDS.Tables[0].Rows[0]["BalanceDue"]);
						}
					}
					catch(System.Exception )
					{}
				}
				if(amountOwed < balanceDue)
					balanceDue = amountOwed;
				// Rows with nothing owed are skipped before any delivery, so email and print also
				// reach only members who still owe.
				if(balanceDue <= 0)
					continue;
				m_Amount = CSUtilities.FormatNumberToMoney(balanceDue,false);
				string type = eftClass.GetMembersDefaultDeliveryMethod(m_SelectedMemberID);
				// Branch order matters: a member whose default is card while card is not selected
				// falls through to the later tests.
				if(type.CompareTo(CSConstants.INVOICE_DELIVERY_CARD) == 0 && _DeliveryCreditCard)
				{
					if(!eftClass.GetEftSettings(CSConstants.EFT_TYPE_CREDIT_CARD))
					{
						MessageBox.Show("There was a problem obtaining your merchant information for credit cards");
						CSGlobals.SignatureRequired = saveSigReq;
						return;
					}
					if(eftClass.MembersEftType == CSConstants.INVOICE_DELIVERY_CARD)
					{
						if(!eftClass.GetMembersCreditCardInfo(m_SelectedMemberID))
							continue;
						eftClass.CreditCardAmount = m_Amount;
						if(eftClass.GetApprovalCreditCard(0,eftClass.Token))
						{
							SalesTransaction cashRegSale = SalesTransaction.GetInstance();
							cashRegSale.Init();
							cashRegSale.CreditCardAmount = balanceDue;
							cashRegSale.EftApprovalNumber = eftClass.ApprovalNumber;
							cashRegSale.EftApproved = true;
							cashRegSale.EftLinkedID = eftClass.LinkedTableID;
							cashRegSale.EftStatus = CSConstants.EFT_STATUS_COMPLETE;
							cashRegSale.EftTableToLinkTo = (int)CSConstants.EFT_LINKED_TABLE.EFT_LINK_INVOICES;
							cashRegSale.EftTransactionNumber = eftClass.TransactionNumber;
							cashRegSale.EftTransactionsID = eftClass.EftID;
							billing.AcceptPayment(m_SelectedMemberID,balanceDue);
							UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_CARD,CSConstants.INVOICE_ACTION_PAID);
							UpdateInvoiceTable();
							cashRegSale.Init();
							splashScreen.UpdateText("payment accepted");
							splashScreen.Refresh();
						}
						else
						{
							StringBuilder sbEft = new StringBuilder(150,300);
							sbEft.Append("UPDATE EftTransactions SET MemberID = ");
							sbEft.Append(m_SelectedMemberID);
							sbEft.Append(",TableToLinkTo = ");
							sbEft.Append((int)CSConstants.EFT_LINKED_TABLE.EFT_LINK_INVOICES);
							sbEft.Append(",LinkedTableID = ");
							sbEft.Append(eftClass.LinkedTableID);
							sbEft.Append(" WHERE EftID = ");
							sbEft.Append(eftClass.EftID);
							CSUtilities.IssueNonQuery(sbEft.ToString());
							splashScreen.UpdateText("payment rejected");
							splashScreen.Refresh();
							UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_CARD,CSConstants.INVOICE_ACTION_REJECTED);
						}
					}
				}
				else if(eftClass.MembersEftType == CSConstants.INVOICE_DELIVERY_NACHA && _DeliveryCheckingSavings)
				{
					// This branch pairs the EFT type held by eftClass with the checking/savings
					// flag.
					if(!eftClass.GetEftSettings(CSConstants.EFT_TYPE_BANK_TRANSFER))
					{
						_AttemptedNachaFileAndNotSetupForNacha = true;
					}
					else
					{
						if(!eftClass.GetMembersBankInformation(m_SelectedMemberID))
							continue;
						eftClass.EftAmount = m_Amount;
						if(eftClass.GetAchApproval(0, String.Empty) )
						{
							SalesTransaction cashRegSale = SalesTransaction.GetInstance();
							cashRegSale.Init();
							cashRegSale.AchAmount = balanceDue;
							cashRegSale.EftApprovalNumber = eftClass.ApprovalNumber;
							cashRegSale.EftApproved = true;
							cashRegSale.EftLinkedID = eftClass.LinkedTableID;
							cashRegSale.EftStatus = CSConstants.EFT_STATUS_COMPLETE;
							cashRegSale.EftTableToLinkTo = (int)CSConstants.EFT_LINKED_TABLE.EFT_LINK_INVOICES_ACH;
							cashRegSale.EftTransactionNumber = eftClass.TransactionNumber;
							cashRegSale.EftTransactionsID = eftClass.EftID;
							billing.AcceptPayment(m_SelectedMemberID,balanceDue);
							UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_NACHA,CSConstants.INVOICE_ACTION_PAID);
							UpdateInvoiceTable();
							cashRegSale.Init();
							splashScreen.UpdateText("payment accepted");
							splashScreen.Refresh();
						}
						else
						{
							try
							{
								StringBuilder sbEft = new StringBuilder(150,300);
								sbEft.Append("UPDATE EftTransactions SET MemberID = ");
								sbEft.Append(m_SelectedMemberID);
								sbEft.Append(",TableToLinkTo = ");
								sbEft.Append((int)CSConstants.EFT_LINKED_TABLE.EFT_LINK_INVOICES_ACH);
								sbEft.Append(",LinkedTableID = ");
								sbEft.Append(eftClass.LinkedTableID);
								sbEft.Append(" WHERE EftID = ");
								sbEft.Append(eftClass.EftID);
								CSUtilities.IssueNonQuery(sbEft.ToString());
							}
							catch(Exception except)
							{
								MessageBox.Show(except.Message);
							}
							UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_NACHA,CSConstants.INVOICE_ACTION_REJECTED);
							splashScreen.UpdateText("payment rejected");
							splashScreen.Refresh();
						}
					}
				}
				else if(type.CompareTo(CSConstants.INVOICE_DELIVERY_SMTP) == 0 && _DeliveryEMail)
				{
					//Send Email
					if(m_EmailBody == null || m_EmailBody.Length == 0)
						GetEmailSettings();
					// Settings are loaded only while the body template is still empty. The address
					// is looked up for every member, and a member without one is skipped.
					GetMembersEmailAddress();
					// Email results are not counted here; failures show only the messages that
					// EmailThisInvoice raises.
					if(m_FoundEmailSettings)
						EmailThisInvoice();
				}
				else if(type.CompareTo(CSConstants.INVOICE_DELIVERY_MAIL) == 0 && _DeliveryPostal)
				{
					// Postal invoices are printed and logged as mail actions; PrintedDate is not
					// stamped on this path.
					PrintInvoice();
				}
			}
			splashScreen.UpdateText("");
			splashScreen.Hide();
			if(_AttemptedNachaFileAndNotSetupForNacha)
			{
				_AttemptedNachaFileAndNotSetupForNacha = false;
				string strMsg = "There was a problem obtaining your merchant information for ACH\nIf you use a NACHA file, please click the ";
				strMsg += buttonEFTbatch.Text;
				frmCSMessageBox msg = new frmCSMessageBox(strMsg,(int)CSConstants.MSGBOX_TYPE.OK);
				msg.ShowDialog();
			}
			// The list reloads for m_SelectedMemberID, which now holds the member of the last row
			// processed.
			PopulateInvoicesList();
			CSGlobals.SignatureRequired = saveSigReq;
		}
 
		/// <summary>
		/// Charges by bank transfer every invoice due by today whose member's default method is
		/// NACHA, then completes the NACHA file and records it. Members with missing bank data get
		/// a failed EftRequest row tied to a placeholder transaction.
		/// </summary>
		private void buttonEFTbatch_Click(object sender, System.EventArgs e)
		{
			int curDate = CSUtilities.GetDate(DateTime.Now);
			SalesTransaction cashRegSale = SalesTransaction.GetInstance();
			int totalRecords = 0;
			CSNacha nacha;
			if(!eftClass.GetEftSettings(CSConstants.EFT_TYPE_NACHA_FILE))
			{
				frmCSMessageBox acct = new frmCSMessageBox("There Was A Problem Obtaining Your NACHA Bank Information",(int)CSConstants.MSGBOX_TYPE.OK);
				acct.ShowDialog();
				return;
			}
			nacha = new CSNacha();
			// Marks the eftClass requests below as batch ones.
			eftClass.BatchRequest = true;
			string fileCreationDate = CSUtilities.GetDate(DateTime.Now).ToString();
			// Keeps six characters starting at index 2 of the date integer's text; for an
			// eight-digit value this drops the first two digits.
			fileCreationDate = fileCreationDate.Substring(2,6);
			string fileCreationTime = CSUtilities.GetTime(DateTime.Now).ToString();
			// The time text is padded to six digits and cut to the first four; for example, 93015
			// becomes 093015 and then 0930.
			fileCreationTime = fileCreationTime.PadLeft(6,'0');
			fileCreationTime = fileCreationTime.Substring(0,4);
			string strAmount = "0.00";
			DataSet ds = null;
			int amount,calcedAmountOwed;
			StringBuilder sbInvoice = new StringBuilder();
			// Invoices with a balance whose ToDate is on or before today, ordered by member and
			// invoice.
			sbInvoice.Append("SELECT * FROM Invoices WHERE RemainingBalance <> 0 AND ToDate <= ");
			sbInvoice.Append(curDate);
			sbInvoice.Append(" ORDER BY MemberID,InvoiceID");
			ds = CSUtilities.GetDataSet("invoices",sbInvoice.ToString());
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				CSBilling billing = new CSBilling();
				for(int i=0;i<ds.Tables[0].Rows.Count;i++)
				{
					m_SelectedMemberID = (int)ds.Tables[0].Rows[i]["MemberID"];
					m_CurrentInvoiceID = (int)ds.Tables[0].Rows[i]["InvoiceID"];
					amount = (int)ds.Tables[0].Rows[i]["RemainingBalance"];
					string type = eftClass.GetMembersDefaultDeliveryMethod(m_SelectedMemberID);
					if(type.CompareTo(CSConstants.INVOICE_DELIVERY_NACHA) == 0)
					{
						if(eftClass.GetMembersBankInformation(m_SelectedMemberID))
						{
							// With sum-all on, the amount becomes the member's total remaining
							// balance; a failed sum query keeps the row's balance.
							if(_SumAllInvoices)
							{
								try
								{
									SumAllInvoicesSQL.Remove(0,SumAllInvoicesSQL.Length);
									SumAllInvoicesSQL.Append("Select Sum(RemainingBalance) as BalanceDue From Invoices Where MemberID = ");
									SumAllInvoicesSQL.Append(m_SelectedMemberID);
									SumAllInvoicesDS = CSUtilities.GetDataSet("sum all invoices",SumAllInvoicesSQL.ToString());
									if(SumAllInvoicesDS != null && SumAllInvoicesDS.Tables[0].Rows.Count > 0)
									{
										amount = Convert.ToInt32(SumAllInvoicesDS.Tables[0].Rows[0]["BalanceDue"]);
									}
								}
								catch(System.Exception )
								{}
							}
							// An amount of zero or less, or nothing owed according to billing,
							// skips the row without logging any action.
							if(!(amount > 0))
								continue;
							calcedAmountOwed = billing.GetCurrentAmountOwed(m_SelectedMemberID);
							if(!(calcedAmountOwed > 0))
								continue;
							if(splashScreen == null)
								splashScreen = new SplashScreen();
							splashScreen.UpdateText("CREATING NACHA FILE");
							splashScreen.Show();
							splashScreen.Refresh();
							cashRegSale.Init();
							// The charge is capped at the amount owed; for example, 5000 due with
							// 3000 owed charges 3000.
							if(calcedAmountOwed < amount)
								amount = calcedAmountOwed;
							strAmount = CSUtilities.FormatNumberToMoney(amount,false);
							eftClass.EftAmount = strAmount;
							eftClass.SaleDescription = "Invoice Payment";
							// Only approvals are counted in totalRecords, and that count decides
							// below whether the file is completed.
							if(eftClass.GetAchApproval(0, String.Empty) )
							{
								cashRegSale.TransactionID = 0;
								cashRegSale.AchAmount = amount;
								cashRegSale.EftApprovalNumber = eftClass.ApprovalNumber;
								cashRegSale.EftApproved = true;
								cashRegSale.EftLinkedID = eftClass.LinkedTableID;
								cashRegSale.EftStatus = CSConstants.EFT_STATUS_COMPLETE;
								cashRegSale.EftTableToLinkTo = (int)CSConstants.EFT_LINKED_TABLE.EFT_LINK_INVOICES_ACH;
								cashRegSale.EftTransactionNumber = eftClass.TransactionNumber;
								cashRegSale.EftTransactionsID = eftClass.EftID;
								billing.AcceptPayment(m_SelectedMemberID,amount);
								UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_NACHA,CSConstants.INVOICE_ACTION_PAID);
								UpdateInvoiceTable();
								cashRegSale.Init();
								totalRecords++;
							}
							else
							{
								StringBuilder sbEft = new StringBuilder(150,300);
								sbEft.Append("UPDATE EftTransactions SET MemberID = ");
								sbEft.Append(m_SelectedMemberID);
								sbEft.Append(",TableToLinkTo = ");
								sbEft.Append((int)CSConstants.EFT_LINKED_TABLE.EFT_LINK_INVOICES_ACH);
								sbEft.Append(",LinkedTableID = ");
								sbEft.Append(eftClass.LinkedTableID);
								sbEft.Append(" WHERE EftID = ");
								sbEft.Append(eftClass.EftID);
								CSUtilities.IssueNonQuery(sbEft.ToString());
								UpdateInvoiceActions(CSConstants.INVOICE_DELIVERY_NACHA,CSConstants.INVOICE_ACTION_REJECTED);
							}
						}
						else
						{
							// When the member's bank data is missing, a placeholder
							// EFTTransactions row with status 'N' and a transaction number unique
							// to it is added first. Its EftID is then needed to log the failed
							// request in EftRequest.
							string reservation = Guid.NewGuid().ToString("N");
							StringBuilder sbInsert = new StringBuilder();
							sbInsert.Append("Insert INTO EFTTransactions (MemberID,TransactionID,TableToLinkTo,LinkedTableID,Approved,ApprovalNumber,TransactionNumber,Status,Amount)"); 
							sbInsert.Append(" VALUES(");
							sbInsert.Append(m_SelectedMemberID);
							// The ? placeholder is filled with the reservation string passed as a
							// parameter.
							sbInsert.Append(",0,0,0,0,'0',?,'N',0)");
							CSUtilities.IssueNonQuery(sbInsert.ToString(), reservation);
							sbInsert.Remove(0,sbInsert.Length);
							// The row just inserted is found by its transaction number, so a row
							// another station adds meanwhile is not taken.
							sbInsert.Append("SELECT EftID FROM EFTtransactions WHERE TransactionNumber = ?");
							int maxRef = 0;
							DataSet ds2 = CSUtilities.GetDataSet("refNum",sbInsert.ToString(), reservation);
							// If the row is not found, maxRef stays 0 and the request row is
							// logged against EftID 0.
							if(ds2 != null && ds2.Tables[0].Rows.Count >= 1)
							{
								maxRef = (int)ds2.Tables[0].Rows[0][0];
							}
							DateTime now = DateTime.Now;
							int curDate2 = CSUtilities.GetDate(now);
							int curTime = CSUtilities.GetTime(now);
							StringBuilder sqlInsert = new StringBuilder("INSERT INTO EftRequest (EftID,CurDate,CurTime,RequestType,ResultCode,ResultMessage,Status,EmployeeID) VALUES(",250);
							sqlInsert.Append(maxRef);
							sqlInsert.Append(",");
							sqlInsert.Append(curDate2);
							sqlInsert.Append(",");
							sqlInsert.Append(curTime);
							sqlInsert.Append(",");
							sqlInsert.Append(CSConstants.EFT_REQUEST_TYPE_NACHA);
							sqlInsert.Append(",'NONE','");
							sqlInsert.Append("Unable to locate Members Info");
							sqlInsert.Append("','");
							sqlInsert.Append(CSConstants.EFT_STATUS_FAILED);
							sqlInsert.Append("',");
							sqlInsert.Append(CSGlobals.SystemEmployeeID);
							sqlInsert.Append(")");
							CSUtilities.IssueNonQuery(sqlInsert.ToString());
						}
					}
				}
				if(splashScreen != null)
				{
					splashScreen.Hide();
				}
				// The file is completed and a NachaFile row written only when at least one
				// approval was counted. Debit and credit totals are stored as 0.
				if(totalRecords > 0)
				{
					eftClass.CompleteNachaFile();
					StringBuilder sb = new StringBuilder();
					sb.Append("Insert into NachaFile (CreationDate,CreationTime,TotalRecords,TotalDebit,TotalCredit) VALUES('");
					sb.Append(fileCreationDate);
					sb.Append("','");
					sb.Append(fileCreationTime);
					sb.Append("',");
					sb.Append(totalRecords);
					sb.Append(",0,0)");
					CSUtilities.IssueNonQuery(sb.ToString());
				}
				// The count message appears whenever the query returned rows, even when the count
				// is 0.
				string msg = "There were " + totalRecords.ToString() + " records processed for the NACHA file";
				frmCSMessageBox msgB = new frmCSMessageBox(msg,(int)CSConstants.MSGBOX_TYPE.OK);
				msgB.ShowDialog();
				cashRegSale.Init();
			}
		}
	}
}

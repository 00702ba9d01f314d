/*
 * Shows one member's general-ledger history as a purchase list with a running total, and lets
 * staff print a receipt, print the list or mark rows as picked up. A search dialog or the MemberID
 * setter supplies _MemberID, which PopulateMembersName and GetMembersTransactions both read. The
 * search handler looks up the name first and loads transactions only if the member row exists.
 * GetMembersTransactions builds each row through GetDescription, GetPayments and GetPaidBy, and
 * stores the GeneralLedgerID in each item's Tag. The print and picked-up handlers work from the
 * list's current items, so they act on whatever the last load showed.
 */
namespace ElreRia
{
	#region	USING DIRECTIVES

	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	
	using System.Text;


	#endregion

	/// <summary>
	/// Summary description for frmRptSalesByMember.
	/// </summary>
	public class frmRptSalesByMember : System.Windows.Forms.Form
	{

		#region MY CLASS MEMBER VARIABLES

		private System.Windows.Forms.Label			lblCurrentMember;
		private System.Windows.Forms.TextBox		txtCurrentMember;
		private System.Windows.Forms.Button			btnSearch;
		private System.Windows.Forms.ListView		lstPurchases;
		private System.Windows.Forms.ColumnHeader	colDate;
		private System.Windows.Forms.ColumnHeader	colDescription;
		private System.Windows.Forms.ColumnHeader   colAmount;
		private System.Windows.Forms.ColumnHeader   colPaymentMethod;
		private System.Windows.Forms.Label			lblTotalPurchases;
		private System.Windows.Forms.TextBox		txtTotalPurchases;
		private System.Windows.Forms.Button			btnDone;
		private System.Windows.Forms.Button			btnPrintReceipt;
		private System.Windows.Forms.ColumnHeader	colTransactionNumber;
		private System.Windows.Forms.ColumnHeader	colPickedUp;
		private System.Windows.Forms.Button			btnPickedUp;
		private System.Windows.Forms.Button			btnPrintReport;
		/// <summary>
		/// Member whose ledger is shown. It is 0 until a search or the MemberID setter supplies
		/// one, and every query in this form is built from it.
		/// </summary>
		private int									_MemberID	=	0;

		/// <summary>
		/// Holds the payment rows for the ledger row being processed. GetMembersTransactions
		/// overwrites it on each pass, so after a load it holds the payments of the last row
		/// processed.
		/// </summary>
		private DataSet PaymentTransactionsDS				=	null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region CONSTRUCTORS and DESTRUCTORS

		public frmRptSalesByMember()
		{
			InitializeComponent();
			btnDone.BackColor			=	CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnPickedUp.BackColor		=	CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnPrintReceipt.BackColor	=	CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnPrintReport.BackColor	=	CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnSearch.BackColor			=	CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

			_MemberID				=	0;

			// The Picked Up column is only used at the SOLNELIN site. Its 100 pixels are taken from
			// the Payment Method column, so the list keeps its total width (390 becomes 290).
			if(CSGlobals.CustomCustomerID	==	CSConstants.CUSTOMIZED_SOLNELIN)
			{
				colPickedUp.Width			=	100;
				colPaymentMethod.Width		=	colPaymentMethod.Width	-	100;
			}
			else
			{
				// A zero width hides the Picked up column, but the list still has six columns, so
				// each row array keeps its sixth entry, which stays empty at other sites.
				colPickedUp.Width			=	0;
				btnPickedUp.Visible			=	false;
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region PROPERTIES

		/// <summary>
		/// Write-only, and setting it loads nothing: a caller must then call PopulateMembersName
		/// and GetMembersTransactions, both public, to fill the form.
		/// </summary>
		public int MemberID
		{
			set
			{
				_MemberID	=	value;
			}
		}
		#endregion

		// =================================================

		private void btnSearch_Click(object sender, System.EventArgs e)
		{

			// Cleared before the dialog opens, so a cancelled or failed search leaves an empty
			// list and a 0.00 total instead of the previous member's data.
			lstPurchases.Items.Clear();
			txtTotalPurchases.Text	=	"0.00";

			frmSearchDialog search	=	new frmSearchDialog();

			if (search.ShowDialog(this) == DialogResult.OK)
			{

				string cardNumber	=	search.CardNumber;
				// The name and the transactions below are both looked up from this ID.
				_MemberID			=	search.MemberID;

				// Populate Members Name.
				if(!PopulateMembersName())
				{
					// There is no Members row for the ID, so the method stops here and
					// transactions are never listed without a member name.
					return;
				}


				// Show the user's transactions.
				GetMembersTransactions();
			}
		}


		public void GetMembersTransactions()
		{
			// Cleared here as well because this method is public and is also called again after
			// rows are marked picked up.
			lstPurchases.Items.Clear();
	
			//THIS METHOD GETS ALL THE SALES TRANSACTIONS AND DISPLAYS THE INFORMATION FOR THE MEMBER
			System.Text.StringBuilder	stbSQL		=	new 	System.Text.StringBuilder();
			// Lists the newest ledger entries first, and the query itself leaves out
			// VoidApplyToAccount rows.
			stbSQL.Append("Select * from GeneralLedger Where MemberID = ");
			stbSQL.Append(_MemberID);
			stbSQL.Append(" AND SalesTypeID <> ");
			stbSQL.Append((int)CSEnumeratedTypes.SalesTypes.VoidApplyToAccount);
			stbSQL.Append(" ORDER BY GeneralLedgerID DESC");

			// Reused for every ledger row. Its six slots match the list columns ID #, Date,
			// Description, Amount, Payment Method and Picked up. Slot 4 is reset on each pass
			// because payments are appended to it, and slot 5 because it is set only at one site.
			String[]		listItemInformation			=	new String[6];
			int 			totalAmount					=	0;
			int				totalPurchases				=	0;
			int 			generalLedgerID				=	0;
			int 			salesTypeID					=	0;
			int 			totalTransactionID			=	0;
			int				myColor						=	-1;
			
			DataSet dsGeneralLedgerSales	=	CSUtilities.GetDataSet("general ledger sales",stbSQL.ToString());


			// A null DataSet and an empty table both end in the message below and leave the total
			// text as it was.
			if((dsGeneralLedgerSales != null)	&&	(dsGeneralLedgerSales.Tables[0].Rows.Count > 0))
			{

				for(int i = 0 ; i < dsGeneralLedgerSales.Tables[0].Rows.Count; i++)
				{
					generalLedgerID						=	(int)dsGeneralLedgerSales.Tables[0].Rows[i]["GeneralLedgerID"];
					listItemInformation[4]				=	"";
					salesTypeID							=	(int)dsGeneralLedgerSales.Tables[0].Rows[i]["SalesTypeID"];
					totalTransactionID					=	(int)dsGeneralLedgerSales.Tables[0].Rows[i]["TransactionID"];

					listItemInformation[0]				=	totalTransactionID.ToString();
					listItemInformation[1]				=	CSUtilities.FormatDate(dsGeneralLedgerSales.Tables[0].Rows[i]["DateSold"].ToString());

					// Tax, reversed payments and payments on account get fixed labels, and every
					// other sales type is described from the table it links to.
					if(salesTypeID == (int)CSEnumeratedTypes.SalesTypes.Tax)
						listItemInformation[2]		=	"Tax";
					else if(salesTypeID == (int)CSEnumeratedTypes.SalesTypes.PaymentReversed)
						listItemInformation[2]		=	"PAYMENT REVERSED";
					else if(salesTypeID == (int)CSEnumeratedTypes.SalesTypes.PaymentOnAccount)
						listItemInformation[2]		=	"PAYMENT ON ACCOUNT";
					else
						listItemInformation[2]		=	GetDescription(dsGeneralLedgerSales.Tables[0].Rows[i],salesTypeID);

					totalAmount							=	(int)dsGeneralLedgerSales.Tables[0].Rows[i]["TotalAmount"];
					// Formatted before the refund sign change below, so a refund row shows its
					// stored amount in this column.
					listItemInformation[3]				=	CSUtilities.FormatNumberToMoney(totalAmount,true);



					PaymentTransactionsDS				=	GetPayments(dsGeneralLedgerSales.Tables[0].Rows[i]);
					// Refund and RefundOfTax amounts are made negative for the total only. For
					// example, a stored refund of 2500 adds -2500 to totalPurchases, and an amount
					// that is already negative is left as it is.
					if((salesTypeID	!=	(int)CSEnumeratedTypes.SalesTypes.PaymentOnAccount)
						&&	(salesTypeID	!=	(int)CSEnumeratedTypes.SalesTypes.PaymentReversed)
						&&	(salesTypeID	!=	(int)CSEnumeratedTypes.SalesTypes.VoidApplyToAccount))
					{

						if((salesTypeID		==	(int)CSEnumeratedTypes.SalesTypes.Refund)
							||	(salesTypeID	==	(int)CSEnumeratedTypes.SalesTypes.RefundOfTax))
						{
							if(totalAmount	>	0)
								totalAmount		*=	-1;
						}
					}


					// Every row is added to the running total here, and applied credits are taken
					// out again further down.
					totalPurchases					+=	 totalAmount;

					listItemInformation[5]			=	"";

					// The Picked up text is NA for payments on account, N when Status is 0 and Y
					// for any other Status.
					if(CSGlobals.CustomCustomerID	==	CSConstants.CUSTOMIZED_SOLNELIN)
					{
						int status					=	(int)dsGeneralLedgerSales.Tables[0].Rows[i]["Status"];
						if(salesTypeID	==	(int)CSEnumeratedTypes.SalesTypes.PaymentOnAccount)
							listItemInformation[5]	=	"NA";
						else if(status	==	0)
							listItemInformation[5]	=	"N";
						else
							listItemInformation[5]	=	"Y";
					}

					// Rows that have payment records list each payment in the Payment Method
					// column as the method label followed by the amount in brackets, one after
					// another.
					if((PaymentTransactionsDS != null)	&&	(PaymentTransactionsDS.Tables[0].Rows.Count > 0))
					{
						myColor							=	totalTransactionID;

						for(int x = 0 ; x < PaymentTransactionsDS.Tables[0].Rows.Count ; x++)
						{

							int paymentAmount		=	(int)PaymentTransactionsDS.Tables[0].Rows[x]["PaymentAmount"];
							int paymentMethodID		=	(int)PaymentTransactionsDS.Tables[0].Rows[x]["PaymentMethodID"];

							if(salesTypeID			==	(int)CSEnumeratedTypes.SalesTypes.VoidApplyToAccount)
								listItemInformation[4]		=	"VOIDED";
							else
								listItemInformation[4]		+=	GetPaidBy(paymentMethodID) + "(" + CSUtilities.FormatCurrency(paymentAmount.ToString()) + ")";
						}

						ListViewItem paymentItem			=	new ListViewItem(listItemInformation);
						// btnPickedUp_Click updates the GeneralLedgerID kept in Tag, because the
						// visible ID column holds the TransactionID instead.
						paymentItem.Tag						=	generalLedgerID;
					
						lstPurchases.Items.Add(paymentItem);

					}
					else
					{
						// With no payment records the row is shown as on account, unless its sales
						// type gives it another label below.
						listItemInformation[4]				=	"On Account";
						// Read again from the row, so a refund with no payments shows its stored
						// amount, while the total above has already taken the negated value.
						totalAmount							=	(int)dsGeneralLedgerSales.Tables[0].Rows[i]["TotalAmount"];

						if(salesTypeID	==	(int)CSEnumeratedTypes.SalesTypes.PaymentOnAccount){
							listItemInformation[4]				=	"Payment On Account";
						}
						else if(salesTypeID	==	(int)CSEnumeratedTypes.SalesTypes.CreditApplied)
						{

							listItemInformation[4]				=	"Credit Applied";

							// A credit was already added at the running-total step, so this
							// subtraction brings its net effect to zero. For example, a credit of
							// 500 gives +500 and then -500.
							totalPurchases						-=	totalAmount;

						}

						listItemInformation[3]					=	CSUtilities.FormatNumberToMoney(totalAmount,true);

						ListViewItem item						=	new ListViewItem(listItemInformation);
						item.Tag								=	generalLedgerID;
					
						lstPurchases.Items.Add(item);
						
					}

				}
				// Show Total Sales.
				txtTotalPurchases.Text		=	CSUtilities.FormatNumberToMoney(totalPurchases,true);
			}
			else
			{
				MessageBox.Show("No transactions found for this member");
			}
		}


		/// <summary>
		/// Looks up the member by _MemberID and shows the text as "FirstName LastName
		/// (CardNumber)". It returns false without changing the text box when no DataSet or no row
		/// comes back.
		/// </summary>
		public bool PopulateMembersName()
		{

			StringBuilder	stbSQL	= new StringBuilder();

			stbSQL.Append("Select * From Members Where MemberID = ");
			stbSQL.Append(_MemberID);

			DataSet ds			=	CSUtilities.GetDataSet("members name",stbSQL.ToString());

			if((ds	!= null)	&&	(ds.Tables[0].Rows.Count	>	0))
			{


				string fullName	=	ds.Tables[0].Rows[0]["FirstName"].ToString();
				fullName		+=	" ";
				fullName		+=	ds.Tables[0].Rows[0]["LastName"].ToString();
				fullName		+=	" (";
				fullName		+=	ds.Tables[0].Rows[0]["CardNumber"].ToString();
				fullName		+=	")";

				txtCurrentMember.Text	=	fullName;

				return true;
			}
			else
				return false;
		}


		/// <summary>
		/// Builds the Description text for ledger rows that have no fixed label. TableToLinkTo
		/// chooses the table in which LinkedTableID is looked up, and any link kind not matched
		/// below keeps "NOT FOUND".
		/// </summary>
		private string GetDescription(System.Data.DataRow row,int salesTypeID)
		{
			
			// Any exception, such as a TableToLinkTo value that cannot be cast to int, returns
			// "NOT FOUND" for this row instead of stopping the whole list.
			try
			{
				// INITIALIZE LOCAL VARIABLE
				string	description			=	"NOT FOUND";
			
				int		tableToLinkTo		=	(int)row["TableToLinkTo"];
				string	tableID				=	row["LinkedTableID"].ToString();


				//CHECK FOR RECORD IN DIFFERENT TABLES
				StringBuilder stbSQL		=	new System.Text.StringBuilder();
				DataSet ds					=	null;

				if(tableToLinkTo			==	(int)CSEnumeratedTypes.TableToLinkTo.MembershipPlanID)
				{
					stbSQL.Append("Select Name From MembershipPlan where PlanID = ");
					stbSQL.Append(tableID);
					
					ds						=	CSUtilities.GetDataSet("description",stbSQL.ToString());

					if((ds!= null)	&&	(ds.Tables[0].Rows.Count > 0))
					{

						description			=	ds.Tables[0].Rows[0][0].ToString();
						// Plan names get a suffix that depends on the sales type, and other sales
						// types show the plan name alone.
						if(salesTypeID		==	(int)CSEnumeratedTypes.SalesTypes.InitiationFee)
							description		+=	" - Initiation Fee";
						if(salesTypeID		==	(int)CSEnumeratedTypes.SalesTypes.Refund)
							description		+=	" - REFUND";
						if(salesTypeID		==	(int)CSEnumeratedTypes.SalesTypes.RefundOfTax)
							description		+=	" - REFUND TAX";
					}
				
				}
				else if(tableToLinkTo		==	(int)CSEnumeratedTypes.TableToLinkTo.ItemID)
				{
					stbSQL.Append("Select Description from InventoryItems Where ItemID = ");
					stbSQL.Append(tableID);
					ds						=	CSUtilities.GetDataSet("inventory description",stbSQL.ToString());
					
					if((ds!= null)	&&	(ds.Tables[0].Rows.Count > 0))
						description		=	ds.Tables[0].Rows[0][0].ToString();
				
				}
				else if(salesTypeID			==	(int)CSEnumeratedTypes.SalesTypes.PaymentOnAccount)
					description				=	"Payment On Account";

				else if(tableToLinkTo		==	(int)CSEnumeratedTypes.TableToLinkTo.LockerNumberID)
				{
					stbSQL.Append("Select LockerNumber.*, LockerType.* FROM LockerNumber INNER JOIN LockerType ON LockerNumber.LockerTypeID = LockerType.LockerTypeID where lockernumber.lockernumberID = ");
					stbSQL.Append(tableID);
					
					ds						=	CSUtilities.GetDataSet("table",stbSQL.ToString());
					
					if((ds!= null)	&&	(ds.Tables[0].Rows.Count > 0))
					{

						// Produces text in the form "Description # LockerNumber", with the type's
						// description followed by the locker's number.
						description			=	ds.Tables[0].Rows[0]["Description"].ToString();
						description			+=	" # ";
						description			+=	ds.Tables[0].Rows[0]["LockerNumber"].ToString();
					}
				
				}
				else if(tableToLinkTo		==	(int)CSEnumeratedTypes.TableToLinkTo.FeeID)
				{
					stbSQL.Append("Select Description From Fees Where FeeID = ");
					stbSQL.Append(tableID);
					
					ds						=	CSUtilities.GetDataSet("table",stbSQL.ToString());
					
					if((ds!= null)	&&	(ds.Tables[0].Rows.Count > 0))
						description			=	ds.Tables[0].Rows[0]["Description"].ToString();
					else
						description			=	"Adjustment Applied";
				}
				else if(tableToLinkTo		==	(int)CSEnumeratedTypes.TableToLinkTo.GuestPassTypeID)
					description					=	"Guest Passes";


				return description;

			}
			catch(Exception)
			{
				return "NOT FOUND";
			}
		}


		/// <summary>
		/// Maps a payment method ID to its label with a trailing space, so the caller can append
		/// the bracketed amount directly. Any ID not listed is labelled CASH.
		/// </summary>
		private string GetPaidBy(int paymentMethodID)
		{


			string paidBy	=	"";

			switch (paymentMethodID)
			{
				case	(int)CSEnumeratedTypes.PaymentMethods.ACH:
					paidBy	+=	"ACH ";
					break;

				case	(int)CSEnumeratedTypes.PaymentMethods.Cash:
					paidBy	+=	"CASH ";
					break;
				case	(int)CSEnumeratedTypes.PaymentMethods.Check:
					paidBy	+=	"CHECK ";
					break;
				case	(int)CSEnumeratedTypes.PaymentMethods.Coupon:
					paidBy	+=	"COUPON ";
					break;
				case	(int)CSEnumeratedTypes.PaymentMethods.Credit:
					paidBy	+=	"CREDIT CARD ";
					break;
				case	(int)CSEnumeratedTypes.PaymentMethods.Debit:
					paidBy	+=	"DEBIT CARD ";
					break;
				case	(int)CSEnumeratedTypes.PaymentMethods.GiftCertificate:
					paidBy	+=	"Gift Certificate ";
					break;
				case	(int)CSEnumeratedTypes.PaymentMethods.OnAccount:
					paidBy	+=	"On Account ";
					break;
				case	(int)CSEnumeratedTypes.PaymentMethods.RewardsPoints:
					paidBy	+=	"Rewards Points ";
					break;
				case	(int)CSEnumeratedTypes.PaymentMethods.Discount:
					paidBy	+=	"Sales Discount ";
					break;

				default:
					paidBy	+=	"CASH ";
					break;

			}

			return paidBy;
		}


		/// <summary>
		/// Returns every TransactionPayments row that shares this ledger row's TransactionID, so
		/// several ledger rows of one transaction each list the same payments.
		/// </summary>
		private DataSet GetPayments(System.Data.DataRow row)
		{
			StringBuilder		stbSQL	=	new System.Text.StringBuilder();
			stbSQL.Append("Select * from TransactionPayments WHERE TransactionID = ");
			stbSQL.Append(row["TransactionID"].ToString());
			
			DataSet		ds				=	CSUtilities.GetDataSet("paid by",stbSQL.ToString());	
			return ds;
		}

		private void btnPrintReceipt_Click(object sender, System.EventArgs e)
		{

			// Only the first selected row is used when several are selected.
			if(lstPurchases.SelectedItems.Count	<=	0)
			{
				MessageBox.Show("You must select a transaction from the list");
			}
			else
			{

				ListViewItem transactionItem		=	lstPurchases.SelectedItems[0];
				// Column 0 holds the TransactionID, so the receipt covers the whole transaction
				// and not just one ledger row.
				int totalTransactionID				=	Convert.ToInt32(transactionItem.SubItems[0].Text);

				frmPrintReceipt	receiptForm			=	new frmPrintReceipt();
				receiptForm.ShowAskToPrint			=	false;
				receiptForm.TransactionID			=	totalTransactionID;
				receiptForm.Show();
				receiptForm.AskToPrint();

			}
		}

		private void btnPickedUp_Click(object sender, System.EventArgs e)
		{
			// Each selected row's Tag is its GeneralLedgerID, set when the list was filled. Each
			// selected row gets Status 1, which the reload shows as Y.
			ListView.SelectedListViewItemCollection	selectedRows	=	lstPurchases.SelectedItems;
			StringBuilder	stbSQL	=	new StringBuilder();
			

			for(int x=0;	x < selectedRows.Count;	x++)
			{
				int generalLedgerID	=	(int)selectedRows[x].Tag;

				stbSQL.Append("Update GeneralLedger Set Status = 1 WHERE GeneralLedgerID = ");
				stbSQL.Append(generalLedgerID);
				
				CSUtilities.IssueNonQuery(stbSQL.ToString());

				// Emptied so that the next pass builds a single UPDATE instead of adding to the
				// previous one.
				stbSQL.Remove(0,stbSQL.Length);
			}

			// Reloads the list so the Picked up column shows the new status, which also clears the
			// current selection.
			GetMembersTransactions();
		}

		private void btnPrintReport_Click(object sender, System.EventArgs e)
		{
			// Prints exactly what the list shows now: one header object carrying the member text,
			// then one object for each list row in list order.
			PrintEngine				pe				=	new PrintEngine(null,null);
			ListView.ListViewItemCollection	items	=	lstPurchases.Items;

			// Add Header.
			rptSalesByMember	cr	=	new rptSalesByMember();
			cr._MembersName			=	txtCurrentMember.Text;
			cr.AddHeader();

			pe.AddPrintObject(cr);

			for(int x=0;x<lstPurchases.Items.Count;x++)
			{
				rptSalesByMember	cr1			=	new rptSalesByMember();
				// The column indexes come from PurchaseListViewColumns and must match the list's
				// column order. Only these four columns are printed.
				cr1._SaleDate					=	items[x].SubItems[(int)CSEnumeratedTypes.PurchaseListViewColumns.Date].Text;
				cr1._Description				=	items[x].SubItems[(int)CSEnumeratedTypes.PurchaseListViewColumns.Description].Text;
				cr1._Amount						=	items[x].SubItems[(int)CSEnumeratedTypes.PurchaseListViewColumns.Amount].Text;
				cr1._PaymentMethod				=	items[x].SubItems[(int)CSEnumeratedTypes.PurchaseListViewColumns.PaymentMethod].Text;

				cr1.AddLineItem();
				pe.AddPrintObject(cr1);
			}

			pe.Print();
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCurrentMember = new System.Windows.Forms.Label();
			this.txtCurrentMember = new System.Windows.Forms.TextBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.lstPurchases = new System.Windows.Forms.ListView();
			this.colTransactionNumber = new System.Windows.Forms.ColumnHeader();
			this.colDate = new System.Windows.Forms.ColumnHeader();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.colAmount = new System.Windows.Forms.ColumnHeader();
			this.colPaymentMethod = new System.Windows.Forms.ColumnHeader();
			this.colPickedUp = new System.Windows.Forms.ColumnHeader();
			this.lblTotalPurchases = new System.Windows.Forms.Label();
			this.txtTotalPurchases = new System.Windows.Forms.TextBox();
			this.btnDone = new System.Windows.Forms.Button();
			this.btnPrintReceipt = new System.Windows.Forms.Button();
			this.btnPickedUp = new System.Windows.Forms.Button();
			this.btnPrintReport = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCurrentMember
			// 
			this.lblCurrentMember.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCurrentMember.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCurrentMember.Location = new System.Drawing.Point(229, 11);
			this.lblCurrentMember.Name = "lblCurrentMember";
			this.lblCurrentMember.Size = new System.Drawing.Size(323, 22);
			this.lblCurrentMember.TabIndex = 0;
			this.lblCurrentMember.Text = "CURRENT MEMBER";
			this.lblCurrentMember.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtCurrentMember
			// 
			this.txtCurrentMember.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtCurrentMember.Location = new System.Drawing.Point(222, 39);
			this.txtCurrentMember.Name = "txtCurrentMember";
			this.txtCurrentMember.Size = new System.Drawing.Size(332, 26);
			this.txtCurrentMember.TabIndex = 1;
			this.txtCurrentMember.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// btnSearch
			// 
			this.btnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSearch.Location = new System.Drawing.Point(620, 16);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(123, 48);
			this.btnSearch.TabIndex = 2;
			this.btnSearch.Text = "Search...";
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// lstPurchases
			// 
			this.lstPurchases.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTransactionNumber,
            this.colDate,
            this.colDescription,
            this.colAmount,
            this.colPaymentMethod,
            this.colPickedUp});
			this.lstPurchases.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstPurchases.FullRowSelect = true;
			this.lstPurchases.GridLines = true;
			this.lstPurchases.Location = new System.Drawing.Point(9, 84);
			this.lstPurchases.Name = "lstPurchases";
			this.lstPurchases.Size = new System.Drawing.Size(974, 450);
			this.lstPurchases.TabIndex = 3;
			this.lstPurchases.UseCompatibleStateImageBehavior = false;
			this.lstPurchases.View = System.Windows.Forms.View.Details;
			// 
			// colTransactionNumber
			// 
			this.colTransactionNumber.Text = "ID #";
			// 
			// colDate
			// 
			this.colDate.Text = "Date";
			this.colDate.Width = 100;
			// 
			// colDescription
			// 
			this.colDescription.Text = "Description";
			this.colDescription.Width = 330;
			// 
			// colAmount
			// 
			this.colAmount.Text = "Amount";
			this.colAmount.Width = 90;
			// 
			// colPaymentMethod
			// 
			this.colPaymentMethod.Text = "Payment Method";
			this.colPaymentMethod.Width = 390;
			// 
			// colPickedUp
			// 
			this.colPickedUp.Text = "Picked up";
			// 
			// lblTotalPurchases
			// 
			this.lblTotalPurchases.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTotalPurchases.Location = new System.Drawing.Point(27, 550);
			this.lblTotalPurchases.Name = "lblTotalPurchases";
			this.lblTotalPurchases.Size = new System.Drawing.Size(147, 36);
			this.lblTotalPurchases.TabIndex = 4;
			this.lblTotalPurchases.Text = "Total Purchases";
			this.lblTotalPurchases.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTotalPurchases
			// 
			this.txtTotalPurchases.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtTotalPurchases.Location = new System.Drawing.Point(183, 555);
			this.txtTotalPurchases.Name = "txtTotalPurchases";
			this.txtTotalPurchases.Size = new System.Drawing.Size(109, 26);
			this.txtTotalPurchases.TabIndex = 5;
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDone.Location = new System.Drawing.Point(612, 543);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(123, 48);
			this.btnDone.TabIndex = 6;
			this.btnDone.Text = "Done";
			this.btnDone.UseVisualStyleBackColor = true;
			// 
			// btnPrintReceipt
			// 
			this.btnPrintReceipt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnPrintReceipt.Location = new System.Drawing.Point(466, 543);
			this.btnPrintReceipt.Name = "btnPrintReceipt";
			this.btnPrintReceipt.Size = new System.Drawing.Size(123, 48);
			this.btnPrintReceipt.TabIndex = 7;
			this.btnPrintReceipt.Text = "Print Receipt";
			this.btnPrintReceipt.UseVisualStyleBackColor = true;
			this.btnPrintReceipt.Click += new System.EventHandler(this.btnPrintReceipt_Click);
			// 
			// btnPickedUp
			// 
			this.btnPickedUp.Location = new System.Drawing.Point(771, 549);
			this.btnPickedUp.Name = "btnPickedUp";
			this.btnPickedUp.Size = new System.Drawing.Size(197, 37);
			this.btnPickedUp.TabIndex = 8;
			this.btnPickedUp.Text = "Mark selected row(s) as picked up";
			this.btnPickedUp.UseVisualStyleBackColor = true;
			this.btnPickedUp.Click += new System.EventHandler(this.btnPickedUp_Click);
			// 
			// btnPrintReport
			// 
			this.btnPrintReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnPrintReport.Location = new System.Drawing.Point(320, 543);
			this.btnPrintReport.Name = "btnPrintReport";
			this.btnPrintReport.Size = new System.Drawing.Size(123, 48);
			this.btnPrintReport.TabIndex = 9;
			this.btnPrintReport.Text = "Print Report";
			this.btnPrintReport.UseVisualStyleBackColor = true;
			this.btnPrintReport.Click += new System.EventHandler(this.btnPrintReport_Click);
			// 
			// frmRptSalesByMember
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(992, 599);
			this.ControlBox = false;
			this.Controls.Add(this.btnPrintReport);
			this.Controls.Add(this.btnPickedUp);
			this.Controls.Add(this.btnPrintReceipt);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.txtTotalPurchases);
			this.Controls.Add(this.lblTotalPurchases);
			this.Controls.Add(this.lstPurchases);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.txtCurrentMember);
			this.Controls.Add(this.lblCurrentMember);
			this.Name = "frmRptSalesByMember";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Sales By Member";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

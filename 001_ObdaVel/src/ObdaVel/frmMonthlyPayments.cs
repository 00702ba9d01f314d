/*
 * Builds a monthly payments form that, while it is being constructed, asks for a member and a
 * due-date range, queries accounts receivable rows, and fills a list with one row per charge plus
 * paid, not paid, pending and total sums. For each receivable row it looks up the member's name
 * and phone, decides the status from the payment method ID and any open invoices, and finds an
 * account number from the member's invoice delivery setting. The export button writes the list to
 * a CSV file chosen in a save dialog and stores its path in _FileName. The view button needs that
 * stored path to open the file, and clicking a column header sorts the list through a shared
 * column sorter.
 */
using frmSelectClub = ElreRia.ChooseClub;
using ElreRia;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Data;
namespace ObdaVel
{
	public class frmMonthlyPayments : System.Windows.Forms.Form
	{
		/// <summary>
		/// Path of the last CSV chosen in the save dialog; set by GetFileName and read by the
		/// export and view buttons, and null until the dialog is first accepted.
		/// </summary>
		private string _FileName;
		private System.Windows.Forms.ListView lstPayments;
		private System.Windows.Forms.ColumnHeader colMembersLastName;
		private System.Windows.Forms.ColumnHeader colAmount;
		private System.Windows.Forms.ColumnHeader colDueDate;
		private System.Windows.Forms.ColumnHeader colPaymentMethod;
		private System.Windows.Forms.Label lblAccountsReceivable;
		private System.Windows.Forms.Button btnViewReport;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.Label lblTotalAccountsReceivable;
		private System.Windows.Forms.TextBox txtTotalAccountsReceivable;
		private System.Windows.Forms.ColumnHeader colStatus;
		private System.Windows.Forms.TextBox txtPaymentsPaid;
		private System.Windows.Forms.Label lblPaymentsPaid;
		private System.Windows.Forms.TextBox txtNotPaid;
		private System.Windows.Forms.Label lblPaymentsNotPaid;
		private System.Windows.Forms.TextBox txtPending;
		private System.Windows.Forms.Label lblPending;
		private System.Windows.Forms.ColumnHeader colMembersFirstName;
		private System.Windows.Forms.ColumnHeader colCardNumber;
		private System.Windows.Forms.ColumnHeader colAccountNumber;
		private System.Windows.Forms.ColumnHeader colPhoneNumber;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Position of each value in a list row; these follow the order the columns are added in
		/// InitializeComponent, and the export reads sub-items by these same positions.
		/// </summary>
		private const int MEMBER_LAST_NAME_INDEX	= 0;
		private const int MEMBER_FIRST_NAME_INDEX	= 1;
		private const int MEMBER_CARD_NUMBER_INDEX  = 2;
		private const int PAYMENT_AMOUNT_INDEX		= 3;
		private const int DUE_DATE_INDEX			= 4;
		private const int PAYMENT_METHOD_INDEX		= 5;
		private const int STATUS_INDEX				= 6;
		private const int ACCOUNT_NUMBER_INDEX		= 7;
		private const int PHONE_NUMBER_INDEX		= 8;
		/// <summary>
		/// Count of columns, used as the length of the row array built for each list item.
		/// </summary>
		private const int MAX_INDEX					= 9;
		/// <summary>
		/// Holds the current sort column and direction; lstPayments_ColumnClick changes it and then
		/// re-sorts the list.
		/// </summary>
		ListViewColumnSorter lvwColumnSorter;

		public frmMonthlyPayments()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs the chooser dialogs and database queries inside the constructor, so they appear
			// and finish before the form itself is shown.
			PopulateControls();
       		// Create an instance of a ListView column sorter and assign it 
			// to the ListView control.
			lvwColumnSorter = new ListViewColumnSorter();
			this.lstPayments.ListViewItemSorter = lvwColumnSorter;
      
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMonthlyPayments));
			this.lstPayments = new System.Windows.Forms.ListView();
			this.colMembersLastName = new System.Windows.Forms.ColumnHeader();
			this.colMembersFirstName = new System.Windows.Forms.ColumnHeader();
			this.colCardNumber = new System.Windows.Forms.ColumnHeader();
			this.colAmount = new System.Windows.Forms.ColumnHeader();
			this.colDueDate = new System.Windows.Forms.ColumnHeader();
			this.colPaymentMethod = new System.Windows.Forms.ColumnHeader();
			this.colStatus = new System.Windows.Forms.ColumnHeader();
			this.colAccountNumber = new System.Windows.Forms.ColumnHeader();
			this.colPhoneNumber = new System.Windows.Forms.ColumnHeader();
			this.lblAccountsReceivable = new System.Windows.Forms.Label();
			this.btnViewReport = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.lblTotalAccountsReceivable = new System.Windows.Forms.Label();
			this.txtTotalAccountsReceivable = new System.Windows.Forms.TextBox();
			this.txtPaymentsPaid = new System.Windows.Forms.TextBox();
			this.lblPaymentsPaid = new System.Windows.Forms.Label();
			this.txtNotPaid = new System.Windows.Forms.TextBox();
			this.lblPaymentsNotPaid = new System.Windows.Forms.Label();
			this.txtPending = new System.Windows.Forms.TextBox();
			this.lblPending = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lstPayments
			// 
			this.lstPayments.BackColor = System.Drawing.Color.White;
			this.lstPayments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.colMembersLastName,
																						  this.colMembersFirstName,
																						  this.colCardNumber,
																						  this.colAmount,
																						  this.colDueDate,
																						  this.colPaymentMethod,
																						  this.colStatus,
																						  this.colAccountNumber,
																						  this.colPhoneNumber});
			this.lstPayments.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstPayments.FullRowSelect = true;
			this.lstPayments.GridLines = true;
			this.lstPayments.Location = new System.Drawing.Point(6, 81);
			this.lstPayments.Name = "lstPayments";
			this.lstPayments.Size = new System.Drawing.Size(1161, 412);
			this.lstPayments.TabIndex = 0;
			this.lstPayments.UseCompatibleStateImageBehavior = false;
			this.lstPayments.View = System.Windows.Forms.View.Details;
			this.lstPayments.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstPayments_ColumnClick);
			// 
			// colMembersLastName
			// 
			this.colMembersLastName.Text = "Last Name";
			this.colMembersLastName.Width = 175;
			// 
			// colMembersFirstName
			// 
			this.colMembersFirstName.Text = "First Name";
			this.colMembersFirstName.Width = 145;
			// 
			// colCardNumber
			// 
			this.colCardNumber.Text = "Card #";
			this.colCardNumber.Width = 100;
			// 
			// colAmount
			// 
			this.colAmount.Text = "Amount";
			this.colAmount.Width = 100;
			// 
			// colDueDate
			// 
			this.colDueDate.Text = "Due Date";
			this.colDueDate.Width = 105;
			// 
			// colPaymentMethod
			// 
			this.colPaymentMethod.Text = "Payment Method";
			this.colPaymentMethod.Width = 140;
			// 
			// colStatus
			// 
			this.colStatus.Text = "Status";
			this.colStatus.Width = 105;
			// 
			// colAccountNumber
			// 
			this.colAccountNumber.Text = "Account #";
			this.colAccountNumber.Width = 160;
			// 
			// colPhoneNumber
			// 
			this.colPhoneNumber.Text = "Phone Number";
			this.colPhoneNumber.Width = 115;
			// 
			// lblAccountsReceivable
			// 
			this.lblAccountsReceivable.AutoSize = true;
			this.lblAccountsReceivable.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAccountsReceivable.Location = new System.Drawing.Point(214, 24);
			this.lblAccountsReceivable.Name = "lblAccountsReceivable";
			this.lblAccountsReceivable.Size = new System.Drawing.Size(319, 25);
			this.lblAccountsReceivable.TabIndex = 1;
			this.lblAccountsReceivable.Text = "MONTHLY PAYMENTS (ALL)";
			// 
			// btnViewReport
			// 
			this.btnViewReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnViewReport.Location = new System.Drawing.Point(536, 563);
			this.btnViewReport.Name = "btnViewReport";
			this.btnViewReport.Size = new System.Drawing.Size(115, 57);
			this.btnViewReport.TabIndex = 24;
			this.btnViewReport.Text = "ViewReport";
			this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
			// 
			// btnExport
			// 
			this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnExport.Location = new System.Drawing.Point(364, 563);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(115, 57);
			this.btnExport.TabIndex = 23;
			this.btnExport.Text = "Export";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// lblTotalAccountsReceivable
			// 
			this.lblTotalAccountsReceivable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTotalAccountsReceivable.Location = new System.Drawing.Point(696, 505);
			this.lblTotalAccountsReceivable.Name = "lblTotalAccountsReceivable";
			this.lblTotalAccountsReceivable.Size = new System.Drawing.Size(127, 20);
			this.lblTotalAccountsReceivable.TabIndex = 25;
			this.lblTotalAccountsReceivable.Text = "Total Payments";
			this.lblTotalAccountsReceivable.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// txtTotalAccountsReceivable
			// 
			this.txtTotalAccountsReceivable.BackColor = System.Drawing.Color.White;
			this.txtTotalAccountsReceivable.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtTotalAccountsReceivable.Location = new System.Drawing.Point(707, 528);
			this.txtTotalAccountsReceivable.Name = "txtTotalAccountsReceivable";
			this.txtTotalAccountsReceivable.ReadOnly = true;
			this.txtTotalAccountsReceivable.Size = new System.Drawing.Size(107, 23);
			this.txtTotalAccountsReceivable.TabIndex = 26;
			this.txtTotalAccountsReceivable.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtPaymentsPaid
			// 
			this.txtPaymentsPaid.BackColor = System.Drawing.Color.White;
			this.txtPaymentsPaid.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtPaymentsPaid.Location = new System.Drawing.Point(216, 528);
			this.txtPaymentsPaid.Name = "txtPaymentsPaid";
			this.txtPaymentsPaid.ReadOnly = true;
			this.txtPaymentsPaid.Size = new System.Drawing.Size(107, 23);
			this.txtPaymentsPaid.TabIndex = 28;
			this.txtPaymentsPaid.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblPaymentsPaid
			// 
			this.lblPaymentsPaid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPaymentsPaid.Location = new System.Drawing.Point(206, 505);
			this.lblPaymentsPaid.Name = "lblPaymentsPaid";
			this.lblPaymentsPaid.Size = new System.Drawing.Size(127, 20);
			this.lblPaymentsPaid.TabIndex = 27;
			this.lblPaymentsPaid.Text = "Payments Paid";
			this.lblPaymentsPaid.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// txtNotPaid
			// 
			this.txtNotPaid.BackColor = System.Drawing.Color.White;
			this.txtNotPaid.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtNotPaid.Location = new System.Drawing.Point(371, 528);
			this.txtNotPaid.Name = "txtNotPaid";
			this.txtNotPaid.ReadOnly = true;
			this.txtNotPaid.Size = new System.Drawing.Size(107, 23);
			this.txtNotPaid.TabIndex = 30;
			this.txtNotPaid.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblPaymentsNotPaid
			// 
			this.lblPaymentsNotPaid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPaymentsNotPaid.Location = new System.Drawing.Point(361, 505);
			this.lblPaymentsNotPaid.Name = "lblPaymentsNotPaid";
			this.lblPaymentsNotPaid.Size = new System.Drawing.Size(127, 20);
			this.lblPaymentsNotPaid.TabIndex = 29;
			this.lblPaymentsNotPaid.Text = "Not Paid";
			this.lblPaymentsNotPaid.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// txtPending
			// 
			this.txtPending.BackColor = System.Drawing.Color.White;
			this.txtPending.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtPending.Location = new System.Drawing.Point(533, 530);
			this.txtPending.Name = "txtPending";
			this.txtPending.ReadOnly = true;
			this.txtPending.Size = new System.Drawing.Size(107, 23);
			this.txtPending.TabIndex = 32;
			this.txtPending.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblPending
			// 
			this.lblPending.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPending.Location = new System.Drawing.Point(526, 505);
			this.lblPending.Name = "lblPending";
			this.lblPending.Size = new System.Drawing.Size(127, 20);
			this.lblPending.TabIndex = 31;
			this.lblPending.Text = "Pending";
			this.lblPending.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// frmMonthlyPayments
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1175, 656);
			this.Controls.Add(this.txtPending);
			this.Controls.Add(this.lblPending);
			this.Controls.Add(this.txtNotPaid);
			this.Controls.Add(this.lblPaymentsNotPaid);
			this.Controls.Add(this.txtPaymentsPaid);
			this.Controls.Add(this.lblPaymentsPaid);
			this.Controls.Add(this.txtTotalAccountsReceivable);
			this.Controls.Add(this.lblTotalAccountsReceivable);
			this.Controls.Add(this.btnViewReport);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.lblAccountsReceivable);
			this.Controls.Add(this.lstPayments);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmMonthlyPayments";
			this.Text = "MONTHLY PAYMENTS";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Fills the list and totals once. Each listed row lands in exactly one of the pending,
		/// paid or not paid sums, so the total equals their sum. Rows whose member lookup returns
		/// nothing are skipped and counted nowhere.
		/// </summary>
		void PopulateControls()
		{
			frmChooseMemberAndDate frmChooser = new frmChooseMemberAndDate();
			frmChooser.ShowDialog();
			this.Cursor = Cursors.WaitCursor;
			// One array is reused for every row; the ListViewItem constructor builds its sub-items
			// from the strings, so overwriting the array on the next pass leaves earlier items
			// unchanged.
			string[] Payments = new string[MAX_INDEX];
			int totalPaymentInt = 0;
			DateTime FromDueDate = frmChooser.SelectedStartDate;
			DateTime ToDueDate = frmChooser.SelectedEndDate;
			StringBuilder query = new StringBuilder();
			// Only receivable rows with payment method ID 4 or 0 are selected; rows with 0 are
			// later shown as Pending.
			query.Append("Select * From AccountsReceivable WHERE (PaymentMethodID = 4 OR PaymentMethodID = 0) AND DueDate >= ");
			query.Append(CSUtilities.GetDate(FromDueDate));
			query.Append(" AND DueDate <= ");
			query.Append(CSUtilities.GetDate(ToDueDate));
			// A member ID of "0" from the chooser means no member filter; otherwise the text is
			// parsed, and a failed parse puts 0 into the query.
			if (frmChooser.SelectedMemberID != "0")
			{
				int selectedMemberID;
				int.TryParse(frmChooser.SelectedMemberID, out selectedMemberID);
				query.Append(" AND MemberID = ");
				query.Append(selectedMemberID);
			}
			int ClubID = 0;
			// Any answer but Yes limits the rows to those linked to the membership plans table.
			if  (MessageBox.Show("Do you want to include retail sales?", "All SALES?", MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				query.Append(" AND TableToLinkTo = ");
				query.Append(CSConstants.MEMBERSHIPPLANS_TABLE_LINK_ID);
			}
			// A club is chosen only in multi-club setups; otherwise ClubID stays 0, and 0 adds no
			// club filter to the member lookup.
			if (CSGlobals.IsMultiClub)
			{
				frmSelectClub frmClubChooser = new frmSelectClub();
				frmClubChooser.ShowDialog();
				ClubID = frmClubChooser.ClubID;
			}
			DataSet AccountsReceivable = CSDatabase.GetDataSet("accounts receivable", query.ToString());

			int PaymentsPaidInt = 0;
			int NotPaidInt = 0;
			int PendingInt = 0;

			if (AccountsReceivable != null && AccountsReceivable.Tables[0].Rows.Count > 0)
			{
				int MemberID;
				string lastName = "";
				string firstName = "";
				string cardNumber = "";
				string status = "UNKNOWN";
				string PaymentMethod = "";
				string accountNumber = "NOT FOUND";
				string phoneNumber = "";
				int amount;
				DataSet ds = null;
				StringBuilder query1 = new StringBuilder();
				StringBuilder sb = new StringBuilder();
				DataSet dsInvoice = null;

				int pendingPaymentMethod;
				for (int x=0; x<AccountsReceivable.Tables[0].Rows.Count; x++)
				{
					// Reset on each pass so a member with no card or bank row shows NOT FOUND
					// rather than the previous member's number.
					accountNumber = "NOT FOUND";
					MemberID = (int)AccountsReceivable.Tables[0].Rows[x]["MemberID"];
					query1.Remove(0, query1.Length);
					query1.Append("Select Members.*,MemberDetails.HomePhone from Members inner join MemberDetails on Members.MemberID = MemberDetails.MemberID Where Members.MemberID = ");
					query1.Append(MemberID);
					// With a club chosen, a member from another club returns no rows, and the
					// receivable row is skipped by the continue below.
					if (ClubID != 0)
					{
						query1.Append(" AND ClubID = ");
						query1.Append(ClubID);
					}
					ds = CSDatabase.GetDataSet("member info", query1.ToString());
					if (ds != null && ds.Tables[0].Rows.Count > 0)
					{
						lastName = ds.Tables[0].Rows[0]["LastName"].ToString();
						firstName = ds.Tables[0].Rows[0]["FirstName"].ToString();
						cardNumber = ds.Tables[0].Rows[0]["CardNumber"].ToString();
						phoneNumber = ds.Tables[0].Rows[0]["HomePhone"].ToString();
						// Ten digits become 3-3-4, as 5551234567 becomes 555-123-4567; seven
						// digits become 3-4; other lengths stay as stored.
						if (phoneNumber.Length == 10)
						{
							phoneNumber = phoneNumber.Substring(0, 3) + "-" + phoneNumber.Substring(3, 3) + "-" + phoneNumber.Substring(6, 4);
						} else if (phoneNumber.Length == 7)
						{
							phoneNumber = phoneNumber.Substring(0, 3) + "-" + phoneNumber.Substring(3, 4);
						}
					} else
					{
						continue;
					}
				
					amount = (int)AccountsReceivable.Tables[0].Rows[x]["Amount"];
					totalPaymentInt += amount;
					pendingPaymentMethod = (int)AccountsReceivable.Tables[0].Rows[x]["PaymentMethodID"];
					// Method ID 0 counts as Pending without checking invoices.
					if (pendingPaymentMethod == 0)
					{
						status = "Pending";
						PendingInt += amount;
					}
					else
					{   
						// Looks for invoices of this member that still carry a balance and start
						// no later than this due date. If there are none, the row is Paid;
						// otherwise the member's current amount owed decides, and zero or less
						// also counts as Paid.
						sb.Remove(0, sb.Length);
						sb.Append("Select * from Invoices WHERE MemberID = ");
						sb.Append(MemberID);
						sb.Append(" AND RemainingBalance > 0 AND FromDate <= ");
						sb.Append(AccountsReceivable.Tables[0].Rows[x]["DueDate"].ToString());
						dsInvoice = CSDatabase.GetDataSet("remaining invoice", sb.ToString());
						if (dsInvoice == null || dsInvoice.Tables[0].Rows.Count == 0)
						{
							status = "Paid";
							PaymentsPaidInt += amount;
						}
						else
						{
							if (CSUtilities.GetCurrentAmountOwed(MemberID) <= 0) 
							{
								status = "Paid";
								PaymentsPaidInt += amount;
							}
							else
							{
								status = "Not Paid";
								NotPaidInt += amount;
							}
						}
					}

					// The method label comes from the member's invoice delivery setting, not from
					// the receivable row's payment method ID.
					PaymentMethod = GetPaymentMethod(MemberID);
					if (PaymentMethod.CompareTo("Credit Card") == 0)
					{
						query1.Remove(0, query1.Length);
						query1.Append("Select * from CreditCardInfo Where MemberID = ");
						query1.Append(MemberID);
						query1.Append(" ORDER BY PrimaryCard");
						// The first row after sorting by PrimaryCard is used; MySQL databases sort
						// descending, others in the default ascending order.
						if (CSGlobals.DBMS == (int)CSConstants.DatabaseTypes.MYSQL || CSGlobals.DBMS == (int)CSConstants.DatabaseTypes.MYSQLNEW)
							query1.Append(" DESC");
						ds = CSDatabase.GetDataSet("credit card number", query1.ToString());
						if (ds != null && ds.Tables[0].Rows.Count > 0)
						{
							accountNumber = CSUtilities.DecryptCreditCardNumber(ds.Tables[0].Rows[0]["CreditCardNumber"].ToString());
							// Masks the middle of the decrypted number: 16 characters
							// ABCDEFGHIJKLMNOP become ABCDXXXXMNOP, and 15 characters keep the
							// first four and the last three. Other lengths are shown as decrypted.
							if (accountNumber.Length == 16)
							{
								accountNumber = accountNumber.Substring(0,4) + "XXXX" + accountNumber.Substring(12,4);
							} else if (accountNumber.Length == 15)
							{
								accountNumber = accountNumber.Substring(0,4) + "XXXX" + accountNumber.Substring(12,3);
							}
						}
					} else if (PaymentMethod.CompareTo("Bank Transfer") == 0)
					{
						query1.Remove(0, query1.Length);
						query1.Append("Select * from BankInformation Where MemberID = ");
						query1.Append(MemberID);
						query1.Append(" ORDER BY PrimaryBank");
						ds = CSDatabase.GetDataSet("bank account number", query1.ToString());
						if (ds != null && ds.Tables[0].Rows.Count > 0)
						{
							// The bank account number is shown as stored, without masking.
							accountNumber = ds.Tables[0].Rows[0]["AccountNumber"].ToString();
						}
					} else
					{
						// Any other method has no account number to show.
						accountNumber = "N/A";
					}
				
					Payments[MEMBER_LAST_NAME_INDEX]	= lastName;
					Payments[MEMBER_FIRST_NAME_INDEX]	= firstName;
					Payments[MEMBER_CARD_NUMBER_INDEX]	= cardNumber;
					Payments[PAYMENT_AMOUNT_INDEX]		= CSUtilities.FormatNumberToMoney(amount, true, true);
					Payments[DUE_DATE_INDEX]			= CSUtilities.FormatDate(AccountsReceivable.Tables[0].Rows[x]["DueDate"].ToString());
					Payments[PAYMENT_METHOD_INDEX]		= PaymentMethod;
					Payments[STATUS_INDEX]				= status;
					Payments[ACCOUNT_NUMBER_INDEX]		= accountNumber;
					Payments[PHONE_NUMBER_INDEX]		= phoneNumber;
					ListViewItem lvi = new ListViewItem(Payments);
					lstPayments.Items.Add(lvi);

				}
			}
			// The totals are written even when the query returns no rows, in which case every sum
			// is zero.
			txtPaymentsPaid.Text = CSUtilities.FormatNumberToMoney(PaymentsPaidInt, true, true);
			txtNotPaid.Text = CSUtilities.FormatNumberToMoney(NotPaidInt, true, true);
			txtPending.Text = CSUtilities.FormatNumberToMoney(PendingInt, true, true);
			txtTotalAccountsReceivable.Text = CSUtilities.FormatNumberToMoney(totalPaymentInt, true, true);
			this.Cursor = Cursors.Default;
		}
		/// <summary>
		/// Maps the member's InvoiceDelivery code to a display label by exact comparison against
		/// the delivery constants. Returns Unknown when the member has no detail row or the code
		/// matches none of them.
		/// </summary>
		string GetPaymentMethod(int memberID)
		{
			string Query = "Select MemberID,InvoiceDelivery from MemberDetails WHERE MemberID = ";
			Query += memberID.ToString();
			DataSet data = CSDatabase.GetDataSet("payment method", Query);
			if (data != null && data.Tables[0].Rows.Count> 0)
			{
				string PaymentMethod = "P";
				PaymentMethod = data.Tables[0].Rows[0]["InvoiceDelivery"].ToString();
				if (PaymentMethod.CompareTo(CSConstants.INVOICE_DELIVERY_IN_PERSON) == 0)
					return "In Person";
				else if (PaymentMethod.CompareTo(CSConstants.INVOICE_DELIVERY_CARD) == 0)
					return "Credit Card";
				else if (PaymentMethod.CompareTo(CSConstants.INVOICE_DELIVERY_MAIL) == 0)
					return "Postal";
				else if (PaymentMethod.CompareTo(CSConstants.INVOICE_DELIVERY_NACHA) == 0)
					return "Bank Transfer";
				else if (PaymentMethod.CompareTo(CSConstants.INVOICE_DELIVERY_SMTP) == 0)
					return "E-Mail";
			}

			return "Unknown";
		}

		/// <summary>
		/// Writes a header and then one line per list item, in the current display order. Commas in
		/// names become spaces and commas are stripped from the amount so the fields stay aligned.
		/// The card number column is left out, giving the eight fields named in the header.
		/// </summary>
		private void btnExport_Click(object sender, System.EventArgs e)
		{
			if (GetFileName())
			{
				string itemText;
				StringBuilder itemString = new StringBuilder();
				this.Cursor = Cursors.WaitCursor;
				itemString.Append("Last Name,First Name,Payment,Due Date,Payment Method,Status,AccountNumber,Phone Number");

                try
                {
                    // The using block disposes the writer even if writing throws; on failure the
                    // message is shown and the export-complete step is skipped.
                    using (StreamWriter objStreamWriter = new StreamWriter(_FileName))
                    {
                        objStreamWriter.WriteLine(itemString.ToString());
                        for (int i = 0; i < lstPayments.Items.Count; i++)
                        {
                            itemText = lstPayments.Items[i].Text.Replace(',', ' ') + "," + 
                                lstPayments.Items[i].SubItems[1].Text.Replace(',', ' ');
                            itemString.Remove(0, itemString.Length);
                            itemString.Append(itemText);
                            itemString.Append(",");
                            itemString.Append(lstPayments.Items[i].SubItems[3].Text.Replace(",", ""));
                            itemString.Append("," +  
                                lstPayments.Items[i].SubItems[4].Text + "," + 
                                lstPayments.Items[i].SubItems[5].Text + "," + 
                                lstPayments.Items[i].SubItems[6].Text + "," + 
                                lstPayments.Items[i].SubItems[7].Text + "," + 
                                lstPayments.Items[i].SubItems[8].Text);
                            objStreamWriter.WriteLine(itemString.ToString());
                        }
                        objStreamWriter.Flush();
                        objStreamWriter.Close();
                    }
				}
				catch (Exception ex)
				{
					this.Cursor = Cursors.Default;
					MessageBox.Show(ex.Message);
					return;
				}
				this.Cursor = Cursors.Default;
				CSUtilities.ExportComplete(_FileName);
			}
		}
		/// <summary>
		/// Shows the save dialog set up for CSV files; on cancel it returns false and leaves
		/// _FileName unchanged.
		/// </summary>
		private bool GetFileName()
		{
			saveFileDialog.DefaultExt = ".csv";
			saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv";
			saveFileDialog.InitialDirectory = "C:\\elreria\\reports";
			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return false;
			}
			_FileName = saveFileDialog.FileName;
			// A name this short returns false too, and nothing is written.
			if (_FileName.Length <= 3)
			{
				return false;
			}
			return true;

		}

		/// <summary>
		/// Opens the exported file with the desktop's associated program; it needs a file name
		/// stored by an earlier export.
		/// </summary>
		private void btnViewReport_Click(object sender, System.EventArgs e)
		{
			// First we'll check that the data was exported.  If it wasn't, then we'll issue an error.
			try
			{
				if (_FileName == null || _FileName.Length < 3)
				{
					MessageBox.Show("You must export the data prior to viewing");
					return;
				}
				CSUtilities.OpenWithDesktop(_FileName);
			} 
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

		}

		/// <summary>
		/// Clicking the column already being sorted flips the direction; clicking another column
		/// sorts that one ascending.
		/// </summary>
		private void lstPayments_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is 
			// being sorted.
			if ( e.Column == lvwColumnSorter.SortColumn )
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorter.Order == SortOrder.Ascending)
					lvwColumnSorter.Order = SortOrder.Descending;
				else
					lvwColumnSorter.Order = SortOrder.Ascending;
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn = e.Column;
				lvwColumnSorter.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			this.lstPayments.Sort();
		}
	}
}

/*
 * Shows the billing members on the left and, for the selected member, that member's invoices on
 * the right, and runs the billing actions from a column of buttons. Each member row keeps its
 * MemberID in Tag, which AddToList and SelectedMemberID read back. Post Payments and Create
 * Invoices first check the user's right. They then ask which members and delivery methods to use,
 * call CSBilling once per method, and rebuild the member list so the balances refresh.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// The Billing tab: the members that have account activity (InvoiceDetails or
	/// AccountsReceivable rows) with the balance CSBilling works out, the invoices of the chosen
	/// member, and the buttons that post payments and create invoices through CSBilling, deliver
	/// invoices, find invoices and open the billing settings.
	/// </summary>
	public class AccountingScreen : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panelMembers;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelInvoices;
		private System.Windows.Forms.ListView lstMembers;
		private System.Windows.Forms.ColumnHeader colMember;
		private System.Windows.Forms.ColumnHeader colCardNumber;
		private System.Windows.Forms.ColumnHeader colBalance;
		private System.Windows.Forms.ListView lstInvoices;
		private System.Windows.Forms.ColumnHeader colInvoice;
		private System.Windows.Forms.ColumnHeader colFromDate;
		private System.Windows.Forms.ColumnHeader colToDate;
		private System.Windows.Forms.ColumnHeader colDueDate;
		private System.Windows.Forms.ColumnHeader colTotal;
		private System.Windows.Forms.ColumnHeader colRemaining;
		private System.Windows.Forms.GroupBox grpActions;
		private CSButton btnPostPayments;
		private CSButton btnCreateInvoices;
		private CSButton btnDeliverInvoices;
		private CSButton btnFindInvoices;
		private CSButton btnBillingSettings;
		private System.ComponentModel.Container components = null;

		public AccountingScreen()
		{
			InitializeComponent();
			// Colours every control in the action group, which InitializeComponent fills with the
			// five action buttons only.
			foreach (Control c in grpActions.Controls)
				c.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panelMembers = new System.Windows.Forms.Panel();
			this.lstMembers = new System.Windows.Forms.ListView();
			this.colMember = new System.Windows.Forms.ColumnHeader();
			this.colCardNumber = new System.Windows.Forms.ColumnHeader();
			this.colBalance = new System.Windows.Forms.ColumnHeader();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelInvoices = new System.Windows.Forms.Panel();
			this.lstInvoices = new System.Windows.Forms.ListView();
			this.colInvoice = new System.Windows.Forms.ColumnHeader();
			this.colFromDate = new System.Windows.Forms.ColumnHeader();
			this.colToDate = new System.Windows.Forms.ColumnHeader();
			this.colDueDate = new System.Windows.Forms.ColumnHeader();
			this.colTotal = new System.Windows.Forms.ColumnHeader();
			this.colRemaining = new System.Windows.Forms.ColumnHeader();
			this.grpActions = new System.Windows.Forms.GroupBox();
			this.btnPostPayments = new CSButton();
			this.btnCreateInvoices = new CSButton();
			this.btnDeliverInvoices = new CSButton();
			this.btnFindInvoices = new CSButton();
			this.btnBillingSettings = new CSButton();
			this.panelMembers.SuspendLayout();
			this.panelInvoices.SuspendLayout();
			this.grpActions.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelMembers
			// 
			this.panelMembers.Controls.Add(this.lstMembers);
			this.panelMembers.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelMembers.Name = "panelMembers";
			this.panelMembers.Size = new System.Drawing.Size(330, 535);
			this.panelMembers.TabIndex = 0;
			// 
			// lstMembers
			// 
			this.lstMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colMember, this.colCardNumber, this.colBalance});
			this.lstMembers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstMembers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lstMembers.FullRowSelect = true;
			this.lstMembers.HideSelection = false;
			this.lstMembers.MultiSelect = false;
			this.lstMembers.Name = "lstMembers";
			this.lstMembers.TabIndex = 0;
			this.lstMembers.UseCompatibleStateImageBehavior = false;
			this.lstMembers.View = System.Windows.Forms.View.Details;
			this.lstMembers.SelectedIndexChanged += new System.EventHandler(this.lstMembers_SelectedIndexChanged);
			this.colMember.Text = "Member\'s Name";
			this.colMember.Width = 160;
			this.colCardNumber.Text = "Card #";
			this.colCardNumber.Width = 70;
			this.colBalance.Text = "Balance";
			this.colBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colBalance.Width = 80;
			// 
			// splitter1
			// 
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(6, 535);
			this.splitter1.TabStop = false;
			// 
			// panelInvoices
			// 
			this.panelInvoices.AutoScroll = true;
			this.panelInvoices.Controls.Add(this.grpActions);
			this.panelInvoices.Controls.Add(this.lstInvoices);
			this.panelInvoices.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelInvoices.Name = "panelInvoices";
			this.panelInvoices.TabIndex = 1;
			// 
			// lstInvoices
			// 
			this.lstInvoices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colInvoice, this.colFromDate, this.colToDate, this.colDueDate, this.colTotal, this.colRemaining});
			this.lstInvoices.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lstInvoices.FullRowSelect = true;
			this.lstInvoices.Location = new System.Drawing.Point(8, 8);
			this.lstInvoices.Name = "lstInvoices";
			this.lstInvoices.Size = new System.Drawing.Size(480, 500);
			this.lstInvoices.TabIndex = 0;
			this.lstInvoices.UseCompatibleStateImageBehavior = false;
			this.lstInvoices.View = System.Windows.Forms.View.Details;
			this.colInvoice.Text = "Invoice";
			this.colInvoice.Width = 60;
			this.colFromDate.Text = "From";
			this.colFromDate.Width = 80;
			this.colToDate.Text = "To";
			this.colToDate.Width = 80;
			this.colDueDate.Text = "Due";
			this.colDueDate.Width = 80;
			this.colTotal.Text = "Total";
			this.colTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colTotal.Width = 80;
			this.colRemaining.Text = "Remaining";
			this.colRemaining.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colRemaining.Width = 80;
			// 
			// grpActions
			// 
			this.grpActions.Controls.Add(this.btnPostPayments);
			this.grpActions.Controls.Add(this.btnCreateInvoices);
			this.grpActions.Controls.Add(this.btnDeliverInvoices);
			this.grpActions.Controls.Add(this.btnFindInvoices);
			this.grpActions.Controls.Add(this.btnBillingSettings);
			this.grpActions.Location = new System.Drawing.Point(500, 8);
			this.grpActions.Name = "grpActions";
			this.grpActions.Size = new System.Drawing.Size(192, 390);
			this.grpActions.TabStop = false;
			this.grpActions.Text = "ACTIONS";
			this.btnPostPayments.SetUpActionButton("Post Payments", 0, new System.EventHandler(this.btnPostPayments_Click));
			this.btnCreateInvoices.SetUpActionButton("Create Invoices", 1, new System.EventHandler(this.btnCreateInvoices_Click));
			this.btnDeliverInvoices.SetUpActionButton("Deliver Invoices", 2, new System.EventHandler(this.btnDeliverInvoices_Click));
			this.btnFindInvoices.SetUpActionButton("Find Invoices", 3, new System.EventHandler(this.btnFindInvoices_Click));
			this.btnBillingSettings.SetUpActionButton("Billing Settings", 4, new System.EventHandler(this.btnBillingSettings_Click));
			// 
			// AccountingScreen
			// 
			this.Controls.Add(this.panelInvoices);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panelMembers);
			this.Name = "AccountingScreen";
			this.Size = new System.Drawing.Size(792, 535);
			this.Load += new System.EventHandler(this.AccountingScreen_Load);
			this.panelMembers.ResumeLayout(false);
			this.panelInvoices.ResumeLayout(false);
			this.grpActions.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void AccountingScreen_Load(object sender, System.EventArgs e)
		{
			PopulateMembersList();
		}

		/// <summary>
		/// Lists every member with account activity, with the balance CSBilling works out. frmMain
		/// calls it again after a batch run that billed.
		/// </summary>
		public void PopulateMembersList()
		{
			lstMembers.Items.Clear();
			lstInvoices.Items.Clear();
			// This condition has no '?', so AddRows leaves out its memberID argument and 0 is
			// passed only to fill the parameter.
			AddRows("Members.MemberID IN (Select MemberID From InvoiceDetails) OR Members.MemberID IN (Select MemberID From AccountsReceivable)", 0);
		}

		/// <summary>
		/// Adds the member's row, or brings its balance up to date when it is listed already. The
		/// sales and membership screens call it for the responsible member of a sale on account.
		/// </summary>
		public void AddToList(int memberID)
		{
			foreach (ListViewItem item in lstMembers.Items)
			{
				// Tag holds the MemberID that AddRows stored.
				if ((int)item.Tag == memberID)
				{
					// Only the balance cell (index 2) is refreshed; the name and card number stay
					// as they were listed.
					item.SubItems[2].Text = CSUtilities.FormatNumberToMoney(new CSBilling().GetCurrentAmountOwed(memberID), true);
					return;
				}
			}
			// A member not yet listed is looked up by ID. A deleted member (Deleted other than 0)
			// adds no row.
			AddRows("Members.MemberID = ?", memberID);
		}

		private void AddRows(string condition, int memberID)
		{
			// The condition goes inside parentheses so that its OR stays under the Deleted = 0
			// test. For example, "A OR B" becomes "Deleted = 0 AND (A OR B)".
			string sql = "Select MemberID, FirstName, LastName, CardNumber From Members Where Deleted = 0 AND (" + condition + ") Order By LastName ASC, FirstName ASC";
			// The member ID is bound as a parameter only when the condition holds a placeholder.
			DataSet ds = condition.IndexOf('?') < 0 ? CSUtilities.GetDataSet("billing members", sql)
				: CSUtilities.GetDataSet("billing members", sql, memberID);
			if (ds == null)
				return;
			// One CSBilling object serves every row, and GetCurrentAmountOwed is called once per
			// listed member.
			CSBilling billing = new CSBilling();
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				int id = (int)row["MemberID"];
				ListViewItem item = new ListViewItem(new string[] {
					row["LastName"].ToString() + ", " + row["FirstName"].ToString(), row["CardNumber"].ToString(),
					CSUtilities.FormatNumberToMoney(billing.GetCurrentAmountOwed(id), true) });
				item.Tag = id;
				lstMembers.Items.Add(item);
			}
		}

		private int SelectedMemberID()
		{
			// Returns 0 when nothing is selected. ChooseMembers hands this value to
			// frmChooseSelectedMember.
			return lstMembers.SelectedItems.Count > 0 ? (int)lstMembers.SelectedItems[0].Tag : 0;
		}

		private void lstMembers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndexChanged also fires when a selection is cleared; in that case the
			// invoices already shown stay in the list.
			if (lstMembers.SelectedItems.Count > 0)
				PopulateInvoices(SelectedMemberID(), 0, 0);
		}

		/// <summary>
		/// The invoices of one member (or all with -1), within the FromDate range when one is given.
		/// </summary>
		private void PopulateInvoices(int memberID, int fromDate, int toDate)
		{
			lstInvoices.Items.Clear();
			// memberID is bound to both placeholders. A value of -1 makes the second test true for
			// every invoice; any other value matches only that member's invoices.
			string sql = "Select InvoiceID, FromDate, ToDate, DueDate, GrandTotal, RemainingBalance From Invoices Where (MemberID = ? OR ? = -1)";
			// The date range applies only when toDate is above 0; with 0, fromDate is ignored.
			// FromDate is compared with integers from CSUtilities.GetDate.
			if (toDate > 0)
				sql += " AND FromDate >= ? AND FromDate <= ?";
			sql += " Order By FromDate DESC";
			// Parameters follow the placeholders' order: the member ID twice, then the two range
			// bounds.
			DataSet ds = toDate > 0 ? CSUtilities.GetDataSet("invoices", sql, memberID, memberID, fromDate, toDate)
				: CSUtilities.GetDataSet("invoices", sql, memberID, memberID);
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				lstInvoices.Items.Add(new ListViewItem(new string[] {
					row["InvoiceID"].ToString(), CSUtilities.FormatDate(row["FromDate"].ToString()),
					CSUtilities.FormatDate(row["ToDate"].ToString()), CSUtilities.FormatDate(row["DueDate"].ToString()),
					CSUtilities.FormatNumberToMoney(Convert.ToInt32(row["GrandTotal"]), true),
					CSUtilities.FormatNumberToMoney(Convert.ToInt32(row["RemainingBalance"]), true) }));
			}
		}

		private static bool Permitted(bool right)
		{
			// Members of the admin group pass even without the right; anyone else gets the
			// not-permitted message and false.
			if (right || CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP)
				return true;
			MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
			return false;
		}

		/// <summary>
		/// Asks for whom to run (frmChooseSelectedMember): the selected member, one found by search,
		/// all members (0), or all members of the chosen delivery methods. False on cancel.
		/// </summary>
		private bool ChooseMembers(out int memberID, out ArrayList methods)
		{
			methods = new ArrayList();
			frmChooseSelectedMember choose = new frmChooseSelectedMember(SelectedMemberID());
			DialogResult result = choose.ShowDialog(this);
			memberID = choose.MemberID;
			// A memberID below zero ends the action just as a cancel does, whatever result the
			// dialog closed with.
			if (result == DialogResult.Cancel || memberID < 0)
				return false;
			if (choose.DeliveryCreditCard) methods.Add(CSConstants.INVOICE_DELIVERY_CARD);
			if (choose.DeliveryEMail) methods.Add(CSConstants.INVOICE_DELIVERY_SMTP);
			if (choose.DeliveryPostal) methods.Add(CSConstants.INVOICE_DELIVERY_MAIL);
			if (choose.DeliveryPayInPerson) methods.Add(CSConstants.INVOICE_DELIVERY_IN_PERSON);
			if (choose.DeliveryCheckingSavings) methods.Add(CSConstants.INVOICE_DELIVERY_NACHA);
			// When no delivery box is ticked, the list holds only NONE_STRING. The callers then
			// still loop once and pass that value to CSBilling.
			if (methods.Count == 0)
				methods.Add(CSConstants.NONE_STRING);
			return true;
		}

		private void btnPostPayments_Click(object sender, System.EventArgs e)
		{
			int memberID;
			ArrayList methods;
			if (!Permitted(CSSecurityBilling.GetInstance().PostPayments) || !ChooseMembers(out memberID, out methods))
				return;
			this.Cursor = Cursors.WaitCursor;
			CSBilling billing = new CSBilling();
			int posted = 0;
			// One CSBilling call per chosen method, with the counts added together. For example, 3
			// card postings and 2 e-mail postings report 5.
			foreach (string method in methods)
				posted += billing.PostPayments(memberID, method);
			this.Cursor = Cursors.Default;
			MessageBox.Show(this, posted.ToString() + " payment(s) posted", "Post Payments");
			// Rebuilding the list also empties the invoice list and drops the member selection.
			PopulateMembersList();
		}

		private void btnCreateInvoices_Click(object sender, System.EventArgs e)
		{
			int memberID;
			ArrayList methods;
			if (!Permitted(CSSecurityBilling.GetInstance().CreateInvoices) || !ChooseMembers(out memberID, out methods))
				return;
			this.Cursor = Cursors.WaitCursor;
			CSBilling billing = new CSBilling();
			int created = 0;
			foreach (string method in methods)
				created += billing.CreateInvoices(memberID, method);
			this.Cursor = Cursors.Default;
			MessageBox.Show(this, created.ToString() + " invoice(s) created", "Create Invoices");
			PopulateMembersList();
		}

		private void btnDeliverInvoices_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityBilling.GetInstance().DeliverInvoices))
				return;
			frmInvoiceDelivery delivery = new frmInvoiceDelivery();
			delivery.ShowDialog(this);
			// The list is rebuilt after the delivery dialog closes, however it was closed.
			PopulateMembersList();
		}

		/// <summary>
		/// Lists the invoices of the member and dates chosen in GetInvoiceInfo ("All Members" is
		/// -1).
		/// </summary>
		private void btnFindInvoices_Click(object sender, System.EventArgs e)
		{
			GetInvoiceInfo find = new GetInvoiceInfo();
			if (find.ShowDialog(this) != DialogResult.OK)
				return;
			// With AllDates, the chosen member's invoices are listed with no date filter (or every
			// member's with -1). Otherwise both dates are turned into the integer form that
			// PopulateInvoices compares FromDate with.
			if (find.AllDates)
				PopulateInvoices(find.MemberID, 0, 0);
			else
				PopulateInvoices(find.MemberID, CSUtilities.GetDate(find.FromDate), CSUtilities.GetDate(find.ToDate));
		}

		private void btnBillingSettings_Click(object sender, System.EventArgs e)
		{
			if (!Permitted(CSSecurityBilling.GetInstance().EditBillingSettings))
				return;
			frmBillingSettings settings = new frmBillingSettings();
			settings.ShowDialog(this);
		}
	}
}

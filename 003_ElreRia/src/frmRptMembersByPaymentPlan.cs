/*
 * Reports unposted AccountsReceivable rows grouped by member and payment plan. The constructor
 * fills cbxPlans with an all-plans entry and the non-deleted PaymentOptions. btnRun_Click reads
 * the selected entry's ID to build the query and fills lstMembers. btnPrint_Click prints the list
 * as plain lines under a title naming the plan.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Lists the members who still have payments to make on a payment plan (PaymentOptions): their
	/// AccountsReceivable rows not yet posted (PaymentMethodID 0), counted and added up per member
	/// and plan, with the next due date.
	/// </summary>
	public class frmRptMembersByPaymentPlan : Form
	{
		private Label lblPlan;
		private ComboBox cbxPlans;
		private CSButton btnRun;
		private ListView lstMembers;
		private ColumnHeader colMember;
		private ColumnHeader colPlan;
		private ColumnHeader colPayments;
		private ColumnHeader colAmount;
		private ColumnHeader colNextDue;
		private CSButton btnPrint;
		private CSButton btnDone;

		/// <summary>
		/// Combo item pairing a PaymentOptionsID with its text. ToString supplies what the combo
		/// shows and what cbxPlans.Text returns.
		/// </summary>
		private struct PlanEntry
		{
			public int PaymentOptionsID;
			public string Description;
			public override string ToString()
			{
				return Description;
			}
		}

		public frmRptMembersByPaymentPlan()
		{
			InitializeComponent();
			PopulatePlans();
		}

		private void PopulatePlans()
		{
			// Reusing one local works because Items.Add boxes a copy of the struct each time. ID 0
			// stands for all plans, and that entry is selected at the end.
			PlanEntry entry;
			entry.PaymentOptionsID = 0;
			entry.Description = "All Payment Plans";
			cbxPlans.Items.Add(entry);
			DataSet ds = CSUtilities.GetDataSet("payment plans", "Select PaymentOptionsID, Description from PaymentOptions Where Deleted = 0 order by Description");
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					entry.PaymentOptionsID = Convert.ToInt32(row["PaymentOptionsID"]);
					entry.Description = row["Description"].ToString();
					cbxPlans.Items.Add(entry);
				}
			}
			cbxPlans.SelectedIndex = 0;
		}

		private void btnRun_Click(object sender, EventArgs e)
		{
			lstMembers.Items.Clear();
			int planID = ((PlanEntry)cbxPlans.SelectedItem).PaymentOptionsID;
			string sql = "SELECT Members.LastName, Members.FirstName, Members.CardNumber, PaymentOptions.Description," +
				" COUNT(AccountsReceivable.Amount) AS PaymentsLeft, SUM(AccountsReceivable.Amount) AS AmountLeft, MIN(AccountsReceivable.DueDate) AS NextDue" +
				" FROM (AccountsReceivable INNER JOIN Members ON AccountsReceivable.MemberID = Members.MemberID)" +
				" INNER JOIN PaymentOptions ON AccountsReceivable.PaymentOptionsID = PaymentOptions.PaymentOptionsID" +
				" WHERE AccountsReceivable.PaymentMethodID = 0 AND Members.Deleted = 0";
			// Only a real plan ID adds the ? filter. The matching GetDataSet call below passes
			// planID just in that case, so the parameter count always fits the SQL.
			if (planID > 0)
				sql += " AND AccountsReceivable.PaymentOptionsID = ?";
			// Grouping on MemberID and plan text gives one row per member per plan. Example: three
			// unposted rows for one member on one plan yield PaymentsLeft 3, AmountLeft their sum
			// and NextDue the earliest DueDate.
			sql += " GROUP BY Members.MemberID, Members.LastName, Members.FirstName, Members.CardNumber, PaymentOptions.Description" +
				" ORDER BY PaymentOptions.Description, Members.LastName, Members.FirstName";
			DataSet ds = planID > 0
				? CSUtilities.GetDataSet("members by payment plan", sql, planID)
				: CSUtilities.GetDataSet("members by payment plan", sql);
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				string[] values = new string[5];
				values[0] = row["LastName"].ToString() + ", " + row["FirstName"].ToString() + " (" + row["CardNumber"].ToString() + ")";
				values[1] = row["Description"].ToString();
				values[2] = row["PaymentsLeft"].ToString();
				values[3] = CSUtilities.FormatNumberToMoney(Convert.ToInt32(row["AmountLeft"]), true);
				values[4] = CSUtilities.FormatDate(row["NextDue"].ToString());
				lstMembers.Items.Add(new ListViewItem(values));
			}
			if (lstMembers.Items.Count == 0)
				MessageBox.Show("No members found on this payment plan");
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			PrintEngine pe = new PrintEngine(null, null);
			// The title takes cbxPlans.Text at print time; each list row then becomes one line
			// built from its five columns.
			pe.AddPrintObject(new ReportLine("Members By Payment Plan: " + cbxPlans.Text, true));
			foreach (ListViewItem item in lstMembers.Items)
			{
				pe.AddPrintObject(new ReportLine(item.SubItems[0].Text + "   " + item.SubItems[1].Text + "   "
					+ item.SubItems[2].Text + " payments left   " + item.SubItems[3].Text + "   next due " + item.SubItems[4].Text, false));
			}
			pe.Print();
		}

		private void InitializeComponent()
		{
			this.lblPlan = new Label();
			this.cbxPlans = new ComboBox();
			this.btnRun = new CSButton();
			this.lstMembers = new ListView();
			this.colMember = new ColumnHeader();
			this.colPlan = new ColumnHeader();
			this.colPayments = new ColumnHeader();
			this.colAmount = new ColumnHeader();
			this.colNextDue = new ColumnHeader();
			this.btnPrint = new CSButton();
			this.btnDone = new CSButton();
			this.SuspendLayout();
			// 
			// lblPlan / cbxPlans
			// 
			this.lblPlan.Location = new Point(8, 20);
			this.lblPlan.Name = "lblPlan";
			this.lblPlan.Size = new Size(96, 21);
			this.lblPlan.Text = "Payment Plan";
			this.lblPlan.TextAlign = ContentAlignment.MiddleRight;
			this.cbxPlans.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxPlans.Location = new Point(112, 20);
			this.cbxPlans.Name = "cbxPlans";
			this.cbxPlans.Size = new Size(280, 21);
			this.cbxPlans.TabIndex = 0;
			// 
			// btnRun
			// 
			this.btnRun.Location = new Point(408, 12);
			this.btnRun.Name = "btnRun";
			this.btnRun.Size = new Size(120, 36);
			this.btnRun.TabIndex = 1;
			this.btnRun.Text = "Run Report";
			this.btnRun.Click += new EventHandler(this.btnRun_Click);
			// 
			// lstMembers
			// 
			this.lstMembers.Columns.AddRange(new ColumnHeader[] { this.colMember, this.colPlan, this.colPayments, this.colAmount, this.colNextDue });
			this.lstMembers.FullRowSelect = true;
			this.lstMembers.GridLines = true;
			this.lstMembers.Location = new Point(8, 60);
			this.lstMembers.Name = "lstMembers";
			this.lstMembers.Size = new Size(776, 400);
			this.lstMembers.TabIndex = 2;
			this.lstMembers.View = View.Details;
			this.colMember.Text = "Member";
			this.colMember.Width = 240;
			this.colPlan.Text = "Payment Plan";
			this.colPlan.Width = 220;
			this.colPayments.Text = "Payments Left";
			this.colPayments.Width = 100;
			this.colAmount.Text = "Amount Left";
			this.colAmount.Width = 100;
			this.colNextDue.Text = "Next Due";
			this.colNextDue.Width = 90;
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new Point(528, 470);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new Size(120, 40);
			this.btnPrint.TabIndex = 3;
			this.btnPrint.Text = "Print Report";
			this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = DialogResult.Cancel;
			this.btnDone.Location = new Point(664, 470);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new Size(120, 40);
			this.btnDone.TabIndex = 4;
			this.btnDone.Text = "Done";
			// 
			// frmRptMembersByPaymentPlan
			// 
			this.CancelButton = this.btnDone;
			this.ClientSize = new Size(792, 520);
			this.Controls.Add(this.lblPlan);
			this.Controls.Add(this.cbxPlans);
			this.Controls.Add(this.btnRun);
			this.Controls.Add(this.lstMembers);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnDone);
			this.Name = "frmRptMembersByPaymentPlan";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Members By Payment Plan";
			this.ResumeLayout(false);
		}
	}
}

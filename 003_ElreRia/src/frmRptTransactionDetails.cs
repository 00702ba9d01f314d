/*
 * Lists every transaction line in a date range with a grand total, and prints it. btnRun_Click
 * joins Transactions to TransactionsDetails and Members, fills lstTransactions and adds up
 * TotalAmount into txtTotal. btnPrint_Click prints the list and that total as text lines.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Lists the lines of every sale made in a date range: each Transactions row with the date,
	/// time and member of its TransactionsDetails row. Both dates are inclusive.
	/// </summary>
	public class frmRptTransactionDetails : Form
	{
		private Label lblFrom;
		private DateTimePicker dtpFrom;
		private Label lblTo;
		private DateTimePicker dtpTo;
		private CSButton btnRun;
		private ListView lstTransactions;
		private ColumnHeader colTransactionID;
		private ColumnHeader colDate;
		private ColumnHeader colTime;
		private ColumnHeader colMember;
		private ColumnHeader colDescription;
		private ColumnHeader colQuantity;
		private ColumnHeader colAmount;
		private ColumnHeader colTotal;
		private Label lblTotal;
		private TextBox txtTotal;
		private CSButton btnPrint;
		private CSButton btnDone;

		public frmRptTransactionDetails()
		{
			InitializeComponent();
		}

		private void btnRun_Click(object sender, EventArgs e)
		{
			lstTransactions.Items.Clear();
			int total = 0;
			// The inner join drops lines without a details row, while the left join keeps lines
			// with no member, which then show ", ". Rows come in TransactionID order.
			DataSet ds = CSUtilities.GetDataSet("transaction details",
				"SELECT TransactionsDetails.TransactionID, TransactionsDetails.DateOfTransaction, TransactionsDetails.TimeOfTransaction," +
				" Members.FirstName, Members.LastName, Transactions.Description, Transactions.Quantity, Transactions.Amount, Transactions.TotalAmount" +
				" FROM (TransactionsDetails INNER JOIN Transactions ON TransactionsDetails.TransactionID = Transactions.TransactionID)" +
				" LEFT JOIN Members ON TransactionsDetails.MemberID = Members.MemberID" +
				" WHERE TransactionsDetails.DateOfTransaction >= ? AND TransactionsDetails.DateOfTransaction <= ?" +
				" ORDER BY TransactionsDetails.TransactionID",
				CSUtilities.GetDate(dtpFrom.Value), CSUtilities.GetDate(dtpTo.Value));
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				// TotalAmount is read once as an int and used both for the running total and for
				// the line's Total column, so the two always agree. Example: lines of 500 and 250
				// leave total at 750 before formatting.
				int lineTotal = Convert.ToInt32(row["TotalAmount"]);
				total += lineTotal;
				string[] values = new string[8];
				values[0] = row["TransactionID"].ToString();
				values[1] = CSUtilities.FormatDate(row["DateOfTransaction"].ToString());
				values[2] = CSUtilities.FormatTime(row["TimeOfTransaction"].ToString());
				values[3] = row["LastName"].ToString() + ", " + row["FirstName"].ToString();
				values[4] = row["Description"].ToString();
				values[5] = row["Quantity"].ToString();
				values[6] = CSUtilities.FormatNumberToMoney(Convert.ToInt32(row["Amount"]), true);
				values[7] = CSUtilities.FormatNumberToMoney(lineTotal, true);
				lstTransactions.Items.Add(new ListViewItem(values));
			}
			// Set even when the query returns no rows, so an empty run shows the formatted zero.
			txtTotal.Text = CSUtilities.FormatNumberToMoney(total, true);
			if (lstTransactions.Items.Count == 0)
				MessageBox.Show("No transactions found for these dates");
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			PrintEngine pe = new PrintEngine(null, null);
			// The title dates are read from the pickers at print time, not from the last run.
			pe.AddPrintObject(new ReportLine("Transaction Details " + CSUtilities.FormatDate(CSUtilities.GetDate(dtpFrom.Value).ToString())
				+ " - " + CSUtilities.FormatDate(CSUtilities.GetDate(dtpTo.Value).ToString()), true));
			foreach (ListViewItem item in lstTransactions.Items)
			{
				string line = "";
				// Every subitem, including the last, is followed by three spaces.
				for (int i = 0; i < item.SubItems.Count; i++)
					line += item.SubItems[i].Text + "   ";
				pe.AddPrintObject(new ReportLine(line, false));
			}
			// Uses the text already in txtTotal, so the printed total is the one from the last
			// run.
			pe.AddPrintObject(new ReportLine("Total: " + txtTotal.Text, false));
			pe.Print();
		}

		private void InitializeComponent()
		{
			this.lblFrom = new Label();
			this.dtpFrom = new DateTimePicker();
			this.lblTo = new Label();
			this.dtpTo = new DateTimePicker();
			this.btnRun = new CSButton();
			this.lstTransactions = new ListView();
			this.colTransactionID = new ColumnHeader();
			this.colDate = new ColumnHeader();
			this.colTime = new ColumnHeader();
			this.colMember = new ColumnHeader();
			this.colDescription = new ColumnHeader();
			this.colQuantity = new ColumnHeader();
			this.colAmount = new ColumnHeader();
			this.colTotal = new ColumnHeader();
			this.lblTotal = new Label();
			this.txtTotal = new TextBox();
			this.btnPrint = new CSButton();
			this.btnDone = new CSButton();
			this.SuspendLayout();
			// 
			// lblFrom / dtpFrom / lblTo / dtpTo
			// 
			this.lblFrom.Location = new Point(8, 20);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new Size(48, 20);
			this.lblFrom.Text = "From";
			this.lblFrom.TextAlign = ContentAlignment.MiddleRight;
			this.dtpFrom.Format = DateTimePickerFormat.Short;
			this.dtpFrom.Location = new Point(64, 20);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.Size = new Size(112, 20);
			this.dtpFrom.TabIndex = 0;
			this.lblTo.Location = new Point(184, 20);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new Size(32, 20);
			this.lblTo.Text = "To";
			this.lblTo.TextAlign = ContentAlignment.MiddleRight;
			this.dtpTo.Format = DateTimePickerFormat.Short;
			this.dtpTo.Location = new Point(224, 20);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new Size(112, 20);
			this.dtpTo.TabIndex = 1;
			// 
			// btnRun
			// 
			this.btnRun.Location = new Point(360, 12);
			this.btnRun.Name = "btnRun";
			this.btnRun.Size = new Size(120, 36);
			this.btnRun.TabIndex = 2;
			this.btnRun.Text = "Run Report";
			this.btnRun.Click += new EventHandler(this.btnRun_Click);
			// 
			// lstTransactions
			// 
			this.lstTransactions.Columns.AddRange(new ColumnHeader[] { this.colTransactionID, this.colDate, this.colTime, this.colMember,
				this.colDescription, this.colQuantity, this.colAmount, this.colTotal });
			this.lstTransactions.FullRowSelect = true;
			this.lstTransactions.GridLines = true;
			this.lstTransactions.Location = new Point(8, 60);
			this.lstTransactions.Name = "lstTransactions";
			this.lstTransactions.Size = new Size(856, 400);
			this.lstTransactions.TabIndex = 3;
			this.lstTransactions.View = View.Details;
			this.colTransactionID.Text = "ID #";
			this.colTransactionID.Width = 60;
			this.colDate.Text = "Date";
			this.colDate.Width = 85;
			this.colTime.Text = "Time";
			this.colTime.Width = 75;
			this.colMember.Text = "Member";
			this.colMember.Width = 170;
			this.colDescription.Text = "Description";
			this.colDescription.Width = 240;
			this.colQuantity.Text = "Qty";
			this.colQuantity.Width = 45;
			this.colAmount.Text = "Amount";
			this.colAmount.Width = 80;
			this.colTotal.Text = "Total";
			this.colTotal.Width = 80;
			// 
			// lblTotal / txtTotal
			// 
			this.lblTotal.Location = new Point(8, 476);
			this.lblTotal.Name = "lblTotal";
			this.lblTotal.Size = new Size(80, 24);
			this.lblTotal.Text = "Total";
			this.lblTotal.TextAlign = ContentAlignment.MiddleRight;
			this.txtTotal.Location = new Point(96, 478);
			this.txtTotal.Name = "txtTotal";
			this.txtTotal.ReadOnly = true;
			this.txtTotal.Size = new Size(112, 20);
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new Point(608, 470);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new Size(120, 40);
			this.btnPrint.TabIndex = 4;
			this.btnPrint.Text = "Print Report";
			this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = DialogResult.Cancel;
			this.btnDone.Location = new Point(744, 470);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new Size(120, 40);
			this.btnDone.TabIndex = 5;
			this.btnDone.Text = "Done";
			// 
			// frmRptTransactionDetails
			// 
			this.CancelButton = this.btnDone;
			this.ClientSize = new Size(872, 520);
			this.Controls.Add(this.lblFrom);
			this.Controls.Add(this.dtpFrom);
			this.Controls.Add(this.lblTo);
			this.Controls.Add(this.dtpTo);
			this.Controls.Add(this.btnRun);
			this.Controls.Add(this.lstTransactions);
			this.Controls.Add(this.lblTotal);
			this.Controls.Add(this.txtTotal);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnDone);
			this.Name = "frmRptTransactionDetails";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Transaction Details";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

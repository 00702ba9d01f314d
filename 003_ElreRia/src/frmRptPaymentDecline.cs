using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Lists the declined electronic payments: the EftRequest rows logged as rejected or failed
	/// (CSConstants.EFT_STATUS_REJECTED / EFT_STATUS_FAILED), newest first, with the member and
	/// amount of their EFTTransactions row. RunReport fills the list; Print sends it through the
	/// PrintEngine.
	/// </summary>
	public class frmRptPaymentDecline : Form
	{
		private ListView lstDeclines;
		private ColumnHeader colDate;
		private ColumnHeader colMember;
		private ColumnHeader colAmount;
		private ColumnHeader colResult;
		private Label lblTotal;
		private TextBox txtTotal;
		private CSButton btnPrint;
		private CSButton btnDone;

		public frmRptPaymentDecline()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Not called by the constructor, so the list and total stay empty until this runs.
		/// </summary>
		public void RunReport()
		{
			lstDeclines.Items.Clear();
			int total = 0;
			// The two statuses are bound in the order of the ? marks: rejected, then failed.
			// CurTime orders declines that share a date, newest first.
			DataSet ds = CSUtilities.GetDataSet("payment declines",
				"SELECT EftRequest.CurDate, EftRequest.ResultMessage, EFTTransactions.Amount, Members.FirstName, Members.LastName, Members.CardNumber" +
				" FROM (EftRequest INNER JOIN EFTTransactions ON EftRequest.EftID = EFTTransactions.EftID)" +
				" INNER JOIN Members ON EFTTransactions.MemberID = Members.MemberID" +
				" WHERE EftRequest.Status = ? OR EftRequest.Status = ?" +
				" ORDER BY EftRequest.CurDate DESC, EftRequest.CurTime DESC",
				CSConstants.EFT_STATUS_REJECTED, CSConstants.EFT_STATUS_FAILED);
			// On a failed query the list is left empty and txtTotal keeps its previous text.
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				// The total adds the same values that are listed, so the shown and printed totals
				// match the rows.
				int amount = Convert.ToInt32(row["Amount"]);
				total += amount;
				string[] values = new string[4];
				values[0] = CSUtilities.FormatDate(row["CurDate"].ToString());
				values[1] = row["LastName"].ToString() + ", " + row["FirstName"].ToString() + " (" + row["CardNumber"].ToString() + ")";
				values[2] = CSUtilities.FormatNumberToMoney(amount, true);
				values[3] = row["ResultMessage"].ToString();
				lstDeclines.Items.Add(new ListViewItem(values));
			}
			txtTotal.Text = CSUtilities.FormatNumberToMoney(total, true);
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			PrintEngine pe = new PrintEngine(null, null);
			pe.AddPrintObject(new ReportLine("Declined Payments", true));
			foreach (ListViewItem item in lstDeclines.Items)
			{
				pe.AddPrintObject(new ReportLine(item.SubItems[0].Text + "   " + item.SubItems[1].Text + "   "
					+ item.SubItems[2].Text + "   " + item.SubItems[3].Text, false));
			}
			pe.AddPrintObject(new ReportLine("Total Declined: " + txtTotal.Text, false));
			pe.Print();
		}

		private void InitializeComponent()
		{
			this.lstDeclines = new ListView();
			this.colDate = new ColumnHeader();
			this.colMember = new ColumnHeader();
			this.colAmount = new ColumnHeader();
			this.colResult = new ColumnHeader();
			this.lblTotal = new Label();
			this.txtTotal = new TextBox();
			this.btnPrint = new CSButton();
			this.btnDone = new CSButton();
			this.SuspendLayout();
			// 
			// lstDeclines
			// 
			this.lstDeclines.Columns.AddRange(new ColumnHeader[] { this.colDate, this.colMember, this.colAmount, this.colResult });
			this.lstDeclines.FullRowSelect = true;
			this.lstDeclines.GridLines = true;
			this.lstDeclines.Location = new Point(8, 8);
			this.lstDeclines.Name = "lstDeclines";
			this.lstDeclines.Size = new Size(776, 440);
			this.lstDeclines.TabIndex = 0;
			this.lstDeclines.View = View.Details;
			this.colDate.Text = "Date";
			this.colDate.Width = 90;
			this.colMember.Text = "Member";
			this.colMember.Width = 250;
			this.colAmount.Text = "Amount";
			this.colAmount.Width = 90;
			this.colResult.Text = "Result";
			this.colResult.Width = 320;
			// 
			// lblTotal
			// 
			this.lblTotal.Location = new Point(8, 464);
			this.lblTotal.Name = "lblTotal";
			this.lblTotal.Size = new Size(112, 24);
			this.lblTotal.Text = "Total Declined";
			this.lblTotal.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtTotal
			// 
			this.txtTotal.Location = new Point(128, 466);
			this.txtTotal.Name = "txtTotal";
			this.txtTotal.ReadOnly = true;
			this.txtTotal.Size = new Size(112, 20);
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new Point(528, 458);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new Size(120, 40);
			this.btnPrint.TabIndex = 1;
			this.btnPrint.Text = "Print Report";
			this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = DialogResult.Cancel;
			this.btnDone.Location = new Point(664, 458);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new Size(120, 40);
			this.btnDone.TabIndex = 2;
			this.btnDone.Text = "Done";
			// 
			// frmRptPaymentDecline
			// 
			this.CancelButton = this.btnDone;
			this.ClientSize = new Size(792, 512);
			this.Controls.Add(this.lstDeclines);
			this.Controls.Add(this.lblTotal);
			this.Controls.Add(this.txtTotal);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnDone);
			this.Name = "frmRptPaymentDecline";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Declined Payments";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

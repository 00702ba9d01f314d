/*
 * Dialog that lists saved sales, one line per transaction, and returns the chosen one's
 * SavedTransactionID. The constructor builds the list once from SavedGeneralLedger. Get Sale or a
 * double-click stores the selected line's Tag and closes with OK, while Cancel leaves the ID at 0.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Lists the sales saved on the sales screen (SavedGeneralLedger), one line per saved
	/// transaction, so one can be resumed. SavedTransactionID is read after OK.
	/// </summary>
	public class frmGetSavedSale : System.Windows.Forms.Form
	{
		private GradientLabel lblSavedSales;
		private System.Windows.Forms.ListView lstSavedSales;
		private System.Windows.Forms.ColumnHeader colIdentification;
		private System.Windows.Forms.ColumnHeader colMember;
		private System.Windows.Forms.ColumnHeader colDate;
		private System.Windows.Forms.ColumnHeader colTotal;
		private CSButton btnSelect;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Stays 0 unless a line was chosen.
		/// </summary>
		private int _SavedTransactionID = 0;

		public int SavedTransactionID { get { return _SavedTransactionID; } }

		public frmGetSavedSale()
		{
			InitializeComponent();
			PopulateListView();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblSavedSales = new GradientLabel();
			this.lstSavedSales = new System.Windows.Forms.ListView();
			this.colIdentification = new System.Windows.Forms.ColumnHeader();
			this.colMember = new System.Windows.Forms.ColumnHeader();
			this.colDate = new System.Windows.Forms.ColumnHeader();
			this.colTotal = new System.Windows.Forms.ColumnHeader();
			this.btnSelect = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblSavedSales
			// 
			this.lblSavedSales.Location = new System.Drawing.Point(0, 0);
			this.lblSavedSales.Name = "lblSavedSales";
			this.lblSavedSales.Size = new System.Drawing.Size(560, 32);
			this.lblSavedSales.TabIndex = 0;
			this.lblSavedSales.Text = "Saved Sales";
			this.lblSavedSales.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstSavedSales
			// 
			this.lstSavedSales.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colIdentification, this.colMember, this.colDate, this.colTotal });
			this.lstSavedSales.FullRowSelect = true;
			this.lstSavedSales.HideSelection = false;
			this.lstSavedSales.Location = new System.Drawing.Point(16, 44);
			this.lstSavedSales.MultiSelect = false;
			this.lstSavedSales.Name = "lstSavedSales";
			this.lstSavedSales.Size = new System.Drawing.Size(528, 260);
			this.lstSavedSales.TabIndex = 1;
			this.lstSavedSales.View = System.Windows.Forms.View.Details;
			this.lstSavedSales.DoubleClick += new System.EventHandler(this.btnSelect_Click);
			this.colIdentification.Text = "Saved As";
			this.colIdentification.Width = 160;
			this.colMember.Text = "Member";
			this.colMember.Width = 160;
			this.colDate.Text = "Date";
			this.colDate.Width = 100;
			this.colTotal.Text = "Total";
			this.colTotal.Width = 90;
			// 
			// btnSelect
			// 
			this.btnSelect.Location = new System.Drawing.Point(128, 316);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(125, 46);
			this.btnSelect.TabIndex = 2;
			this.btnSelect.Text = "Get Sale";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(307, 316);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmGetSavedSale
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(560, 376);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.lstSavedSales);
			this.Controls.Add(this.lblSavedSales);
			this.Name = "frmGetSavedSale";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Get a Saved Sale";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Rows come ordered by SavedTransactionID, so each saved sale is one run of rows; its
		/// first row gives the name, member and date and the run's TotalAmount is summed.
		/// </summary>
		private void PopulateListView()
		{
			DataSet ds = CSUtilities.GetDataSet("saved sales", "Select * From SavedGeneralLedger ORDER BY SavedTransactionID, SavedGeneralLedgerID");
			if (ds == null)
				return;
			ListViewItem item = null;
			// current and total track the run being built. For example, rows for transaction 7
			// with TotalAmount 500 and 250, then a row for transaction 9, give a line for 7
			// totalling 750 before the line for 9 starts.
			int current = 0, total = 0;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				int id = (int)row["SavedTransactionID"];
				if (item == null || id != current)
				{
					// Closes out the previous run before the next one begins.
					if (item != null)
						item.SubItems[3].Text = CSUtilities.FormatNumberToMoney(total, true);
					current = id;
					total = 0;
					item = new ListViewItem(new string[] {
						row["SavedIdentification"].ToString(),
						CSUtilities.GetMembersName((int)row["MemberID"]),
						CSUtilities.FormatDate(row["DateSold"].ToString()),
						"" });
					// Tag carries the transaction ID that btnSelect_Click reads back.
					item.Tag = id;
					lstSavedSales.Items.Add(item);
				}
				total += (int)row["TotalAmount"];
			}
			// The last run has no following row to close it, so its total is written here. An
			// empty table leaves item null and adds no lines.
			if (item != null)
				item.SubItems[3].Text = CSUtilities.FormatNumberToMoney(total, true);
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			// With nothing selected, the dialog stays open.
			if (lstSavedSales.SelectedItems.Count == 0)
				return;
			_SavedTransactionID = (int)lstSavedSales.SelectedItems[0].Tag;
			this.DialogResult = DialogResult.OK;
		}
	}
}

/*
 * Lists one member's transactions, newest first, in a three-column list and returns the one the
 * user picks. The Select button and a double-click on the list both run btnSelect_Click. It stores
 * the selected row's transaction number and closes the dialog with OK. With no row selected it
 * returns at once and the dialog stays open.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Lists one member's transactions so a receipt can be reprinted. TransactionID stays 0 when
	/// nothing is chosen.
	/// </summary>
	public class frmSelectReceipt : System.Windows.Forms.Form
	{
		private GradientLabel lblReceipts;
		private System.Windows.Forms.ListView lstReceipts;
		private System.Windows.Forms.ColumnHeader colTransaction;
		private System.Windows.Forms.ColumnHeader colDate;
		private System.Windows.Forms.ColumnHeader colTime;
		private CSButton btnSelect;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;
		private int _TransactionID = 0;

		public int TransactionID { get { return _TransactionID; } }

		public frmSelectReceipt(string memberID)
		{
			InitializeComponent();
			int id;
			// The TryParse result is not checked: text that is not a number leaves id at 0, so
			// both the name lookup and the query use 0.
			int.TryParse(memberID, out id);
			lblReceipts.Text = "Receipts for " + CSUtilities.GetMembersName(id);
			// The "?" placeholder is filled with id, and ORDER BY TransactionID DESC puts the
			// newest transaction first.
			DataSet ds = CSUtilities.GetDataSet("receipts", "Select TransactionID,DateOfTransaction,TimeOfTransaction From TransactionsDetails Where MemberID = ? ORDER BY TransactionID DESC", id);
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					ListViewItem item = new ListViewItem(new string[] {
						row["TransactionID"].ToString(),
						CSUtilities.FormatDate(row["DateOfTransaction"].ToString()),
						CSUtilities.FormatTime(row["TimeOfTransaction"].ToString()) });
					// Tag holds the number as an int, so btnSelect_Click can unbox it directly
					// instead of parsing the displayed text.
					item.Tag = (int)row["TransactionID"];
					lstReceipts.Items.Add(item);
				}
			}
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
			this.lblReceipts = new GradientLabel();
			this.lstReceipts = new System.Windows.Forms.ListView();
			this.colTransaction = new System.Windows.Forms.ColumnHeader();
			this.colDate = new System.Windows.Forms.ColumnHeader();
			this.colTime = new System.Windows.Forms.ColumnHeader();
			this.btnSelect = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblReceipts
			// 
			this.lblReceipts.Location = new System.Drawing.Point(0, 0);
			this.lblReceipts.Name = "lblReceipts";
			this.lblReceipts.Size = new System.Drawing.Size(440, 32);
			this.lblReceipts.TabIndex = 0;
			this.lblReceipts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstReceipts
			// 
			this.lstReceipts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colTransaction, this.colDate, this.colTime });
			this.lstReceipts.FullRowSelect = true;
			this.lstReceipts.HideSelection = false;
			this.lstReceipts.Location = new System.Drawing.Point(16, 44);
			this.lstReceipts.MultiSelect = false;
			this.lstReceipts.Name = "lstReceipts";
			this.lstReceipts.Size = new System.Drawing.Size(408, 260);
			this.lstReceipts.TabIndex = 1;
			this.lstReceipts.View = System.Windows.Forms.View.Details;
			this.lstReceipts.DoubleClick += new System.EventHandler(this.btnSelect_Click);
			this.colTransaction.Text = "Transaction";
			this.colTransaction.Width = 130;
			this.colDate.Text = "Date";
			this.colDate.Width = 130;
			this.colTime.Text = "Time";
			this.colTime.Width = 120;
			// 
			// btnSelect
			// 
			this.btnSelect.Location = new System.Drawing.Point(72, 316);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(125, 46);
			this.btnSelect.TabIndex = 2;
			this.btnSelect.Text = "Select";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(243, 316);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmSelectReceipt
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(440, 376);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.lstReceipts);
			this.Controls.Add(this.lblReceipts);
			this.Name = "frmSelectReceipt";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Select a Receipt";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			if (lstReceipts.SelectedItems.Count == 0)
				return;
			// MultiSelect is false, so at most one item is selected and index 0 is that item.
			_TransactionID = (int)lstReceipts.SelectedItems[0].Tag;
			// btnSelect has no DialogResult of its own; setting the form's DialogResult here
			// closes the modal dialog with OK.
			this.DialogResult = DialogResult.OK;
		}
	}
}

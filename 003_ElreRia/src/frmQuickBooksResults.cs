/*
 * Shows QuickBooksInserted rows as action, status and message, and pages through them by ID range.
 * The caller supplies the first page's DataSet and a starting ID that later queries use as an
 * exclusive lower bound. _StartingQuickBooksInsertedID holds that bound; the paging handlers move
 * it by TotalQBTransactionSize and rebuild their queries from it. Each query result replaces
 * _ResultsDS, and DisplayResults rebuilds the list from it, storing each row's ID in its Tag so a
 * selection can set _QuickBooksInsertedID for the transaction view.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmQuickBooksResults.
	/// </summary>
	public class frmQuickBooksResults : System.Windows.Forms.Form
	{
		/// <summary>
		/// Width of one page in IDs; each paging click moves the lower bound by this amount.
		/// </summary>
		private const int TotalQBTransactionSize = 25;
		private CSButton btnDone;
		private System.Windows.Forms.ListView lstResults;
		private System.Windows.Forms.ColumnHeader colAction;
		private System.Windows.Forms.ColumnHeader colStatus;
		private System.Windows.Forms.ColumnHeader colMessage;
		private CSButton btnViewTransaction;
		private CSButton btnNextTwenty;
		private CSButton btnPreviousTwenty;
		private DataSet _ResultsDS = null;
		private int _QuickBooksInsertedID = 0;
		/// <summary>
		/// Kept as a string because it is appended directly into SQL text. The paging handlers
		/// convert it to an int, and a value that is not a number sends them to their error
		/// message.
		/// </summary>
		private string _StartingQuickBooksInsertedID = "0";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmQuickBooksResults(DataSet results, string startingQuickBooksID)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_StartingQuickBooksInsertedID = startingQuickBooksID;
			_ResultsDS = results;
			DisplayResults();
		}

		//***************************************************************************************************
		// DisplayResults
		//***************************************************************************************************
		private void DisplayResults()
		{
			// The list is always cleared; a null DataSet then leaves it empty.
			lstResults.Items.Clear();
			string[] columnStrings = new string[3];

			if (_ResultsDS != null)
			{
				for (int i = 0; i < _ResultsDS.Tables[0].Rows.Count; i++)
				{
					// Requires LinkedTableID and QuickBooksInsertedID to come back as int columns;
					// the ID is kept in the Tag for selection.
					columnStrings[0] = GetAction((int)_ResultsDS.Tables[0].Rows[i]["LinkedTableID"]);
					columnStrings[1] = _ResultsDS.Tables[0].Rows[i]["CurrentStatus"].ToString();
					columnStrings[2] = _ResultsDS.Tables[0].Rows[i]["Description"].ToString();
					ListViewItem li = new ListViewItem(columnStrings);
					li.Tag = (int)_ResultsDS.Tables[0].Rows[i]["QuickBooksInsertedID"];
					lstResults.Items.Add(li);
				}
			}
		}

		//**************************************************************************************************
		// GetAction
		//**************************************************************************************************
		private string GetAction(int linkedTableID)
		{
			// IDs 12 and 14 both map to "Invoice inserted", while 4, 13, 15 and any unlisted ID
			// keep "Unknown".
			string action = "Unknown";

			switch (linkedTableID)
			{
				case 12 :
					{
						action = "Invoice inserted";
						break;
					}
				case 3 :
					{
						action = "Membership Plan inserted";
						break;
					}
				case 5 :
					{
						action = "Inventory Item inserted";
						break;
					}
				case 1 :
					{
						action = "Member inserted";
						break;
					}
				case 16 :
					{
						action = "Sale inserted";
						break;
					}
				case 14 :
					{
						action = "Invoice inserted";
						break;
					}
				case 2 :
					{
						action = "Employee inserted";
						break;
					}
				case 4 :
					{
						break;
					}
				case 13 :
					{
						break;
					}
				case 15 :
					{
						break;
					}
			}
			return (action);
		}

		//*************************************************************************
		// lstResults_SelectedIndexChanged
		//*************************************************************************
		private void lstResults_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// An empty selection returns early, so the last chosen ID stays set.
			if (lstResults.SelectedItems.Count <= 0)
				return;

			ListViewItem li = lstResults.SelectedItems[0];

			_QuickBooksInsertedID = (int)li.Tag;
		}

		//*************************************************************************
		// btnViewTransaction_Click
		//*************************************************************************
		private void btnViewTransaction_Click(object sender, System.EventArgs e)
		{
			// The ID is zero until a row has been selected, which blocks the view.
			if (_QuickBooksInsertedID <= 0)
			{
				System.Windows.Forms.MessageBox.Show("You must select a transaction from the list");
				return;
			}

			frmQuickBooksTransaction quickBooksTransactionForm = new frmQuickBooksTransaction(_QuickBooksInsertedID);
			quickBooksTransactionForm.ShowDialog();

			// After the dialog closes, the list is reloaded with every row above the current lower
			// bound and no upper bound, so it can hold more than one page.
			StringBuilder strSQL = new StringBuilder();

			strSQL.Append("Select * from QuickBooksInserted Where QuickBooksInsertedID > ");
			strSQL.Append(_StartingQuickBooksInsertedID);

			_ResultsDS = CSUtilities.GetDataSet("quick books results", strSQL.ToString());

			DisplayResults();
		}

		//*************************************************************************
		// btnPreviousTwenty_Click
		//*************************************************************************
		private void btnPreviousTwenty_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Example: with a start of 100, the query asks for IDs 76 to 100 and the new start
				// becomes 75.
				int QBID = System.Convert.ToInt32(_StartingQuickBooksInsertedID);
				QBID = QBID - TotalQBTransactionSize;

				StringBuilder strSQL = new StringBuilder();

				strSQL.Append("Select * from QuickBooksInserted Where QuickBooksInsertedID > ");
				strSQL.Append(QBID);
				strSQL.Append(" AND QuickBooksInsertedID <= ");
				strSQL.Append(_StartingQuickBooksInsertedID);
				// The bound moves only after its old value has been used as this query's upper
				// limit.
				_StartingQuickBooksInsertedID = QBID.ToString();

				_ResultsDS = CSUtilities.GetDataSet("previous twenty", strSQL.ToString());

				DisplayResults();
			}
			catch (Exception)
			{
				// A failed conversion or query lands here. If the query itself threw, the lower
				// bound has already moved down.
				System.Windows.Forms.MessageBox.Show("There was an error obtaining the previous records");
			}
		}

		//*************************************************************************
		// btnNextTwenty_Click
		//*************************************************************************
		private void btnNextTwenty_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Example: with a start of 100, the query asks for IDs 126 to 150 and the new
				// start becomes 125.
				int QBID = System.Convert.ToInt32(_StartingQuickBooksInsertedID);
				QBID = QBID + TotalQBTransactionSize;

				StringBuilder strSQL = new StringBuilder();

				strSQL.Append("Select * from QuickBooksInserted Where QuickBooksInsertedID > ");
				strSQL.Append(QBID);
				strSQL.Append(" AND QuickBooksInsertedID <= ");
				strSQL.Append(QBID + TotalQBTransactionSize);
				// The new lower bound becomes the start for the following Next or Previous click.
				_StartingQuickBooksInsertedID = QBID.ToString();
					
				_ResultsDS = CSUtilities.GetDataSet("previous twenty", strSQL.ToString());
					
				DisplayResults();
			}
			catch (Exception)
			{
				System.Windows.Forms.MessageBox.Show("There was an error obtaining the previous records");
			}
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQuickBooksResults));
			this.lstResults = new System.Windows.Forms.ListView();
			this.colAction = new System.Windows.Forms.ColumnHeader();
			this.colStatus = new System.Windows.Forms.ColumnHeader();
			this.colMessage = new System.Windows.Forms.ColumnHeader();
			this.btnPreviousTwenty = new CSButton();
			this.btnNextTwenty = new CSButton();
			this.btnViewTransaction = new CSButton();
			this.btnDone = new CSButton();
			this.SuspendLayout();
			// 
			// lstResults
			// 
			this.lstResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colAction,
																						 this.colStatus,
																						 this.colMessage});
			this.lstResults.FullRowSelect = true;
			this.lstResults.GridLines = true;
			this.lstResults.Location = new System.Drawing.Point(38, 31);
			this.lstResults.Name = "lstResults";
			this.lstResults.Size = new System.Drawing.Size(870, 454);
			this.lstResults.TabIndex = 1;
			this.lstResults.UseCompatibleStateImageBehavior = false;
			this.lstResults.View = System.Windows.Forms.View.Details;
			this.lstResults.SelectedIndexChanged += new System.EventHandler(this.lstResults_SelectedIndexChanged);
			// 
			// colAction
			// 
			this.colAction.Text = "Action";
			this.colAction.Width = 170;
			// 
			// colStatus
			// 
			this.colStatus.Text = "Status";
			this.colStatus.Width = 110;
			// 
			// colMessage
			// 
			this.colMessage.Text = "Message";
			this.colMessage.Width = 580;
			// 
			// btnPreviousTwenty
			// 
			this.btnPreviousTwenty.Location = new System.Drawing.Point(217, 509);
			this.btnPreviousTwenty.Name = "btnPreviousTwenty";
			this.btnPreviousTwenty.Size = new System.Drawing.Size(142, 43);
			this.btnPreviousTwenty.TabIndex = 4;
			this.btnPreviousTwenty.Text = "Previous Twenty";
			this.btnPreviousTwenty.UseVisualStyleBackColor = true;
			this.btnPreviousTwenty.Click += new System.EventHandler(this.btnPreviousTwenty_Click);
			// 
			// btnNextTwenty
			// 
			this.btnNextTwenty.Location = new System.Drawing.Point(409, 508);
			this.btnNextTwenty.Name = "btnNextTwenty";
			this.btnNextTwenty.Size = new System.Drawing.Size(142, 43);
			this.btnNextTwenty.TabIndex = 3;
			this.btnNextTwenty.Text = "Next Twenty";
			this.btnNextTwenty.UseVisualStyleBackColor = true;
			this.btnNextTwenty.Click += new System.EventHandler(this.btnNextTwenty_Click);
			// 
			// btnViewTransaction
			// 
			this.btnViewTransaction.Location = new System.Drawing.Point(798, 506);
			this.btnViewTransaction.Name = "btnViewTransaction";
			this.btnViewTransaction.Size = new System.Drawing.Size(151, 48);
			this.btnViewTransaction.TabIndex = 2;
			this.btnViewTransaction.Text = "View Transaction";
			this.btnViewTransaction.UseVisualStyleBackColor = true;
			this.btnViewTransaction.Visible = false;
			this.btnViewTransaction.Click += new System.EventHandler(this.btnViewTransaction_Click);
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDone.Location = new System.Drawing.Point(601, 506);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(142, 43);
			this.btnDone.TabIndex = 0;
			this.btnDone.Text = "Done";
			this.btnDone.UseVisualStyleBackColor = true;
			// 
			// frmQuickBooksResults
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(961, 565);
			this.ControlBox = false;
			this.Controls.Add(this.btnPreviousTwenty);
			this.Controls.Add(this.btnNextTwenty);
			this.Controls.Add(this.btnViewTransaction);
			this.Controls.Add(this.lstResults);
			this.Controls.Add(this.btnDone);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmQuickBooksResults";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Quick Books Results";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

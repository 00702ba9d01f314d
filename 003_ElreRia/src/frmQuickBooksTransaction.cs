/*
 * Shows one QuickBooksInserted record in a form. The constructor stores the record ID and calls
 * PopulateTransaction, which loads the row through CSUtilities.GetDataSet and fills the status and
 * results boxes. A switch on the row's LinkedTableID then sets the text that the constructor puts
 * in the action box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Xml.Serialization;


namespace ElreRia
{
	/// <summary>
	/// Summary description for frmQuickBooksTransaction.
	/// </summary>
	public class frmQuickBooksTransaction : System.Windows.Forms.Form
	{
		/// <summary>
		/// Key of the QuickBooksInserted row to show, set once by the constructor.
		/// </summary>
		private int _InsertedID;
		/// <summary>
		/// Text for the action box; stays "UNKNOWN" unless the switch below assigns it.
		/// </summary>
		private string _Action;

		private System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.TextBox txtActionAttempted;
		private System.Windows.Forms.Label lblStatusOfAction;
		private System.Windows.Forms.TextBox txtActionStatus;
		private System.Windows.Forms.TextBox txtResults;
		private System.Windows.Forms.Label lblActionResults;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		public frmQuickBooksTransaction(int insertedID)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_InsertedID = insertedID;
			_Action = "UNKNOWN";

			// PopulateTransaction has to run before the action box is filled, because it is what
			// replaces the UNKNOWN default in _Action.
			PopulateTransaction();
			txtActionAttempted.Text = _Action;
		}

		private void PopulateTransaction()
		{
			StringBuilder sb = new StringBuilder();

			// The numeric ID is appended directly into the WHERE clause, so for ID 42 the query
			// ends in "QuickBooksInsertedID = 42".
			sb.Append("Select * from QuickBooksInserted Where QuickBooksInsertedID = ");
			sb.Append(_InsertedID);

			DataSet dsResults = CSUtilities.GetDataSet("QB transaction", sb.ToString());
			// With a null result or no rows, the status and results boxes stay empty and the
			// action box shows UNKNOWN.
			if ((dsResults != null) && (dsResults.Tables[0].Rows.Count > 0))
			{
				// Only the first returned row is read.
				int linkedTableID = (int)dsResults.Tables[0].Rows[0]["LinkedTableID"];
				int linkID =		(int)dsResults.Tables[0].Rows[0]["LinkID"];
				string currentStatus = dsResults.Tables[0].Rows[0]["CurrentStatus"].ToString();
				string description = dsResults.Tables[0].Rows[0]["Description"].ToString();
				txtActionStatus.Text = currentStatus;
				txtResults.Text = description;
			
				// Cases without an assignment, and any ID outside the listed table types, leave
				// _Action at UNKNOWN.
				switch (linkedTableID)
				{
					case	(int)ETableType.Invoice:
                        _Action = "Invoice inserted";
                        break;
					case	(int)ETableType.MemberType:
						_Action = "Membership Plan inserted";
						break;
					case	(int)ETableType.InventoryItem:										
						_Action = "Inventory Item ";
						_Action += GetInventoryItem(linkID);
						break;
					case	(int)ETableType.Member:
						_Action = "Member inserted";
						break;
					case	(int)ETableType.Sale:
						_Action = "Sale inserted";
						break;
					case	(int)ETableType.InvoicePayment:
						_Action = "Invoice inserted";
						break;
					case	(int)ETableType.Employee:
						_Action = "Employee inserted";
						break;
					case	(int)ETableType.EmployeePayroll:
						break;
					case	(int)ETableType.Payment:
						break;
					case	(int)ETableType.Vendor:
						break;
				}	// end switch
			}	// end if there are rows
		}

		private string GetInventoryItem(int itemID)
		{
			return "UNKNOWN";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only when disposing is true; base cleanup runs in
			// both cases.
			if (disposing)
			{
				if (components != null) 
                {
					components.Dispose();
				}				
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQuickBooksTransaction));
			this.lblAction = new System.Windows.Forms.Label();
			this.txtActionAttempted = new System.Windows.Forms.TextBox();
			this.lblStatusOfAction = new System.Windows.Forms.Label();
			this.txtActionStatus = new System.Windows.Forms.TextBox();
			this.txtResults = new System.Windows.Forms.TextBox();
			this.lblActionResults = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblAction
			// 
			this.lblAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAction.Location = new System.Drawing.Point(68, 61);
			this.lblAction.Name = "lblAction";
			this.lblAction.Size = new System.Drawing.Size(165, 21);
			this.lblAction.TabIndex = 0;
			this.lblAction.Text = "Action Attempted";
			// 
			// txtActionAttempted
			// 
			this.txtActionAttempted.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtActionAttempted.Location = new System.Drawing.Point(265, 60);
			this.txtActionAttempted.Name = "txtActionAttempted";
			this.txtActionAttempted.Size = new System.Drawing.Size(350, 22);
			this.txtActionAttempted.TabIndex = 1;
			// 
			// lblStatusOfAction
			// 
			this.lblStatusOfAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStatusOfAction.Location = new System.Drawing.Point(68, 109);
			this.lblStatusOfAction.Name = "lblStatusOfAction";
			this.lblStatusOfAction.Size = new System.Drawing.Size(165, 21);
			this.lblStatusOfAction.TabIndex = 2;
			this.lblStatusOfAction.Text = "Action Status";
			// 
			// txtActionStatus
			// 
			this.txtActionStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtActionStatus.Location = new System.Drawing.Point(265, 106);
			this.txtActionStatus.Name = "txtActionStatus";
			this.txtActionStatus.Size = new System.Drawing.Size(350, 22);
			this.txtActionStatus.TabIndex = 3;
			// 
			// txtResults
			// 
			this.txtResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtResults.Location = new System.Drawing.Point(265, 153);
			this.txtResults.Name = "txtResults";
			this.txtResults.Size = new System.Drawing.Size(350, 22);
			this.txtResults.TabIndex = 5;
			// 
			// lblActionResults
			// 
			this.lblActionResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblActionResults.Location = new System.Drawing.Point(68, 156);
			this.lblActionResults.Name = "lblActionResults";
			this.lblActionResults.Size = new System.Drawing.Size(165, 21);
			this.lblActionResults.TabIndex = 4;
			this.lblActionResults.Text = "Results";
			// 
			// frmQuickBooksTransaction
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(743, 484);
			this.Controls.Add(this.txtResults);
			this.Controls.Add(this.lblActionResults);
			this.Controls.Add(this.txtActionStatus);
			this.Controls.Add(this.lblStatusOfAction);
			this.Controls.Add(this.txtActionAttempted);
			this.Controls.Add(this.lblAction);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmQuickBooksTransaction";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Quick Books Transaction";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

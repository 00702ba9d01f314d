/*
 * Displays a member's invoice history as a running statement in a single list. The constructor
 * stores the member ID and calls PopulateInvoices. That method loads the member's invoices in
 * InvoiceID order, adds a row of dates for each one, then adds a row for each detail line with its
 * amount and a running balance. After all invoices it appends a Current Charges header and the
 * member's detail lines that have InvoiceID 0, continuing the same balance. All data comes through
 * CSDatabase.GetDataSet, and all formatting goes through CSUtilities.
 */
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace ObdaVel
{
    public class frmInvoices : System.Windows.Forms.Form
    {
        /// <summary>
        /// MemberID must be set before PopulateInvoices runs, because it reads the ID for the label
        /// and for both queries.
        /// </summary>
        public frmInvoices(int memberID)
        {
            InitializeComponent();
            MemberID = memberID;
            PopulateInvoices();
        }

        public int MemberID;

        /// <summary>
        /// Adds rows without clearing the list first. The Current Charges section sits inside the
        /// invoice check, so a member with no invoices gets no rows, even if uninvoiced lines
        /// exist.
        /// </summary>
        public void PopulateInvoices()
        {
            lblMembersName.Text = ("Invoice for: " + CSUtilities.GetMembersName(MemberID));

            System.Text.StringBuilder sbSQLQuery = new System.Text.StringBuilder();
            System.Text.StringBuilder sbItemQuery = new System.Text.StringBuilder();

            sbSQLQuery.Append("Select * from Invoices Where MemberID = ");
	        sbSQLQuery.Append(MemberID);
	        sbSQLQuery.Append(" ORDER BY InvoiceID");
	        DataSet DSInvoices = CSDatabase.GetDataSet("invoices", sbSQLQuery.ToString());

	        DataSet DSItemsInvoice = null;

	        if ((DSInvoices != null) && (DSInvoices.Tables[0].Rows.Count > 0))
	        {
                    // Balance carries across every invoice and into the uninvoiced section, so
                    // each Balance cell is the sum of all amounts listed above it. For example,
                    // details of 1500 and 2000 followed by a current charge of 500 give balances
                    // of 1500, 3500 and 4000 before FormatCurrency.
                    int Balance = 0;
                    int Total = 0;
                    string FormatedFromDate = "NOT FOUND";
                    string FormatedToDate = "NOT FOUND";
                    string FormatedDueDate = "NOT FOUND";
                    // The six slots follow the column order set in InitializeComponent: from date,
                    // to date, due date, description, amount, balance.
                    string[] itemArray = new string[6];

		        //populate all the invoices
		        for (int index = 0; index < DSInvoices.Tables[0].Rows.Count; index++)
		        {
			        FormatedFromDate = CSUtilities.FormatDate(DSInvoices.Tables[0].Rows[index]["FromDate"].ToString());
			        FormatedToDate = CSUtilities.FormatDate(DSInvoices.Tables[0].Rows[index]["ToDate"].ToString());
			        FormatedDueDate = CSUtilities.FormatDate(DSInvoices.Tables[0].Rows[index]["DueDate"].ToString());

                        itemArray[0] = FormatedFromDate;
			        itemArray[1] = FormatedToDate;
			        itemArray[2] = FormatedDueDate;
			        itemArray[3] = string.Empty;
			        itemArray[4] = string.Empty;
			        itemArray[5] = string.Empty;

                        ListViewItem newLine = new ListViewItem(itemArray);
			        lstInvoices.Items.Add(newLine);

			        // The builder is emptied on each pass so the query holds only the current
			        // InvoiceID.
			        sbItemQuery.Remove(0, sbItemQuery.Length);
			        sbItemQuery.Append("Select * from InvoiceDetails Where InvoiceID = ");
			        sbItemQuery.Append(DSInvoices.Tables[0].Rows[index]["InvoiceID"]);

			        DSItemsInvoice = CSDatabase.GetDataSet("invoice details", sbItemQuery.ToString());

			        if ((DSItemsInvoice != null) && (DSItemsInvoice.Tables[0].Rows.Count > 0))
			        {
				        for (int detail = 0; detail < DSItemsInvoice.Tables[0].Rows.Count; detail++)
				        {
					        // Total is unboxed straight to int, so the column value must be a
					        // boxed int; any other type throws InvalidCastException here.
					        Total = (int)DSItemsInvoice.Tables[0].Rows[detail]["Total"];
					        Balance += Total;

                            // Detail rows blank the three date slots so that only the invoice's
                            // own row shows dates.
                            itemArray[0] = string.Empty;
					        itemArray[1] = string.Empty;
					        itemArray[2] = string.Empty;
					        itemArray[3] = DSItemsInvoice.Tables[0].Rows[detail]["Description"].ToString();
					        itemArray[4] = CSUtilities.FormatCurrency(Total.ToString());
					        itemArray[5] = CSUtilities.FormatCurrency(Balance.ToString());

                            ListViewItem newItemLine = new ListViewItem(itemArray);
					        lstInvoices.Items.Add(newItemLine);
				        }
			        }
		        }

		        sbItemQuery.Remove(0, sbItemQuery.Length);
		        // Detail lines with InvoiceID 0 count as charges not yet on an invoice, so they
		        // are selected by member instead of by invoice.
		        sbItemQuery.Append("Select * from InvoiceDetails Where InvoiceID = 0 AND MemberID = ");
		        sbItemQuery.Append(MemberID);

		        DSItemsInvoice = CSDatabase.GetDataSet("not invoiced", sbItemQuery.ToString());
		        if ((DSItemsInvoice != null) && (DSItemsInvoice.Tables[0].Rows.Count > 0))
		        {
                        itemArray[0] = "Current Charges";
			        itemArray[1] = string.Empty;
			        itemArray[2] = string.Empty;
			        itemArray[3] = string.Empty;
			        itemArray[4] = string.Empty;
			        itemArray[5] = string.Empty;

                        ListViewItem NewItemLine = new ListViewItem(itemArray);
			        // A blue background marks this row as the section header.
			        NewItemLine.BackColor = System.Drawing.Color.Blue;
			        lstInvoices.Items.Add(NewItemLine);

			        // The second slot is still empty from the header row. Each pass below fills
			        // the rest, putting PostedDate in the Due Date column.
			        itemArray[0] = string.Empty;

			        for (int item = 0; item < DSItemsInvoice.Tables[0].Rows.Count; item++)
			        {
				        Total = (int)DSItemsInvoice.Tables[0].Rows[item]["Total"];
				        Balance += Total;

				        itemArray[2] = CSUtilities.FormatDate(DSItemsInvoice.Tables[0].Rows[item]["PostedDate"].ToString());
				        itemArray[3] = DSItemsInvoice.Tables[0].Rows[item]["Description"].ToString();
				        itemArray[4] = CSUtilities.FormatCurrency(Total.ToString());
				        itemArray[5] = CSUtilities.FormatCurrency(Balance.ToString());

			            ListViewItem DetailsLine = new ListViewItem(itemArray);
				        lstInvoices.Items.Add(DetailsLine);
			        }
		        }
	        }
        }


	#region Windows Form Designer generated code

	    /// <summary>
	    /// Designer components are disposed only on an explicit Dispose, then the base form
	    /// releases its controls.
	    /// </summary>
	    protected override void Dispose(bool disposing)
	    {
		    if (disposing)
		    {
			    if ((components != null))
			    {
				    components.Dispose();
			    }
		    }

		    base.Dispose(disposing);
	    }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMembersName;
        private System.Windows.Forms.ListView lstInvoices;
        private System.Windows.Forms.ColumnHeader colInvoiceFromDate;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.ColumnHeader colAmount;
        private System.Windows.Forms.ColumnHeader colBalance;
        private System.Windows.Forms.ColumnHeader colInvoiceToDate;
        private System.Windows.Forms.ColumnHeader colInvoiceDueDate;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInvoices));
        this.lblMembersName = new System.Windows.Forms.Label();
        this.lstInvoices = new System.Windows.Forms.ListView();
        this.colInvoiceFromDate = new System.Windows.Forms.ColumnHeader();
        this.colDescription = new System.Windows.Forms.ColumnHeader();
        this.colAmount = new System.Windows.Forms.ColumnHeader();
        this.colBalance = new System.Windows.Forms.ColumnHeader();
        this.colInvoiceToDate = new System.Windows.Forms.ColumnHeader();
        this.colInvoiceDueDate = new System.Windows.Forms.ColumnHeader();
        this.SuspendLayout();
        // 
        // lblMembersName
        // 
        this.lblMembersName.AutoSize = true;
        this.lblMembersName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblMembersName.Location = new System.Drawing.Point(438, 13);
        this.lblMembersName.Name = "lblMembersName";
        this.lblMembersName.Size = new System.Drawing.Size(113, 20);
        this.lblMembersName.TabIndex = 0;
        this.lblMembersName.Text = "Invoices for ";
        // 
        // lstInvoices
        // 
        this.lstInvoices.BackColor = System.Drawing.Color.White;
        this.lstInvoices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.colInvoiceFromDate,
                this.colInvoiceToDate,
                this.colInvoiceDueDate,
                this.colDescription,
                this.colAmount,
                this.colBalance});
        this.lstInvoices.FullRowSelect = true;
        this.lstInvoices.GridLines = true;
        this.lstInvoices.Location = new System.Drawing.Point(22, 73);
        this.lstInvoices.MultiSelect = false;
        this.lstInvoices.Name = "lstInvoices";
        this.lstInvoices.Size = new System.Drawing.Size(935, 349);
        this.lstInvoices.TabIndex = 1;
        this.lstInvoices.UseCompatibleStateImageBehavior = false;
        this.lstInvoices.View = System.Windows.Forms.View.Details;
        // 
        // colInvoiceFromDate
        // 
        this.colInvoiceFromDate.Text = "From Date";
        this.colInvoiceFromDate.Width = 120;
        // 
        // colDescription
        // 
        this.colDescription.Text = "Description";
        this.colDescription.Width = 320;
        // 
        // colAmount
        // 
        this.colAmount.Text = "Amount";
        this.colAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.colAmount.Width = 115;
        // 
        // colBalance
        // 
        this.colBalance.Text = "Balance";
        this.colBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.colBalance.Width = 115;
        // 
        // colInvoiceToDate
        // 
        this.colInvoiceToDate.Text = "To Date";
        this.colInvoiceToDate.Width = 120;
        // 
        // colInvoiceDueDate
        // 
        this.colInvoiceDueDate.Text = "Due Date";
        this.colInvoiceDueDate.Width = 120;
        // 
        // frmInvoices
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(988, 461);
        this.Controls.Add(this.lstInvoices);
        this.Controls.Add(this.lblMembersName);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "frmInvoices";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Invoices";
        this.ResumeLayout(false);
        this.PerformLayout();

        }

	#endregion
    }
}

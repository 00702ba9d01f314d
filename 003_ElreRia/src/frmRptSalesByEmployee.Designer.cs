namespace ElreRia
{
    partial class frmRptSalesByEmployee
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblEmployee = new System.Windows.Forms.Label();
            this.cbxEmployees = new System.Windows.Forms.ComboBox();
            this.btnRunReport = new CSButton();
            this.btnStartDate = new CSButton();
            this.btnEndDate = new CSButton();
            this.lstPurchases = new System.Windows.Forms.ListView();
            this.colTransactionNumber = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colAmount = new System.Windows.Forms.ColumnHeader();
            this.colPaymentMethod = new System.Windows.Forms.ColumnHeader();
            this.colEmployeeNumber = new System.Windows.Forms.ColumnHeader();
            this.colmemberInfo = new System.Windows.Forms.ColumnHeader();
            this.colDateJoined = new System.Windows.Forms.ColumnHeader();
            this.btnPrintReceipt = new CSButton();
            this.btnDone = new CSButton();
            this.txtTotalPurchases = new System.Windows.Forms.TextBox();
            this.lblTotalPurchases = new System.Windows.Forms.Label();
            this.txtStartDate = new System.Windows.Forms.TextBox();
            this.txtEndDate = new System.Windows.Forms.TextBox();
            this.btnPrintReport = new CSButton();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.btnExport = new CSButton();
            this.chbxShowMemberInfo = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblEmployee
            // 
            this.lblEmployee.AutoSize = true;
            this.lblEmployee.Location = new System.Drawing.Point(22, 32);
            this.lblEmployee.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(159, 20);
            this.lblEmployee.TabIndex = 0;
            this.lblEmployee.Text = "Choose Employee";
            // 
            // cbxEmployees
            // 
            this.cbxEmployees.FormattingEnabled = true;
            this.cbxEmployees.Location = new System.Drawing.Point(18, 62);
            this.cbxEmployees.Margin = new System.Windows.Forms.Padding(4);
            this.cbxEmployees.Name = "cbxEmployees";
            this.cbxEmployees.Size = new System.Drawing.Size(408, 28);
            this.cbxEmployees.TabIndex = 1;
            this.cbxEmployees.SelectedIndexChanged += new System.EventHandler(this.cbxEmployees_SelectedIndexChanged);
            // 
            // btnRunReport
            // 
            this.btnRunReport.Location = new System.Drawing.Point(321, 630);
            this.btnRunReport.Margin = new System.Windows.Forms.Padding(4);
            this.btnRunReport.Name = "btnRunReport";
            this.btnRunReport.Size = new System.Drawing.Size(153, 66);
            this.btnRunReport.TabIndex = 2;
            this.btnRunReport.Text = "Run Report";
            this.btnRunReport.UseVisualStyleBackColor = true;
            this.btnRunReport.Click += new System.EventHandler(this.btnRunReport_Click);
            // 
            // btnStartDate
            // 
            this.btnStartDate.Location = new System.Drawing.Point(481, 7);
            this.btnStartDate.Name = "btnStartDate";
            this.btnStartDate.Size = new System.Drawing.Size(166, 53);
            this.btnStartDate.TabIndex = 7;
            this.btnStartDate.Text = "Start Date";
            this.btnStartDate.UseVisualStyleBackColor = true;
            this.btnStartDate.Click += new System.EventHandler(this.btnStartDate_Click);
            // 
            // btnEndDate
            // 
            this.btnEndDate.Location = new System.Drawing.Point(732, 7);
            this.btnEndDate.Name = "btnEndDate";
            this.btnEndDate.Size = new System.Drawing.Size(166, 53);
            this.btnEndDate.TabIndex = 8;
            this.btnEndDate.Text = "End Date";
            this.btnEndDate.UseVisualStyleBackColor = true;
            this.btnEndDate.Click += new System.EventHandler(this.btnEndDate_Click);
            // 
            // lstPurchases
            // 
            this.lstPurchases.BackColor = System.Drawing.Color.White;
            this.lstPurchases.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTransactionNumber,
            this.colDate,
            this.colDescription,
            this.colAmount,
            this.colPaymentMethod,
            this.colEmployeeNumber,
            this.colmemberInfo,
            this.colDateJoined});
            this.lstPurchases.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstPurchases.FullRowSelect = true;
            this.lstPurchases.GridLines = true;
            this.lstPurchases.Location = new System.Drawing.Point(5, 101);
            this.lstPurchases.Name = "lstPurchases";
            this.lstPurchases.Size = new System.Drawing.Size(1219, 507);
            this.lstPurchases.TabIndex = 9;
            this.lstPurchases.UseCompatibleStateImageBehavior = false;
            this.lstPurchases.View = System.Windows.Forms.View.Details;
            this.lstPurchases.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstPurchases_ColumnClick);
            // 
            // colTransactionNumber
            // 
            this.colTransactionNumber.Text = "Sale ID";
            this.colTransactionNumber.Width = 80;
            // 
            // colDate
            // 
            this.colDate.Text = "Date";
            this.colDate.Width = 110;
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 375;
            // 
            // colAmount
            // 
            this.colAmount.Text = "Amount";
            this.colAmount.Width = 115;
            // 
            // colPaymentMethod
            // 
            this.colPaymentMethod.Text = "Payment Method";
            this.colPaymentMethod.Width = 320;
            // 
            // colEmployeeNumber
            // 
            this.colEmployeeNumber.Text = "Employee #";
            this.colEmployeeNumber.Width = 120;
            // 
            // colmemberInfo
            // 
            this.colmemberInfo.Text = "Member Info";
            this.colmemberInfo.Width = 220;
            // 
            // colDateJoined
            // 
            this.colDateJoined.Text = "Joined";
            this.colDateJoined.Width = 100;
            // 
            // btnPrintReceipt
            // 
            this.btnPrintReceipt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintReceipt.Location = new System.Drawing.Point(489, 630);
            this.btnPrintReceipt.Name = "btnPrintReceipt";
            this.btnPrintReceipt.Size = new System.Drawing.Size(153, 66);
            this.btnPrintReceipt.TabIndex = 13;
            this.btnPrintReceipt.Text = "Print Receipt";
            this.btnPrintReceipt.UseVisualStyleBackColor = true;
            this.btnPrintReceipt.Click += new System.EventHandler(this.btnPrintReceipt_Click);
            // 
            // btnDone
            // 
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDone.Location = new System.Drawing.Point(993, 630);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(153, 66);
            this.btnDone.TabIndex = 12;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = true;
            // 
            // txtTotalPurchases
            // 
            this.txtTotalPurchases.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalPurchases.Location = new System.Drawing.Point(181, 639);
            this.txtTotalPurchases.Name = "txtTotalPurchases";
            this.txtTotalPurchases.Size = new System.Drawing.Size(109, 30);
            this.txtTotalPurchases.TabIndex = 11;
            // 
            // lblTotalPurchases
            // 
            this.lblTotalPurchases.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalPurchases.Location = new System.Drawing.Point(18, 636);
            this.lblTotalPurchases.Name = "lblTotalPurchases";
            this.lblTotalPurchases.Size = new System.Drawing.Size(157, 36);
            this.lblTotalPurchases.TabIndex = 10;
            this.lblTotalPurchases.Text = "Total Sales";
            this.lblTotalPurchases.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtStartDate
            // 
            this.txtStartDate.Location = new System.Drawing.Point(483, 65);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Size = new System.Drawing.Size(161, 26);
            this.txtStartDate.TabIndex = 14;
            this.txtStartDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtEndDate
            // 
            this.txtEndDate.Location = new System.Drawing.Point(734, 65);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Size = new System.Drawing.Size(161, 26);
            this.txtEndDate.TabIndex = 15;
            this.txtEndDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnPrintReport
            // 
            this.btnPrintReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintReport.Location = new System.Drawing.Point(657, 630);
            this.btnPrintReport.Name = "btnPrintReport";
            this.btnPrintReport.Size = new System.Drawing.Size(153, 66);
            this.btnPrintReport.TabIndex = 16;
            this.btnPrintReport.Text = "Print Report";
            this.btnPrintReport.UseVisualStyleBackColor = true;
            this.btnPrintReport.Click += new System.EventHandler(this.btnPrintReport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.Location = new System.Drawing.Point(825, 630);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(153, 66);
            this.btnExport.TabIndex = 17;
            this.btnExport.Text = "Export Report";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // chbxShowMemberInfo
            // 
            this.chbxShowMemberInfo.AutoSize = true;
            this.chbxShowMemberInfo.Location = new System.Drawing.Point(955, 28);
            this.chbxShowMemberInfo.Name = "chbxShowMemberInfo";
            this.chbxShowMemberInfo.Size = new System.Drawing.Size(183, 24);
            this.chbxShowMemberInfo.TabIndex = 18;
            this.chbxShowMemberInfo.Text = "Show Member Info";
            this.chbxShowMemberInfo.UseVisualStyleBackColor = true;
            this.chbxShowMemberInfo.CheckedChanged += new System.EventHandler(this.chbxShowMemberInfo_CheckedChanged);
            // 
            // frmRptSalesByEmployee
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1238, 716);
            this.ControlBox = false;
            this.Controls.Add(this.chbxShowMemberInfo);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnPrintReport);
            this.Controls.Add(this.txtEndDate);
            this.Controls.Add(this.txtStartDate);
            this.Controls.Add(this.btnPrintReceipt);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.txtTotalPurchases);
            this.Controls.Add(this.lblTotalPurchases);
            this.Controls.Add(this.lstPurchases);
            this.Controls.Add(this.btnEndDate);
            this.Controls.Add(this.btnStartDate);
            this.Controls.Add(this.btnRunReport);
            this.Controls.Add(this.cbxEmployees);
            this.Controls.Add(this.lblEmployee);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmRptSalesByEmployee";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sales By Employee";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblEmployee;
        private System.Windows.Forms.ComboBox cbxEmployees;
        private CSButton btnRunReport;
        private CSButton btnStartDate;
        private CSButton btnEndDate;
        private System.Windows.Forms.ListView lstPurchases;
        private System.Windows.Forms.ColumnHeader colTransactionNumber;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.ColumnHeader colAmount;
        private System.Windows.Forms.ColumnHeader colPaymentMethod;
        private CSButton btnPrintReceipt;
        private CSButton btnDone;
        private System.Windows.Forms.TextBox txtTotalPurchases;
        private System.Windows.Forms.Label lblTotalPurchases;
        private System.Windows.Forms.TextBox txtStartDate;
        private System.Windows.Forms.TextBox txtEndDate;
        private System.Windows.Forms.ColumnHeader colEmployeeNumber;
        private CSButton btnPrintReport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private CSButton btnExport;
        private System.Windows.Forms.CheckBox chbxShowMemberInfo;
        private System.Windows.Forms.ColumnHeader colmemberInfo;
        private System.Windows.Forms.ColumnHeader colDateJoined;
    }
}

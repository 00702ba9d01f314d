namespace ElreRia
{
    public partial class GetInvoiceInfo : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grpDateOptions;
        private System.Windows.Forms.RadioButton optDateRange;
        private System.Windows.Forms.RadioButton optAllDates;
        private System.Windows.Forms.GroupBox grpDateRange;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker DateTo;
        private System.Windows.Forms.DateTimePicker DateFrom;
        private System.Windows.Forms.ComboBox cboMembers;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.grpDateOptions = new System.Windows.Forms.GroupBox();
            this.optDateRange = new System.Windows.Forms.RadioButton();
            this.optAllDates = new System.Windows.Forms.RadioButton();
            this.grpDateRange = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.DateTo = new System.Windows.Forms.DateTimePicker();
            this.DateFrom = new System.Windows.Forms.DateTimePicker();
            this.cboMembers = new System.Windows.Forms.ComboBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.grpDateOptions.SuspendLayout();
            this.grpDateRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Member";
            // 
            // grpDateOptions
            // 
            this.grpDateOptions.Controls.Add(this.optDateRange);
            this.grpDateOptions.Controls.Add(this.optAllDates);
            this.grpDateOptions.Location = new System.Drawing.Point(16, 88);
            this.grpDateOptions.Name = "grpDateOptions";
            this.grpDateOptions.Size = new System.Drawing.Size(120, 80);
            this.grpDateOptions.TabIndex = 9;
            this.grpDateOptions.TabStop = false;
            this.grpDateOptions.Text = "Date Options";
            // 
            // optDateRange
            // 
            this.optDateRange.Location = new System.Drawing.Point(16, 48);
            this.optDateRange.Name = "optDateRange";
            this.optDateRange.Size = new System.Drawing.Size(88, 16);
            this.optDateRange.TabIndex = 1;
            this.optDateRange.Text = "Date Range";
            this.optDateRange.CheckedChanged += new System.EventHandler(this.optDateRange_CheckedChanged);
            // 
            // optAllDates
            // 
            this.optAllDates.Checked = true;
            this.optAllDates.Location = new System.Drawing.Point(16, 24);
            this.optAllDates.Name = "optAllDates";
            this.optAllDates.Size = new System.Drawing.Size(96, 16);
            this.optAllDates.TabIndex = 0;
            this.optAllDates.TabStop = true;
            this.optAllDates.Text = "All Dates";
            this.optAllDates.CheckedChanged += new System.EventHandler(this.optAllDates_CheckedChanged);
            // 
            // grpDateRange
            // 
            this.grpDateRange.Controls.Add(this.label2);
            this.grpDateRange.Controls.Add(this.label3);
            this.grpDateRange.Controls.Add(this.DateTo);
            this.grpDateRange.Controls.Add(this.DateFrom);
            this.grpDateRange.Location = new System.Drawing.Point(168, 88);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(160, 80);
            this.grpDateRange.TabIndex = 8;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Text = "Date Range";
            this.grpDateRange.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "To";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "From";
            // 
            // DateTo
            // 
            this.DateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateTo.Location = new System.Drawing.Point(62, 53);
            this.DateTo.Name = "DateTo";
            this.DateTo.Size = new System.Drawing.Size(88, 20);
            this.DateTo.TabIndex = 5;
            // 
            // DateFrom
            // 
            this.DateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateFrom.Location = new System.Drawing.Point(62, 20);
            this.DateFrom.Name = "DateFrom";
            this.DateFrom.Size = new System.Drawing.Size(88, 20);
            this.DateFrom.TabIndex = 4;
            // 
            // cboMembers
            // 
            this.cboMembers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMembers.Location = new System.Drawing.Point(64, 32);
            this.cboMembers.Name = "cboMembers";
            this.cboMembers.Size = new System.Drawing.Size(192, 21);
            this.cboMembers.TabIndex = 10;
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(92, 192);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(64, 32);
            this.cmdOK.TabIndex = 11;
            this.cmdOK.Text = "&OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(188, 192);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(64, 32);
            this.cmdCancel.TabIndex = 12;
            this.cmdCancel.Text = "C&ancel";
            // 
            // GetInvoiceInfo
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(344, 245);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cboMembers);
            this.Controls.Add(this.grpDateOptions);
            this.Controls.Add(this.grpDateRange);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetInvoiceInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose Member";
            this.Load += new System.EventHandler(this.GetMemberAndDate_Load);
            this.grpDateOptions.ResumeLayout(false);
            this.grpDateRange.ResumeLayout(false);
            this.grpDateRange.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

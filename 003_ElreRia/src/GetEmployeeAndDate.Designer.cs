namespace ElreRia
{
    public partial class GetEmployeeAndDate : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button cmdYesterday;
        private System.Windows.Forms.Button cmdToday;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.ComboBox cbxEmployees;
        private System.Windows.Forms.GroupBox grpDateOptions;
        private System.Windows.Forms.RadioButton optDateRange;
        private System.Windows.Forms.RadioButton optAllDates;
        private System.Windows.Forms.GroupBox grpDateRange;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.DateTimePicker DateTo;
        private System.Windows.Forms.DateTimePicker DateFrom;
        private System.Windows.Forms.Label label1;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetEmployeeAndDate));
            this.cmdYesterday = new System.Windows.Forms.Button();
            this.cmdToday = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cbxEmployees = new System.Windows.Forms.ComboBox();
            this.grpDateOptions = new System.Windows.Forms.GroupBox();
            this.optDateRange = new System.Windows.Forms.RadioButton();
            this.optAllDates = new System.Windows.Forms.RadioButton();
            this.grpDateRange = new System.Windows.Forms.GroupBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.DateTo = new System.Windows.Forms.DateTimePicker();
            this.DateFrom = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.grpDateOptions.SuspendLayout();
            this.grpDateRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdYesterday
            // 
            this.cmdYesterday.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdYesterday.Location = new System.Drawing.Point(67, 225);
            this.cmdYesterday.Name = "cmdYesterday";
            this.cmdYesterday.Size = new System.Drawing.Size(96, 40);
            this.cmdYesterday.TabIndex = 22;
            this.cmdYesterday.Text = "&Yesterday";
            this.cmdYesterday.Click += new System.EventHandler(this.cmdYesterday_Click);
            // 
            // cmdToday
            // 
            this.cmdToday.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdToday.Location = new System.Drawing.Point(69, 177);
            this.cmdToday.Name = "cmdToday";
            this.cmdToday.Size = new System.Drawing.Size(96, 40);
            this.cmdToday.TabIndex = 21;
            this.cmdToday.Text = "&Today";
            this.cmdToday.Click += new System.EventHandler(this.cmdToday_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(238, 225);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(96, 40);
            this.cmdCancel.TabIndex = 20;
            this.cmdCancel.Text = "C&ancel";
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(238, 177);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(96, 40);
            this.cmdOK.TabIndex = 19;
            this.cmdOK.Text = "&OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cbxEmployees
            // 
            this.cbxEmployees.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxEmployees.Location = new System.Drawing.Point(152, 39);
            this.cbxEmployees.Name = "cbxEmployees";
            this.cbxEmployees.Size = new System.Drawing.Size(224, 24);
            this.cbxEmployees.TabIndex = 18;
            // 
            // grpDateOptions
            // 
            this.grpDateOptions.Controls.Add(this.optDateRange);
            this.grpDateOptions.Controls.Add(this.optAllDates);
            this.grpDateOptions.Location = new System.Drawing.Point(43, 81);
            this.grpDateOptions.Name = "grpDateOptions";
            this.grpDateOptions.Size = new System.Drawing.Size(150, 88);
            this.grpDateOptions.TabIndex = 17;
            this.grpDateOptions.TabStop = false;
            this.grpDateOptions.Text = "Date Options";
            // 
            // optDateRange
            // 
            this.optDateRange.Location = new System.Drawing.Point(16, 56);
            this.optDateRange.Name = "optDateRange";
            this.optDateRange.Size = new System.Drawing.Size(118, 24);
            this.optDateRange.TabIndex = 1;
            this.optDateRange.Text = "Date Range";
            this.optDateRange.CheckedChanged += new System.EventHandler(this.optDateRange_CheckedChanged);
            // 
            // optAllDates
            // 
            this.optAllDates.Checked = true;
            this.optAllDates.Location = new System.Drawing.Point(16, 24);
            this.optAllDates.Name = "optAllDates";
            this.optAllDates.Size = new System.Drawing.Size(116, 21);
            this.optAllDates.TabIndex = 0;
            this.optAllDates.TabStop = true;
            this.optAllDates.Text = "All Dates";
            this.optAllDates.CheckedChanged += new System.EventHandler(this.optAllDates_CheckedChanged);
            // 
            // grpDateRange
            // 
            this.grpDateRange.Controls.Add(this.lblTo);
            this.grpDateRange.Controls.Add(this.lblFrom);
            this.grpDateRange.Controls.Add(this.DateTo);
            this.grpDateRange.Controls.Add(this.DateFrom);
            this.grpDateRange.Location = new System.Drawing.Point(201, 81);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(175, 88);
            this.grpDateRange.TabIndex = 16;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Text = "Date Range";
            this.grpDateRange.Visible = false;
            // 
            // lblTo
            // 
            this.lblTo.Location = new System.Drawing.Point(16, 56);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(46, 16);
            this.lblTo.TabIndex = 7;
            this.lblTo.Text = "To";
            this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new System.Drawing.Point(14, 24);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(47, 24);
            this.lblFrom.TabIndex = 6;
            this.lblFrom.Text = "From";
            this.lblFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DateTo
            // 
            this.DateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateTo.Location = new System.Drawing.Point(66, 56);
            this.DateTo.Name = "DateTo";
            this.DateTo.Size = new System.Drawing.Size(100, 22);
            this.DateTo.TabIndex = 5;
            // 
            // DateFrom
            // 
            this.DateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateFrom.Location = new System.Drawing.Point(66, 24);
            this.DateFrom.Name = "DateFrom";
            this.DateFrom.Size = new System.Drawing.Size(100, 22);
            this.DateFrom.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(73, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 16);
            this.label1.TabIndex = 15;
            this.label1.Text = "Employee";
            // 
            // GetEmployeeAndDate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(426, 325);
            this.Controls.Add(this.cmdYesterday);
            this.Controls.Add(this.cmdToday);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cbxEmployees);
            this.Controls.Add(this.grpDateOptions);
            this.Controls.Add(this.grpDateRange);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "GetEmployeeAndDate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choose Employee And Date";
            this.grpDateOptions.ResumeLayout(false);
            this.grpDateRange.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

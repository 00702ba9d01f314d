/*
 * Runs one parameterised query over a chosen date range and club and shows the rows in a sortable
 * list with a total. It can export those rows to a CSV file and open that file. The constructor
 * splits each column spec into a header and a field name; RunReport then builds the parameter
 * array, formats each field by its name and fills the list and the total. Export Data asks for a
 * file name and keeps it in _FileName, which View Report needs, so an export has to come before
 * viewing. Subclasses add their own buttons through AddButton.
 */
using frmSelectClub = ElreRia.ChooseClub;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ObdaVel
{
	/// <summary>
	/// The report forms that list one query over a date range and a club share this form: Run
	/// Report fills the list, Export Data writes it to a CSV file and View Report opens that file.
	/// A subclass gives the title, the query and its columns. The query takes its "?" values in
	/// this order: start date, end date, club ID twice (0 is every club, as in
	/// "(? = 0 OR ClubID = ?)"), then the subclass's own values. Columns are "Header=Field": a
	/// field ending in "Amount" is money and is summed into the total, one starting with "Date" is
	/// a date, with "Time" a time; SalesTypeID shows the sales type and TransactionID the
	/// transaction's description. With no money column the total is the number of rows.
	/// </summary>
	public class frmDateRangeReport : System.Windows.Forms.Form
	{
		/// <summary>Ledger rows of one sales type (the subclass's value); LEDGER_COLUMNS lists them.</summary>
		protected const string LEDGER_QUERY = "SELECT Members.LastName, Members.FirstName, GeneralLedger.DateSold, GeneralLedger.TransactionID, GeneralLedger.Quantity, GeneralLedger.TotalAmount FROM GeneralLedger LEFT JOIN Members ON GeneralLedger.MemberID = Members.MemberID WHERE GeneralLedger.DateSold >= ? AND GeneralLedger.DateSold <= ? AND (? = 0 OR GeneralLedger.ClubID = ?) AND GeneralLedger.SalesTypeID = ? ORDER BY GeneralLedger.DateSold, GeneralLedger.TransactionID";
		/// <summary>
		/// Header=Field pairs for LEDGER_QUERY's columns. DateSold starts with "Date", so it is
		/// formatted as a date. TransactionID is shown as its description, and TotalAmount ends in
		/// "Amount", so it is summed into the total.
		/// </summary>
		protected static readonly string[] LEDGER_COLUMNS = { "Last Name=LastName", "First Name=FirstName", "Date=DateSold", "Description=TransactionID", "Qty=Quantity", "Amount=TotalAmount" };

		protected System.Windows.Forms.ListView lstReport;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblStartDate;
		private System.Windows.Forms.Label lblToDate;
		private System.Windows.Forms.Label lblTotal;
		private System.Windows.Forms.DateTimePicker dtpStartDate;
		private System.Windows.Forms.DateTimePicker dtpEndDate;
		private System.Windows.Forms.TextBox txtTotal;
		private System.Windows.Forms.Button btnRunReport;
		private System.Windows.Forms.Button btnExportData;
		private System.Windows.Forms.Button btnViewReport;
		private System.Windows.Forms.Button btnDone;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private ListViewColumnSorter lvwColumnSorter;
		private string _Query;
		/// <summary>
		/// The subclass's own parameter values, appended after the four standard ones. It is never
		/// null after construction, because a null argument becomes an empty array.
		/// </summary>
		private object[] _Values;
		/// <summary>
		/// Field names in column order, matching lstReport's columns and each row's cells one for
		/// one.
		/// </summary>
		private string[] _Fields;
		/// <summary>
		/// Path of the last file chosen for export. It stays null until a file is chosen, and View
		/// Report refuses to open anything before then.
		/// </summary>
		private string _FileName;

		public frmDateRangeReport(string title, string query, object[] values, params string[] columns)
		{
			InitializeComponent();
			Text = title;
			lblTitle.Text = title.ToUpper();
			_Query = query;
			_Values = values ?? new object[0];
			_Fields = new string[columns.Length];
			for (int i = 0; i < columns.Length; i++)
			{
				// Splits the spec on '=': "Date=DateLogged" gives the header "Date" and the field
				// "DateLogged". A spec with no '=' has no parts[1], so it throws here.
				string[] parts = columns[i].Split('=');
				lstReport.Columns.Add(parts[0], 150, HorizontalAlignment.Left);
				_Fields[i] = parts[1];
			}
			lvwColumnSorter = new ListViewColumnSorter();
			lstReport.ListViewItemSorter = lvwColumnSorter;
			dtpStartDate.Value = DateTime.Now;
			dtpEndDate.Value = DateTime.Now;
		}

		/// <summary>Fills the list from the query for the dates and club given; returns the rows listed.</summary>
		public int RunReport(DateTime startDate, DateTime endDate, int clubID)
		{
			lstReport.Items.Clear();
			// The array holds 4 values plus the subclass's count. For example, the ledger reports
			// pass one value, so the array has 5 entries and the fifth is the sales type.
			object[] values = new object[4 + _Values.Length];
			values[0] = CSUtilities.GetDate(startDate);
			values[1] = CSUtilities.GetDate(endDate);
			values[2] = values[3] = clubID;
			_Values.CopyTo(values, 4);

			int total = 0;
			bool hasMoney = false;
			// The form's title goes to GetDataSet along with the query. A null result leaves the
			// list empty, so the total box shows "0".
			DataSet ds = ElreRia.CSUtilities.GetDataSet(Text, _Query, values);
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					string[] items = new string[_Fields.Length];
					bool summed = false;
					for (int i = 0; i < _Fields.Length; i++)
					{
						string field = _Fields[i];
						string text = row[field].ToString();
						// Worked example: two rows with TotalAmount 1250 and 300 give a total of
						// 1550. Each amount is converted to an integer before it is added and
						// formatted as money.
						if (field.EndsWith("Amount"))
						{
							int amount = Convert.ToInt32(row[field]);
							// Only the first money column counts toward the total.
							if (!summed) total += amount;
							summed = hasMoney = true;
							text = CSUtilities.FormatNumberToMoney(amount, true, true);
						}
						else if (field.StartsWith("Date")) text = CSUtilities.FormatDate(text);
						else if (field.StartsWith("Time")) text = CSUtilities.FormatTime(text);
						else if (field == "SalesTypeID") text = CSUtilities.GetSalesType(text);
						else if (field == "TransactionID") text = CSUtilities.GetDescriptionOfTransaction(text);
						items[i] = text;
					}
					lstReport.Items.Add(new ListViewItem(items));
				}
			}
			// The row count is shown when no field ends in "Amount" or when no rows came back,
			// because hasMoney is set only while reading rows. For example, an empty ledger result
			// shows "0".
			txtTotal.Text = hasMoney ? CSUtilities.FormatNumberToMoney(total, true, true) : lstReport.Items.Count.ToString();
			return lstReport.Items.Count;
		}

		/// <summary>Writes the column headers and then every listed row, in the order shown, to a CSV file.</summary>
		public void ExportData(string fileName)
		{
			// The writer replaces any existing file. A failure while writing propagates to
			// btnExportData_Click, which shows the exception's message.
			using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName))
			{
				StringBuilder line = new StringBuilder();
				foreach (ColumnHeader column in lstReport.Columns)
					line.Append(line.Length > 0 ? "," : "").Append(column.Text);
				sw.WriteLine(line.ToString());
				foreach (ListViewItem item in lstReport.Items)
				{
					// Empties the builder so it can be reused for each row.
					line.Remove(0, line.Length);
					// Commas would split a cell into extra CSV columns, so they become spaces.
					for (int i = 0; i < item.SubItems.Count; i++)
						line.Append(i > 0 ? "," : "").Append(item.SubItems[i].Text.Replace(",", " "));
					sw.WriteLine(line.ToString());
				}
			}
		}

		private bool GetFileName()
		{
			saveFileDialog.DefaultExt = ".csv";
			saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv";
			saveFileDialog.InitialDirectory = @"C:\ElreRia\reports";
			// On cancel, false is returned and _FileName keeps its earlier value.
			if (saveFileDialog.ShowDialog() != DialogResult.OK)
				return false;
			_FileName = saveFileDialog.FileName;
			// The chosen path is stored even when it is three characters or shorter, but only a
			// longer path counts as success.
			return _FileName.Length > 3;
		}

		private void btnRunReport_Click(object sender, System.EventArgs e)
		{
			// Equal dates pass this check, so a single-day report uses the same date for both
			// ends.
			if (dtpEndDate.Value < dtpStartDate.Value)
			{
				MessageBox.Show("The end date must be larger than the start date");
				return;
			}
			int clubID = 0;
			// Only multi-club setups ask for a club; otherwise clubID stays 0 and every club
			// matches. The dialog's ClubID is read however the dialog was closed.
			if (CSGlobals.IsMultiClub)
			{
				frmSelectClub selectClubForm = new frmSelectClub();
				selectClubForm.ShowDialog();
				clubID = selectClubForm.ClubID;
			}
			this.Cursor = Cursors.WaitCursor;
			RunReport(dtpStartDate.Value, dtpEndDate.Value, clubID);
			this.Cursor = Cursors.Default;
		}

		private void btnExportData_Click(object sender, System.EventArgs e)
		{
			if (GetFileName())
			{
				try
				{
					ExportData(_FileName);
				}
				catch (Exception exception)
				{
					MessageBox.Show(exception.Message);
					return;
				}
				// Reached only when ExportData did not throw.
				CSUtilities.ExportComplete(_FileName);
			}
		}

		private void btnViewReport_Click(object sender, System.EventArgs e)
		{
			if (_FileName == null || _FileName.Length < 3)
			{
				MessageBox.Show("You must export the data prior to viewing");
				return;
			}
			// Opens the last exported file as it was written. Rows run after that export are not
			// in it until Export Data is used again.
			CSUtilities.OpenWithDesktop(_FileName);
		}

		private void btnDone_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void lstReport_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Clicking the sorted column flips its direction; another column starts ascending.
			if (e.Column == lvwColumnSorter.SortColumn)
				lvwColumnSorter.Order = (lvwColumnSorter.Order == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
			else
			{
				lvwColumnSorter.SortColumn = e.Column;
				lvwColumnSorter.Order = SortOrder.Ascending;
			}
			lstReport.Sort();
		}

		/// <summary>Adds a button to the bottom row, right of Done (a subclass's own action).</summary>
		protected Button AddButton(string text, EventHandler click)
		{
			// The button copies Done's font and size and sits 16 pixels to its right. Every call
			// uses that same location.
			Button button = new Button();
			button.Font = btnDone.Font;
			button.Location = new Point(btnDone.Right + 16, btnDone.Top);
			button.Size = btnDone.Size;
			button.Text = text;
			button.Click += click;
			Controls.Add(button);
			return button;
		}

		private void InitializeComponent()
		{
			Font bold = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lstReport = new System.Windows.Forms.ListView();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblStartDate = new System.Windows.Forms.Label();
			this.lblToDate = new System.Windows.Forms.Label();
			this.lblTotal = new System.Windows.Forms.Label();
			this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
			this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
			this.txtTotal = new System.Windows.Forms.TextBox();
			this.btnRunReport = new System.Windows.Forms.Button();
			this.btnExportData = new System.Windows.Forms.Button();
			this.btnViewReport = new System.Windows.Forms.Button();
			this.btnDone = new System.Windows.Forms.Button();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			//
			// lstReport
			//
			this.lstReport.BackColor = System.Drawing.Color.White;
			this.lstReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lstReport.FullRowSelect = true;
			this.lstReport.GridLines = true;
			this.lstReport.Location = new System.Drawing.Point(12, 53);
			this.lstReport.Name = "lstReport";
			this.lstReport.Size = new System.Drawing.Size(1076, 382);
			this.lstReport.TabIndex = 0;
			this.lstReport.View = System.Windows.Forms.View.Details;
			this.lstReport.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstReport_ColumnClick);
			//
			// lblTitle
			//
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(12, 10);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(1076, 34);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// lblStartDate, dtpStartDate, lblToDate, dtpEndDate
			//
			this.lblStartDate.Font = bold;
			this.lblStartDate.Location = new System.Drawing.Point(12, 450);
			this.lblStartDate.Name = "lblStartDate";
			this.lblStartDate.Size = new System.Drawing.Size(250, 22);
			this.lblStartDate.Text = "FROM DATE";
			this.lblStartDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.dtpStartDate.Font = bold;
			this.dtpStartDate.Location = new System.Drawing.Point(12, 475);
			this.dtpStartDate.Name = "dtpStartDate";
			this.dtpStartDate.Size = new System.Drawing.Size(250, 22);
			this.dtpStartDate.TabIndex = 2;
			this.lblToDate.Font = bold;
			this.lblToDate.Location = new System.Drawing.Point(272, 450);
			this.lblToDate.Name = "lblToDate";
			this.lblToDate.Size = new System.Drawing.Size(250, 22);
			this.lblToDate.Text = "TO DATE";
			this.lblToDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.dtpEndDate.Font = bold;
			this.dtpEndDate.Location = new System.Drawing.Point(272, 475);
			this.dtpEndDate.Name = "dtpEndDate";
			this.dtpEndDate.Size = new System.Drawing.Size(250, 22);
			this.dtpEndDate.TabIndex = 3;
			//
			// lblTotal, txtTotal
			//
			this.lblTotal.Font = bold;
			this.lblTotal.Location = new System.Drawing.Point(12, 515);
			this.lblTotal.Name = "lblTotal";
			this.lblTotal.Size = new System.Drawing.Size(80, 27);
			this.lblTotal.Text = "TOTAL";
			this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtTotal.BackColor = System.Drawing.Color.White;
			this.txtTotal.Font = bold;
			this.txtTotal.Location = new System.Drawing.Point(92, 515);
			this.txtTotal.Name = "txtTotal";
			this.txtTotal.ReadOnly = true;
			this.txtTotal.Size = new System.Drawing.Size(170, 27);
			//
			// btnRunReport, btnExportData, btnViewReport, btnDone
			//
			this.btnRunReport.Font = bold;
			this.btnRunReport.Location = new System.Drawing.Point(545, 450);
			this.btnRunReport.Name = "btnRunReport";
			this.btnRunReport.Size = new System.Drawing.Size(96, 64);
			this.btnRunReport.TabIndex = 4;
			this.btnRunReport.Text = "RUN REPORT";
			this.btnRunReport.Click += new System.EventHandler(this.btnRunReport_Click);
			this.btnExportData.Font = bold;
			this.btnExportData.Location = new System.Drawing.Point(657, 450);
			this.btnExportData.Name = "btnExportData";
			this.btnExportData.Size = new System.Drawing.Size(96, 64);
			this.btnExportData.TabIndex = 5;
			this.btnExportData.Text = "EXPORT DATA";
			this.btnExportData.Click += new System.EventHandler(this.btnExportData_Click);
			this.btnViewReport.Font = bold;
			this.btnViewReport.Location = new System.Drawing.Point(769, 450);
			this.btnViewReport.Name = "btnViewReport";
			this.btnViewReport.Size = new System.Drawing.Size(96, 64);
			this.btnViewReport.TabIndex = 6;
			this.btnViewReport.Text = "VIEW REPORT";
			this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
			this.btnDone.Font = bold;
			this.btnDone.Location = new System.Drawing.Point(881, 450);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(96, 64);
			this.btnDone.TabIndex = 7;
			this.btnDone.Text = "DONE";
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			//
			// frmDateRangeReport
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1100, 560);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.btnViewReport);
			this.Controls.Add(this.btnExportData);
			this.Controls.Add(this.btnRunReport);
			this.Controls.Add(this.txtTotal);
			this.Controls.Add(this.lblTotal);
			this.Controls.Add(this.dtpEndDate);
			this.Controls.Add(this.lblToDate);
			this.Controls.Add(this.dtpStartDate);
			this.Controls.Add(this.lblStartDate);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lstReport);
			this.Name = "frmDateRangeReport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

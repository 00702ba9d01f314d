/*
 * Lists credit entries from the general ledger within a chosen date range, for one chosen member
 * or, for all members, an optional club, and shows their total. It can also export the list to a
 * CSV file and open that file. The constructor attaches the column sorter and then runs
 * PopulateControls, which shows frmChooseMemberAndDate, and the club chooser when needed, modally
 * before building the query. Export writes the rows in the list's current order to the file name
 * picked in the save dialog. View Report opens the last exported file, so an export has to succeed
 * first.
 */
using frmSelectClub = ElreRia.ChooseClub;
namespace ObdaVel
{
	using System;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using System.Data;

	public class frmCredits : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView lstCredits;
		private System.Windows.Forms.ColumnHeader colMembersName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtCreditsToday;
		private System.Windows.Forms.Button btnExportData;
		private System.Windows.Forms.Button btnViewReport;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.ColumnHeader colcredit;
		private System.Windows.Forms.ColumnHeader colDescription;
		private string _FileName;
		private System.Windows.Forms.ColumnHeader colDate;
		/// <summary>
		/// Holds the current sort column and direction; each column click changes it and re-sorts
		/// the list.
		/// </summary>
		private ListViewColumnSorter lvwColumnSorter;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmCredits()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			lvwColumnSorter = new ListViewColumnSorter();

			lstCredits.ListViewItemSorter = lvwColumnSorter;

			// PopulateControls runs inside the constructor, so both choosers appear before this
			// form is shown.
			PopulateControls();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCredits));
			this.txtCreditsToday = new System.Windows.Forms.TextBox();
			this.lstCredits = new System.Windows.Forms.ListView();
			this.colMembersName = new System.Windows.Forms.ColumnHeader();
			this.colcredit = new System.Windows.Forms.ColumnHeader();
			this.colDate = new System.Windows.Forms.ColumnHeader();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.btnExportData = new System.Windows.Forms.Button();
			this.btnViewReport = new System.Windows.Forms.Button();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// txtCreditsToday
			// 
			this.txtCreditsToday.BackColor = System.Drawing.Color.White;
			this.txtCreditsToday.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtCreditsToday.Location = new System.Drawing.Point(476, 63);
			this.txtCreditsToday.Name = "txtCreditsToday";
			this.txtCreditsToday.ReadOnly = true;
			this.txtCreditsToday.Size = new System.Drawing.Size(120, 27);
			this.txtCreditsToday.TabIndex = 25;
			// 
			// lstCredits
			// 
			this.lstCredits.BackColor = System.Drawing.Color.White;
			this.lstCredits.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colMembersName,
																						 this.colcredit,
																						 this.colDate,
																						 this.colDescription});
			this.lstCredits.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstCredits.FullRowSelect = true;
			this.lstCredits.GridLines = true;
			this.lstCredits.Location = new System.Drawing.Point(73, 113);
			this.lstCredits.Name = "lstCredits";
			this.lstCredits.Size = new System.Drawing.Size(926, 464);
			this.lstCredits.TabIndex = 24;
			this.lstCredits.UseCompatibleStateImageBehavior = false;
			this.lstCredits.View = System.Windows.Forms.View.Details;
			this.lstCredits.SelectedIndexChanged += new System.EventHandler(this.lstCredits_SelectedIndexChanged);
			this.lstCredits.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstCredits_ColumnClick);
			// 
			// colMembersName
			// 
			this.colMembersName.Text = "Members Name";
			this.colMembersName.Width = 320;
			// 
			// colcredit
			// 
			this.colcredit.Text = "Credit";
			this.colcredit.Width = 125;
			// 
			// colDate
			// 
			this.colDate.Text = "Date";
			this.colDate.Width = 125;
			// 
			// colDescription
			// 
			this.colDescription.Text = "Description";
			this.colDescription.Width = 340;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(461, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(151, 32);
			this.label1.TabIndex = 23;
			this.label1.Text = "CREDITS";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnExportData
			// 
			this.btnExportData.Location = new System.Drawing.Point(696, 615);
			this.btnExportData.Name = "btnExportData";
			this.btnExportData.Size = new System.Drawing.Size(111, 69);
			this.btnExportData.TabIndex = 32;
			this.btnExportData.Text = "Export Data";
			this.btnExportData.Click += new System.EventHandler(this.btnExportData_Click);
			// 
			// btnViewReport
			// 
			this.btnViewReport.Location = new System.Drawing.Point(858, 615);
			this.btnViewReport.Name = "btnViewReport";
			this.btnViewReport.Size = new System.Drawing.Size(111, 69);
			this.btnViewReport.TabIndex = 33;
			this.btnViewReport.Text = "ViewReport";
			this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
			// 
			// frmCredits
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(1073, 712);
			this.Controls.Add(this.btnViewReport);
			this.Controls.Add(this.btnExportData);
			this.Controls.Add(this.txtCreditsToday);
			this.Controls.Add(this.lstCredits);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmCredits";
			this.Text = "Credits";
			this.Load += new System.EventHandler(this.frmCredits_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Control Event Handlers

		private void frmCredits_Load(object sender, System.EventArgs e)
		{
			
		}

		#endregion


		/// <summary>
		/// The chooser's result is read through its properties once ShowDialog returns. The query
		/// always filters on the credit sales type and the DateSold range. It then adds a MemberID
		/// filter for a single member, or else a ClubID filter when a club other than 0 is chosen.
		/// </summary>
		private void PopulateControls()
		{
			frmChooseMemberAndDate chooseMemberAndDateForm = new frmChooseMemberAndDate();
			chooseMemberAndDateForm.ShowDialog();

			int amount = 0;
			string salesType = "0";
            string[] items = new String[4];
            int totalAmount = 0;
            StringBuilder sqlString = new StringBuilder();
            sqlString.Append("Select * from GeneralLedger WHERE SalesTypeID = ");
            sqlString.Append(CSUtilities.CREDIT);
            sqlString.Append(" AND DateSold >= ");
            sqlString.Append(CSUtilities.GetDate(chooseMemberAndDateForm.SelectedStartDate));
            sqlString.Append(" AND DateSold <= ");
            sqlString.Append(CSUtilities.GetDate(chooseMemberAndDateForm.SelectedEndDate));			
			
			if (chooseMemberAndDateForm.SelectedMemberID != "0")
            {
                int selectedMemberID;
                // Only the parsed integer is appended to the SQL text; an ID that fails to parse
                // becomes 0.
                int.TryParse(chooseMemberAndDateForm.SelectedMemberID, out selectedMemberID);
                sqlString.Append(" AND MemberID = ");
                sqlString.Append(selectedMemberID);
            }
            else
            {
                int chosenClubID=0;
                // With a single club the club ID stays 0 and no club filter is added, so every
                // club's rows are included.
                if (CSGlobals.IsMultiClub)
                {
                    frmSelectClub selectClubForm = new frmSelectClub();
                    selectClubForm.ShowDialog();
                    chosenClubID = selectClubForm.ClubID;
                }

                if (chosenClubID != 0)
                {
                    sqlString.Append(" AND GeneralLedger.ClubID = ");
                    sqlString.Append(chosenClubID);
                }
            }

			string transaction = "0";
			string description="";
            DataSet GLDataSet = CSDatabase.GetDataSet("credits", sqlString.ToString());
            if (GLDataSet != null && GLDataSet.Tables[0].Rows.Count > 0)
			{
                for (int i = 0; i < GLDataSet.Tables[0].Rows.Count; i++)
				{
                    // MemberID and TotalAmount are unboxed straight to int, so those columns must
                    // hold int values.
                    int memberID = (int)GLDataSet.Tables[0].Rows[i]["MemberID"];
                    transaction = GLDataSet.Tables[0].Rows[i]["TransactionID"].ToString();
                    amount = (Int32)GLDataSet.Tables[0].Rows[i]["TotalAmount"];
                    salesType = GLDataSet.Tables[0].Rows[i]["SalesTypeID"].ToString();

					description = CSUtilities.GetDescriptionOfTransaction(transaction);
					// Rows whose transaction description is exactly "Payment posted" are skipped,
					// so they appear neither in the list nor in the total.
					if (description.CompareTo("Payment posted") == 0)
					{
						continue;
					}

                    items[0] = CSUtilities.GetMembersName(memberID);
					items[1] = CSUtilities.FormatNumberToMoney(amount, true, true);
                    items[2] = CSUtilities.FormatDate(GLDataSet.Tables[0].Rows[i]["DateSold"].ToString());
					items[3] = description;

					totalAmount += amount;

					ListViewItem item = new ListViewItem(items);
					lstCredits.Items.Add(item);
				}
				// The total is written only when the query returns rows; with none, both the list
				// and the box stay empty.
				txtCreditsToday.Text = CSUtilities.FormatNumberToMoney(totalAmount, true, true);
			}
		}

	
		/// <summary>
		/// Returns false when the dialog is cancelled or the chosen name has three characters or
		/// fewer. _FileName is set whenever the dialog returns OK, even when a short name makes
		/// this return false.
		/// </summary>
		private bool GetFileName()
		{
			saveFileDialog.DefaultExt = ".csv";
			saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv";
			saveFileDialog.InitialDirectory = @"C:\elreria\reports";
			if (saveFileDialog.ShowDialog() != DialogResult.OK)
				return false;
			_FileName = saveFileDialog.FileName;

			if (_FileName.Length > 3)
			{
				return true;
			}
			else
				return false;
		}
		
		#region Button Event Handlers
		
		private void btnExportData_Click(object sender, System.EventArgs e)
		{
			//Open the save file dialog
			if (GetFileName() == true)
			{
				this.Cursor = Cursors.WaitCursor;

				//This will create a string of the entire contents of the dataset
				int rows = 0;
				StringBuilder rowData = new StringBuilder();
				rowData.Append("MembersName,Credit Amount,Date Credited,Description");
				try
				{
                    // Create an instance of StreamWriter to write text to a file using the 
                    // StreamWriter constructor.
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_FileName))
					{
						//Write titles
						string memberName = "";
                        string description = "";

						sw.WriteLine(rowData.ToString());
						// Rows are read back from the ListView, so the file follows its current
						// sort order and holds only what PopulateControls listed.
						for (rows=0; rows<lstCredits.Items.Count; rows++)
						{
							memberName = lstCredits.Items[rows].Text;
							// Commas would split the name into extra CSV columns, so they are
							// replaced with spaces.
							memberName = memberName.Replace(",", " ");

                            description = lstCredits.Items[rows].SubItems[3].Text;
                            description = description.Replace(",", " ");

							// The builder is emptied before each row so that it holds one line at
							// a time, after the header line written above.
							rowData.Remove(0,rowData.Length);
							rowData.Append(memberName);
							rowData.Append(",");
							// The Credit and Date columns are written as they appear on screen,
							// less the commas of the thousands.
							rowData.Append(lstCredits.Items[rows].SubItems[1].Text.Replace(",", ""));
							rowData.Append(",");
							rowData.Append(lstCredits.Items[rows].SubItems[2].Text);
							rowData.Append(",");
                            rowData.Append(description);

							sw.WriteLine(rowData.ToString()); 
						}
						sw.Flush();
						sw.Close();
					}
				}
				catch (Exception exception)
				{
                    // Any failure while opening or writing the file resets the cursor, shows its
                    // message and returns before ExportComplete is called.
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(exception.Message);
					return;
				}
				this.Cursor = Cursors.Default;
				CSUtilities.ExportComplete(_FileName);
			}
		}
		
		private void btnViewReport_Click(object sender, System.EventArgs e)
		{
			// Only checks that a file name of at least three characters has been recorded.
			if (_FileName == null || _FileName.Length < 3)
			{
				MessageBox.Show("You must export the data prior to viewing");
				return;
			}
            // This opens the file with whatever program the desktop has associated with its extension.
            CSUtilities.OpenWithDesktop(_FileName);
		}
		
		#endregion


		private void lstCredits_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if ( e.Column == lvwColumnSorter.SortColumn )
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorter.Order == SortOrder.Ascending)
				{
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn = e.Column;
				lvwColumnSorter.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			lstCredits.Sort();
		}

		private void lstCredits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}

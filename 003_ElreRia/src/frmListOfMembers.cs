/*
 * Shows a sorted list of member names supplied by the caller, and lets the user print that list or
 * export member details to a CSV file. The caller adds each name through AddToList, which also
 * raises a running count, and the Load handler copies that count into the total box, so names
 * added after the form loads are not counted on screen. Printing turns each list entry into one
 * report object for a print engine. Exporting does not use the list; it reads distinct member IDs
 * from a temporary table, queries each member's name, email and home phone, and writes one CSV row
 * per member to a file picked in the save dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;

namespace ElreRia
{
	public class frmListOfMembers : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listViewMembers;
		private System.Windows.Forms.ColumnHeader Member;
		private System.Windows.Forms.Label lblTotalNumberOfMembers;
		private System.Windows.Forms.TextBox txtTotalNumberOfMembers;
		/// <summary>
		/// Counts AddToList calls, so a repeated name is counted once per call.
		/// </summary>
		private int _TotalCount;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		/// <summary>
		/// Set by GetFileName after the user confirms the dialog, then used by the export as the
		/// output path.
		/// </summary>
		private string _FileName;
		private CSButton buttonDone;
		private CSButton btnCancel;
		private CSButton btnPrint;
		private CSButton btnExport;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmListOfMembers()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_TotalCount = 0;
			// Widens the single column to fill the list, 5 pixels short of its width, replacing
			// the 180 set in the designer.
			Member.Width = listViewMembers.Width - 5;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.listViewMembers = new System.Windows.Forms.ListView();
			this.Member = new System.Windows.Forms.ColumnHeader();
			this.buttonDone = new CSButton();
			this.btnCancel = new CSButton();
			this.btnPrint = new CSButton();
			this.lblTotalNumberOfMembers = new System.Windows.Forms.Label();
			this.txtTotalNumberOfMembers = new System.Windows.Forms.TextBox();
			this.btnExport = new CSButton();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// listViewMembers
			// 
			this.listViewMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.Member});
			this.listViewMembers.Location = new System.Drawing.Point(42, 37);
			this.listViewMembers.Name = "listViewMembers";
			this.listViewMembers.Size = new System.Drawing.Size(409, 508);
			this.listViewMembers.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listViewMembers.TabIndex = 0;
			this.listViewMembers.UseCompatibleStateImageBehavior = false;
			this.listViewMembers.View = System.Windows.Forms.View.Details;
			// 
			// Member
			// 
			this.Member.Text = "MEMBER";
			this.Member.Width = 180;
			// 
			// buttonDone
			// 
			this.buttonDone.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonDone.Location = new System.Drawing.Point(276, 551);
			this.buttonDone.Name = "buttonDone";
			this.buttonDone.Size = new System.Drawing.Size(128, 37);
			this.buttonDone.TabIndex = 3;
			this.buttonDone.Text = "OK";
			this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(68, 551);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(128, 37);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnPrint.Location = new System.Drawing.Point(68, 603);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(128, 37);
			this.btnPrint.TabIndex = 2;
			this.btnPrint.Text = "Print This List";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// lblTotalNumberOfMembers
			// 
			this.lblTotalNumberOfMembers.AutoSize = true;
			this.lblTotalNumberOfMembers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTotalNumberOfMembers.Location = new System.Drawing.Point(65, 648);
			this.lblTotalNumberOfMembers.Name = "lblTotalNumberOfMembers";
			this.lblTotalNumberOfMembers.Size = new System.Drawing.Size(224, 16);
			this.lblTotalNumberOfMembers.TabIndex = 4;
			this.lblTotalNumberOfMembers.Text = "Total number of members in list";
			// 
			// txtTotalNumberOfMembers
			// 
			this.txtTotalNumberOfMembers.Location = new System.Drawing.Point(307, 646);
			this.txtTotalNumberOfMembers.Name = "txtTotalNumberOfMembers";
			this.txtTotalNumberOfMembers.Size = new System.Drawing.Size(63, 20);
			this.txtTotalNumberOfMembers.TabIndex = 5;
			// 
			// btnExport
			// 
			this.btnExport.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnExport.Location = new System.Drawing.Point(276, 603);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(128, 37);
			this.btnExport.TabIndex = 6;
			this.btnExport.Text = "Export Members";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// frmListOfMembers
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(499, 676);
			this.ControlBox = false;
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.txtTotalNumberOfMembers);
			this.Controls.Add(this.lblTotalNumberOfMembers);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.buttonDone);
			this.Controls.Add(this.listViewMembers);
			this.Name = "frmListOfMembers";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "List Of Members";
			this.Load += new System.EventHandler(this.frmListOfMembers_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Called by parent form to add a member to the list
		/// </summary>
		/// <param name="membersName">Member's name</param>
		public void AddToList(string membersName)
		{
			listViewMembers.Items.Add(membersName);
			// The ListView sorts ascending, so a new name is placed by sort order, not at the end.
			_TotalCount++;
		}
		#endregion
		#region Controls Events
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			try
			{
				PrintEngine engine = new PrintEngine(null,null);

				ListView.ListViewItemCollection theItems = this.listViewMembers.Items;

				// Each entry becomes one MemberReport holding only the entry's text, queued in the
				// list's sorted order.
				foreach(ListViewItem item in theItems)
				{
					MemberReport printObject = new MemberReport();
					printObject._MembersName = item.Text;

					engine.AddPrintObject(printObject);
				}

				engine.Print();
			}
			catch(Exception)
			{
				MessageBox.Show("There was an error attempting to print these records");
			}
				
			// Sits after the catch, so the wait cursor is cleared on failure as well as success.
			this.Cursor = Cursors.Default;
		}

		private void frmListOfMembers_Load(object sender, System.EventArgs e)
		{
			// Runs once at load, so the box shows only names added before the form was shown.
			txtTotalNumberOfMembers.Text = _TotalCount.ToString();
		}


		private void buttonDone_Click(object sender, System.EventArgs e)
		{
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			if (GetFileName())
			{
				// Written first as the header; the variable is then reused to build each member's
				// row.
				string exportedLine = "Last Name,First Name,Email Address,Home Phone";
				string memberID;
				string lastName;
				StringBuilder sql = new StringBuilder();
				DataSet memberSet = CSUtilities.GetDataSet("temp members",
					"Select DISTINCT(MemberID) from tempMemberIDs");
				DataSet infoSet = null;

				try
				{
					using (StreamWriter stream = new StreamWriter(_FileName))
					{
						stream.WriteLine(exportedLine);

						// iterate through each member id and get its info
						for(int i=0; i < memberSet.Tables[0].Rows.Count; i++)
						{
							memberID = memberSet.Tables[0].Rows[i]["MemberID"].ToString();

							long memberNumber;
							// A non-numeric ID skips the member, and only the parsed number goes
							// into the query text.
							if (!long.TryParse(memberID, out memberNumber))
								continue;

							// get the member info
							sql.Remove(0,sql.Length);
							// The builder is reused across members and was emptied just before, so
							// each query holds one ID.
							sql.Append("Select Members.*,MemberDetails.Email,MemberDetails.HomePhone From Members INNER JOIN MemberDetails on Members.MemberID = MemberDetails.MemberID Where Members.MemberID = ");
							sql.Append(memberNumber);
							sql.Append(" ORDER BY LastName,FirstName");

							infoSet = CSUtilities.GetDataSet("members info",sql.ToString());

							// Members with no matching details row are left out, and only the
							// first returned row is used.
							if(infoSet != null && infoSet.Tables[0].Rows.Count > 0)
							{
								lastName = infoSet.Tables[0].Rows[0]["LastName"].ToString();
								// Commas become spaces so a name cannot split a field, e.g.
								// "Smith, Jr" becomes "Smith  Jr".
								lastName = lastName.Replace(',',' ');
								exportedLine = lastName ;
								exportedLine += ",";
								lastName = infoSet.Tables[0].Rows[0]["FirstName"].ToString();
								lastName = lastName.Replace(',',' ');
								exportedLine += lastName;
								exportedLine += ",";
								exportedLine += infoSet.Tables[0].Rows[0]["Email"].ToString().Replace(',',' ');
								exportedLine += ",";
								exportedLine += infoSet.Tables[0].Rows[0]["HomePhone"].ToString();

								stream.WriteLine(exportedLine);
							}
						}
					}
				}
				catch(Exception exception)
				{
					// Returning here skips the prompt to open the file.
					MessageBox.Show(exception.Message);
					return;
				}

				if (MessageBox.Show("Report has been Exported, would you like to open it now?","Open Excel File?", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					try
					{
						// The file opens in whatever program the desktop associates with its
						// extension.
						CSUtilities.OpenWithDesktop(_FileName);
					}
					catch(Exception)
					{
						MessageBox.Show("There was an error attemption to open the file");
					}

				}

			}
		}
		#endregion
		#region Private Methods
		private bool GetFileName()
		{
			saveFileDialog.DefaultExt = ".csv";
			saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv";

			string directory = CSGlobals.InstallDir;

			// Builds the start folder, e.g. an install dir of "C:/App" gives "C:/App/Reports".
			if(!directory.EndsWith("/"))
				directory += "/";
			directory += "Reports";

			saveFileDialog.InitialDirectory = directory;
			if (saveFileDialog.ShowDialog() != DialogResult.OK)
				return false;

			// Reached only after OK, so a cancelled dialog leaves the previous name in place.
			_FileName = saveFileDialog.FileName;

			// A cancelled dialog returns false above, and so does a name this short, so
			// nothing is exported.
			if (_FileName.Length > 3)
				return true;
			else
				return false;
		}
		#endregion

	}
}

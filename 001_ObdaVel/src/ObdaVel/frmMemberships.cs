/*
 * Shows a report of memberships whose expiration date falls in a chosen range and lets the user
 * export it to a CSV file and then open that file. The constructor fills the plan combo box and
 * sets default dates, and changing the combo selection stores the chosen plan ID. Run Report
 * builds one SQL query from the filters and fills the list view, adding sponsored members under
 * each membership and subtotal rows between plans. Export writes whatever rows the list view
 * currently holds, in their current order, to a file chosen in a dialog and remembers that path.
 * View Report works only after an export has stored a path.
 */
using frmSelectClub = ElreRia.ChooseClub;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;
using System.IO;

namespace ObdaVel
{
	public class frmMemberships : System.Windows.Forms.Form
	{
		/// <summary>
		/// Path chosen in the last export dialog; it stays null until the first export, and View
		/// Report refuses to open anything while it is null or shorter than 3 characters.
		/// </summary>
		private string _FileName;
		private ListViewColumnSorter lvwColumnSorter;
		private System.Windows.Forms.ListView lstMemberships;
		private System.Windows.Forms.ColumnHeader colLastName;
		private System.Windows.Forms.ColumnHeader colCardNumber;
		private System.Windows.Forms.ColumnHeader colMembership;
		private System.Windows.Forms.ColumnHeader colStartDate;
		private System.Windows.Forms.ColumnHeader colEndDate;
		private System.Windows.Forms.ColumnHeader colMemberSince;
		private System.Windows.Forms.GroupBox grbxFilters;
		private System.Windows.Forms.Label lblMembershipPlan;
		private System.Windows.Forms.ComboBox cbxMembershipPlan;
		private System.Windows.Forms.Button btnDone;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnRunReport;
		private System.Windows.Forms.Button btnViewReport;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.Label lblAnd;
		private System.Windows.Forms.DateTimePicker dtpExpirationStart;
		private System.Windows.Forms.Label lblExpiration;
		private System.Windows.Forms.DateTimePicker dtpExpirationEnd;
		private System.Windows.Forms.ColumnHeader colFirstName;
		private System.Windows.Forms.TextBox txtTotalMemberships;
		private System.Windows.Forms.Label lblTotalMemberships;
		private System.Windows.Forms.CheckBox chbxPrimaryOnly;
		/// <summary>
		/// Plan ID taken from the combo selection, where 0 means ALL; RunReport adds a plan
		/// condition only when this is above 0 and writes the final subtotal only when it is 0.
		/// </summary>
		private int _SelectedMembershipPlan=0;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Combo box item that pairs a plan's name with its ID; ToString returns the name, so that
		/// is what the combo box displays.
		/// </summary>
		private struct _MembershipPlan
		{
			public string planName;
			public int planID;
			public override string ToString()
			{
				return planName;
			}
		}


		public frmMemberships()
		{
			InitializeComponent();
			_SelectedMembershipPlan = 0;
                        // PopulateMembershipPlanComboBox ends by selecting index 0, which raises
                        // SelectedIndexChanged and sets _SelectedMembershipPlan to 0 again through
                        // the handler.
                        PopulateMembershipPlanComboBox();
			// With these defaults the report covers memberships expiring from now up to the far
			// end date, unless the user changes the pickers.
			dtpExpirationStart.Value = DateTime.Now;
			dtpExpirationEnd.Value = new DateTime(2299,12,31);

                        // The sorter is attached before the list is built and keeps the rows in the
                        // order added; clicking a header re-sorts the list, which also moves the
                        // subtotal rows.
                        lvwColumnSorter = new ListViewColumnSorter();
                        this.lstMemberships.ListViewItemSorter = lvwColumnSorter;

		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMemberships));
			this.lstMemberships = new System.Windows.Forms.ListView();
			this.colLastName = new System.Windows.Forms.ColumnHeader();
			this.colFirstName = new System.Windows.Forms.ColumnHeader();
			this.colCardNumber = new System.Windows.Forms.ColumnHeader();
			this.colMembership = new System.Windows.Forms.ColumnHeader();
			this.colMemberSince = new System.Windows.Forms.ColumnHeader();
			this.colStartDate = new System.Windows.Forms.ColumnHeader();
			this.colEndDate = new System.Windows.Forms.ColumnHeader();
			this.grbxFilters = new System.Windows.Forms.GroupBox();
			this.chbxPrimaryOnly = new System.Windows.Forms.CheckBox();
			this.dtpExpirationEnd = new System.Windows.Forms.DateTimePicker();
			this.lblAnd = new System.Windows.Forms.Label();
			this.dtpExpirationStart = new System.Windows.Forms.DateTimePicker();
			this.lblExpiration = new System.Windows.Forms.Label();
			this.lblMembershipPlan = new System.Windows.Forms.Label();
			this.cbxMembershipPlan = new System.Windows.Forms.ComboBox();
			this.btnDone = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnRunReport = new System.Windows.Forms.Button();
			this.btnViewReport = new System.Windows.Forms.Button();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.lblTotalMemberships = new System.Windows.Forms.Label();
			this.txtTotalMemberships = new System.Windows.Forms.TextBox();
			this.grbxFilters.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstMemberships
			// 
			this.lstMemberships.BackColor = System.Drawing.Color.White;
			this.lstMemberships.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.colLastName,
				this.colFirstName,
				this.colCardNumber,
				this.colMembership,
				this.colMemberSince,
				this.colStartDate,
				this.colEndDate});
			this.lstMemberships.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lstMemberships.FullRowSelect = true;
			this.lstMemberships.Location = new System.Drawing.Point(8, 58);
			this.lstMemberships.Name = "lstMemberships";
			this.lstMemberships.Size = new System.Drawing.Size(1150, 299);
			this.lstMemberships.TabIndex = 0;
			this.lstMemberships.UseCompatibleStateImageBehavior = false;
			this.lstMemberships.View = System.Windows.Forms.View.Details;
			this.lstMemberships.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstMemberships_ColumnClick);
			// 
			// colLastName
			// 
			this.colLastName.Text = "Last Name";
			this.colLastName.Width = 170;
			// 
			// colFirstName
			// 
			this.colFirstName.Text = "First Name";
			this.colFirstName.Width = 150;
			// 
			// colCardNumber
			// 
			this.colCardNumber.Text = "Card #";
			this.colCardNumber.Width = 120;
			// 
			// colMembership
			// 
			this.colMembership.Text = "Membership";
			this.colMembership.Width = 280;
			// 
			// colMemberSince
			// 
			this.colMemberSince.Text = "Member Since";
			this.colMemberSince.Width = 180;
			// 
			// colStartDate
			// 
			this.colStartDate.Text = "Start Date";
			this.colStartDate.Width = 120;
			// 
			// colEndDate
			// 
			this.colEndDate.Text = "Expiration";
			this.colEndDate.Width = 120;
			// 
			// grbxFilters
			// 
			this.grbxFilters.Controls.Add(this.chbxPrimaryOnly);
			this.grbxFilters.Controls.Add(this.dtpExpirationEnd);
			this.grbxFilters.Controls.Add(this.lblAnd);
			this.grbxFilters.Controls.Add(this.dtpExpirationStart);
			this.grbxFilters.Controls.Add(this.lblExpiration);
			this.grbxFilters.Controls.Add(this.lblMembershipPlan);
			this.grbxFilters.Controls.Add(this.cbxMembershipPlan);
			this.grbxFilters.Location = new System.Drawing.Point(17, 372);
			this.grbxFilters.Name = "grbxFilters";
			this.grbxFilters.Size = new System.Drawing.Size(949, 85);
			this.grbxFilters.TabIndex = 1;
			this.grbxFilters.TabStop = false;
			this.grbxFilters.Text = "FILTERS";
			// 
			// chbxPrimaryOnly
			// 
			this.chbxPrimaryOnly.AutoSize = true;
			this.chbxPrimaryOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chbxPrimaryOnly.Location = new System.Drawing.Point(759, 41);
			this.chbxPrimaryOnly.Name = "chbxPrimaryOnly";
			this.chbxPrimaryOnly.Size = new System.Drawing.Size(156, 20);
			this.chbxPrimaryOnly.TabIndex = 6;
			this.chbxPrimaryOnly.Text = "Show Primary Only";
			this.chbxPrimaryOnly.UseVisualStyleBackColor = true;
			// 
			// dtpExpirationEnd
			// 
			this.dtpExpirationEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtpExpirationEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpExpirationEnd.Location = new System.Drawing.Point(595, 42);
			this.dtpExpirationEnd.Name = "dtpExpirationEnd";
			this.dtpExpirationEnd.Size = new System.Drawing.Size(135, 22);
			this.dtpExpirationEnd.TabIndex = 5;
			// 
			// lblAnd
			// 
			this.lblAnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAnd.Location = new System.Drawing.Point(539, 45);
			this.lblAnd.Name = "lblAnd";
			this.lblAnd.Size = new System.Drawing.Size(45, 24);
			this.lblAnd.TabIndex = 4;
			this.lblAnd.Text = "AND";
			this.lblAnd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dtpExpirationStart
			// 
			this.dtpExpirationStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtpExpirationStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpExpirationStart.Location = new System.Drawing.Point(391, 44);
			this.dtpExpirationStart.Name = "dtpExpirationStart";
			this.dtpExpirationStart.Size = new System.Drawing.Size(135, 22);
			this.dtpExpirationStart.TabIndex = 3;
			// 
			// lblExpiration
			// 
			this.lblExpiration.AutoSize = true;
			this.lblExpiration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblExpiration.Location = new System.Drawing.Point(459, 16);
			this.lblExpiration.Name = "lblExpiration";
			this.lblExpiration.Size = new System.Drawing.Size(193, 16);
			this.lblExpiration.TabIndex = 2;
			this.lblExpiration.Text = "Expiration Date is Between";
			// 
			// lblMembershipPlan
			// 
			this.lblMembershipPlan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMembershipPlan.Location = new System.Drawing.Point(7, 21);
			this.lblMembershipPlan.Name = "lblMembershipPlan";
			this.lblMembershipPlan.Size = new System.Drawing.Size(350, 23);
			this.lblMembershipPlan.TabIndex = 1;
			this.lblMembershipPlan.Text = "MEMBERSHIP PLAN";
			this.lblMembershipPlan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cbxMembershipPlan
			// 
			this.cbxMembershipPlan.FormattingEnabled = true;
			this.cbxMembershipPlan.Location = new System.Drawing.Point(7, 44);
			this.cbxMembershipPlan.Name = "cbxMembershipPlan";
			this.cbxMembershipPlan.Size = new System.Drawing.Size(353, 21);
			this.cbxMembershipPlan.TabIndex = 0;
			this.cbxMembershipPlan.SelectedIndexChanged += new System.EventHandler(this.cbxMembershipPlan_SelectedIndexChanged);
			// 
			// btnDone
			// 
			this.btnDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDone.Location = new System.Drawing.Point(875, 479);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(153, 61);
			this.btnDone.TabIndex = 2;
			this.btnDone.Text = "DONE";
			this.btnDone.UseVisualStyleBackColor = true;
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// btnExport
			// 
			this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnExport.Location = new System.Drawing.Point(326, 479);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(153, 61);
			this.btnExport.TabIndex = 3;
			this.btnExport.Text = "EXPORT";
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPrint.Location = new System.Drawing.Point(691, 479);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(153, 61);
			this.btnPrint.TabIndex = 4;
			this.btnPrint.Text = "PRINT";
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Visible = false;
			// 
			// btnRunReport
			// 
			this.btnRunReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRunReport.Location = new System.Drawing.Point(147, 479);
			this.btnRunReport.Name = "btnRunReport";
			this.btnRunReport.Size = new System.Drawing.Size(153, 61);
			this.btnRunReport.TabIndex = 5;
			this.btnRunReport.Text = "RUN REPORT";
			this.btnRunReport.UseVisualStyleBackColor = true;
			this.btnRunReport.Click += new System.EventHandler(this.btnRunReport_Click);
			// 
			// btnViewReport
			// 
			this.btnViewReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnViewReport.Location = new System.Drawing.Point(509, 479);
			this.btnViewReport.Name = "btnViewReport";
			this.btnViewReport.Size = new System.Drawing.Size(153, 61);
			this.btnViewReport.TabIndex = 6;
			this.btnViewReport.Text = "VIEW REPORT";
			this.btnViewReport.UseVisualStyleBackColor = true;
			this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
			// 
			// lblTotalMemberships
			// 
			this.lblTotalMemberships.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTotalMemberships.Location = new System.Drawing.Point(985, 381);
			this.lblTotalMemberships.Name = "lblTotalMemberships";
			this.lblTotalMemberships.Size = new System.Drawing.Size(165, 18);
			this.lblTotalMemberships.TabIndex = 6;
			this.lblTotalMemberships.Text = "Total Memberships";
			this.lblTotalMemberships.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTotalMemberships
			// 
			this.txtTotalMemberships.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtTotalMemberships.Location = new System.Drawing.Point(1016, 411);
			this.txtTotalMemberships.Name = "txtTotalMemberships";
			this.txtTotalMemberships.Size = new System.Drawing.Size(125, 22);
			this.txtTotalMemberships.TabIndex = 7;
			// 
			// frmMemberships
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1174, 567);
			this.Controls.Add(this.txtTotalMemberships);
			this.Controls.Add(this.btnViewReport);
			this.Controls.Add(this.lblTotalMemberships);
			this.Controls.Add(this.btnRunReport);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.grbxFilters);
			this.Controls.Add(this.lstMemberships);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmMemberships";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Memberships";
			this.grbxFilters.ResumeLayout(false);
			this.grbxFilters.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Puts an ALL entry with ID 0 first, then one entry for each MembershipPlan row, ordered
		/// by Name; if the query returns null or no rows, only ALL remains.
		/// </summary>
		private void PopulateMembershipPlanComboBox()
		{
			//Add All
			_MembershipPlan planItem = new _MembershipPlan();
			DataSet dsPlans = CSDatabase.GetDataSet("memberhip plans","Select * from MembershipPlan Order by Name");

			planItem.planName = "ALL";
                        planItem.planID = 0; //Add all as 0;
                        cbxMembershipPlan.Items.Add(planItem);

			if(dsPlans != null && dsPlans.Tables[0].Rows.Count >0)
			{
				for(int x=0;x<dsPlans.Tables[0].Rows.Count; x++)
				{
					planItem = new _MembershipPlan();
					// The direct cast needs PlanID to come back as an int column value.
					planItem.planID = (int) dsPlans.Tables[0].Rows[x]["PlanID"];
					planItem.planName = dsPlans.Tables[0].Rows[x]["Name"].ToString();
					cbxMembershipPlan.Items.Add(planItem);
				}
			}

			cbxMembershipPlan.SelectedIndex = 0;
		}


		/// <summary>
		/// Rebuilds the list from scratch on each call; if the query returns null or no rows, the
		/// list stays empty and the total stays "0".
		/// </summary>
		private void RunReport()
		{
			this.Cursor = Cursors.WaitCursor;

			lstMemberships.Items.Clear();
			txtTotalMemberships.Text = "0";

			string [] values = new string[7];
			string firstname = "";
			string lastname = "";
			string plan = "";
			int planTotal=0;
			int tempPlanID = 0;
			StringBuilder sbQuery = new StringBuilder();
			StringBuilder sbSponsored = new StringBuilder();
			DataSet dsSponsored = null;

			sbQuery.Append("SELECT Members.FirstName, Members.LastName, Members.CardNumber,Members.ClubID,Members.MemberID,");
			sbQuery.Append(" MemberDetails.DateJoined, MembershipPlan.Name, MembershipPlan.PlanID, Memberships.ActivateDate, Memberships.ExpirationDate,Memberships.MembershipID FROM (MemberDetails INNER JOIN Members ON MemberDetails.MemberID = Members.MemberID) INNER JOIN (MembershipPlan INNER JOIN Memberships ON MembershipPlan.PlanID = Memberships.PlanID) ON MemberDetails.MemberID = Memberships.MemberID");
			// Keeps only rows whose DateCancelled is 0 and whose ExpirationDate lies between the
			// two pickers, with both ends included.
			sbQuery.Append(" Where DateCancelled = 0 " );
			sbQuery.Append(" AND ExpirationDate >= ");
			sbQuery.Append(CSUtilities.GetDate(dtpExpirationStart.Value));
			sbQuery.Append(" AND ExpirationDate <= ");
			sbQuery.Append(CSUtilities.GetDate(dtpExpirationEnd.Value));
			if(chbxPrimaryOnly.Checked)
			{
				sbQuery.Append(" AND Members.PrimaryMembership = Memberships.MembershipID");
			}

			int itempClubID = 0;

			// On multi-club setups the user picks a club; a ClubID of 0 adds no club condition.
			if(CSGlobals.IsMultiClub)
			{
				frmSelectClub dlg = new frmSelectClub();
				dlg.ShowDialog();
				itempClubID = dlg.ClubID;
			}

			if(itempClubID != 0)
			{
                                sbQuery.Append(" AND Members.ClubID = ");
                                sbQuery.Append(itempClubID);
			}


			// When ALL is selected, rows are ordered by plan name so that rows of the same plan
			// come out together, which the subtotal logic below depends on; a single plan is
			// ordered by last name.
			if(_SelectedMembershipPlan >0)
			{
				sbQuery.Append(" AND MembershipPlan.PlanID = ");
				sbQuery.Append(_SelectedMembershipPlan);
                                sbQuery.Append(" ORDER BY LastName");
			}
			else
				sbQuery.Append(" ORDER BY MembershipPlan.Name");

			DataSet dsMemberships;
			DataSet memberDS;
		
			dsMemberships = CSDatabase.GetDataSet("memberships", sbQuery.ToString());
			
			if(dsMemberships != null && dsMemberships.Tables[0].Rows.Count >0)
			{

				// Seeds the current plan with the first row's plan so that the first row does not
				// start with a subtotal.
				tempPlanID = (int)dsMemberships.Tables[0].Rows[0]["PlanID"];

				for(int x=0; x< dsMemberships.Tables[0].Rows.Count; x++)
				{
					// On a change of PlanID, the previous group is closed with a blank row, a red
					// TOTAL FOR row and a colored row, and then the count restarts. For example,
					// plans A, A, B produce A, A, blank, TOTAL FOR A 2, colored row, then B. At
					// this point plan still holds the previous row's name, because it is
					// reassigned only after this block.
					if(tempPlanID != (int)dsMemberships.Tables[0].Rows[x]["PlanID"])
					{
						values[0]="";
						values[1]="";
						values[2]="";
						values[3]="";
						values[4]="";
						values[5]="";
						values[6]="";		
						ListViewItem item9 = new ListViewItem(values);
						lstMemberships.Items.Add(item9);

						values[0]="";
						values[1]="";
						values[2]="TOTAL FOR";
						values[3]=plan;
						values[4]=planTotal.ToString();
						values[5]="";
						values[6]="";		
						ListViewItem item8 = new ListViewItem(values);
						item8.ForeColor = Color.Red;
						lstMemberships.Items.Add(item8);

						CSUtilities.InsertColoredRow(lstMemberships,Color.CornflowerBlue);
						planTotal= 0;
						tempPlanID=(int)dsMemberships.Tables[0].Rows[x]["PlanID"];	
					}

					// Commas in names are replaced with spaces so that the exported CSV keeps its
					// seven columns.
					lastname =  dsMemberships.Tables[0].Rows[x]["LastName"].ToString().Replace(',',' ');
					firstname = dsMemberships.Tables[0].Rows[x]["FirstName"].ToString().Replace(',',' ');
					plan = dsMemberships.Tables[0].Rows[x]["Name"].ToString().Replace(',',' ');
					// Counts membership rows only; sponsored member rows added below do not raise
					// the subtotal.
					planTotal++;
					values[0] = lastname;
					values[1] = firstname;
					values[2] = dsMemberships.Tables[0].Rows[x]["CardNumber"].ToString();
					values[3] = plan;
					values[4] = CSUtilities.FormatDate(dsMemberships.Tables[0].Rows[x]["DateJoined"].ToString());
					values[5] = CSUtilities.FormatDate(dsMemberships.Tables[0].Rows[x]["ActivateDate"].ToString());
					values[6] = CSUtilities.FormatDate(dsMemberships.Tables[0].Rows[x]["ExpirationDate"].ToString());
					ListViewItem item = new ListViewItem(values);
					lstMemberships.Items.Add(item);

					// For each membership, looks up SponsoredMembership rows that match this
					// member and membership, then loads each referenced member. This costs one
					// query per membership plus one per sponsored entry found.
					if(!chbxPrimaryOnly.Checked)
					{
						//Check for sponsoed members.
						sbSponsored.Remove(0,sbSponsored.Length);
						sbSponsored.Append("Select * from SponsoredMembership Where SponsoredMemberID = ");
						sbSponsored.Append(dsMemberships.Tables[0].Rows[x]["MemberID"]);
						sbSponsored.Append(" AND MembershipID = ");
						sbSponsored.Append(dsMemberships.Tables[0].Rows[x]["MembershipID"]);

						dsSponsored = CSDatabase.GetDataSet("sponsored members",sbSponsored.ToString());
				
						if(dsSponsored != null && dsSponsored.Tables[0].Rows.Count> 0)
						{
							for(int y=0;y<dsSponsored.Tables[0].Rows.Count;y++)
							{
								sbSponsored.Remove(0,sbSponsored.Length);
								sbSponsored.Append("Select * from Members Where MemberID = ");
								sbSponsored.Append(dsSponsored.Tables[0].Rows[y]["MemberID"]);
                                
								memberDS = CSDatabase.GetDataSet("sub members",sbSponsored.ToString());
		
								if(memberDS != null && memberDS.Tables[0].Rows.Count > 0)
								{
									lastname =  memberDS.Tables[0].Rows[0]["LastName"].ToString().Replace(',',' ');
									firstname = memberDS.Tables[0].Rows[0]["FirstName"].ToString().Replace(',',' ');

									// Only the first three entries of values are overwritten, so a
									// sponsored row repeats the parent's plan name and dates in
									// columns 3 to 6.
									values[0] = lastname;
									values[1] = firstname;
									values[2] = memberDS.Tables[0].Rows[0]["CardNumber"].ToString();											
									ListViewItem subitem = new ListViewItem(values);
									lstMemberships.Items.Add(subitem);
								}
							}
						}
					}
				}//MEMBERSHIP FOR LOOP

                                // The last group has no following plan change to trigger its
                                // subtotal, so it is written here, but only for ALL; with a single
                                // plan selected, no subtotal rows appear at all.
                                if ( _SelectedMembershipPlan==0)
                                {
					values[0]="";
					values[1]="";
					values[2]="";
					values[3]="";
					values[4]="";
					values[5]="";
					values[6]="";							
					ListViewItem item10 = new ListViewItem(values);
					lstMemberships.Items.Add(item10);

					values[0]="";
					values[1]="";
					values[2]="TOTAL FOR";
					values[3]=plan;
					values[4]=planTotal.ToString();
					values[5]="";
					values[6]="";							
					ListViewItem item = new ListViewItem(values);
					item.ForeColor = Color.Red;
					lstMemberships.Items.Add(item);	

					CSUtilities.InsertColoredRow(lstMemberships,Color.CornflowerBlue);
                                }

				//Update the total membership number.
				txtTotalMemberships.Text = dsMemberships.Tables[0].Rows.Count.ToString();
			}
			this.Cursor = Cursors.Default;
		}
	
		/// <summary>
		/// A null selection leaves the previously stored plan ID unchanged.
		/// </summary>
		private void cbxMembershipPlan_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cbxMembershipPlan.SelectedItem != null)
			{
				_MembershipPlan planItem = (_MembershipPlan)cbxMembershipPlan.SelectedItem;
				_SelectedMembershipPlan = planItem.planID;
			}
		}

		private void btnDone_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Writes a header line and then every list view row, including blank, subtotal and colored
		/// rows, in the list's current sort order. Only the name columns have commas replaced here;
		/// the other five columns are written exactly as they appear in the list.
		/// </summary>
		private void btnExport_Click(object sender, System.EventArgs e)
		{
			if(GetFileName())
			{
			
				string firstname,lastname;
				StringBuilder sb = new StringBuilder();

				this.Cursor = Cursors.WaitCursor;

				sb.Append("Last Name,First Name,Card #,Membership,Member Since,Start Date,Expiration");

				try 
				{

					// The using block closes the file even if a write throws; on any exception the
					// user sees the message and the export-complete step is skipped.
					using (StreamWriter sw = new StreamWriter(_FileName))
					{

					sw.WriteLine(sb.ToString());

					for (int x=0;x<lstMemberships.Items.Count;x++)
					{
						
						lastname = lstMemberships.Items[x].Text.Replace(',',' ');
						firstname = lstMemberships.Items[x].SubItems[1].Text.Replace(',',' ');

						sb.Remove(0,sb.Length);
						sb.Append(lastname);
						sb.Append(",");
						sb.Append(firstname);
						sb.Append("," + lstMemberships.Items[x].SubItems[2].Text + "," + lstMemberships.Items[x].SubItems[3].Text + "," + lstMemberships.Items[x].SubItems[4].Text + "," + lstMemberships.Items[x].SubItems[5].Text + "," + lstMemberships.Items[x].SubItems[6].Text);
						sw.WriteLine(sb.ToString());
					}					

					sw.Flush();
					sw.Close();
					}

				} 
				catch (Exception exc) 
				{
					this.Cursor =  Cursors.Default;
					MessageBox.Show(exc.Message);
					return;
				}

				this.Cursor = Cursors.Default;

				CSUtilities.ExportComplete(_FileName);

			}//IF EXPORTED				
		}

		/// <summary>
		/// Returns true only when the dialog is confirmed and the chosen path is longer than 3
		/// characters; _FileName is assigned even in the short-path case that returns false.
		/// </summary>
		private bool GetFileName()
		{
			saveFileDialog.DefaultExt = ".csv";

			saveFileDialog.Filter = "Comma Separated Value(.csv)|*.csv";
			// The dialog always opens in this fixed folder, whatever folder was used in the
			// previous export.
			saveFileDialog.InitialDirectory = "C:\\elreria\\reports";
			if(saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return false;
			}

			_FileName = saveFileDialog.FileName;

			// A length of 3 or less is taken as no file.
			if(_FileName.Length > 3)
			{
				return true;
			}
			else
				return false;
		}
	
		private void lstMemberships_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
                        // Determine if clicked column is already the column that is being sorted.
                        if ( e.Column == lvwColumnSorter.SortColumn )
                        {
                                // Reverse the current sort direction for this column.
                                if (lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending)
                                {
                                        lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
                                }
                                else
                                {
                                        lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
                                }
                        }
                        else
                        {
                                // Set the column number that is to be sorted; default to ascending.
                                lvwColumnSorter.SortColumn = e.Column;
                                lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
                        }

                        // Perform the sort with these new sort options.
                        this.lstMemberships.Sort();
		}

		/// <summary>
		/// Opens the last exported file with CSUtilities.OpenWithDesktop; any exception it throws
		/// is shown to the user in a message box.
		/// </summary>
		private void btnViewReport_Click(object sender, System.EventArgs e)
		{
			try 
			{			
				if(_FileName==null || _FileName.Length < 3)
				{
					MessageBox.Show("You must export the data prior to viewing");
					return;
				}

				CSUtilities.OpenWithDesktop(_FileName); 
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}		
		}

		/// <summary>
		/// Reads the current filter controls at the moment of the click; changing the filters later
		/// has no effect until Run Report is clicked again.
		/// </summary>
		private void btnRunReport_Click(object sender, System.EventArgs e)
		{
			RunReport();
		}
	}
}

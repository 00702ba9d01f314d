using ElreRia;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace ObdaVel
{
	/// <summary>
	/// Main MDI container window: at startup it loads settings from cs.ini, may require an admin
	/// login, detects whether the database holds more than one club, and then opens each report
	/// window as an MDI child when its toolbar button is clicked.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ToolBarButton tbnCheckin;
		private System.Windows.Forms.ToolBarButton tbnInventorySales;
		private System.Windows.Forms.ToolBarButton tbnCancellations;
		private System.Windows.Forms.ToolBarButton tbnMonthlyPayments;
		private System.Windows.Forms.ToolBarButton tbnSources;
		private System.Windows.Forms.ToolBarButton tbnReferrals;
		private System.Windows.Forms.ToolBarButton tbnMembershipSales;
		private System.Windows.Forms.ToolBar ToolBar;
		private System.Windows.Forms.ToolBarButton tbnRecurringPayments;
		private System.Windows.Forms.ToolBarButton tbnSalesByClassifiction;
		private System.Windows.Forms.ToolBarButton tbnTaxes;
		private System.Windows.Forms.ToolBarButton tbnFees;
		private System.Windows.Forms.ToolBarButton tbnCredits;
		private System.Windows.Forms.ToolBarButton tbnRefunds;
		private System.Windows.Forms.ToolBarButton tbnActivitySummary;
		private System.Windows.Forms.ToolBarButton tbnCreditCardTransactions;
		private System.Windows.Forms.ToolBarButton tbnACHTransactions;
		private System.Windows.Forms.ToolBarButton tbnSalesDiscounts;
		private System.Windows.Forms.ToolBarButton tbnGuestPasses;
		private System.Windows.Forms.ToolBarButton tbnGuests;
		private System.Windows.Forms.ToolBarButton tbnCustomText;
		private System.Windows.Forms.ToolBarButton tbnTotalSales;
		private System.Windows.Forms.ToolBarButton tbnMemberByPaymentMethod;
		private System.Windows.Forms.ToolBarButton tbnDeletedMembers;
		private System.Windows.Forms.ToolBarButton tbnAllTransactions;
		private System.Windows.Forms.ToolBarButton tbnSalesByCampaign;
		private System.Windows.Forms.TreeView treeReports;
		/// <summary>
		/// Child node labels under the "Checkin" tree node; PopulateTree tags each one with
		/// _CheckinTag plus its 1-based position, so "Check in" gets tag 11.
		/// </summary>
		private string[] _CheckinReports = {"Check in"};
		/// <summary>
		/// Child node labels under the "Sales" tree node, tagged _SalesTag plus 1-based position:
		/// Inventory Sales 21, Membership Sales 22, Sales By Classification 23, Sales Discounts 24.
		/// </summary>
		private string[]  _SalesReports = {"Inventory Sales", "Membership Sales", "Sales By Classification","Sales Discounts"};
		/// <summary>
		/// Tag base for check-in report nodes; the bases are spaced by ten, so each group holds at
		/// most nine reports before its tags run into the next group's range.
		/// </summary>
		private const int _CheckinTag = 10;
		private System.Windows.Forms.ToolBarButton tbnMemberships;
		private System.Windows.Forms.ToolBarButton tbnAccountsReceivable;
		private const int _SalesTag = 20;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The order matters: controls must exist before PopulateTree fills treeReports, and
		/// ReadIniFile must run before the CustomCustomerID test and the database query, because it
		/// sets CSGlobals.CustomCustomerID and the CSDatabase connection values they depend on.
		/// </summary>
		public frmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ReadIniFile();

			PopulateTree();
			
			// The login is only required for this one custom customer ID; for every other ID the
			// form opens with no authentication.
			if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_FRONT_RANGE)
			{
				//If demo, dont authenticate
				CSGlobals.SetRegistration(null);
				if(!CSGlobals.isDemo)
				{
					//Authenticate the login information
					frmLogin login = new frmLogin();
					// AllowFailure is set through the class name, so it is a static setting shared
					// by every frmLogin, not a property of this instance.
					frmLogin.AllowFailure = true;
					// Repeats the dialog until a login both succeeds and belongs to ADMIN_GROUP; a
					// successful non-admin login has LoginSuccess forced back to false, so the
					// dialog appears again.
					while(login.LoginSuccess == false)
					{
						login.ShowDialog();
						if(login.SecurityID != login.ADMIN_GROUP)
						{
							MessageBox.Show("You do not have permissions to log into this application");
							login.LoginSuccess = false;
						}
					}
				}
			}			

			// Counts distinct club IDs, skipping rows with the demo registration. Only more than
			// one row marks multi-club: with clubs 1 and 2, IsMultiClub becomes true and
			// HowManyClubs 2; a null result or a single club leaves both values untouched.
			DataSet ds = CSDatabase.GetDataSet("multi club", "Select Distinct(ClubID) from Settings Where RegistrationID <> 'DEMO-DEMO-DEMO-DEMO-DEMO'");
			if(ds != null && ds.Tables[0].Rows.Count>1)
			{
				CSGlobals.IsMultiClub = true;
				CSGlobals.HowManyClubs = ds.Tables[0].Rows.Count;
			}
			// These three buttons are still created and added to the toolbar but are hidden from
			// the user here, after all other setup.
			tbnSources.Visible = false;
			tbnReferrals.Visible = false;
			tbnMemberByPaymentMethod.Visible = false;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.ToolBar = new System.Windows.Forms.ToolBar();
			this.tbnCheckin = new System.Windows.Forms.ToolBarButton();
			this.tbnMembershipSales = new System.Windows.Forms.ToolBarButton();
			this.tbnInventorySales = new System.Windows.Forms.ToolBarButton();
			this.tbnTotalSales = new System.Windows.Forms.ToolBarButton();
			this.tbnDeletedMembers = new System.Windows.Forms.ToolBarButton();
			this.tbnAllTransactions = new System.Windows.Forms.ToolBarButton();
			this.tbnSalesByCampaign = new System.Windows.Forms.ToolBarButton();
			this.tbnRecurringPayments = new System.Windows.Forms.ToolBarButton();
			this.tbnMonthlyPayments = new System.Windows.Forms.ToolBarButton();
			this.tbnSalesByClassifiction = new System.Windows.Forms.ToolBarButton();
			this.tbnTaxes = new System.Windows.Forms.ToolBarButton();
			this.tbnFees = new System.Windows.Forms.ToolBarButton();
			this.tbnCredits = new System.Windows.Forms.ToolBarButton();
			this.tbnRefunds = new System.Windows.Forms.ToolBarButton();
			this.tbnActivitySummary = new System.Windows.Forms.ToolBarButton();
			this.tbnCreditCardTransactions = new System.Windows.Forms.ToolBarButton();
			this.tbnACHTransactions = new System.Windows.Forms.ToolBarButton();
			this.tbnCancellations = new System.Windows.Forms.ToolBarButton();
			this.tbnGuests = new System.Windows.Forms.ToolBarButton();
			this.tbnSources = new System.Windows.Forms.ToolBarButton();
			this.tbnReferrals = new System.Windows.Forms.ToolBarButton();
			this.tbnSalesDiscounts = new System.Windows.Forms.ToolBarButton();
			this.tbnGuestPasses = new System.Windows.Forms.ToolBarButton();
			this.tbnCustomText = new System.Windows.Forms.ToolBarButton();
			this.tbnMemberByPaymentMethod = new System.Windows.Forms.ToolBarButton();
			this.tbnMemberships = new System.Windows.Forms.ToolBarButton();
			this.treeReports = new System.Windows.Forms.TreeView();
			this.tbnAccountsReceivable = new System.Windows.Forms.ToolBarButton();
			this.SuspendLayout();
			// 
			// ToolBar
			// 
			this.ToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.tbnCheckin,
																					   this.tbnMembershipSales,
																					   this.tbnInventorySales,
																					   this.tbnTotalSales,
																					   this.tbnRecurringPayments,
																					   this.tbnMonthlyPayments,
																					   this.tbnSalesByClassifiction,
																					   this.tbnSalesByCampaign,
																					   this.tbnTaxes,
																					   this.tbnFees,
																					   this.tbnCredits,
																					   this.tbnRefunds,
																					   this.tbnCancellations,
																					   this.tbnGuests,
																					   this.tbnSources,
																					   this.tbnReferrals,
																					   this.tbnSalesDiscounts,
																					   this.tbnGuestPasses,
																					   this.tbnCustomText,
																					   this.tbnMemberByPaymentMethod,
																					   this.tbnMemberships,
																					   this.tbnAccountsReceivable,
																					   this.tbnDeletedMembers,
																					   this.tbnAllTransactions,
																					   this.tbnActivitySummary,
																					   this.tbnCreditCardTransactions,
																					   this.tbnACHTransactions});
			this.ToolBar.ButtonSize = new System.Drawing.Size(180, 30);
			this.ToolBar.CausesValidation = false;
			this.ToolBar.DropDownArrows = true;
			this.ToolBar.Location = new System.Drawing.Point(0, 0);
			this.ToolBar.Name = "ToolBar";
			this.ToolBar.ShowToolTips = true;
			this.ToolBar.Size = new System.Drawing.Size(1028, 72);
			this.ToolBar.TabIndex = 3;
			this.ToolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.ToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// tbnCheckin
			// 
			this.tbnCheckin.Name = "tbnCheckin";
			this.tbnCheckin.Text = "Checkin";
			// 
			// tbnMembershipSales
			// 
			this.tbnMembershipSales.Name = "tbnMembershipSales";
			this.tbnMembershipSales.Text = "Membership Sales";
			// 
			// tbnInventorySales
			// 
			this.tbnInventorySales.Name = "tbnInventorySales";
			this.tbnInventorySales.Text = "Inventory Sales";
			// 
			// tbnTotalSales
			// 
			this.tbnTotalSales.Name = "tbnTotalSales";
			this.tbnTotalSales.Text = "Total Sales";
			// 
			// tbnRecurringPayments
			// 
			this.tbnRecurringPayments.Name = "tbnRecurringPayments";
			this.tbnRecurringPayments.Text = "Payments Received";
			// 
			// tbnMonthlyPayments
			// 
			this.tbnMonthlyPayments.Name = "tbnMonthlyPayments";
			this.tbnMonthlyPayments.Text = "Monthly Payments";
			// 
			// tbnSalesByClassifiction
			// 
			this.tbnSalesByClassifiction.Name = "tbnSalesByClassifiction";
			this.tbnSalesByClassifiction.Text = "Sales by Classification";
			// 
			// tbnTaxes
			// 
			this.tbnTaxes.Name = "tbnTaxes";
			this.tbnTaxes.Text = "Taxes";
			// 
			// tbnFees
			// 
			this.tbnFees.Name = "tbnFees";
			this.tbnFees.Text = "Fees";
			// 
			// tbnCredits
			// 
			this.tbnCredits.Name = "tbnCredits";
			this.tbnCredits.Text = "Credits";
			// 
			// tbnRefunds
			// 
			this.tbnRefunds.Name = "tbnRefunds";
			this.tbnRefunds.Text = "Refunds";
			// 
			// tbnActivitySummary
			// 
			this.tbnActivitySummary.Name = "tbnActivitySummary";
			this.tbnActivitySummary.Text = "Activity Summary";
			// 
			// tbnCreditCardTransactions
			// 
			this.tbnCreditCardTransactions.Name = "tbnCreditCardTransactions";
			this.tbnCreditCardTransactions.Text = "Credit/Debit Transactions";
			// 
			// tbnACHTransactions
			// 
			this.tbnACHTransactions.Name = "tbnACHTransactions";
			this.tbnACHTransactions.Text = "ACH Transactions";
			// 
			// tbnCancellations
			// 
			this.tbnCancellations.Name = "tbnCancellations";
			this.tbnCancellations.Text = "Cancellations";
			// 
			// tbnGuests
			// 
			this.tbnGuests.Name = "tbnGuests";
			this.tbnGuests.Text = "Guests Check-in";
			// 
			// tbnSources
			// 
			this.tbnSources.Name = "tbnSources";
			this.tbnSources.Text = "Sources ";
			// 
			// tbnReferrals
			// 
			this.tbnReferrals.Name = "tbnReferrals";
			this.tbnReferrals.Text = "Referrals";
			// 
			// tbnSalesDiscounts
			// 
			this.tbnSalesDiscounts.Name = "tbnSalesDiscounts";
			this.tbnSalesDiscounts.Text = "Sales Discounts";
			// 
			// tbnGuestPasses
			// 
			this.tbnGuestPasses.Name = "tbnGuestPasses";
			this.tbnGuestPasses.Text = "Guest Pass Sales";
			// 
			// tbnCustomText
			// 
			this.tbnCustomText.Name = "tbnCustomText";
			this.tbnCustomText.Text = "Custom Text";
			// 
			// tbnMemberByPaymentMethod
			// 
			this.tbnMemberByPaymentMethod.Name = "tbnMemberByPaymentMethod";
			this.tbnMemberByPaymentMethod.Text = "Payment Methods";
			// 
			// tbnMemberships
			// 
			this.tbnMemberships.Name = "tbnMemberships";
			this.tbnMemberships.Text = "Memberships";
			// 
			// treeReports
			// 
			this.treeReports.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeReports.Location = new System.Drawing.Point(0, 72);
			this.treeReports.Name = "treeReports";
			this.treeReports.Size = new System.Drawing.Size(29, 674);
			this.treeReports.TabIndex = 5;
			this.treeReports.Visible = false;
			// 
			// tbnAccountsReceivable
			// 
			this.tbnAccountsReceivable.Name = "tbnAccountsReceivable";
			this.tbnAccountsReceivable.Text = "A/R Aging";
			// 
			// tbnDeletedMembers
			// 
			this.tbnDeletedMembers.Name = "tbnDeletedMembers";
			this.tbnDeletedMembers.Text = "Deleted Members";
			// 
			// tbnAllTransactions
			// 
			this.tbnAllTransactions.Name = "tbnAllTransactions";
			this.tbnAllTransactions.Text = "All Transactions";
			// 
			// tbnSalesByCampaign
			// 
			this.tbnSalesByCampaign.Name = "tbnSalesByCampaign";
			this.tbnSalesByCampaign.Text = "Sales By Campaign";
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1028, 746);
			this.Controls.Add(this.treeReports);
			this.Controls.Add(this.ToolBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ObdaVel";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			 // The frmMain constructor runs the settings load, the possible login loop and the
			 // club query before the message loop starts.
			 Application.Run(new frmMain());
		}

		/// <summary>
		/// Builds a two-level tree: the top "Checkin" and "Sales" nodes have tag 0, and each child
		/// report node carries a group base plus its position. The tree is built even though the
		/// designer sets treeReports.Visible to false.
		/// </summary>
		private void PopulateTree()
		{
			// BeginUpdate/EndUpdate stop redrawing while nodes are added, and Clear means a repeat
			// call rebuilds the tree instead of adding duplicate nodes.
			treeReports.BeginUpdate();
			treeReports.Nodes.Clear();
			int index = 0;
			int tagBase = 0;
			
			TreeNode nodeCheckin = new TreeNode("Checkin");
			nodeCheckin.Tag = 0;
			treeReports.Nodes.Add(nodeCheckin);
			 
			for(index = 0; index < _CheckinReports.Length; )
			{
				TreeNode node = new TreeNode();
				node.Text = _CheckinReports[index];
				// index is incremented before the tag is computed, which makes tags start at base
				// + 1 rather than at the base itself.
				index++;
				tagBase = _CheckinTag + index;
				node.Tag = tagBase;
				nodeCheckin.Nodes.Add(node);
			}

			TreeNode nodeSales = new TreeNode("Sales");
			nodeSales.Tag = 0;
			treeReports.Nodes.Add(nodeSales);
			 
			for(index = 0; index < _SalesReports.Length; )
			{
				TreeNode node = new TreeNode();
				node.Text = _SalesReports[index];
				index++;
				// Same 1-based numbering as the check-in loop, with base 20.
				tagBase = _SalesTag + index;
				node.Tag = tagBase;
				nodeSales.Nodes.Add(node);
			}


			treeReports.EndUpdate();
		}


		/// <summary>
		/// Compares the clicked button by reference against each toolbar field. Every match creates
		/// a new report window as an MDI child, so clicking a button twice opens two separate
		/// copies. A button that matches no branch does nothing.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if(e.Button == tbnCancellations)
			{
				frmCancellations f = new frmCancellations();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnCheckin)
			{
				frmCheckin f = new frmCheckin();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnSalesByClassifiction)
			{
				frmSalesByClassification f = new frmSalesByClassification();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnSalesByCampaign)
			{
				frmSalesByCampaign f = new frmSalesByCampaign();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnGuests)
			{
				frmGuests f = new frmGuests();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnInventorySales )
			{
				frmInventorySales f = new frmInventorySales();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnMembershipSales)
			{
				frmMembershipSales f = new frmMembershipSales();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnRecurringPayments)
			{
				frmRecurringPayments f = new frmRecurringPayments();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnMonthlyPayments)
			{
				frmMonthlyPayments f =  new frmMonthlyPayments();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnReferrals)
			{
				frmReferrals f = new frmReferrals();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnSources)
			{
				frmSources f = new frmSources();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnFees)
			{
				frmFees f = new frmFees();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnCredits)
			{
				frmCredits f = new frmCredits();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnRefunds)
			{
				frmRefunds f = new frmRefunds();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnTaxes)
			{
				frmTaxes f = new frmTaxes();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnSalesDiscounts)
			{
				frmSalesDiscounts  f = new frmSalesDiscounts();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnGuestPasses)
			{
				frmGuestPassSales f = new frmGuestPassSales();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnCustomText)
			{
				frmCustomText f = new frmCustomText();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnTotalSales)
			{
				frmTotalSales f = new frmTotalSales();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnMemberships)
			{
				frmMemberships f = new frmMemberships();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnAccountsReceivable)
			{
				frmAccountsReceivable f = new frmAccountsReceivable();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnDeletedMembers)
			{
				frmDeletedMembers f = new frmDeletedMembers();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnAllTransactions)
			{
				frmAllTransactions f = new frmAllTransactions();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnActivitySummary)
			{
				frmActivitySummary f = new frmActivitySummary();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnCreditCardTransactions)
			{
				frmCreditCardTransactions f = new frmCreditCardTransactions();
				f.MdiParent = this;
				f.Show();
			}
			else if(e.Button == tbnACHTransactions)
			{
				frmACHTransactions f = new frmACHTransactions();
				f.MdiParent = this;
				f.Show();
			}


		}

		/// <summary>
		/// Sets defaults first, then reads cs.ini from the current working directory. The file is a
		/// sequence of line pairs: a key line (ClubID, DBMS, Settings1, ...) followed by its value
		/// line.
		/// </summary>
		private void ReadIniFile()
		{
			try
			{
				string installDir = Directory.GetCurrentDirectory();
				CSGlobals.InstallDir= installDir.ToString();
				CSGlobals.ImagesDir = installDir.ToString() + "/images";
				CSGlobals.PicturesDir = installDir.ToString() + "/pictures";
				CSGlobals.ClubID = 1;
				CSGlobals.CustomCustomerID = 0;
				CSGlobals.CustomMemberCard = 0;
				CSGlobals.DBMS = 1;
				string ff = installDir.ToString()+"/cs.ini";
				using(StreamReader sr = new StreamReader(ff.ToString()))
				{
					bool club_def, station_def, region_def,dbms_def, custom_def, 
						turnstile_def, mcard_def, 
						s1_def, s2_def, s3_def, s4_def;
					// Each flag means its key line has been seen and the next non-key line is that
					// key's value.
					club_def=station_def=region_def= dbms_def = turnstile_def = s1_def=s2_def=s3_def=s4_def=custom_def=mcard_def=false;

					string line; 
					// Example: the lines "DBMS" then "2" set the DBMS flag and then store 2. A
					// value line with no key before it changes nothing. Two key lines in a row
					// apply the next value line to both keys.
					while ((line = sr.ReadLine()) != null) 
					{
						if(line == "ClubID") club_def = true;
						else if(line == "StationID") station_def = true;
						else if(line == "RegionID") region_def = true;
						else if(line == "DBMS") dbms_def = true;
						else if(line == "Turnstile") turnstile_def = true;
						else if(line== "CustomCustomer") custom_def = true;
						else if(line== "CustomMemberCard") mcard_def = true;
						else if(line == "Settings1" || line == "Setting1") s1_def = true;
						else if(line == "Settings2" || line == "Setting2") s2_def = true;
						else if(line == "Settings3"  || line == "Setting3") s3_def = true;
						else if(line == "Settings4" || line == "Setting4") s4_def = true;
						else
						{
							// Convert.ToInt32 throws on text that is not a number; the catch below
							// then stops all further reading, but values already stored stay in
							// place.
							if(club_def) 
								CSGlobals.ClubID = Convert.ToInt32(line);

							if(station_def) 
								CSGlobals.StationID = Convert.ToInt32(line);

							if(region_def)
								CSGlobals.ClubRegion = Convert.ToInt32(line);

							if(dbms_def)
								CSGlobals.DBMS = Convert.ToInt32(line);

							if(turnstile_def)
								CSGlobals.UsingAccessControl = Convert.ToInt32(line);
							if(custom_def)
								CSGlobals.CustomCustomerID = Convert.ToInt32(line);
							if(mcard_def)
								CSGlobals.CustomMemberCard = Convert.ToInt32(line);
							if(s1_def)  
							{
								CSGlobals.DatabaseUser = line;
								// The stored value is passed through DecryptText first; a decoded
								// "0" means "use the default user".
								CSGlobals.DatabaseUser = DecryptText(CSGlobals.DatabaseUser);
								if(CSGlobals.DatabaseUser=="0") CSGlobals.DatabaseUser = "sa";
							}
							if(s2_def)
							{
								CSGlobals.DatabasePwd = line;
								CSGlobals.DatabasePwd = DecryptText(CSGlobals.DatabasePwd);
								if(CSGlobals.DatabasePwd=="0") CSGlobals.DatabasePwd = "<default-db-password>";
							}
							if(s3_def)
							{
								// A value of "0" means the default database path: the install
								// directory plus Database/ElreRia.mdb, with a "/" added if it is
								// missing.
								if(line.CompareTo("0") != 0)
									CSGlobals.DatabaseName = line;
								else
								{
									string path = installDir;
									if(!path.EndsWith("/"))
										path = path + "/";

									path = path + "Database/ElreRia.mdb";
									CSGlobals.DatabaseName = path;
								}
							}

							if(s4_def)
							{
								// A value of "0" selects the default server name ElreRia.
								if (line.CompareTo("0")!= 0)
									CSGlobals.DatabaseServer = line;
								else
									CSGlobals.DatabaseServer = "ElreRia";
							}

							 // All flags are cleared after each value line, so a value applies
							 // only to the key line or lines directly before it.
							 club_def=station_def=region_def= dbms_def = turnstile_def = s1_def=s2_def=s3_def=s4_def=custom_def=mcard_def=false;
						}

					}

					// These values reach CSDatabase only if the whole file is read without an
					// exception; a missing or malformed file skips this step.
					CSDatabase.DatabaseName = CSGlobals.DatabaseName;
					CSDatabase.DatabasePassword = CSGlobals.DatabasePwd;
					CSDatabase.DatabaseUserName = CSGlobals.DatabaseUser;
				}

			}
			catch(Exception err)
			{
				string message = err.Message.ToString();
				// On any failure, such as a missing file or a non-numeric value, ClubID and
				// StationID are reset to 1. Other values keep their defaults or whatever was read
				// before the failure.
				CSGlobals.ClubID = 1;
				CSGlobals.StationID = 1;
			}
		}

		/// <summary>
		/// Replaces each character using a fixed substitution table in which every lowercase entry
		/// has a matching uppercase entry. Characters not in the table pass through unchanged, and
		/// an empty input returns an empty string.
		/// </summary>
		private string DecryptText(string cryptedText)
		{
			string crypted="";
			char decryptedText = 'a';
			for(int i = 0; i<cryptedText.Length; i++)
			{
				decryptedText = cryptedText[i];
				if(decryptedText == 'a') decryptedText = 'x'; 
				else if(decryptedText == 'A') decryptedText = 'X';
				else if(decryptedText == 'l') decryptedText = 'd';
				else if(decryptedText == 'L') decryptedText = 'D';
				else if(decryptedText == 'q') decryptedText = 'c';
				else if(decryptedText == 'Q') decryptedText = 'C';
				else if(decryptedText == 'd') decryptedText = 'a';
				else if(decryptedText == 'D') decryptedText = 'A';
				else if(decryptedText == 'c') decryptedText = 'l';
				else if(decryptedText == 'C') decryptedText = 'L';
				else if(decryptedText == 'x') decryptedText = 'q';
				else if(decryptedText == 'X') decryptedText = 'Q';
				else if(decryptedText == 'u') decryptedText = 't';
				else if(decryptedText == 'U') decryptedText = 'T';
				else if(decryptedText == 'b') decryptedText = 's';
				else if(decryptedText == 'B') decryptedText = 'S';
				else if(decryptedText == 's') decryptedText = 'u';
				else if(decryptedText == 'S') decryptedText = 'U';
				else if(decryptedText == 't') decryptedText = 'b';
				else if(decryptedText == 'T') decryptedText = 'B';
				// The result is built by string concatenation, one character per loop pass, in the
				// same order as the input.
				crypted += decryptedText.ToString();
			}
			return crypted;
		}

	}
}

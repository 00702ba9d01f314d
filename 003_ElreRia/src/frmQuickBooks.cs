/*
 * Runs exports from the local database into QuickBooks, either one category per button or several
 * in a fixed sequence. Each Export method reuses one lazily created SplashScreen, passes it to a
 * new exporter object for its category, then hides it and shows that exporter's ResultMessage
 * unless a flag suppresses it. Two values are shared across calls. _DateToStart is read from and
 * written back to the QuickBooksInfo table and bounds invoices, sales and payments.
 * _StartingQuickBooksInsertID, captured once at construction, decides which QuickBooksInserted
 * rows count as this session's results.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace ElreRia
{
	public class frmQuickBooks : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.Button btnAddCustomers;
        private System.Windows.Forms.Button btnUpdateInvoices;
        private System.Windows.Forms.Button btnExportAllTransactions;
        private System.Windows.Forms.Button btnTestConnection;
        private System.Windows.Forms.Label lblQuickBooksMust;
        private System.Windows.Forms.Button btnExportInventory;
		private System.Windows.Forms.Button btnExportMemberships;
		private System.Windows.Forms.Button btnShowResults;
		private System.Windows.Forms.Button btnExportPayments;
		private System.Windows.Forms.Button btnExportSales;
		private System.Windows.Forms.Button btnExportEmployees;
		private System.Windows.Forms.Label lblDateToStart;
		private System.Windows.Forms.DateTimePicker dtpEmportFrom;
		private CSButton btnSetupAccounts;
		private System.Windows.Forms.Button btnExportFees;
		/// <summary>
		/// Result of the latest query for QuickBooksInserted rows newer than the starting ID; it is
		/// replaced each time results are viewed.
		/// </summary>
		private System.Data.DataSet _QuickBooksInsertResultsDS = null;
		/// <summary>
		/// Start date as a DateTime, kept in step with the picker.
		/// </summary>
		private System.DateTime _DateToStartExport;
		/// <summary>
		/// The same start date converted by CSUtilities.GetDate; this integer form is what the
		/// exporters receive and what the table stores. It stays 0 if QuickBooksInfo had no row at
		/// load.
		/// </summary>
		private int _DateToStart;
		private SplashScreen splashScreen;
		/// <summary>
		/// Highest QuickBooksInsertedID at form load, held as a string because it is appended
		/// straight into SQL; "0" when the table is empty.
		/// </summary>
		private string _StartingQuickBooksInsertID;
		/// <summary>
		/// While true, the individual exports skip their message boxes, so an export-all run ends
		/// with a single results dialog.
		/// </summary>
		private bool _ExportingAll;
		/// <summary>
		/// True only inside btnExportFees_Click, so fees exported as the first step of invoices
		/// stay silent.
		/// </summary>
		private bool _ExportingFeesOnly;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must run first because GetQuickBooksInfo assigns
		/// dtpEmportFrom.Value.
		/// </summary>
		public frmQuickBooks()
		{
			InitializeComponent();
			splashScreen = null;
			GetQuickBooksInfo();
			SetStartingQuickBooksID();
			_ExportingAll = false;
			_ExportingFeesOnly = false;
		}

		/// <summary>
		/// Loads the saved start date from the first QuickBooksInfo row. With no row, the picker
		/// keeps its designer value and _DateToStart is left at 0.
		/// </summary>
		private void GetQuickBooksInfo()
		{
			_DateToStartExport = System.DateTime.Now;
			DataSet ds = CSUtilities.GetDataSet("QB","Select * FROM QuickBooksInfo");
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				try
				{
					// The int cast throws when DateToStart is null or not an int, and the catch
					// then falls back to the current time.
					_DateToStartExport = CSUtilities.MakeDateFromInt((int)ds.Tables[0].Rows[0]["DateToStart"]);				
				}
				catch (Exception)
				{
					_DateToStartExport = System.DateTime.Now;
				}
				// When the value differs, assigning it raises ValueChanged, which writes the same
				// date straight back to QuickBooksInfo.
				dtpEmportFrom.Value = _DateToStartExport;
				_DateToStart = CSUtilities.GetDate(_DateToStartExport);
			}
		}

		private void SetStartingQuickBooksID()
		{
			// Descending order puts the largest ID first. For IDs 3, 7 and 12 the start is "12",
			// so only rows inserted later count as results.
			DataSet ds = CSUtilities.GetDataSet("Max QB Inserted","Select QuickBooksInsertedID From QuickBooksInserted ORDER BY QuickBooksInsertedID DESC");
			if (ds == null || ds.Tables[0].Rows.Count <= 0)
			{
				_StartingQuickBooksInsertID = "0";
			}
			else
			{
				_StartingQuickBooksInsertID = ds.Tables[0].Rows[0][0].ToString();
			}

			if (_StartingQuickBooksInsertID == null) _StartingQuickBooksInsertID = "0";
		}

		
		private void btnTestConnection_Click(object sender, System.EventArgs e)
		{
			if (TestConnection())
			{
				System.Windows.Forms.MessageBox.Show("Connection was a success");
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("Failed to connect to QuickBooks");
			}
		}
		
		/// <summary>
		/// Shows the wait cursor while OpenQuickBooks runs and restores it on both outcomes.
		/// </summary>
		private bool TestConnection()
		{
			Cursor = Cursors.WaitCursor;
			if (QuickBooksSession.GetInstance().OpenQuickBooks())
			{
				Cursor = Cursors.Default;
				return true;
			}
			else
			{
				Cursor = Cursors.Default;
				return false;
			}
		}
		
		/// <summary>
		/// Only closes the QuickBooks session. The button's DialogResult of Cancel is what closes a
		/// modally shown form.
		/// </summary>
		private void btnDone_Click(object sender, System.EventArgs e)
		{
			QuickBooksSession.GetInstance().CloseQuickBooks();
		}

		private void btnAddCustomer_Click(object sender, System.EventArgs e)
		{
			ExportMembers();		
		}

		private void btnUpdateInvoices_Click(object sender, System.EventArgs e)
		{
			ExportInvoices();
		}

		private void btnExportMemberships_Click(object sender, System.EventArgs e)
		{
			ExportMembershipPlans();
		}

		private void btnExportInventory_Click(object sender, System.EventArgs e)
		{
			ExportInventoryItems();
		}

		private void btnExportSales_Click(object sender, System.EventArgs e)
		{
			ExportSales();
		}

		private void btnExportEmployees_Click(object sender, System.EventArgs e)
		{
			ExportEmployees();
		}

		private void btnExportPayments_Click(object sender, System.EventArgs e)
		{
			ExportPayments();		
		}

		private void btnExportFees_Click(object sender, System.EventArgs e)
		{
			// The flag is raised just for this call so ExportFees shows its own message.
			_ExportingFeesOnly = true;
			ExportFees();
			_ExportingFeesOnly = false;
		}
		
		/// <summary>
		/// Order is plans, inventory, employees, invoices (which export fees first), sales, then
		/// payments. Members are not part of this run. It ends with one results dialog, or a notice
		/// if nothing new was inserted.
		/// </summary>
		private void btnExportEverything_Click(object sender, System.EventArgs e)
		{
			_ExportingAll = true;
			if (splashScreen == null) splashScreen = new SplashScreen();
			ExportMembershipPlans();
			ExportInventoryItems();
			ExportEmployees();
			ExportInvoices();
			ExportSales();
			ExportPayments();
			if (!ShowResultsOfExport()) MessageBox.Show("Nothing was exported");
			_ExportingAll = false;
		}

		private void ExportInventoryItems()
		{
			if (splashScreen == null) splashScreen = new SplashScreen();
			splashScreen.UpdateText("Exporting Inventory Items");
			splashScreen.Show();
			splashScreen.Refresh();
			QuickBooksInventoryItems inventoryItems = new QuickBooksInventoryItems();
			inventoryItems.AddInventoryItems(splashScreen);
			splashScreen.Hide();
			if (!_ExportingAll)	MessageBox.Show(inventoryItems.ResultMessage);
		}

		/// <summary>
		/// Unlike the other exports, this one always shows its message, since no flag is checked.
		/// </summary>
		private void ExportMembers()
		{
			if (splashScreen == null) splashScreen = new SplashScreen();
			splashScreen.UpdateText("Exporting Members");
			splashScreen.Show();
			splashScreen.Refresh();
			QuickBooksMembers members = new QuickBooksMembers();
			members.AddCustomers(splashScreen,0);
			splashScreen.Hide();
			MessageBox.Show(members.ResultMessage);
		}

		private void ExportMembershipPlans()
		{
			if (splashScreen == null) splashScreen = new SplashScreen();
			splashScreen.UpdateText("Exporting Membership Plans");
			splashScreen.Show();
			splashScreen.Refresh();
			QuickBooksMembershipPlans membershipPlans = new QuickBooksMembershipPlans();
			membershipPlans.InsertMembershipPlans(splashScreen);
			splashScreen.Hide();
			if (!_ExportingAll) MessageBox.Show(membershipPlans.ResultMessage);
		}

		/// <summary>
		/// Fees go out before invoices and stay silent unless the fees-only flag is set. Invoices
		/// are then limited by _DateToStart.
		/// </summary>
		private void ExportInvoices()
		{

            ShowInformationMessage.Show(6);
			ExportFees();
            if (splashScreen == null) splashScreen = new SplashScreen();
			splashScreen.UpdateText("Exporting Invoices");
			splashScreen.Show();
			splashScreen.Refresh();
			QuickBooksInvoices invoices = new QuickBooksInvoices();
			invoices.AddInvoices(splashScreen,_DateToStart);
			splashScreen.Hide();
			if (!_ExportingAll) MessageBox.Show(invoices.ResultMessage);
		}

		private void ExportSales()
		{
			if (splashScreen == null) splashScreen = new SplashScreen();
			splashScreen.UpdateText("Exporting Sales");
			splashScreen.Show();
			splashScreen.Refresh();
			QuickBooksSales sales = new QuickBooksSales();
			sales.PostSales(splashScreen,_DateToStart);
			splashScreen.Hide();
			if (!_ExportingAll) MessageBox.Show(sales.ResultMessage);
		}

		private void ExportEmployees()
		{
			if (splashScreen == null) splashScreen = new SplashScreen();
			splashScreen.UpdateText("Exporting Employees");
			splashScreen.Show();
			splashScreen.Refresh();
			QuickBooksEmployees employees = new QuickBooksEmployees();
			employees.AddEmployees(splashScreen,0);
			splashScreen.Hide();
			if (!_ExportingAll) MessageBox.Show(employees.ResultMessage);
		}

		private void ExportPayments()
		{
			if (splashScreen == null) splashScreen = new SplashScreen();
			splashScreen.UpdateText("Exporting Payments");
			splashScreen.Show();
			splashScreen.Refresh();
			QuickBooksPayments payments = new QuickBooksPayments();
			payments.PostPayments(splashScreen,_DateToStart);
			splashScreen.Hide();
			if (!_ExportingAll) MessageBox.Show(payments.ResultMessage);
		}

		/// <summary>
		/// Its message appears only for a fees-only export, never when it runs as part of invoices.
		/// </summary>
		private void ExportFees()
		{
			if (splashScreen == null) splashScreen = new SplashScreen();
			splashScreen.UpdateText("Exporting Fees");
			splashScreen.Show();
			splashScreen.Refresh();
			QuickBooksFees fees = new QuickBooksFees();
			fees.InsertFees(splashScreen);
			splashScreen.Hide();
			if (_ExportingFeesOnly) MessageBox.Show(fees.ResultMessage);
		}

		/// <summary>
		/// Lists every row inserted since the form opened, across all exports in this session.
		/// Unlike ShowResultsOfExport, it opens the results form even when the query returns
		/// nothing.
		/// </summary>
		private void btnShowResults_Click(object sender, System.EventArgs e)
		{
			
			System.Text.StringBuilder SQLStatement = new System.Text.StringBuilder();
			SQLStatement.Append("Select * from QuickBooksInserted Where QuickBooksInsertedID > ");
			SQLStatement.Append(_StartingQuickBooksInsertID);
			_QuickBooksInsertResultsDS = CSUtilities.GetDataSet("quick books results", SQLStatement.ToString());
			frmQuickBooksResults qbResults = new frmQuickBooksResults(_QuickBooksInsertResultsDS, _StartingQuickBooksInsertID);
			qbResults.ShowDialog();
		}
		
		/// <summary>
		/// Saves the new start date. If QuickBooksInfo has rows, the update has no WHERE and sets
		/// DateToStart on every row. Otherwise it inserts a row holding the date and fixed text in
		/// the other columns.
		/// </summary>
		private void dtpEmportFrom_ValueChanged(object sender, System.EventArgs e)
		{
			DataSet testDs = CSUtilities.GetDataSet("test","Select * from QuickBooksInfo");
			if (testDs != null && testDs.Tables[0].Rows.Count > 0)
			{
				System.Text.StringBuilder SQL = new System.Text.StringBuilder();
				SQL.Append("Update QuickBooksInfo Set DateToStart = ");
				SQL.Append(CSUtilities.GetDate(dtpEmportFrom.Value).ToString());
				CSUtilities.IssueNonQuery(SQL.ToString());
			}
			else
			{
				System.Text.StringBuilder SQL = new System.Text.StringBuilder();
				SQL.Append("INSERT Into QuickBooksInfo (CompanyFileName,UserID,PWD,DateToStart) VALUES('");
				SQL.Append("file name");
				SQL.Append("','user','password',");
				SQL.Append(CSUtilities.GetDate(dtpEmportFrom.Value).ToString());
				SQL.Append(")");
				CSUtilities.IssueNonQuery(SQL.ToString());
			}
			// Both in-memory forms are refreshed so later exports in this session use the new date
			// without reloading.
			_DateToStartExport = dtpEmportFrom.Value;	
			_DateToStart = CSUtilities.GetDate(_DateToStartExport);
		}

		private void btnSetupAccounts_Click(object sender, System.EventArgs e)
		{
			frmQuickBooksAccounts accounts = new frmQuickBooksAccounts();
			accounts.ShowDialog();
		}

		/// <summary>
		/// Returns false when the query fails or finds no rows newer than the starting ID, so the
		/// caller can report that nothing was exported.
		/// </summary>
		private bool ShowResultsOfExport()
		{
			System.Text.StringBuilder SQLStatement = new System.Text.StringBuilder();
			SQLStatement.Append("Select * from QuickBooksInserted Where QuickBooksInsertedID > ");
			SQLStatement.Append(_StartingQuickBooksInsertID);
			_QuickBooksInsertResultsDS = CSUtilities.GetDataSet("quick books results", SQLStatement.ToString());
			if (_QuickBooksInsertResultsDS == null || _QuickBooksInsertResultsDS.Tables[0].Rows.Count <= 0)
			{
				return false;
			}
			else
			{
				frmQuickBooksResults qbResults = new frmQuickBooksResults(_QuickBooksInsertResultsDS, _StartingQuickBooksInsertID);
				qbResults.ShowDialog();
				return true;
			}
		}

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

		/// <summary>
		/// Builds and places the controls and wires each button's Click to its handler. The
		/// picker's MinDate prevents choosing an earlier start date.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnDone = new System.Windows.Forms.Button();
            this.btnAddCustomers = new System.Windows.Forms.Button();
            this.btnUpdateInvoices = new System.Windows.Forms.Button();
            this.btnExportAllTransactions = new System.Windows.Forms.Button();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.lblQuickBooksMust = new System.Windows.Forms.Label();
            this.btnExportInventory = new System.Windows.Forms.Button();
            this.btnExportMemberships = new System.Windows.Forms.Button();
            this.btnShowResults = new System.Windows.Forms.Button();
            this.btnExportPayments = new System.Windows.Forms.Button();
            this.btnExportSales = new System.Windows.Forms.Button();
            this.btnExportEmployees = new System.Windows.Forms.Button();
            this.lblDateToStart = new System.Windows.Forms.Label();
            this.dtpEmportFrom = new System.Windows.Forms.DateTimePicker();
            this.btnSetupAccounts = new ElreRia.CSButton();
            this.btnExportFees = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnDone
            // 
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDone.Location = new System.Drawing.Point(402, 510);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(168, 43);
            this.btnDone.TabIndex = 12;
            this.btnDone.Text = "Done / Close Connection";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // btnAddCustomers
            // 
            this.btnAddCustomers.Location = new System.Drawing.Point(105, 402);
            this.btnAddCustomers.Name = "btnAddCustomers";
            this.btnAddCustomers.Size = new System.Drawing.Size(168, 43);
            this.btnAddCustomers.TabIndex = 7;
            this.btnAddCustomers.Text = "Export Members";
            this.btnAddCustomers.UseVisualStyleBackColor = true;
            this.btnAddCustomers.Click += new System.EventHandler(this.btnAddCustomer_Click);
            // 
            // btnUpdateInvoices
            // 
            this.btnUpdateInvoices.Location = new System.Drawing.Point(308, 353);
            this.btnUpdateInvoices.Name = "btnUpdateInvoices";
            this.btnUpdateInvoices.Size = new System.Drawing.Size(168, 43);
            this.btnUpdateInvoices.TabIndex = 4;
            this.btnUpdateInvoices.Text = "Export Invoices";
            this.btnUpdateInvoices.UseVisualStyleBackColor = true;
            this.btnUpdateInvoices.Click += new System.EventHandler(this.btnUpdateInvoices_Click);
            // 
            // btnExportAllTransactions
            // 
            this.btnExportAllTransactions.Location = new System.Drawing.Point(494, 456);
            this.btnExportAllTransactions.Name = "btnExportAllTransactions";
            this.btnExportAllTransactions.Size = new System.Drawing.Size(168, 43);
            this.btnExportAllTransactions.TabIndex = 13;
            this.btnExportAllTransactions.Text = "Export All Transactions";
            this.btnExportAllTransactions.UseVisualStyleBackColor = true;
            this.btnExportAllTransactions.Click += new System.EventHandler(this.btnExportEverything_Click);
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.Location = new System.Drawing.Point(227, 160);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(343, 50);
            this.btnTestConnection.TabIndex = 1;
            this.btnTestConnection.Text = "Test or Reset Connection to Company File";
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // lblQuickBooksMust
            // 
            this.lblQuickBooksMust.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuickBooksMust.ForeColor = System.Drawing.Color.Red;
            this.lblQuickBooksMust.Location = new System.Drawing.Point(8, 9);
            this.lblQuickBooksMust.Name = "lblQuickBooksMust";
            this.lblQuickBooksMust.Size = new System.Drawing.Size(773, 64);
            this.lblQuickBooksMust.TabIndex = 8;
            this.lblQuickBooksMust.Text = "QuickBooks must be installed and open on this computer to make the connection to " +
    "your data.";
            this.lblQuickBooksMust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnExportInventory
            // 
            this.btnExportInventory.Location = new System.Drawing.Point(105, 353);
            this.btnExportInventory.Name = "btnExportInventory";
            this.btnExportInventory.Size = new System.Drawing.Size(168, 43);
            this.btnExportInventory.TabIndex = 3;
            this.btnExportInventory.Text = "Export Inventory";
            this.btnExportInventory.UseVisualStyleBackColor = true;
            this.btnExportInventory.Click += new System.EventHandler(this.btnExportInventory_Click);
            // 
            // btnExportMemberships
            // 
            this.btnExportMemberships.Location = new System.Drawing.Point(308, 403);
            this.btnExportMemberships.Name = "btnExportMemberships";
            this.btnExportMemberships.Size = new System.Drawing.Size(168, 43);
            this.btnExportMemberships.TabIndex = 8;
            this.btnExportMemberships.Text = "Export Memberships";
            this.btnExportMemberships.UseVisualStyleBackColor = true;
            this.btnExportMemberships.Click += new System.EventHandler(this.btnExportMemberships_Click);
            // 
            // btnShowResults
            // 
            this.btnShowResults.Location = new System.Drawing.Point(193, 510);
            this.btnShowResults.Name = "btnShowResults";
            this.btnShowResults.Size = new System.Drawing.Size(168, 43);
            this.btnShowResults.TabIndex = 11;
            this.btnShowResults.Text = "Show Results of Last Export";
            this.btnShowResults.UseVisualStyleBackColor = true;
            this.btnShowResults.Click += new System.EventHandler(this.btnShowResults_Click);
            // 
            // btnExportPayments
            // 
            this.btnExportPayments.Location = new System.Drawing.Point(494, 353);
            this.btnExportPayments.Name = "btnExportPayments";
            this.btnExportPayments.Size = new System.Drawing.Size(168, 43);
            this.btnExportPayments.TabIndex = 5;
            this.btnExportPayments.Text = "Export Payments";
            this.btnExportPayments.UseVisualStyleBackColor = true;
            this.btnExportPayments.Click += new System.EventHandler(this.btnExportPayments_Click);
            // 
            // btnExportSales
            // 
            this.btnExportSales.Location = new System.Drawing.Point(494, 403);
            this.btnExportSales.Name = "btnExportSales";
            this.btnExportSales.Size = new System.Drawing.Size(168, 43);
            this.btnExportSales.TabIndex = 9;
            this.btnExportSales.Text = "Export Sales";
            this.btnExportSales.UseVisualStyleBackColor = true;
            this.btnExportSales.Click += new System.EventHandler(this.btnExportSales_Click);
            // 
            // btnExportEmployees
            // 
            this.btnExportEmployees.Location = new System.Drawing.Point(105, 456);
            this.btnExportEmployees.Name = "btnExportEmployees";
            this.btnExportEmployees.Size = new System.Drawing.Size(168, 43);
            this.btnExportEmployees.TabIndex = 10;
            this.btnExportEmployees.Text = "Export Employees";
            this.btnExportEmployees.UseVisualStyleBackColor = true;
            this.btnExportEmployees.Click += new System.EventHandler(this.btnExportEmployees_Click);
            // 
            // lblDateToStart
            // 
            this.lblDateToStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateToStart.Location = new System.Drawing.Point(82, 231);
            this.lblDateToStart.Name = "lblDateToStart";
            this.lblDateToStart.Size = new System.Drawing.Size(279, 33);
            this.lblDateToStart.TabIndex = 15;
            this.lblDateToStart.Text = "Date to Start Exporting From";
            this.lblDateToStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpEmportFrom
            // 
            this.dtpEmportFrom.Location = new System.Drawing.Point(378, 238);
            this.dtpEmportFrom.MinDate = new System.DateTime(2008, 12, 1, 0, 0, 0, 0);
            this.dtpEmportFrom.Name = "dtpEmportFrom";
            this.dtpEmportFrom.Size = new System.Drawing.Size(284, 22);
            this.dtpEmportFrom.TabIndex = 2;
            this.dtpEmportFrom.Value = new System.DateTime(2008, 12, 1, 0, 0, 0, 0);
            this.dtpEmportFrom.ValueChanged += new System.EventHandler(this.dtpEmportFrom_ValueChanged);
            // 
            // btnSetupAccounts
            // 
            this.btnSetupAccounts.Location = new System.Drawing.Point(227, 84);
            this.btnSetupAccounts.Name = "btnSetupAccounts";
            this.btnSetupAccounts.Size = new System.Drawing.Size(343, 54);
            this.btnSetupAccounts.TabIndex = 0;
            this.btnSetupAccounts.Text = "Set your quickbooks accounts";
            this.btnSetupAccounts.UseVisualStyleBackColor = true;
            this.btnSetupAccounts.Click += new System.EventHandler(this.btnSetupAccounts_Click);
            // 
            // btnExportFees
            // 
            this.btnExportFees.Location = new System.Drawing.Point(308, 456);
            this.btnExportFees.Name = "btnExportFees";
            this.btnExportFees.Size = new System.Drawing.Size(168, 43);
            this.btnExportFees.TabIndex = 16;
            this.btnExportFees.Text = "Export Fees";
            this.btnExportFees.UseVisualStyleBackColor = true;
            this.btnExportFees.Click += new System.EventHandler(this.btnExportFees_Click);
            // 
            // frmQuickBooks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(793, 571);
            this.ControlBox = false;
            this.Controls.Add(this.btnExportFees);
            this.Controls.Add(this.btnSetupAccounts);
            this.Controls.Add(this.dtpEmportFrom);
            this.Controls.Add(this.lblDateToStart);
            this.Controls.Add(this.btnExportEmployees);
            this.Controls.Add(this.btnExportSales);
            this.Controls.Add(this.btnExportPayments);
            this.Controls.Add(this.btnShowResults);
            this.Controls.Add(this.btnExportMemberships);
            this.Controls.Add(this.btnExportInventory);
            this.Controls.Add(this.lblQuickBooksMust);
            this.Controls.Add(this.btnTestConnection);
            this.Controls.Add(this.btnExportAllTransactions);
            this.Controls.Add(this.btnUpdateInvoices);
            this.Controls.Add(this.btnAddCustomers);
            this.Controls.Add(this.btnDone);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "frmQuickBooks";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Quick Books";
            this.ResumeLayout(false);

		}
	}
}

/*
 * Shows a small always-on-top window while a sale or no-sale receipt is printed through a Crystal
 * Reports file. A caller sets TransactionID, and may set PrinterName, ShowAskToPrint and
 * PrintNoSaleReceipt, then calls AskToPrint. AskToPrint decides from the global receipt setting or
 * a yes/no prompt whether to print, calls PrintReceipt, and disposes the form. PrintReceipt opens
 * an electronic cash drawer if one is configured and picks a printer and a report file. It then
 * either hands printing to CSPrintReceipt or loads the report, points every table at the
 * configured database, and prints the configured number of copies.
 */
using System;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Threading;
using System.Text;


namespace ElreRia
{
	/// <summary>
	/// Summary description for frmPrintReceipt.
	/// </summary>
	public class frmPrintReceipt : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelPrintingReceipt;
		private System.Windows.Forms.Label labelDefaultPrinter;
		/// <summary>
		/// Transaction whose receipt is printed; used in the report selection formula and by
		/// IsCharged.
		/// </summary>
		private int m_TransactionID;
		/// <summary>
		/// The constructor sets this to true; when false, AskToPrint prints without consulting the
		/// global receipt setting.
		/// </summary>
		private bool m_ShowAskToPrint;
		/// <summary>
		/// False by default. When true, the no-sale report is chosen, the newest NoSale row for
		/// this station is selected, and exactly one copy is printed.
		/// </summary>
		private bool _PrintNoSaleReceipt;

		/// <summary>
		/// Write-only and only changes the shown label; PrintReceipt picks its own printer and
		/// overwrites this label before printing.
		/// </summary>
		public string PrinterName
		{
			set
			{
				labelDefaultPrinter.Text = value;
			}
		}

		public int TransactionID
		{
			set
			{
				m_TransactionID = value;
			}
		}

		public bool ShowAskToPrint
		{
			set
			{
				m_ShowAskToPrint = value;
			}
		}

		public bool PrintNoSaleReceipt
		{
			set
			{
				_PrintNoSaleReceipt = value;
			}
		}

		private System.ComponentModel.Container components = null;

		public frmPrintReceipt()
		{
			InitializeComponent();
			m_ShowAskToPrint = true;
			_PrintNoSaleReceipt = false;

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
			this.labelPrintingReceipt = new System.Windows.Forms.Label();
			this.labelDefaultPrinter = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelPrintingReceipt
			// 
			this.labelPrintingReceipt.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelPrintingReceipt.Location = new System.Drawing.Point(33, 23);
			this.labelPrintingReceipt.Name = "labelPrintingReceipt";
			this.labelPrintingReceipt.Size = new System.Drawing.Size(287, 28);
			this.labelPrintingReceipt.TabIndex = 0;
			this.labelPrintingReceipt.Text = "PRINTING RECEIPT ...";
			// 
			// labelDefaultPrinter
			// 
			this.labelDefaultPrinter.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDefaultPrinter.Location = new System.Drawing.Point(27, 62);
			this.labelDefaultPrinter.Name = "labelDefaultPrinter";
			this.labelDefaultPrinter.Size = new System.Drawing.Size(293, 49);
			this.labelDefaultPrinter.TabIndex = 1;
			this.labelDefaultPrinter.Text = "Default Printer";
			this.labelDefaultPrinter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmPrintReceipt
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(348, 135);
			this.ControlBox = false;
			this.Controls.Add(this.labelDefaultPrinter);
			this.Controls.Add(this.labelPrintingReceipt);
			this.Name = "frmPrintReceipt";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Printing Receipt";
			this.TopMost = true;
			this.Activated += new System.EventHandler(this.frmPrintReceipt_Activated);
			this.Load += new System.EventHandler(this.frmPrintReceipt_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// With ShowAskToPrint true, the ALLWAYS setting prints, PROMPT prints only on Yes or OK,
		/// and any other setting prints nothing; with it false the receipt always prints. The form
		/// is disposed at the end, so it cannot be reused after this returns.
		/// </summary>
		public void AskToPrint()
		{
			// Repaints first because the modal prompt and the print job both run on this thread,
			// so the labels would otherwise not be drawn while they run.
			this.Refresh();

			bool bPrintReceipt = false;

			//some clients are programmed to allwyas print the receipt do not ask
			if(m_ShowAskToPrint)
			{
				if(CSGlobals.printReceipts  == CSConstants.PRINT_RECEIPTS_ALLWAYS)
				{
					bPrintReceipt = true;
				}
				else if(CSGlobals.printReceipts == CSConstants.PRINT_RECEIPTS_PROMPT)
				{
					frmCSMessageBox frmCSMB = new frmCSMessageBox("Would you like to print a receipt?", 1);
					DialogResult result = frmCSMB.ShowDialog();
					if(result == DialogResult.Yes ||
						result == DialogResult.OK)
						bPrintReceipt = true;
				}
			}
			else
				bPrintReceipt = true;

			if(bPrintReceipt)
			{
				this.Cursor = Cursors.WaitCursor;
				PrintReceipt();
				this.Cursor = Cursors.Default;
			}
				

			if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Dispose() answers a modal caller; Mono needs it said
			base.Dispose();
		}

		/// <summary>
		/// Opens the cash drawer before anything else, even for the customized customer ID whose
		/// branch prints nothing. Printer order is the configured receipt printer, else the report
		/// printer, else the system default when any printer is installed.
		/// </summary>
		public void PrintReceipt()
		{
			if(CSGlobals.CashDrawer == CSConstants.CASH_DRAWER_ELECTRONIC)
			{
				CSOpenElectronicCashDrawer cashDrawer = new CSOpenElectronicCashDrawer();
				cashDrawer.OpenCashDrawer(false);
			}

			//this customized customer does its receipt printing elsewhere, so nothing is printed here
			if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_POWERHOUSE_GYM)
			{
			}
			else
			{

			string PrinterToUse = CSGlobals.PrinterNone;
			if(CSGlobals.ReceiptPrinter != CSGlobals.PrinterNone)
			{
				PrinterToUse = CSGlobals.ReceiptPrinter;
			}
			else
			{
				PrinterToUse = CSGlobals.ReportPrinter;
			}

			// A new PrintDocument carries the system default printer name; with no installed
			// printers PrinterToUse stays PrinterNone and printing is refused further down.
			if(PrinterToUse == CSGlobals.PrinterNone)
			{
				if(System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0)
				{
					System.Drawing.Printing.PrintDocument pDoc = new System.Drawing.Printing.PrintDocument();
					PrinterToUse = pDoc.PrinterSettings.PrinterName;
				}
			}

			string receiptFileName = "NONE";

			// InstallDir is changed in place, so every later use of it sees the trailing
			// slash.
			if(!CSGlobals.InstallDir.EndsWith("/"))
				CSGlobals.InstallDir +="/";

			// Report folder by DBMS: 1 and 3 share ReportsODBC, 4 uses ReportsSQL, and any other
			// value uses Reports.
			if(CSGlobals.DBMS == 1 || CSGlobals.DBMS == 3)
				receiptFileName = CSGlobals.InstallDir + "ReportsODBC/";
			else if(CSGlobals.DBMS == 4)
				receiptFileName = CSGlobals.InstallDir + "ReportsSQL/";
			else
				receiptFileName = CSGlobals.InstallDir + "Reports/";

			string m_NoSaleID = "0";
			string m_NoSaleQuery = "";
			StringBuilder m_sb = new StringBuilder();
			if(_PrintNoSaleReceipt)
			{
				// Rows are ordered newest first, so row 0 holds the highest NoSaleID; for example
				// ID 42 gives the formula {NoSale.NoSaleID} = 42.
				m_sb.Append("Select * From NoSale Where StationID = ");
				m_sb.Append(CSGlobals.StationID);
				m_sb.Append(" Order by NoSaleID DESC");

				DataSet ds = CSUtilities.GetDataSet("no sale id", m_sb.ToString());
				// A null data set or no rows leaves m_NoSaleID at "0" and m_NoSaleQuery unchanged.
				if (ds != null && ds.Tables[0].Rows.Count > 0)
				{
					m_NoSaleID = ds.Tables[0].Rows[0]["NoSaleID"].ToString();
					m_NoSaleQuery = "{NoSale.NoSaleID} = " + m_NoSaleID;
				}
			}

			//if a receipt printer then use reportDir
			if(CSGlobals.ReceiptPrinter != CSGlobals.PrinterNone)
			{
				// Reduces to: the custom ID is GO_VERTICAL, ISLAND_HOUSE or CRYSTAL_RECEIPT. Those
				// customers use the receipt-printer report below; every other customer with a
				// receipt printer is printed by CSPrintReceipt and returns without loading a
				// report.
				if(!(CSGlobals.CustomCustomerID != CSConstants.CUSTOMIZED_GO_VERTICAL &&
					CSGlobals.CustomCustomerID != CSConstants.CUSTOMIZED_ISLAND_HOUSE) ||
					CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_CRYSTAL_RECEIPT)
				{
					if(_PrintNoSaleReceipt)
					{
						receiptFileName = receiptFileName + "NoSaleReceiptPrinter.rpt";
					}
					else
					{
						receiptFileName = receiptFileName + "PrintReceipt_ReceiptPrinter.rpt";
					}
				}
				else
				{
					// A false result from CSPrintReceipt only shows its ErrorMessage; the method
					// still returns and does not fall back to the report.
					CSPrintReceipt printReceipt = new CSPrintReceipt(m_TransactionID, PrinterToUse);
					if(_PrintNoSaleReceipt)
					{
						if(!printReceipt.PrintNoSaleReceipt(m_NoSaleID))
						{
							MessageBox.Show(printReceipt.ErrorMessage);
						}
						receiptFileName = receiptFileName + "NoSaleReceiptPrinter.rpt";
					}
					else
					{
						if(!printReceipt.PrintReceipt())
						{
							MessageBox.Show(printReceipt.ErrorMessage);
						}
						receiptFileName = receiptFileName + "PrintReceipt_ReceiptPrinter.rpt";
					}


					return;
				}
			}
			else //normal printer so use report for that type of printer
			{
				// No receipt printer is configured, so the normal-printer layouts are used even
				// when the system default printer is chosen.
				if(_PrintNoSaleReceipt)
					receiptFileName = receiptFileName + "NoSaleNormalPrinter.rpt";
				else
					receiptFileName = receiptFileName + "PrintReceipt_NormalPrinter.rpt";
			}


			ReportDocument rep = new ReportDocument();
			// If the file is missing, a message is shown, the report is disposed, and nothing
			// prints.
			if(File.Exists(receiptFileName))
			{
				rep.Load(receiptFileName);
			}				
			else
			{
				MessageBox.Show("You are missing report -> PrintReceipt");
				rep.Dispose();
				return;
			}

			if(rep == null)
			{
				MessageBox.Show("There Was a Problem Creating The Receipt");
			}
			else
			{
				labelDefaultPrinter.Text = PrinterToUse;
				ConnectionInfo crConnectionInfo = new ConnectionInfo();
				// Credentials by DBMS: 1 and 3 use fixed server names, 4 uses the configured
				// server and database, and 5 sets only the database with an empty user ID. Any
				// other value leaves ConnectionInfo unset.
				if(CSGlobals.DBMS == 3)
				{
					crConnectionInfo.ServerName = "ElreRia_SQL";
					crConnectionInfo.Password = CSUtilities.DatabasePassword;
					crConnectionInfo.UserID = CSUtilities.DatabaseUserName;
				}
				else if(CSGlobals.DBMS == 1)
				{
					crConnectionInfo.ServerName = "ElreRia";
					crConnectionInfo.Password = CSUtilities.DatabasePassword;
					crConnectionInfo.UserID = CSUtilities.DatabaseUserName;
				}
				else if(CSGlobals.DBMS == 5)
				{
					crConnectionInfo.DatabaseName = CSGlobals.DatabaseName;
					crConnectionInfo.Password = CSUtilities.DatabasePassword;
					crConnectionInfo.UserID = "";
				}
				else if(CSGlobals.DBMS == 4)
				{
					crConnectionInfo.ServerName = CSGlobals.DatabaseServer;
					crConnectionInfo.DatabaseName = CSGlobals.DatabaseName;
					crConnectionInfo.Password = CSUtilities.DatabasePassword;
					crConnectionInfo.UserID = CSUtilities.DatabaseUserName;
				}
				Database database = rep.Database;
				Tables tables = database.Tables;
				CrystalDecisions.CrystalReports.Engine.Table table;
				TableLogOnInfo logOnInfo;
				// Every table gets the same connection. For DBMS 5, the table's own connection is
				// first allowed a custom connection and given the database name before
				// crConnectionInfo replaces it.
				foreach (CrystalDecisions.CrystalReports.Engine.Table t in tables)
				{
					table = t;
					logOnInfo = table.LogOnInfo;
					if(CSGlobals.DBMS == 5)
					{
						logOnInfo.ConnectionInfo.AllowCustomConnection = true;
						logOnInfo.ConnectionInfo.DatabaseName = CSGlobals.DatabaseName;
					}
					logOnInfo.ConnectionInfo = crConnectionInfo;
					table.ApplyLogOnInfo(logOnInfo);
				}

				// For example, transaction 1507 gives {Transactions.TransactionID} = 1507; no-sale
				// receipts use the NoSale formula built earlier instead.
				StringBuilder sb = new StringBuilder("{Transactions.TransactionID} = ", 150);
				sb.Append(m_TransactionID);

				if(!_PrintNoSaleReceipt)
					rep.DataDefinition.RecordSelectionFormula = sb.ToString();
				else
					rep.DataDefinition.RecordSelectionFormula = m_NoSaleQuery;
	
				System.Threading.Thread.Sleep(250);

				//check to see if the printer they want to use is installed on this machine
				Boolean printerInstalled = false;
				// This is an exact, case-sensitive name match; a configured printer that is not
				// installed on this machine means nothing prints.
				foreach (String printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
				{
					if(PrinterToUse == printer)
					{
						printerInstalled = true;
						break;
					}
				}
			
				if((PrinterToUse != CSGlobals.PrinterNone) && printerInstalled)
				{
					rep.PrintOptions.PrinterName = PrinterToUse;
					// Copies are HowManyReceipts plus one when IsCharged is true and
					// PrintExtraWhenCharging is nonzero, forced to 1 for no-sale. For example, 2
					// on a charged sale prints 3, and 0 on an uncharged sale prints none.
					int copies = CSGlobals.HowManyReceipts;
					if(IsCharged() && CSGlobals.PrintExtraWhenCharging != 0)
						copies++;

					if(_PrintNoSaleReceipt)
						copies = 1;

					while(copies > 0)
					{
						// Each call prints one uncollated copy; page range 0 to 0 prints all
						// pages.
						rep.PrintToPrinter(1,false,0,0);
						copies --;
					}
				}
				else
				{
					if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Hide() answers a modal caller; Mono needs it said
					this.Hide();
					MessageBox.Show("Count not find a printer to print this receipt");
				}
			}
			// Reached after printing or after the no-printer message, but not on the missing-file
			// path.
			rep.Close();
			rep.Dispose();
			}
		}

		private void frmPrintReceipt_Load(object sender, System.EventArgs e)
		{
		}

		private void frmPrintReceipt_Activated(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Returns true when the transaction has a payment with PaymentMethodID 3 or 4, or else any
		/// accountsreceivable row. For no-sale receipts it returns false without querying, and a
		/// null data set counts as no rows.
		/// </summary>
		private bool IsCharged()
		{
			if (_PrintNoSaleReceipt) return false;
			StringBuilder m_sb = new StringBuilder("Select * FROM transactionpayments WHERE TransactionID = ", 250);
			m_sb.Append(m_TransactionID);
			m_sb.Append(" AND (PaymentMethodID = ");
			m_sb.Append(3);
			m_sb.Append(" OR PaymentMethodID = ");
			m_sb.Append(4);
			m_sb.Append(")");

			DataSet ds = CSUtilities.GetDataSet("isCharged", m_sb.ToString());
			if (ds != null && ds.Tables[0].Rows.Count > 0)
				return true;
			else
			{
				m_sb.Remove(0, m_sb.Length);
				m_sb.Append("Select * FROM accountsreceivable WHERE TransactionID = ");
				m_sb.Append(m_TransactionID);

				ds = CSUtilities.GetDataSet("isCharged", m_sb.ToString());
				if (ds != null && ds.Tables[0].Rows.Count > 0)
					return true;
				else
					return false;
			}
		}
	}
}

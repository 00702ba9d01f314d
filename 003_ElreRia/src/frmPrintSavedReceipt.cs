/*
 * Prints a saved receipt: the caller sets SavedTransactionID and calls PrintSavedReceipt. That
 * method picks a printer, loads the saved-receipt Crystal report from the DBMS-specific folder,
 * points every table at the configured database, and prints one copy. Printer fallback, report
 * folder and database logon follow the same rules as the sale-receipt form, and rows are selected
 * by {SavedReceipt.SavedTransactionID}. There is no cash drawer, no prompt and no copy count, and
 * the form itself only shows status labels.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Threading;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmPrintSavedReceipt.
	/// </summary>
	public class frmPrintSavedReceipt : System.Windows.Forms.Form
	{
		/// <summary>
		/// Write-only through SavedTransactionID and read only when building the selection formula.
		/// </summary>
		private int _SavedTransactionID;
		private System.Windows.Forms.Label labelPrintingReceipt;
		private System.Windows.Forms.Label labelDefaultPrinter;


		public int SavedTransactionID
		{
			set
			{
				_SavedTransactionID = value;
			}
		}

		private System.ComponentModel.IContainer components = null;

		public frmPrintSavedReceipt()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Printer order is the receipt printer, else the report printer, else the system default
		/// when any printer is installed; otherwise it stays PrinterNone and nothing prints.
		/// </summary>
		public void PrintSavedReceipt()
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

			if(CSGlobals.DBMS == 1 || CSGlobals.DBMS == 3)
				receiptFileName = CSGlobals.InstallDir + "ReportsODBC/";
			else if(CSGlobals.DBMS == 4)
				receiptFileName = CSGlobals.InstallDir + "ReportsSQL/";
			else
				receiptFileName = CSGlobals.InstallDir + "Reports/";

			// The layout follows whether a receipt printer is configured, not which printer was
			// finally chosen.
			if(CSGlobals.ReceiptPrinter != CSGlobals.PrinterNone)
			{
				receiptFileName = receiptFileName + "PrintSavedReceipt_ReceiptPrinter.rpt";
			}
			else //normal printer so use report for that type of printer
			{
				receiptFileName = receiptFileName + "PrintSavedReceipt_NormalPrinter.rpt";
			}

			ReportDocument rep = new ReportDocument();
			// A missing report shows a message and returns without printing.
			if(File.Exists(receiptFileName))
			{
				rep.Load(receiptFileName);
			}				
			else
			{
				MessageBox.Show("You are missing report -> Print Saved Receipt");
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
				// DBMS 1 and 3 use fixed server names, 4 the configured server and database, and 5
				// only the database with an empty user ID; other values leave the connection
				// unset.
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
				// The DBMS 5 adjustments to the table's own connection are made before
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

				// For example, saved ID 88 gives {SavedReceipt.SavedTransactionID} = 88.
				System.Text.StringBuilder sb = new System.Text.StringBuilder("{SavedReceipt.SavedTransactionID} = ", 150);
				sb.Append(_SavedTransactionID);
				rep.DataDefinition.RecordSelectionFormula = sb.ToString();

				System.Threading.Thread.Sleep(250);

				//check to see if the printer they want to use is installed on this machine
				Boolean printerInstalled = false;
				// This is an exact, case-sensitive match; if the chosen printer is not installed,
				// nothing prints.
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
					// Prints exactly one copy of all pages, whatever HowManyReceipts is set to.
					rep.PrintToPrinter(1,false,0,0);
				}
				else
				{
					if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Hide() answers a modal caller; Mono needs it said
					this.Hide();
					MessageBox.Show("Count not find a printer to print this receipt");
				}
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
			this.labelPrintingReceipt.Location = new System.Drawing.Point(83, 19);
			this.labelPrintingReceipt.Name = "labelPrintingReceipt";
			this.labelPrintingReceipt.Size = new System.Drawing.Size(287, 28);
			this.labelPrintingReceipt.TabIndex = 1;
			this.labelPrintingReceipt.Text = "PRINTING RECEIPT ...";
			// 
			// labelDefaultPrinter
			// 
			this.labelDefaultPrinter.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDefaultPrinter.Location = new System.Drawing.Point(57, 60);
			this.labelDefaultPrinter.Name = "labelDefaultPrinter";
			this.labelDefaultPrinter.Size = new System.Drawing.Size(293, 49);
			this.labelDefaultPrinter.TabIndex = 2;
			this.labelDefaultPrinter.Text = "Default Printer";
			this.labelDefaultPrinter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmPrintSavedReceipt
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(399, 157);
			this.ControlBox = false;
			this.Controls.Add(this.labelDefaultPrinter);
			this.Controls.Add(this.labelPrintingReceipt);
			this.Name = "frmPrintSavedReceipt";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Print Saved Receipt";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

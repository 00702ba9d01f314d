/*
 * Lists the available reports in a left-hand list box and, when one is picked, checks the user's
 * report permissions. It then either opens a dedicated dialog for that report or loads a Crystal
 * Reports file into the embedded viewer. InitScreen fills the list from the Reports table, keeping
 * each row's IDs and file name in a ReportListBoxEntry. The selection handler reads that entry
 * back and dispatches mostly on ModuleID, sometimes on the .rpt file name. The report folder is
 * chosen from CSGlobals.DBMS and CSGlobals.InstallDir at construction and again on every
 * selection, and the constructor may add a trailing slash to the shared InstallDir.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Summary description for ReportsScreen.
	/// </summary>
	public class ReportsScreen : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// An empty string is ignored and the current path kept. The selection handler recomputes
		/// m_ReportPath from the database type on every pick, so a value set here lasts only until
		/// the next selection.
		/// </summary>
		public string ReportPath	
		{
			get
			{return m_ReportPath;}
			set
			{if(value.Length != 0){m_ReportPath = value;}}
		}

		/// <summary>
		/// Read-only; the selection handler refreshes it from CSGlobals.PicturesDir and makes sure
		/// it ends with a slash.
		/// </summary>
		public string PicturesPath
		{
			get{return m_PicturesPath;}			
		}
		
		/// <summary>
		/// Initial value only; the constructor replaces it with a folder chosen by database type.
		/// </summary>
		private string m_ReportPath = CSGlobals.InstallDir + "/Reports/";
		private string m_PicturesPath = CSGlobals.PicturesDir;
		/// <summary>
		/// One list box item per Reports row; ModuleID drives the permission checks and dispatch,
		/// and ModuleName is the .rpt file name appended to the report folder.
		/// </summary>
		private struct ReportListBoxEntry
		{
			public int ReportID;
			public string Name;
			public string ModuleName;
			public int ModuleID;

			/// <summary>
			/// The list box displays whatever ToString returns, and InitScreen measures this same
			/// text to size the panel.
			/// </summary>
			public override string ToString()
			{return Name;}
		}

		private System.Windows.Forms.Panel pnlReportsList;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel pnlCRViewer;
		private System.Windows.Forms.ListBox lstReportList;
		private CrystalDecisions.Windows.Forms.CrystalReportViewer CrViewerNew;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This appends a trailing slash to the shared CSGlobals.InstallDir, so every later
		/// path built by simple concatenation has a separator.
		/// </summary>
		public ReportsScreen()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			//
			if(!CSGlobals.InstallDir.EndsWith("/"))
				CSGlobals.InstallDir += "/";
			// DBMS 1 or 3 selects ReportsODBC, 4 selects ReportsSQL, anything else Reports; e.g.
			// InstallDir "C:/App" becomes "C:/App/" and, with DBMS 4, the path becomes
			// "C:/App/ReportsSQL/".
			if(CSGlobals.DBMS == 3 || CSGlobals.DBMS == 1)
				m_ReportPath = CSGlobals.InstallDir + "ReportsODBC/";
			else if (CSGlobals.DBMS == 4)
				m_ReportPath = CSGlobals.InstallDir + "ReportsSQL/";
			else 
				m_ReportPath = CSGlobals.InstallDir + "Reports/";
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose; a finalizer call goes
			// straight to the base class.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlReportsList = new System.Windows.Forms.Panel();
			this.lstReportList = new System.Windows.Forms.ListBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.pnlCRViewer = new System.Windows.Forms.Panel();
			this.CrViewerNew = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.pnlReportsList.SuspendLayout();
			this.pnlCRViewer.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlReportsList
			// 
			this.pnlReportsList.AutoScroll = true;
			this.pnlReportsList.Controls.Add(this.lstReportList);
			this.pnlReportsList.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlReportsList.Location = new System.Drawing.Point(0, 0);
			this.pnlReportsList.Name = "pnlReportsList";
			this.pnlReportsList.Size = new System.Drawing.Size(96, 488);
			this.pnlReportsList.TabIndex = 0;
			// 
			// lstReportList
			// 
			this.lstReportList.BackColor = System.Drawing.Color.White;
			this.lstReportList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstReportList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstReportList.ItemHeight = 15;
			this.lstReportList.Location = new System.Drawing.Point(0, 0);
			this.lstReportList.Name = "lstReportList";
			this.lstReportList.Size = new System.Drawing.Size(96, 484);
			this.lstReportList.TabIndex = 0;
			this.lstReportList.SelectedIndexChanged += new System.EventHandler(this.lstReportList_SelectedIndexChanged);
			// 
			// splitter1
			// 
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitter1.Location = new System.Drawing.Point(96, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 488);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// pnlCRViewer
			// 
			this.pnlCRViewer.AutoScroll = true;
			this.pnlCRViewer.Controls.Add(this.CrViewerNew);
			this.pnlCRViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCRViewer.Location = new System.Drawing.Point(104, 0);
			this.pnlCRViewer.Name = "pnlCRViewer";
			this.pnlCRViewer.Size = new System.Drawing.Size(680, 488);
			this.pnlCRViewer.TabIndex = 2;
			// 
			// CrViewerNew
			// 
			this.CrViewerNew.ActiveViewIndex = -1;
			this.CrViewerNew.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.CrViewerNew.Dock = DockStyle.Fill;
			this.CrViewerNew.Location = new System.Drawing.Point(0, 0);
			this.CrViewerNew.Name = "CrViewerNew";
			this.CrViewerNew.Size = new System.Drawing.Size(680, 488);
			this.CrViewerNew.TabIndex = 2;
			this.CrViewerNew.ViewTimeSelectionFormula = "";
			// 
			// ReportsScreen
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.pnlCRViewer);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.pnlReportsList);
			this.Name = "ReportsScreen";
			this.Size = new System.Drawing.Size(784, 488);
			this.pnlReportsList.ResumeLayout(false);
			this.pnlCRViewer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Loads the report list from the database and sizes the list panel to the longest name.
		/// Existing items are not cleared, so a second call inserts another copy of every row ahead
		/// of the ones already there.
		/// </summary>
		public void InitScreen()
		{
			int MaxWidth = 0;

			// Rows with ModuleID 0 are never listed; the exclusions below are appended before the
			// ORDER BY clause, which must stay last.
			string sqlStatement = @"Select ReportID, Name, ModuleName, ModuleID from Reports " +
				@"WHERE ModuleID <> 0";
			// Module 104 is hidden unless the members card is paid for or this is a demo. Module
			// 901 is shown only for the Prinerio customisation.
			if (!CSGlobals.paidForMembersCard && !CSGlobals.isDemo)
			{
				sqlStatement = sqlStatement + @" AND ModuleID <> 104";
			}
			if (CSGlobals.CustomCustomerID != CSConstants.CUSTOMIZED_PRINERIO)
			{
				sqlStatement = sqlStatement + @" AND ModuleID <> 901 ";
			}
			sqlStatement = sqlStatement + @" order by Name ASC";

			// A null result leaves the list and the panel width unchanged.
			DataSet dsReports = CSUtilities.GetDataSet("Reports", sqlStatement);
			if(dsReports == null)
				return;

			for(int i=0; i<dsReports.Tables[0].Rows.Count; i++)
			{
				DataRow drReports = dsReports.Tables[0].Rows[i];
				ReportListBoxEntry rleReportEntry = new ReportListBoxEntry();
				// ReportID, Name and ModuleName are cast directly, so they must come back as an
				// int and non-null strings; ModuleID goes through ToString and Convert, so any
				// numeric column type works.
				rleReportEntry.ReportID = (int)drReports["ReportID"];
				rleReportEntry.Name = (string)drReports["Name"];
				rleReportEntry.ModuleName = (string)drReports["ModuleName"];
				string str = drReports["ModuleID"].ToString();
				rleReportEntry.ModuleID = Convert.ToInt32(str);

				// Rows arrive sorted by name and are inserted at their row index, which keeps that
				// order.
				lstReportList.Items.Insert(i, rleReportEntry);

				Font font = lstReportList.Font;
				// Pixel width of the displayed text in the list's bold 9 pt font; the widest value
				// seen becomes the panel width.
				SizeF strSizef = Graphics.FromHwnd(lstReportList.Handle).MeasureString(rleReportEntry.ToString(), font);
				Size strSize = strSizef.ToSize();
				if (strSize.Width > MaxWidth)
				{
					MaxWidth = strSize.Width;
				}
			}
			// With no rows MaxWidth stays 0, so the panel is set to zero width.
			pnlReportsList.Width	= MaxWidth;
		}

		/// <summary>
		/// Runs whenever the selection changes. After the permission checks it rebuilds the report
		/// and picture paths, then follows exactly one branch of the dispatch chain below.
		/// </summary>
		private void lstReportList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clearing the selection raises this event with index -1, and there is no entry to
			// read then.
			if (lstReportList.SelectedIndex == -1)
				return;

			ReportListBoxEntry rleReportEntry = (ReportListBoxEntry)lstReportList.SelectedItem;

			#region  SecurityReports
			// The permission checks form one else-if chain, so only the first matching condition
			// is tested. Ranges: general below 100, sales 101 to 105 and 108, financial above 200,
			// employee 112 to 125 and 37. Module 37 falls under general and reaches the employee
			// check only when general reports are allowed. In each denied case admins continue and
			// everyone else gets a message and the handler returns.
			if (!CSSecurityReports.GetInstance().GeneralReports && rleReportEntry.ModuleID < 100)
			{
				if (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP) 
				{
					// user is admin, let him by
				}
				else
				{
					MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
					return;
				}
			}
			else if (!CSSecurityReports.GetInstance().SalesReports && 
				((rleReportEntry.ModuleID >=101 && rleReportEntry.ModuleID <=105)
						|| rleReportEntry.ModuleID == 108))
			{
				if (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP) 
				{
					// user is admin, let him by
				}
				else
				{
					MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
					return;
				}
			}
			else if (!CSSecurityReports.GetInstance().FinancialReports && rleReportEntry.ModuleID >200)
			{
				if (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP) 
				{
					// user is admin, let him by
				}
				else
				{
					MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
					return;
				}
			}
				#endregion
			#region SecurityEmployees
			else if (!CSSecurityEmployees.GetInstance().ViewReports && 
				((rleReportEntry.ModuleID >=112 && rleReportEntry.ModuleID <= 125) || 
				rleReportEntry.ModuleID == 37))
			{
				if (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP) 
				{
					// user is admin, let him by
				}
				else
				{
					MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
					return;
				}
			}
			#endregion

			// Recomputed on every selection so that changes to CSGlobals.DBMS or InstallDir after
			// construction take effect; uses the same mapping as the constructor.
			if(!CSGlobals.InstallDir.EndsWith("/"))
				CSGlobals.InstallDir += "/";

			if(CSGlobals.DBMS == 1 || CSGlobals.DBMS == 3)
				m_ReportPath = CSGlobals.InstallDir + "ReportsODBC/";
			else if (CSGlobals.DBMS == 4)
				m_ReportPath = CSGlobals.InstallDir + "ReportsSQL/";
			else 
				m_ReportPath = CSGlobals.InstallDir + "Reports/";

			// The trailing slash lets file names be appended directly.
			m_PicturesPath = CSGlobals.PicturesDir;
			if (!m_PicturesPath.EndsWith("/"))
			{
				m_PicturesPath += "/";
			}
			// Default file to load; only the mailing-label branch replaces it.
			string reportpathandfile = m_ReportPath + rleReportEntry.ModuleName;
			
			// For this customer the weights report opens a member search first. After OK the
			// chosen member goes to the custom form and the chain ends without loading the .rpt;
			// Cancel returns.
			if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_CURVES && rleReportEntry.ModuleName == @"WeightsAndMeasures.rpt")
			{
				frmSearchDialog dlg = new frmSearchDialog();
				if( dlg.ShowDialog() == DialogResult.OK)
				{
					frmCurvesWeightAndMeasures wam = new frmCurvesWeightAndMeasures();
					wam.MemberID = dlg.MemberID;
					wam.FirstName = dlg.FirstName;
					wam.LastName = dlg.LastName;

					wam.ShowDialog();
					wam.Dispose();
					dlg.Dispose();
				}
				else
				{
					dlg.Dispose();
					return;
				}
			}
			
			else if (rleReportEntry.ModuleID == 106)
			{
				//transaction receipt we need id
				GetTransactionNumber transNo = new GetTransactionNumber();
				if (transNo.ShowDialog() == DialogResult.OK)
				{
					string transactionNo = transNo.TransactionNumber;
					// The shared report variables are reset before and after, so this transaction
					// ID is set only while the receipt is built and shown.
					ReportVariables reportVariables = ReportVariables.GetInstance();
					reportVariables.InitVariables();
					reportVariables.TransactionID = transactionNo;
					rptReceipt receipt = new rptReceipt(transactionNo);
					receipt.CreateReceipt();

					frmReportViewerRichText reportView = new frmReportViewerRichText(receipt._Receipt.ToString(), true);
					reportView.ShowDialog();
					reportView.Dispose();
					reportVariables.InitVariables();
				}
				else
				{
					// Reached when the transaction number prompt is cancelled.
					frmCSMessageBox errorMessage = new frmCSMessageBox("Unable to load report", 3);
					errorMessage.ShowDialog();
					errorMessage.Dispose();
				}
				transNo.Dispose();
			}
			else if (rleReportEntry.ModuleName == "OccupancyByHour.rpt")
			{
				frmDatePicker dlg = new frmDatePicker();
				dlg.FirstDateText = "Date From";
				dlg.SecondDateText = "Date To";
				dlg.ShowDialog();

				frmOccupancyByHour rptOcc = new frmOccupancyByHour();
				// The occupancy form takes the picker's CheckInTime and CheckOutTime as its start
				// and end dates.
				rptOcc.StartDate = dlg.CheckInTime;
				rptOcc.EndDate = dlg.CheckOutTime;
				dlg.Dispose();
				rptOcc.ShowDialog();
				rptOcc.Dispose();
			}
			else if(rleReportEntry.ModuleID == 109)
			{
				rptCashDrawerReconciliation rpt = new rptCashDrawerReconciliation();
				// On false the report's ErrorMessage is shown instead of the text view.
				if(rpt.RunReport())
				{
					frmReportViewerRichText richTextView = new frmReportViewerRichText(rpt.Report.ToString(), false);
					richTextView.SetFont(11, FontStyle.Regular);
					richTextView.ShowDialog();
					richTextView.Dispose();
				}
				else
				{
					frmCSMessageBox errorMessage = new frmCSMessageBox(rpt.ErrorMessage, 3);
					errorMessage.ShowDialog();
					errorMessage.Dispose();
				}
			}
			else if(rleReportEntry.ModuleID == 14 || rleReportEntry.ModuleID == 12 )
			{
				frmRptActiveMemberships activemembership = new frmRptActiveMemberships();
				activemembership.ShowDialog();
				activemembership.Dispose();
			}
			else if(rleReportEntry.ModuleName == "SalesByItem.rpt")
			{
				frmRptSalesByItem frmSales = new frmRptSalesByItem();
				frmSales.ShowDialog();
				frmSales.Dispose();
			}
			else if (rleReportEntry.ModuleID == 47)
			{
				frmReportGuestExport dlg = new frmReportGuestExport();
				dlg.ShowDialog();
				dlg.Dispose();
			}
			else if(rleReportEntry.ModuleName == "SalesByMember.rpt")
			{
				frmRptSalesByMember frmSalesMem = new frmRptSalesByMember();
				frmSalesMem.ShowDialog();
				frmSalesMem.Dispose();
			}
			else if (rleReportEntry.ModuleName == "SalesByEmployee.rpt")
			{
				frmRptSalesByEmployee frmForm = new frmRptSalesByEmployee();
				frmForm.ShowDialog();
				frmForm.Dispose();
			}
			else if (rleReportEntry.ModuleID == 9)
			{
				frmRptCheckin Dlg = new frmRptCheckin();
				Dlg.ShowDialog();
				Dlg.Dispose();
			}
			else if (rleReportEntry.ModuleID == 33)
			{
				frmReportMemberExport Dlg = new frmReportMemberExport();
				Dlg.ShowDialog();
				Dlg.Dispose();
			}
			else if(rleReportEntry.ModuleID == 202 || rleReportEntry.ModuleID == 209)
			{
				frmRptAccountsReceivable frmForm = new frmRptAccountsReceivable();
				// 202 and 209 share one form; for 202 the form's all option is set before it
				// opens.
				if(rleReportEntry.ModuleID == 202)
				{
					frmForm.SetCheckBoxAll();
				}
				frmForm.ShowDialog();
				frmForm.Dispose();
			}
			else if(rleReportEntry.ModuleID == 118)
			{
				frmRptMembersByPaymentPlan paymentPlanForm = new frmRptMembersByPaymentPlan();
				paymentPlanForm.ShowDialog();
				paymentPlanForm.Dispose();
			}
			else if(rleReportEntry.ModuleID == 203)
			{
				frmRptAccountHistory frmForm = new frmRptAccountHistory();
				frmForm.ShowDialog();
				if (frmForm != null)
					frmForm.Dispose();
			}
			else
			{
				// In demo mode the demo notice is shown first, and the report still loads
				// afterwards.
				if (rleReportEntry.ModuleName == "MemberCardAndPicture.rpt")
				{
					if (CSGlobals.isDemo)
					{
						frmDemoVersion demo = new frmDemoVersion();
						demo.ShowDialog();
						demo.Dispose();
					}
				}

				if (rleReportEntry.ModuleID == 210)
				{
					frmRptTransactionDetails frmTransactionDetails = new frmRptTransactionDetails();
					frmTransactionDetails.ShowDialog();
					frmTransactionDetails.Dispose();
				}
				else if (rleReportEntry.ModuleID == 211)
				{
					frmRptPaymentDecline frmPaymentDecl = new frmRptPaymentDecline();
					// This form runs its report before it is shown.
					frmPaymentDecl.RunReport();
					frmPaymentDecl.ShowDialog();
					frmPaymentDecl.Dispose();
				}
				else
				{
					// Both label sheets have a variant that prints the expiration date; answering
					// Yes switches to the file whose name adds WE, in the same folder.
					if(rleReportEntry.ModuleName.CompareTo("MailingLabels8160.rpt") == 0
						|| rleReportEntry.ModuleName.CompareTo("MailingLabels5351.rpt") == 0)
					{
						if(MessageBox.Show("Do you want to print the expiration date on the labels?", "Print Expiration?", MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							if(rleReportEntry.ModuleName.CompareTo("MailingLabels8160.rpt")==0)
								reportpathandfile = m_ReportPath + @"MailingLabels8160WE.rpt";
							else
								reportpathandfile = m_ReportPath+"MailingLabels5351WE.rpt";
						}
					}

					// Wait cursor while Crystal loads; the finally block restores it on every
					// exit, including the early return.
					this.Cursor = Cursors.WaitCursor;
					try
					{
						// Crystal gets the folder before GetReport, which receives the full file
						// path and the module ID.
						Crystal.ReportPath = m_ReportPath;
						ReportDocument oRpt = Crystal.GetReport(reportpathandfile, rleReportEntry.ModuleID);
					
						if(oRpt != null)
						{
							PrintDocument pd = new PrintDocument();
							bool MatchPrinter = false;
							string printerName = CSGlobals.ReportPrinter;
							// With no report printer configured, the system default from a new
							// PrintDocument is used if any printer is installed.
							if (printerName == CSGlobals.PrinterNone)
							{
								if (PrinterSettings.InstalledPrinters.Count > 0)
								{
									printerName = pd.PrinterSettings.PrinterName;
								}
							}
							foreach (string s in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
							{
								if(printerName == s)
								{
									MatchPrinter = true;
									break;
								}
							}  
							// The printer is set only when a name is configured and matches an
							// installed printer; otherwise the report's PrintOptions stay as
							// loaded.
							if(printerName != CSGlobals.PrinterNone & MatchPrinter == true)
							{
								oRpt.PrintOptions.PrinterName = printerName;
							}			

							// Assigning the source makes the embedded viewer display the report.
							CrViewerNew.ReportSource = oRpt;
						}
						else
						{
							MessageBox.Show("Unable to load report");
							this.Cursor = Cursors.Default;
							return;
						}
					}
					finally
					{
						this.Cursor = Cursors.Default;
					}
				}
			}
		}
	}
}

/*
 * Hosts a report viewer that fills the window, with a Close button below; callers set Report
 * before showing the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Shows a report document, filled in by the caller, in the report viewer.
	/// </summary>
	public class frmReportViewer : System.Windows.Forms.Form
	{
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crViewer;
		private System.Windows.Forms.Panel pnlButtons;
		private CSButton btnClose;

		public frmReportViewer()
		{
			InitializeComponent();
		}

		public CrystalDecisions.CrystalReports.Engine.ReportDocument Report
		{
			// Write-only; the document goes straight to the viewer's ReportSource.
			set { crViewer.ReportSource = value; }
		}

		private void InitializeComponent()
		{
			this.crViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnClose = new CSButton();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// crViewer
			// 
			this.crViewer.ActiveViewIndex = -1;
			this.crViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.crViewer.Name = "crViewer";
			this.crViewer.TabIndex = 0;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(800, 52);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(684, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(104, 36);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			// 
			// frmReportViewer
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.crViewer);
			this.Controls.Add(this.pnlButtons);
			this.Name = "frmReportViewer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Report Viewer";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

/*
 * Displays report text read-only and prints it page by page. btnPrint_Click splits the text into
 * lines and resets the line cursor that document_PrintPage advances across page events.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Shows a plain-text report (receipts, reconciliations, lists laid out in columns) in a
	/// fixed-width font and prints it on the report printer. wordWrap says whether long lines
	/// wrap; column reports pass false.
	/// </summary>
	public class frmReportViewerRichText : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RichTextBox rtbReport;
		private System.Windows.Forms.Panel pnlButtons;
		private CSButton btnPrint;
		private CSButton btnClose;
		private string[] _PrintLines;
		private int _PrintLine;

		public frmReportViewerRichText(string reportText, bool wordWrap)
		{
			InitializeComponent();
			rtbReport.WordWrap = wordWrap;
			rtbReport.Text = reportText;
		}

		public void SetFont(int size, FontStyle style)
		{
			rtbReport.Font = new Font(rtbReport.Font.FontFamily, size, style);
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			PrintDocument document = new PrintDocument();
			// Without a set printer other than PrinterNone, the PrintDocument's default printer is
			// used.
			if (CSGlobals.ReportPrinter != null && CSGlobals.ReportPrinter != CSGlobals.PrinterNone)
				document.PrinterSettings.PrinterName = CSGlobals.ReportPrinter;
			// Removing \r first means both CRLF and LF text split cleanly into lines.
			_PrintLines = rtbReport.Text.Replace("\r", "").Split('\n');
			_PrintLine = 0;
			document.PrintPage += new PrintPageEventHandler(document_PrintPage);
			try
			{
				document.Print();
			}
			catch (Exception except)
			{
				MessageBox.Show(this, except.Message);
			}
		}

		private void document_PrintPage(object sender, PrintPageEventArgs e)
		{
			// Each page starts at the top margin and draws lines while one more fits above the
			// bottom margin. HasMorePages asks for another page while lines remain. Printing uses
			// the viewer font, so SetFont changes the printout too.
			float lineHeight = rtbReport.Font.GetHeight(e.Graphics);
			float y = e.MarginBounds.Top;
			while (_PrintLine < _PrintLines.Length && y + lineHeight <= e.MarginBounds.Bottom)
			{
				e.Graphics.DrawString(_PrintLines[_PrintLine].Replace("\t", "    "), rtbReport.Font, Brushes.Black, e.MarginBounds.Left, y);
				y += lineHeight;
				_PrintLine++;
			}
			e.HasMorePages = _PrintLine < _PrintLines.Length;
		}

		private void InitializeComponent()
		{
			this.rtbReport = new System.Windows.Forms.RichTextBox();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnPrint = new CSButton();
			this.btnClose = new CSButton();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// rtbReport
			// 
			this.rtbReport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbReport.Font = new System.Drawing.Font("Courier New", 9F);
			this.rtbReport.Name = "rtbReport";
			this.rtbReport.ReadOnly = true;
			this.rtbReport.TabIndex = 0;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnPrint);
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(760, 52);
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnPrint.Location = new System.Drawing.Point(528, 8);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(104, 36);
			this.btnPrint.TabIndex = 1;
			this.btnPrint.Text = "Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(644, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(104, 36);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			// 
			// frmReportViewerRichText
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(760, 560);
			this.Controls.Add(this.rtbReport);
			this.Controls.Add(this.pnlButtons);
			this.Name = "frmReportViewerRichText";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Report";
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

// Stand-in for the report renderer's CrystalDecisions.Windows.Forms viewer: a plain control that
// keeps its report source and shows the report's file name, since nothing is rendered.
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private object _ReportSource;

        /// <summary>
        /// These toolbar, status-bar and view settings are only stored here. In the real viewer
        /// they show or hide its toolbar, status bar and buttons.
        /// </summary>
        public int ActiveViewIndex { get; set; }
        public bool DisplayStatusBar { get; set; }
        public bool DisplayToolbar { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowExportButton { get; set; }
        public bool ShowGotoPageButton { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowPageNavigateButtons { get; set; }
        public bool ShowPrintButton { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowTextSearchButton { get; set; }
        public bool ShowZoomButton { get; set; }
        public string ViewTimeSelectionFormula { get; set; }

        public object ReportSource
        {
            get { return _ReportSource; }
            set { _ReportSource = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ReportDocument report = _ReportSource as ReportDocument;
            string text = report != null ? System.IO.Path.GetFileName(report.FileName) : (_ReportSource as string);
            if (!string.IsNullOrEmpty(text))
                TextRenderer.DrawText(e.Graphics, text, Font, new Point(4, 4), ForeColor);
        }
    }
}

// Stand-in for the report renderer's CrystalDecisions.CrystalReports.Engine assembly. Nothing is
// rendered: Load keeps the report file, the selection formula and parameter values are kept,
// Export writes the file it is told to (a one-page PDF, or text, naming the report, selection and
// parameters), and PrintToPrinter prints that same page to the printer PrintOptions names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : IDisposable
    {
        private readonly Dictionary<string, ReportDocument> _Subreports = new Dictionary<string, ReportDocument>();

        public ReportDocument()
        {
            Database = new Database();
            DataDefinition = new DataDefinition();
            SummaryInfo = new SummaryInfo();
            ReportDefinition = new ReportDefinition();
            PrintOptions = new PrintOptions();
            ExportOptions = new ExportOptions();
        }

        public string FileName { get; private set; }
        public Database Database { get; private set; }
        public DataDefinition DataDefinition { get; private set; }
        public SummaryInfo SummaryInfo { get; private set; }
        public ReportDefinition ReportDefinition { get; private set; }
        public PrintOptions PrintOptions { get; private set; }
        public ExportOptions ExportOptions { get; private set; }

        /// <summary>Keeps the report file; a missing file fails as the renderer's load does.</summary>
        public void Load(string filename)
        {
            // A missing file throws FileNotFoundException here, where the real engine throws its
            // own LoadSaveReportException.
            if (!File.Exists(filename))
                throw new FileNotFoundException("Load report failed.", filename);
            FileName = filename;
        }

        public ReportDocument OpenSubreport(string subreportName)
        {
            ReportDocument sub;
            if (!_Subreports.TryGetValue(subreportName, out sub))
            {
                sub = new ReportDocument();
                sub.FileName = subreportName;
                _Subreports[subreportName] = sub;
            }
            return sub;
        }

        /// <summary>
        /// Any parameter name is accepted here, because the parameter collection adds a field for a
        /// name it has not seen. The real engine throws an invalid-index error for a name the
        /// report does not define.
        /// </summary>
        public void SetParameterValue(string name, object val)
        {
            ParameterFieldDefinition field = DataDefinition.ParameterFields[name];
            ParameterValues values = new ParameterValues();
            values.Add(new ParameterDiscreteValue { Value = val });
            field.ApplyCurrentValues(values);
        }

        /// <summary>Prints the page Export writes to PrintOptions.PrinterName, or to the default printer.</summary>
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            // startPageN and endPageN are ignored here, and the whole single page is printed; the
            // real engine prints only the pages in that range.
            List<string> lines = PageLines();
            using (PrintDocument doc = new PrintDocument())
            using (Font font = new Font(FontFamily.GenericSansSerif, 11))
            {
                if (!string.IsNullOrEmpty(PrintOptions.PrinterName))
                    doc.PrinterSettings.PrinterName = PrintOptions.PrinterName;
                doc.PrinterSettings.Copies = (short)nCopies;
                doc.PrinterSettings.Collate = collated;
                doc.DocumentName = Path.GetFileName(FileName);
                doc.PrintController = new StandardPrintController();
                doc.PrintPage += delegate (object sender, PrintPageEventArgs e)
                {
                    float y = e.MarginBounds.Top;
                    foreach (string line in lines)
                    {
                        // A long line (a selection formula) is broken at spaces, 50 characters a row.
                        for (string rest = line; rest.Length > 0; y += font.GetHeight(e.Graphics))
                        {
                            int cut = rest.Length <= 50 ? rest.Length : rest.LastIndexOf(' ', 50) > 0 ? rest.LastIndexOf(' ', 50) : 50;
                            e.Graphics.DrawString(rest.Substring(0, cut), font, Brushes.Black, e.MarginBounds.Left, y);
                            rest = rest.Substring(cut).TrimStart();
                        }
                    }
                };
                doc.Print();
            }
        }

        /// <summary>Writes the file named by ExportOptions.DestinationOptions.</summary>
        public void Export()
        {
            DiskFileDestinationOptions disk = ExportOptions.DestinationOptions as DiskFileDestinationOptions;
            if (ExportOptions.ExportDestinationType != ExportDestinationType.DiskFile || disk == null || string.IsNullOrEmpty(disk.DiskFileName))
                throw new InvalidOperationException("Missing export destination.");
            List<string> lines = PageLines();
            if (ExportOptions.ExportFormatType == ExportFormatType.PortableDocFormat)
                File.WriteAllBytes(disk.DiskFileName, OnePagePdf(lines));
            else
                File.WriteAllLines(disk.DiskFileName, lines.ToArray());
        }

        /// <summary>The one page of the report: its file, title, selection and parameter values.</summary>
        private List<string> PageLines()
        {
            List<string> lines = new List<string>();
            lines.Add("Report: " + Path.GetFileName(FileName));
            if (!string.IsNullOrEmpty(SummaryInfo.ReportTitle)) lines.Add("Title: " + SummaryInfo.ReportTitle);
            lines.Add("Selection: " + DataDefinition.RecordSelectionFormula);
            foreach (ParameterFieldDefinition p in DataDefinition.ParameterFields)
                foreach (ParameterValue v in p.CurrentValues)
                    lines.Add(p.Name + " = " + ((ParameterDiscreteValue)v).Value);
            return lines;
        }

        /// <summary>
        /// Close and Dispose do nothing here; in the real engine they release the loaded report and
        /// its resources.
        /// </summary>
        public void Close() { }
        public void Dispose() { }

        private static byte[] OnePagePdf(List<string> lines)
        {
            StringBuilder text = new StringBuilder("BT /F1 11 Tf 50 740 Td 14 TL");
            foreach (string line in lines)
                text.Append(" (" + line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '");
            text.Append(" ET");
            string[] objects = {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + Encoding.ASCII.GetByteCount(text.ToString()) + " >>\nstream\n" + text + "\nendstream" };
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(Encoding.ASCII.GetByteCount(pdf.ToString()));
                pdf.Append((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            int xref = Encoding.ASCII.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 " + (objects.Length + 1) + "\n0000000000 65535 f \n");
            foreach (int offset in offsets) pdf.Append(offset.ToString("D10") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (objects.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }

    /// <summary>The tables of a report; this stand-in reads no report file, so it lists none.</summary>
    public class Database
    {
        public Database() { Tables = new Tables(); }
        public Tables Tables { get; private set; }
    }

    public class Tables : IEnumerable
    {
        private readonly List<Table> _Tables = new List<Table>();
        public int Count { get { return _Tables.Count; } }
        public Table this[int index] { get { return _Tables[index]; } }
        public IEnumerator GetEnumerator() { return _Tables.GetEnumerator(); }
    }

    public class Table
    {
        public Table() { LogOnInfo = new TableLogOnInfo(); }
        public TableLogOnInfo LogOnInfo { get; private set; }
        /// <summary>
        /// This stub only keeps the given logon info. The real table uses it to connect to its
        /// database when the report runs.
        /// </summary>
        public void ApplyLogOnInfo(TableLogOnInfo logOnInfo) { LogOnInfo = logOnInfo; }
    }

    public class DataDefinition
    {
        public DataDefinition()
        {
            RecordSelectionFormula = "";
            ParameterFields = new ParameterFieldDefinitions();
        }
        public string RecordSelectionFormula { get; set; }
        public ParameterFieldDefinitions ParameterFields { get; private set; }
    }

    /// <summary>Parameters by name; a name not seen before is added when first asked for.</summary>
    public class ParameterFieldDefinitions : IEnumerable
    {
        private readonly Dictionary<string, ParameterFieldDefinition> _Fields = new Dictionary<string, ParameterFieldDefinition>();
        public ParameterFieldDefinition this[string name]
        {
            get
            {
                ParameterFieldDefinition field;
                if (!_Fields.TryGetValue(name, out field))
                    _Fields[name] = field = new ParameterFieldDefinition(name);
                return field;
            }
        }
        public IEnumerator GetEnumerator() { return _Fields.Values.GetEnumerator(); }
    }

    public class ParameterFieldDefinition
    {
        public ParameterFieldDefinition(string name) { Name = name; CurrentValues = new ParameterValues(); }
        public string Name { get; private set; }
        public ParameterValues CurrentValues { get; private set; }
        public void ApplyCurrentValues(ParameterValues values)
        {
            ParameterValues kept = new ParameterValues();
            kept.AddRange(values);
            CurrentValues = kept;
        }
    }

    public class SummaryInfo
    {
        public string ReportTitle { get; set; }
    }

    public class ReportDefinition
    {
        public ReportDefinition() { ReportObjects = new ReportObjects(); }
        public ReportObjects ReportObjects { get; private set; }
    }

    /// <summary>The report's objects; none, since no report file is read.</summary>
    public class ReportObjects { }

    public class PrintOptions
    {
        public string PrinterName { get; set; }
    }
}

// Stand-in for the report renderer's CrystalDecisions.Shared assembly (connection, parameter and
// export settings). It only holds the values callers set; no report engine is behind it.
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public class ConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public bool AllowCustomConnection { get; set; }
    }

    public class TableLogOnInfo
    {
        public TableLogOnInfo() { ConnectionInfo = new ConnectionInfo(); }
        public ConnectionInfo ConnectionInfo { get; set; }
    }

    public abstract class ParameterValue { }

    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
    }

    public class ParameterValues : List<ParameterValue> { }

    /// <summary>
    /// This stub declares only these destination and format members. The real enums have more, such
    /// as Excel and Word formats and mail destinations.
    /// </summary>
    public enum ExportDestinationType { NoDestination = 0, DiskFile = 1 }

    public enum ExportFormatType { NoFormat = 0, PortableDocFormat = 5 }

    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    public class ExportOptions
    {
        public ExportDestinationType ExportDestinationType { get; set; }
        public ExportFormatType ExportFormatType { get; set; }
        public object DestinationOptions { get; set; }
    }
}

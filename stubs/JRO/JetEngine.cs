// Stand-in for JRO (Microsoft Jet and Replication Objects), the COM library that compacts an
// Access database. The Jet engine is not installed here, so CompactDatabase fails as it does on a
// machine without it.
using System;

namespace JRO
{
    public interface JetEngine
    {
        void CompactDatabase(string SourceConnection, string Destconnection);
    }

    public class JetEngineClass : JetEngine
    {
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            throw new NotSupportedException("The Microsoft Jet database engine is not installed on this machine.");
        }
    }
}

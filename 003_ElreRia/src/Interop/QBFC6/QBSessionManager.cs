// Stand-in for the QuickBooks host: the QBFC6 session manager (a COM class of the QuickBooks SDK,
// which talks to a running QuickBooks). QuickBooks is not installed here, so no company file can
// be reached: OpenConnection2 fails as the SDK does without QuickBooks, and no request set can be
// made or sent. Closing is harmless, so callers can tidy up after the failed open.
using System;

namespace Interop.QBFC6
{
    public class QBSessionManager
    {
        public QBSessionManager() { QBAuthPreferences = new QBAuthPreferences(); }

        public QBAuthPreferences QBAuthPreferences { get; private set; }

        public void OpenConnection2(string AppID, string AppName, ENConnectionType connType)
        {
            throw NotConnected();
        }

        public void BeginSession(string qbFile, ENOpenMode openMode) { throw NotConnected(); }

        public IMsgSetRequest CreateMsgSetRequest(string Country, short qbXMLMajorVersion, short qbXMLMinorVersion)
        {
            throw NotConnected();
        }

        public IMsgSetResponse DoRequests(IMsgSetRequest request) { throw NotConnected(); }

        public void EndSession() { }

        public void CloseConnection() { }

        private static Exception NotConnected()
        {
            return new InvalidOperationException("Could not start QuickBooks: QuickBooks is not installed on this machine.");
        }
    }

    /// <summary>The editions the application accepts; kept, never checked against a host.</summary>
    public class QBAuthPreferences
    {
        public int AuthFlags { get; private set; }
        public void PutAuthFlags(int authFlags) { AuthFlags = authFlags; }
    }
}

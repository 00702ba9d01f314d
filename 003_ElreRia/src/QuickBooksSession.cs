/*
 * Keeps one process-wide QuickBooks connection and session for the sync classes. GetInstance
 * returns the single shared object. OpenQuickBooks connects and begins a session on first use,
 * then asks QuickBooks which qbXML versions it supports and stores the highest as the major and
 * minor version. CreateMessageSetRequest uses that version for each request set. CloseQuickBooks
 * ends the session and drops the manager, so the next OpenQuickBooks opens a fresh one.
 */
using System;
using Interop.QBFC6;

namespace ElreRia
{
    class QuickBooksSession
    {
        /// <summary>
        /// Created lazily by GetInstance. The private constructor stops other code from making a
        /// second instance.
        /// </summary>
        private static QuickBooksSession _Session = null;
        private QBSessionManager _SessionManager = null;
        private string _Error;

        /// <summary>
        /// Highest version in the host's supported list; for example, the list 5.0, 6.0, 7.0 gives
        /// 7.0.
        /// </summary>
        private double _CurrentVersion;
        private short _MajorVer = 0;
        private short _MinorVer = 0;

        public QBSessionManager SessionManager
        {
            get
            {
                return _SessionManager;
            }
        }
        public string Error
        {
            get
            {
                return _Error;
            }
        }

        private QuickBooksSession()
        {
        }

        public static QuickBooksSession GetInstance()
        {
            if (_Session == null)
            {
                _Session = new QuickBooksSession();
            }
            return _Session;
        }

        /// <summary>
        /// Needs an open session. The host query is built as version 1.0, so it can be sent before
        /// the supported versions are known, and _CurrentVersion ends as the largest value in the
        /// list.
        /// </summary>
        private void GetLatestVersion()
        {
            IMsgSetRequest msgSetRequest = _SessionManager.CreateMsgSetRequest(
            "US", 1, 0);
            msgSetRequest.AppendHostQueryRq();
            IMsgSetResponse msgSetResponse = _SessionManager.DoRequests(msgSetRequest);
            IResponse oResponse = msgSetResponse.ResponseList.GetAt(0);
            IHostRet oHostRet = oResponse.Detail as IHostRet;
            IBSTRList supportedVersions = oHostRet.SupportedQBXMLVersionList;
            int i;
            string receivedVersion = null;
            double newDoubleValue;
            _CurrentVersion = 0.0;
            for (i = 0; i <= supportedVersions.Count - 1; i++)
            {
                receivedVersion = supportedVersions.GetAt(i);
                newDoubleValue = Convert.ToDouble(receivedVersion);
                if (newDoubleValue > _CurrentVersion)
                {
                    _CurrentVersion = newDoubleValue;
                }
            }
        }
        /// <summary>
        /// Maps the version down to the highest step listed here. For example, 7.0 gives 6.0, 5.5
        /// gives 5.0, 1.1 gives 1.1, and anything below 1.1 gives 1.0.
        /// </summary>
        public void GetXmlVersion()
        {
            double doubleValue = _CurrentVersion;
            if (doubleValue >= 6.0)
            {
                _MajorVer = 6;
                _MinorVer = 0;
            }
            else if (doubleValue >= 5.0)
            {
                _MajorVer = 5;
                _MinorVer = 0;
            }
            else if (doubleValue >= 4.0)
            {
                _MajorVer = 4;
                _MinorVer = 0;
            }
            else if (doubleValue >= 3.0)
            {
                _MajorVer = 3;
                _MinorVer = 0;
            }
            else if (doubleValue >= 2.0)
            {
                _MajorVer = 2;
                _MinorVer = 0;
            }
            else if (doubleValue >= 1.1)
            {
                _MajorVer = 1;
                _MinorVer = 1;
            }
            else
            {
                _MajorVer = 1;
                _MinorVer = 0;
            }
        }

        /// <summary>
        /// Returns true at once when a manager already exists, so repeated calls reuse the session.
        /// On failure the catch leaves _SessionManager null, through CloseQuickBooks or the
        /// fallback, so the next call tries again; the exception text is kept in Error.
        /// </summary>
        public bool OpenQuickBooks()
        {
            try
            {
                if (_SessionManager == null)
                {
                    _SessionManager = new QBSessionManager();

                    // These flags let the connection work with each of the listed QuickBooks
                    // editions.
                    _SessionManager.QBAuthPreferences.PutAuthFlags(
                       (int)ENAuthFlags.afAuthFlagSupportQBSimpleStart |
                       (int)ENAuthFlags.afAuthFlagSupportQBPro |
                       (int)ENAuthFlags.afAuthFlagSupportQBPremier |
                       (int)ENAuthFlags.afAuthFlagSupportQBEnterprise
                    );

                    // Connects to a local desktop QuickBooks using the application name "ElreRia".
                    _SessionManager.OpenConnection2("",
                                                    "ElreRia",
                                                    ENConnectionType.ctLocalQBD);
                    // An empty file name with omDontCare uses the company file already open in
                    // QuickBooks, in whatever mode it is open.
                    _SessionManager.BeginSession("", ENOpenMode.omDontCare);

                    GetLatestVersion();
                    GetXmlVersion();
                }
            }
            catch (Exception ex)
            {
                try
                {
                    CloseQuickBooks();
                }
                catch (Exception)
                {
                    try
                    {
                        _SessionManager.CloseConnection();
                    }
                    catch (Exception)
                    {
                    }
                    _SessionManager = null;
                }
                _Error = ex.Message;
                return false;
            
            }
            return true;
        }

        /// <summary>
        /// EndSession comes before CloseConnection. Setting the manager to null makes
        /// OpenQuickBooks reconnect on its next call.
        /// </summary>
        public void CloseQuickBooks()
        {
            if (_SessionManager != null)
            {
                _SessionManager.EndSession();
                _SessionManager.CloseConnection();
                _SessionManager = null;
            }
        }

        /// <summary>
        /// Uses the version chosen by GetXmlVersion. Until OpenQuickBooks succeeds, the manager is
        /// null.
        /// </summary>
        public IMsgSetRequest CreateMessageSetRequest()
        {
            return _SessionManager.CreateMsgSetRequest("US", _MajorVer, _MinorVer);
        }
    }
}

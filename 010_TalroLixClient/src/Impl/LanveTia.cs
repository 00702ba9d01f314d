/*
 * Loads a client's settings from an XML config file, sends request packages to a server, and
 * relays the server's completion and error callbacks to the client's own subscribers. The void,
 * settle, inquiry, adjust and complete overloads fill in any missing merchant credentials, tender
 * credentials or blocking flag from stored state. They then wrap an AppendedTrans in a Package and
 * pass it to the private SendRequest. That method either calls Send on the calling thread or hands
 * the package to a SendRequestRunnable on a new thread. Both paths hold the shared semaphore
 * during Send, so one client sends one package at a time. Afterwards the reply's processor data
 * and a cloned response are copied back onto the caller's original Request.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Threading;

using log4net;

using TalroLix.Schema;
using TalroLix;
using TalroLix.Client;

namespace TalroLix.Client.Impl
{
	public class LanveTia : ILanveTiaClient
	{
	    private static readonly ILog logger = LogManager.GetLogger(typeof(LanveTia));

        /// <summary>
        /// Backing delegates for the public events; the connection handlers below forward to them.
        /// </summary>
        private event RequestCompleted requestCompleted;
        private event RequestError requestError;

        private MerchantCredentials credentials;
        private Configuration configuration;

        /// <summary>
        /// The add and remove accessors lock the instance so that subscriptions from several
        /// threads are not lost while the delegate is combined or removed.
        /// </summary>
        public event RequestCompleted OnRequestCompleted { add { lock (this) requestCompleted += value; } remove { lock (this) requestCompleted -= value; } }
        public event RequestError OnRequestError { add { lock (this) requestError += value; } remove { lock (this) requestError -= value; } }

        /// <summary>
        /// This property has no setter, so XmlSerializer leaves it out of the config file;
        /// credentials are loaded separately in Open.
        /// </summary>
        public MerchantCredentials Credentials { get { return credentials; } }
        [XmlElement("Configuration")]
        public Configuration Config { get { return configuration; } set { configuration = value; } }

        /// <summary>
        /// Lock object shared with every SendRequestRunnable, so blocking and background sends on
        /// one client run one after another.
        /// </summary>
        protected object semaphore = new object();

        /// <summary>
        /// Open uses this constructor when the config file is missing; it sets a default
        /// Configuration so Config and Block are never null there.
        /// </summary>
        private LanveTia()
        {
            configuration = new Configuration();
        }

        /// <summary>
        /// Builds a fresh connection for each call, choosing the in-process server only when
        /// DefaultHost is exactly "localhost" (case-sensitive) and otherwise a remote one aimed at
        /// that host. Through ref, trans is replaced by the package parsed from the server's reply.
        /// </summary>
        public void Send(Configuration config, ref Package trans)
        {
            lock(semaphore)
            {
                IConnection connection;

                if (config.DefaultHost.Equals("localhost"))
                    connection = new LocalConnection();
                else
                    connection = new RemoteConnection(config);

                // Handlers must be attached before connection.Send, because the connection raises
                // its events during Send itself.
                connection.OnResponseReceived += new RequestCompleted(connectionManager_OnRequestCompleted);
                connection.OnRequestError += new RequestError(connectionManager_OnRequestError);

                connection.Send(ref trans);
            }
        }

        /// <summary>
        /// Builds the client from LanveTia.config and Credentials.xml under the configured path.
        /// </summary>
        public static LanveTia Open()
        {
            LanveTia client = null;

            try
            {
                // The file name is appended to ConfigPath as is, so ConfigPath must end with a
                // directory separator.
                StreamReader reader = new StreamReader(
                    TalroLix.Environment.ConfigPath + "LanveTia.config");

                XmlSerializer xmlSerializer = new XmlSerializer(typeof(LanveTia));

                client = (LanveTia)xmlSerializer.Deserialize(reader);
                
                reader.Close();
            }
            catch (FileNotFoundException e)
            {
                // Only a missing file falls back to defaults; malformed XML or a missing directory
                // propagates to the caller.
                logger.Warn(e.Message);
                client = new LanveTia();
            }
   
            try
            {
                // Credentials are required: without Credentials.xml no client is returned and a
                // ConfigException is thrown instead.
                client.credentials = (MerchantCredentials)
                    TalroLix.Schema.Credentials.Open(TalroLix.Environment.ConfigPath + "Credentials.xml");
            }
            catch (FileNotFoundException)
            {
                throw new ConfigException("Merchant Credentials: '" + 
                    TalroLix.Environment.ConfigPath + "Credentials.xml' is missing");
            }

            return client;
        }

        /// <summary>
        /// Overwrites LanveTia.config with the current configuration; credentials are not written.
        /// </summary>
        public void Save()
        {
            // Opening the writer truncates any existing LanveTia.config before the new XML is
            // written.
            StreamWriter writer = new StreamWriter(
                    TalroLix.Environment.ConfigPath + "LanveTia.config");

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(LanveTia));

            xmlSerializer.Serialize(writer, this);

            writer.Close();
        }

        #region ILanveTiaClient Members

        /// <summary>
        /// This property has no setter, so it is not part of the serialized XML; only Config is
        /// written under the "Configuration" element.
        /// </summary>
        public IConfiguration Configuration { get { return configuration; } }

		// ********************************
		// Single
		// ********************************

		public Response VoidTrans(TenderedTrans parent)
        {
            // Defaults in these shorter overloads: merchant credentials come from the loaded
            // Credentials.xml, tender credentials come from parent.Credentials, and the blocking
            // flag comes from configuration.Block.
            return VoidTrans(credentials, parent, parent.Credentials, configuration.Block);
        }

		public Response VoidTrans(TenderedTrans parent, TenderCredentials tender)
        {
            return VoidTrans(credentials, parent, tender, configuration.Block);
        }

		/// <summary>
		/// The credentials parameter here hides the field, so a caller can send under a different
		/// merchant than the one loaded.
		/// </summary>
		public Response VoidTrans(MerchantCredentials credentials, TenderedTrans parent)
        {
            return VoidTrans(credentials, parent, parent.Credentials, configuration.Block);
        }

        public Response VoidTrans(TenderedTrans parent, bool block)
        {
            return VoidTrans(credentials, parent, parent.Credentials, block);
        }

		public Response VoidTrans(TenderedTrans parent, TenderCredentials tender, bool block)
        {
            return VoidTrans(credentials, parent, tender, block);
        }

		public Response VoidTrans(MerchantCredentials credentials, TenderedTrans parent, bool block)
        {
            return VoidTrans(credentials, parent, parent.Credentials, block);
        }

		/// <summary>
		/// Every VoidTrans overload ends up here; the parent transaction and tender are wrapped in
		/// an AppendedTrans with the Void action.
		/// </summary>
		public Response VoidTrans(MerchantCredentials credentials, TenderedTrans parent, TenderCredentials tender, bool block)
        {
            Request request = new AppendedTrans(ActionCode.Void, parent, tender);
            return SendRequest(credentials, request, block);
        }

		public Response SettleTrans(TenderedTrans parent)
        {
            return SettleTrans(credentials, parent, parent.Credentials, configuration.Block);
        }

		public Response SettleTrans(TenderedTrans parent, TenderCredentials tender)
        {
            return SettleTrans(credentials, parent, tender, configuration.Block);
        }

		public Response SettleTrans(MerchantCredentials credentials, TenderedTrans parent)
        {
            return SettleTrans(credentials, parent, parent.Credentials, configuration.Block);
        }

        public Response SettleTrans(TenderedTrans parent, bool block)
        {
            return SettleTrans(credentials, parent, parent.Credentials, block);
        }

		public Response SettleTrans(TenderedTrans parent, TenderCredentials tender, bool block)
        {
            return SettleTrans(credentials, parent, tender, block);
        }

		public Response SettleTrans(MerchantCredentials credentials, TenderedTrans parent, bool block)
        {
            return SettleTrans(credentials, parent, parent.Credentials, block);
        }

		public Response SettleTrans(MerchantCredentials credentials, TenderedTrans parent, 
            TenderCredentials tender, bool block)
        {
            // Same pattern as VoidTrans, with the Settle action.
            Request request = new AppendedTrans(ActionCode.Settle, parent, tender);
            return SendRequest(credentials, request, block);
        }

        public Response InquiryTrans(TenderedTrans parent)
        {
            return InquiryTrans(credentials, parent, parent.Credentials, configuration.Block);
        }

        public Response InquiryTrans(TenderedTrans parent, TenderCredentials tender)
        {
            return InquiryTrans(credentials, parent, tender, configuration.Block);
        }

        public Response InquiryTrans(MerchantCredentials credentials, TenderedTrans parent)
        {
            return InquiryTrans(credentials, parent, parent.Credentials, configuration.Block);
        }

        public Response InquiryTrans(TenderedTrans parent, bool block)
        {
            return InquiryTrans(credentials, parent, parent.Credentials, block);
        }

        public Response InquiryTrans(TenderedTrans parent, TenderCredentials tender, bool block)
        {
            return InquiryTrans(credentials, parent, tender, block);
        }

        public Response InquiryTrans(MerchantCredentials credentials, TenderedTrans parent, bool block)
        {
            return InquiryTrans(credentials, parent, parent.Credentials, block);
        }

        public Response InquiryTrans(MerchantCredentials credentials, TenderedTrans parent, 
            TenderCredentials tender, bool block)
        {
            // Same pattern, with the Inquiry action.
            Request request = new AppendedTrans(ActionCode.Inquiry, parent, tender);
            return SendRequest(credentials, request, block);
        }

		public Response AdjustTrans(TenderedTrans parent, double tipAmount)
        {
            return AdjustTrans(credentials, parent, parent.Credentials, configuration.Block, tipAmount);
        }

		public Response AdjustTrans(TenderedTrans parent, TenderCredentials tender, double tipAmount)
        {
            return AdjustTrans(credentials, parent, tender, configuration.Block, tipAmount);
        }

		public Response AdjustTrans(MerchantCredentials credentials, TenderedTrans parent, double tipAmount)
        {
            return AdjustTrans(credentials, parent, parent.Credentials, configuration.Block, tipAmount);
        }

        public Response AdjustTrans(TenderedTrans parent, bool block, double tipAmount)
        {
            return AdjustTrans(credentials, parent, parent.Credentials, block, tipAmount);
        }

		public Response AdjustTrans(TenderedTrans parent, TenderCredentials tender, bool block, double tipAmount)
        {
            return AdjustTrans(credentials, parent, tender, block, tipAmount);
        }
		
		public Response AdjustTrans(MerchantCredentials credentials, TenderedTrans parent, bool block, double tipAmount)
        {
            return AdjustTrans(credentials, parent, parent.Credentials, block, tipAmount);
        }

		public Response AdjustTrans(MerchantCredentials credentials, TenderedTrans parent, 
            TenderCredentials tender, bool block, double tipAmount)
        {
            // The tip is written onto the AppendedTrans's Parent before sending, so the adjustment
            // travels as part of the parent transaction.
            Request request = new AppendedTrans(ActionCode.Adjust, parent, tender);
            ((AppendedTrans)request).Parent.TipAmount = tipAmount;
            return SendRequest(credentials, request, block);
        }

        public Response CompleteTrans(TenderedTrans parent)
        {
            // When no amount is given, the parent's current TotalAmount is sent unchanged.
            return CompleteTrans(credentials, parent, parent.Credentials, configuration.Block, parent.TotalAmount);
        }

        public Response CompleteTrans(TenderedTrans parent, TenderCredentials tender)
        {
            return CompleteTrans(credentials, parent, tender, configuration.Block, parent.TotalAmount);
        }

        public Response CompleteTrans(TenderedTrans parent, double totalAmount)
        {
            return CompleteTrans(credentials, parent, parent.Credentials, configuration.Block, totalAmount);
        }

        public Response CompleteTrans(MerchantCredentials credentials, TenderedTrans parent, double totalAmount)
        {
            return CompleteTrans(credentials, parent, parent.Credentials, configuration.Block, totalAmount);
        }

        public Response CompleteTrans(TenderedTrans parent, TenderCredentials tender, double totalAmount)
        {
            return CompleteTrans(credentials, parent, tender, configuration.Block, totalAmount);
        }

        public Response CompleteTrans(TenderedTrans parent, bool block, double totalAmount)
        {
            return CompleteTrans(credentials, parent, parent.Credentials, block, totalAmount);
        }

        public Response CompleteTrans(TenderedTrans parent, TenderCredentials tender, bool block, double totalAmount)
        {
            return CompleteTrans(credentials, parent, tender, block, totalAmount);
        }

        public Response CompleteTrans(MerchantCredentials credentials, TenderedTrans parent, bool block, double totalAmount)
        {
            return CompleteTrans(credentials, parent, parent.Credentials, block, totalAmount);
        }

        public Response CompleteTrans(MerchantCredentials credentials, TenderedTrans parent, 
            TenderCredentials tender, bool block, double totalAmount)
        {
            // The given amount overwrites Parent.TotalAmount before the request is packaged.
            Request request = new AppendedTrans(ActionCode.Complete, parent, tender);
            ((AppendedTrans)request).Parent.TotalAmount = totalAmount;
            return SendRequest(credentials, request, block);
        }

        public Response SendRequest(Request request)
        {
            return SendRequest(credentials, request, configuration.Block);
        }

        public Response SendRequest(Request request, bool block)
        {
            return SendRequest(credentials, request, block);
        }

        public Response SendRequest(MerchantCredentials credentials, Request request)
        {
            return SendRequest(credentials, request, configuration.Block);
        }

        /// <summary>
        /// When block is false, SendRequest returns as soon as the thread starts, so this is the
        /// request's Response as it stands at that moment; the background thread assigns the real
        /// one later.
        /// </summary>
        public Response SendRequest(MerchantCredentials credentials, Request request, bool block)
        {
            Package package = new Package(credentials, request);
            SendRequest(ref package, block);
            return request.Response;
        }

        /// <summary>
        /// The reply is read from package.Request because, in blocking mode, the package reference
        /// has been replaced by the one parsed from the server.
        /// </summary>
        public Response SendRequest(MerchantCredentials credentials, ref Package package, bool block)
        {
            SendRequest(ref package, block);
            return package.Request.Response;
        }

		#endregion

        private void SendRequest(ref Package package)
        {
            SendRequest(ref package, configuration.Block);
        }

        private void SendRequest(ref Package package, bool block)
        {
            // The configuration is cloned so that a per-call block value never changes the stored
            // Config, and the background thread gets its own copy.
            Configuration config = (Configuration)configuration.Clone();
            config.Block = block;

            if (block)
            {
                // Send replaces package with a new object parsed from the reply, so the caller's
                // Request is kept here and results are copied back onto it.
                Request originalRequest = package.Request;
                Send(config, ref package);
                originalRequest.ProcessorData = package.Request.ProcessorData;
                originalRequest.Response = (Response)package.Request.Response.Clone();
            }
            else
            {
                // Exceptions on this thread are only logged by the runnable; they never reach the
                // caller.
                SendRequestRunnable runnable = new SendRequestRunnable(this, config, package, semaphore);
                Thread thread = new Thread(new ThreadStart(runnable.Run));
                thread.Start();   
            }
        }

        /// <summary>
        /// Runs on whichever thread is doing Send, which is the background thread for non-blocking
        /// requests; nothing happens when there are no subscribers.
        /// </summary>
        private void connectionManager_OnRequestCompleted(Request request)
        {
            if (requestCompleted != null) requestCompleted(request);
        }

        private void connectionManager_OnRequestError(Request request, ErrorEventArgs e)
        {
            if (requestError != null) requestError(request, e);
        }
    }

    /// <summary>
    /// Holds everything one background send needs: the client, a private configuration copy, the
    /// package and the client's lock object.
    /// </summary>
    internal class SendRequestRunnable
    {
        public static readonly ILog logger = LogManager.GetLogger(typeof(SendRequestRunnable));

        private LanveTia client;
        private Package package;
        private Configuration config;
        private object semaphore;

        public SendRequestRunnable(LanveTia client, Configuration config, Package package, object semaphore)
        {
            this.client = client;
            this.config = config;
            this.package = package;
            this.semaphore = semaphore;
        }

        public void Run()
        {
            Request request;

            // Send locks the same object again; Monitor locks are reentrant, so this does not
            // deadlock.
            lock(semaphore)
            {
                try
                {
                    // Captured before Send replaces package with the reply, so the results can be
                    // copied onto the caller's request.
                    request = package.Request;

                    client.Send(config, ref package);

                    request.ProcessorData = package.Request.ProcessorData;
                    request.Response = (Response)package.Request.Response.Clone();
                }
                catch (Exception e)
                {
                    // Any failure, including the connections' "Server Error" exceptions, is only
                    // logged, and the original request keeps its previous Response.
                    logger.Error(e.Message);
                }
            }
        }

    }
}

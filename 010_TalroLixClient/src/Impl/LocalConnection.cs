/*
 * Runs requests against a server loaded into the same process: the server assembly is loaded by
 * name, an instance is created by reflection, and its SendXmlTransaction is called with the
 * package's XML. The returned XML becomes the new package. The reply is then walked, with nested
 * batches handled depth first, and each request raises either the completion or the error event
 * according to its response code.
 */
using System;
using System.Reflection;

using log4net;

using TalroLix.Schema;

namespace TalroLix.Client.Impl
{
	public class LocalConnection : IConnection
	{
	    private static readonly ILog logger = LogManager.GetLogger(typeof(LocalConnection));

        private object service;
        private event RequestCompleted requestCompleted;
        private event RequestError requestError;

        public LocalConnection()
        {
            try
            {
                // Any failure while loading the assembly or creating the instance is reported as
                // the same generic "Local Host/Server not found" exception.
                Assembly assembly = Assembly.Load("TalroLix.LanveTia.Server");
                service = assembly.CreateInstance("TalroLix.Server.LanveTiaServer");
            }
            catch (Exception )
            {
                throw new Exception("Local Host/Server not found");
            }
        }

        public event RequestCompleted OnResponseReceived { add { lock (this) requestCompleted += value; } remove { lock (this) requestCompleted -= value; } }
        public event RequestError OnRequestError { add { lock (this) requestError += value; } remove { lock (this) requestError -= value; } }

        public void Send(ref Package package)
        {
            try
            {
                package = Package.FromXml((string)service.GetType().GetMethod(
                    "SendXmlTransaction").Invoke(service, new object[] { package.ToXml() }));

                // A package-level ProcessingError raises the error event for the top request here,
                // before the per-request dispatch below, so the same request may be reported
                // twice.
                if (requestError != null && package.State.Status == TransStatus.ProcessingError) requestError(
                    package.Request, new ErrorEventArgs((int)package.Request.Response.Code, package.Request.Response[FieldCode.textResponse]));
            }
            catch (Exception e) { throw new Exception("Server Error: " + e.Message); }

            // Dispatch runs outside the try block, so exceptions thrown by event handlers are not
            // wrapped as "Server Error".
            if (package.Request is BatchRequest) ProcessBatch((BatchRequest)package.Request);
            else ProcessRequest(package.Request);
        }

        /// <summary>
        /// Recurses into nested batches, so every leaf request in the tree gets exactly one event
        /// from this pass.
        /// </summary>
        private void ProcessBatch(BatchRequest batch)
        {
            foreach (Request request in batch.Transactions)
            {
                if (request is BatchRequest) ProcessBatch((BatchRequest)request);
                else ProcessRequest(request);
            }
        }

        private void ProcessRequest(Request request)
        {
            // Only ResponseCode.Successful counts as completion; any other code goes to the error
            // event with the numeric code and the textResponse field.
            if (request.Response.Code == ResponseCode.Successful)
            {
                if (requestCompleted != null) requestCompleted(request);
            }
            else if (requestError != null && request.Response.Code != ResponseCode.Successful) 
                requestError(request, new ErrorEventArgs((int)request.Response.Code, request.Response[FieldCode.textResponse]));
        }
    }
}

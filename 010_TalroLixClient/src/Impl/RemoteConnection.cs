/*
 * Sends requests to a remote web service: the package is serialized to XML, posted through the
 * LanveTiaService proxy, and the XML reply is parsed back into the caller's package through ref.
 * It then walks the reply, recursing into nested batches, and raises the completion event for each
 * successful request and the error event for every other one. A failed call is rethrown as a
 * generic "Server Error" exception.
 */
using System;

using log4net;

using TalroLix.Schema;
using TalroLix.Client;
using TalroLix.Client.Agent;

namespace TalroLix.Client.Impl
{
	public class RemoteConnection : IConnection
	{
	    private static readonly ILog logger = LogManager.GetLogger(typeof(RemoteConnection));

        private LanveTiaService service;
        private event RequestCompleted requestCompleted;
        private event RequestError requestError;

        public RemoteConnection(Configuration config)
        {
            service = new LanveTiaService();
            // DefaultHost is used as the full service URL, so it must hold the service's address
            // rather than just a host name.
            service.Url = config.DefaultHost;
        }

        public event RequestCompleted OnResponseReceived { add { lock (this) requestCompleted += value; } remove { lock (this) requestCompleted -= value; } }
        public event RequestError OnRequestError { add { lock (this) requestError += value; } remove { lock (this) requestError -= value; } }

		public void Send(ref Package package)
		{
            try
            {
                package = Package.FromXml(service.SendXmlTransaction(package.ToXml()));

                // A package-level ProcessingError raises the error event here as well as in the
                // per-request pass below.
                if (requestError != null && package.State.Status == TransStatus.ProcessingError) requestError(
                    package.Request, new ErrorEventArgs((int)package.Request.Response.Code, package.Request.Response[FieldCode.textResponse]));
            }
            catch (Exception e) { throw new Exception("Server Error: " + e.Message); }

            // Dispatch runs outside the try block, so exceptions from subscribers propagate
            // unwrapped.
            if (package.Request is BatchRequest) ProcessBatch((BatchRequest)package.Request);
            else ProcessRequest(package.Request);
        }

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
            // Anything other than Successful goes to the error event with the numeric code and the
            // textResponse field.
            if(request.Response.Code == ResponseCode.Successful)
            {
                if (requestCompleted != null) requestCompleted(request);
            }
            else if(requestError != null && request.Response.Code != ResponseCode.Successful)
                requestError(request, new ErrorEventArgs((int)request.Response.Code, request.Response[FieldCode.textResponse]));
        }
    }
}

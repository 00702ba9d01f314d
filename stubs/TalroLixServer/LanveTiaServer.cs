// Stand-in for the payment processor's server behind the TalroLix client: the in-process server
// that LocalConnection loads by name (assembly TalroLix.LanveTia.Server, type
// TalroLix.Server.LanveTiaServer). No processor is reachable here, so every request is declined.
using System;

using TalroLix.Schema;

namespace TalroLix.Server
{
    public class LanveTiaServer
    {
        /// <summary>The result message of every answer.</summary>
        public const string DeclineMessage = "Declined";

        /// <summary>
        /// Takes a package's XML and returns it answered: each request gets a Declined response
        /// with MSG "Declined", no AUTH_CODE and its own id as REFNUM.
        /// </summary>
        public string SendXmlTransaction(string xml)
        {
            Package package = Package.FromXml(xml);
            Decline(package.Request);
            package.State.Status = TransStatus.Processed;
            return package.ToXml();
        }

        private static void Decline(Request request)
        {
            if (request is BatchRequest)
            {
                foreach (Request inner in ((BatchRequest)request).Transactions) Decline(inner);
            }
            Response response = request.CreateResponse(ResponseCode.Declined);
            response[FieldCode.MSG] = DeclineMessage;
            response[FieldCode.REFNUM] = request.Id;
        }
    }
}

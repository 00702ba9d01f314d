// Stand-in for the OPEN EDGE payment service (RcmService.svc) that ElreRia's ProcessPayment,
// ProcessOpenEdgeRequest and CSEft call with GET .../Initialize?xl2Parameters=<request XML>. The real
// service is not reachable here; this one listens on this machine and declines every charge, return
// and void, in the tags that ParseResponse.ParseXMLResponseOpenEdge reads (RESULT 12 is "Declined",
// no approved amount).
using System;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace OpenEdgeGateway
{
    public class OpenEdgeStandIn : StandIns.HttpStandIn
    {
        /// <summary>The request XML of the last call, as received.</summary>
        public string LastRequest { get; private set; }

        public OpenEdgeStandIn(string prefix) : base(prefix)
        {
        }

        protected override byte[] Answer(HttpListenerRequest request, out string contentType)
        {
            LastRequest = HttpUtility.ParseQueryString(request.Url.Query)["xl2Parameters"];
            Console.WriteLine("OPEN EDGE request: " + LastRequest);
            contentType = "application/xml";
            return Encoding.UTF8.GetBytes("<RESPONSE><RESULT>12</RESULT><RESULTMSG>DECLINED</RESULTMSG>" +
                "<APPROVEDAMOUNT>0.00</APPROVEDAMOUNT><TRANSACTIONID>" + DateTime.Now.Ticks + "</TRANSACTIONID></RESPONSE>");
        }

        /// <summary>Runs the stand-in until the process is stopped. usage: OpenEdgeGateway [prefix]</summary>
        public static void Main(string[] args)
        {
            new OpenEdgeStandIn(args.Length > 0 ? args[0] : "http://127.0.0.1:21113/RcmService.svc/").Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

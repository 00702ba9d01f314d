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
    public class OpenEdgeStandIn
    {
        private readonly HttpListener _Listener = new HttpListener();

        /// <summary>The request XML of the last call, as received.</summary>
        public string LastRequest { get; private set; }

        public OpenEdgeStandIn(string prefix)
        {
            _Listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            _Listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _Listener.Close();
        }

        private void Serve()
        {
            while (_Listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _Listener.GetContext(); }
                catch (Exception) { return; }
                LastRequest = HttpUtility.ParseQueryString(context.Request.Url.Query)["xl2Parameters"];
                Console.WriteLine("OPEN EDGE request: " + LastRequest);
                byte[] reply = Encoding.UTF8.GetBytes("<RESPONSE><RESULT>12</RESULT><RESULTMSG>DECLINED</RESULTMSG>" +
                    "<APPROVEDAMOUNT>0.00</APPROVEDAMOUNT><TRANSACTIONID>" + DateTime.Now.Ticks + "</TRANSACTIONID></RESPONSE>");
                context.Response.ContentType = "application/xml";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        /// <summary>Runs the stand-in until the process is stopped. usage: OpenEdgeGateway [prefix]</summary>
        public static void Main(string[] args)
        {
            new OpenEdgeStandIn(args.Length > 0 ? args[0] : "http://127.0.0.1:21113/RcmService.svc/").Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

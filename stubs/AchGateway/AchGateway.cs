// Stand-in for the ACH/card payment gateway that SendPmt.clsSendPmt posts to. The real gateway is
// a payment service that is not reachable here; this one listens on this machine and declines
// every transaction, in the "key=value" reply lines that ParseResponse.ParseResponseAchPayments reads.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace AchGateway
{
    public class AchGatewayStandIn : StandIns.HttpStandIn
    {
        /// <summary>The last form body that was posted, as received.</summary>
        public string LastPost { get; private set; }

        public AchGatewayStandIn(string prefix) : base(prefix)
        {
        }

        protected override byte[] Answer(HttpListenerRequest request, out string contentType)
        {
            using (StreamReader reader = new StreamReader(request.InputStream))
                LastPost = reader.ReadToEnd();
            contentType = "text/plain";
            return Encoding.ASCII.GetBytes(
                "pg_response_type=D\npg_response_code=U05\npg_response_description=DECLINED BY STAND-IN\n");
        }

        /// <summary>Runs the stand-in until the process is stopped. usage: AchGateway [prefix]</summary>
        public static void Main(string[] args)
        {
            AchGatewayStandIn gateway = new AchGatewayStandIn(args.Length > 0 ? args[0] : "http://127.0.0.1:8091/");
            gateway.Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

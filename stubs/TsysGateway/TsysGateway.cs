// Stand-in for the TSYS / Paragon gateway (TransNox_API_Server) that ElreRia's ProcessTSYS_MultiPass,
// ProcessTSYS_ACH and ProcessTSYS_Credentials post their XML requests to (<Sale>, <Void>, <Return>,
// ...). The real gateway is not reachable here; this one listens on this machine and answers every
// request with status FAIL, in the tags that their ParseResponse methods read.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace TsysGateway
{
    public class TsysStandIn : StandIns.HttpStandIn
    {
        /// <summary>The body of the last request, as received.</summary>
        public string LastRequest { get; private set; }

        public TsysStandIn(string prefix) : base(prefix)
        {
        }

        protected override byte[] Answer(HttpListenerRequest request, out string contentType)
        {
            using (StreamReader reader = new StreamReader(request.InputStream))
                LastRequest = reader.ReadToEnd();
            Console.WriteLine("TSYS request: " + LastRequest);
            string name = "Transaction";
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.LoadXml(LastRequest);
                name = xml.DocumentElement.Name;
            }
            catch (XmlException) { }
            contentType = "text/xml";
            return Encoding.UTF8.GetBytes("<" + name + "Response><status>FAIL</status><responseCode>D2020</responseCode>" +
                "<responseMessage>Declined</responseMessage><transactionID>" + DateTime.Now.Ticks + "</transactionID></" + name + "Response>");
        }

        /// <summary>Runs the stand-in until the process is stopped. usage: TsysGateway [prefix]</summary>
        public static void Main(string[] args)
        {
            new TsysStandIn(args.Length > 0 ? args[0] : "http://127.0.0.1:8095/servlets/TransNox_API_Server/").Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

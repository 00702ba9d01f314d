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
    public class TsysStandIn
    {
        private readonly HttpListener _Listener = new HttpListener();

        /// <summary>The body of the last request, as received.</summary>
        public string LastRequest { get; private set; }

        public TsysStandIn(string prefix)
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
                using (StreamReader reader = new StreamReader(context.Request.InputStream))
                    LastRequest = reader.ReadToEnd();
                Console.WriteLine("TSYS request: " + LastRequest);
                string name = "Transaction";
                try
                {
                    XmlDocument request = new XmlDocument();
                    request.LoadXml(LastRequest);
                    name = request.DocumentElement.Name;
                }
                catch (XmlException) { }
                byte[] reply = Encoding.UTF8.GetBytes("<" + name + "Response><status>FAIL</status><responseCode>D2020</responseCode>" +
                    "<responseMessage>Declined</responseMessage><transactionID>" + DateTime.Now.Ticks + "</transactionID></" + name + "Response>");
                context.Response.ContentType = "text/xml";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        /// <summary>Runs the stand-in until the process is stopped. usage: TsysGateway [prefix]</summary>
        public static void Main(string[] args)
        {
            new TsysStandIn(args.Length > 0 ? args[0] : "http://127.0.0.1:8095/servlets/TransNox_API_Server/").Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

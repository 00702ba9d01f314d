// Stand-in for the processor's gateway web service that RemoteConnection posts to (SOAP operation
// SendXmlTransaction). It listens on this machine only, at the prefix it is given, and answers
// through LanveTiaServer, so every request comes back declined. Run on its own (start.sh starts it),
// it serves the address that ElreRia's LanveTia.config names.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace TalroLix.Server
{
    public class LanveTiaHost : StandIns.HttpStandIn
    {
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string ServiceNs = "http://tempuri.org/";

        private readonly LanveTiaServer server = new LanveTiaServer();

        /// <summary>The XML of the last package that was posted, as received.</summary>
        public string LastPackage { get; private set; }

        /// <summary>The prefix is a loopback URL such as http://127.0.0.1:PORT/.</summary>
        public LanveTiaHost(string prefix) : base(prefix)
        {
        }

        protected override byte[] Answer(HttpListenerRequest request, out string contentType)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(request.InputStream);
            LastPackage = xml.GetElementsByTagName("xml", ServiceNs)[0].InnerText;
            Console.WriteLine("TalroLix request: " + LastPackage);
            string answer = server.SendXmlTransaction(LastPackage);

            MemoryStream body = new MemoryStream();
            using (XmlWriter writer = XmlWriter.Create(body, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNs);
                writer.WriteStartElement("soap", "Body", SoapNs);
                writer.WriteStartElement("SendXmlTransactionResponse", ServiceNs);
                writer.WriteElementString("SendXmlTransactionResult", ServiceNs, answer);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            contentType = "text/xml; charset=utf-8";
            return body.ToArray();
        }

        /// <summary>Runs the stand-in until the process is stopped. usage: TalroLix.LanveTia.Server [prefix]</summary>
        public static void Main(string[] args)
        {
            new LanveTiaHost(args.Length > 0 ? args[0] : "http://127.0.0.1:8093/").Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

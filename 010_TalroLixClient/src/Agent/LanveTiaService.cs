using System;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace TalroLix.Client.Agent
{
    /// <summary>
    /// Web service proxy of the processor's gateway: SendXmlTransaction posts a package's XML to
    /// Url and returns the XML of the answered package.
    /// </summary>
    [WebServiceBinding(Name = "LanveTiaServiceSoap", Namespace = "http://tempuri.org/")]
    public class LanveTiaService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/SendXmlTransaction")]
        public string SendXmlTransaction(string xml)
        {
            return (string)Invoke("SendXmlTransaction", new object[] { xml })[0];
        }
    }
}

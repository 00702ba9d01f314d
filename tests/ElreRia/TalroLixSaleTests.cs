using System.IO;
using System.Net;
using System.Net.Sockets;
using ElreRia;
using TalroLix.Server;
using Xunit;

namespace Tests
{
    public class TalroLixSaleTests
    {
        [Fact]
        public void SaleWithMadeUpCardComesBackAsTheStandInsDecline()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            LanveTiaHost processor = new LanveTiaHost("http://127.0.0.1:" + port + "/");
            processor.Start();
            try
            {
                // The client reads the processor's address (Configuration/DefaultHost) from
                // LanveTia.config and the merchant from Credentials.xml, both in its config folder.
                File.WriteAllText(TalroLix.Environment.ConfigPath + "LanveTia.config",
                    "<LanveTia><Configuration><DefaultHost>http://127.0.0.1:" + port +
                    "/LanveTiaService.asmx</DefaultHost></Configuration></LanveTia>");
                File.WriteAllText(TalroLix.Environment.ConfigPath + "Credentials.xml", "<MerchantCredentials />");

                // As CSEft.GetApprovalCreditCard calls it.
                CSProcessTalroLix talroLix = new CSProcessTalroLix();
                talroLix.CreditCardNumber = "4111111111111111";
                talroLix.ExpirationMonth = "12";
                talroLix.ExpirationYear = "30";
                talroLix.CreditCardAmount = "25.00";
                talroLix.TrackTwoData = "";
                talroLix.Address = "1 Test Street";
                talroLix.ZipCode = "99999";
                talroLix.InvoiceNumber = "1";
                bool approved = talroLix.ProcessCreditCardPayment();

                Assert.Contains("<CardNumber>4111111111111111</CardNumber>", processor.LastPackage);
                Assert.Contains("<Code>Sale</Code>", processor.LastPackage);
                Assert.False(approved);
                Assert.False(talroLix.Approved);
                Assert.Equal(LanveTiaServer.DeclineMessage, talroLix.ResultMessage);
                Assert.Null(talroLix.ApprovalCode);
                Assert.NotEqual("NONE", talroLix.ReferenceNumber);
            }
            finally
            {
                processor.Stop();
            }
        }
    }
}

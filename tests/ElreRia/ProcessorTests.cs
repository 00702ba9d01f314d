using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ElreRia;
using OpenEdgeGateway;
using TalroLix.Server;
using TsysGateway;
using XChargeServer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A card charge as the checkout sends it through CSEft, to the processor that the station's
    /// Merchant Info row names. The copy is unregistered, so each test begins behind CSEft's demo
    /// check; each processor's stand-in declines, and CSEft logs the decline.
    /// </summary>
    public class ProcessorTests
    {
        const int MemberID = 990019;

        /// <summary>
        /// Charges in an application domain of its own whose .config names the stand-ins, as
        /// ElreRia.exe.config does for the program (see SendPmtTests for why a domain of its own).
        /// </summary>
        public class Checkout : MarshalByRefObject
        {
            public object[] Charge(string token)
            {
                Database.ConnectElreRia();
                CSGlobals.isDemo = false;
                CSGlobals.CurrentMemberID = MemberID;
                CSEft eft = new CSEft();
                eft.CreditCardAmount = "25.00";
                eft.CreditCardNumber = "4111111111111111";
                eft.ExpirationMonth = "12";
                eft.ExpirationYear = "30";
                bool approved = eft.GetApprovalCreditCard(0, token);
                return new object[] { approved, eft.EftID, eft.ResultMessage, eft.ConnectionError };
            }
        }

        static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Saves the station's Merchant Info row for the processor, charges $25.00 and checks the
        /// decline and its EFT rows (status R, amount 2500); returns CSEft's result message.
        /// </summary>
        static string ChargeDeclined(string applicationID, string settings, string token)
        {
            string config = Path.GetTempFileName();
            File.WriteAllText(config, "<configuration><appSettings>" + settings + "</appSettings></configuration>");
            Database.Run("INSERT INTO MerchantInfo (ClubID, Station, EftType, ApplicationID, StoreID, StoreKey, Login1, PWD) VALUES (1, 1, 0, ?, '888000', 'MADEUPKEY', 'clerk', '')", applicationID);
            AppDomain domain = AppDomain.CreateDomain("Checkout", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = config
            });
            int eftID = 0;
            try
            {
                Checkout checkout = (Checkout)domain.CreateInstanceAndUnwrap(typeof(Checkout).Assembly.FullName, typeof(Checkout).FullName);
                object[] result = checkout.Charge(token);
                eftID = (int)result[1];
                Assert.False((bool)result[0]);
                Assert.False((bool)result[3]);
                Assert.Equal("R", Database.Run("SELECT Status FROM EFTtransactions WHERE EftID = ?", eftID));
                Assert.Equal(2500, Convert.ToInt32(Database.Run("SELECT Amount FROM EFTtransactions WHERE EftID = ?", eftID)));
                Assert.Equal("R", Database.Run("SELECT Status FROM EftRequest WHERE EftID = ?", eftID));
                return (string)result[2];
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
                Database.Run("DELETE FROM EftRequest WHERE EftID = ?", eftID);
                Database.Run("DELETE FROM EFTtransactions WHERE EftID = ?", eftID);
                Database.Run("DELETE FROM CardTransaction WHERE MemberID = ?", MemberID);
                Database.Run("DELETE FROM MerchantInfo WHERE ClubID = 1 AND Station = 1 AND StoreKey = 'MADEUPKEY'");
            }
        }

        [Fact]
        public void OpenEdgeChargeIsDeclinedByItsStandIn()
        {
            string url = "http://127.0.0.1:" + FreePort() + "/RcmService.svc/";
            OpenEdgeStandIn openEdge = new OpenEdgeStandIn(url);
            openEdge.Start();
            try
            {
                string message = ChargeDeclined("11", "<add key=\"OpenEdge.RcmUrl\" value=\"" + url + "\" />", "");

                Assert.Contains("<TRANSACTIONTYPE>CREDITSALE</TRANSACTIONTYPE><AMOUNT>25.00</AMOUNT>", openEdge.LastRequest);
                Assert.Equal("DECLINED\nDeclined", message);
            }
            finally
            {
                openEdge.Stop();
            }
        }

        [Fact]
        public void TsysStoredCardChargeIsDeclinedByItsStandIn()
        {
            string url = "http://127.0.0.1:" + FreePort() + "/servlets/TransNox_API_Server/";
            TsysStandIn tsys = new TsysStandIn(url);
            tsys.Start();
            try
            {
                // A member's stored card (a token) goes to the gateway; a card presented goes to the terminal.
                string message = ChargeDeclined("33", "<add key=\"TSYS.Url\" value=\"" + url + "\" />", "MADEUPTOKEN");

                Assert.Contains("<Sale><deviceID>88800001</deviceID><transactionKey>MADEUPKEY</transactionKey>", tsys.LastRequest);
                Assert.Contains("<cardNumber>MADEUPTOKEN</cardNumber>", tsys.LastRequest);
                Assert.StartsWith("Declined", message);
            }
            finally
            {
                tsys.Stop();
            }
        }

        [Fact]
        public void XChargeRequestFileIsPickedUpAndDeclinedByItsStandIn()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ElreRiaTrans" + Guid.NewGuid().ToString("N"));
            XChargeStandIn xCharge = new XChargeStandIn(folder);
            xCharge.Start();
            try
            {
                // Merchant Info leaves the trans folder empty, so the setting names it.
                string message = ChargeDeclined("22", "<add key=\"XCharge.TransFolder\" value=\"" + folder + "\" />", "");

                Assert.Contains("<TRANSACTIONTYPE>XC_SALE</TRANSACTIONTYPE>", xCharge.LastRequest);
                Assert.Contains("<ACCOUNT>4111111111111111</ACCOUNT><EXPIRATION>3012</EXPIRATION>", xCharge.LastRequest);
                Assert.Equal("DENIED\nDECLINED", message);
                Assert.Empty(Directory.GetFiles(folder));
            }
            finally
            {
                xCharge.Stop();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TalroLixChargeIsDeclinedByItsStandIn()
        {
            int port = FreePort();
            LanveTiaHost processor = new LanveTiaHost("http://127.0.0.1:" + port + "/");
            processor.Start();
            // The client reads the processor's address from LanveTia.config in the program folder.
            string configFile = TalroLix.Environment.ConfigPath + "LanveTia.config";
            string shipped = File.ReadAllText(configFile);
            File.WriteAllText(configFile, shipped.Replace("127.0.0.1:8093", "127.0.0.1:" + port));
            try
            {
                string message = ChargeDeclined("60", "", "");

                Assert.Contains("<CardNumber>4111111111111111</CardNumber>", processor.LastPackage);
                Assert.Contains("<Code>Sale</Code>", processor.LastPackage);
                Assert.Equal(LanveTiaServer.DeclineMessage, message);
            }
            finally
            {
                File.WriteAllText(configFile, shipped);
                processor.Stop();
            }
        }
    }
}

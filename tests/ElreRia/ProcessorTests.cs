/*
 * Runs card, debit-refund, ACH and NACHA work through CSEft in an application domain of its own
 * per test, with each processor pointed at a local listener the test starts, and checks what the
 * listener received, what CSEft returned and which rows it wrote. ChargeDeclined is the shared
 * path. It inserts a Merchant Info row, builds a CheckoutDomain whose .config carries the
 * processor's URL or folder, and calls Checkout.Charge across the domain boundary. It then asserts
 * the declined status and amount and deletes its rows in a finally block. Tests needing more (bank
 * rows, NACHA rows, a working folder, a rewritten config file) insert and undo those themselves.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using AchGateway;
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
        /// <summary>
        /// The one member every row is written for and every cleanup deletes by; as a const it has
        /// the same value in the checkout domain without any cross-domain call.
        /// </summary>
        const int MemberID = 990019;

        /// <summary>
        /// Charges in an application domain of its own whose .config names the stand-ins, as
        /// ElreRia.exe.config does for the program (see SendPmtTests for why a domain of its own).
        /// </summary>
        public class Checkout : MarshalByRefObject
        {
            /// <summary>
            /// Returns {approved, EftID, ResultMessage, ConnectionError} as an object array of
            /// plain values that can travel back to the test's domain; ChargeDeclined reads them by
            /// these indexes. token is passed to CSEft as given: empty in most tests, a stored-card
            /// token in the TSYS test.
            /// </summary>
            public object[] Charge(string token, bool debitRefund)
            {
                // The connection and these statics are set here rather than in the test's domain
                // because statics belong to each application domain and CSEft runs in this one.
                Database.ConnectElreRia();
                CSGlobals.isDemo = false;
                CSGlobals.CurrentMemberID = MemberID;
                CSEft eft = new CSEft();
                if (debitRefund)
                {
                    // The refund path sets only the debit amount; no card number or expiry is
                    // given.
                    eft.DebitCardAmount = "25.00";
                    bool refunded = eft.GetRefundDebitCard("MADEUPREF", token, "");
                    return new object[] { refunded, eft.EftID, eft.ResultMessage, eft.ConnectionError };
                }
                // The expiry is given twice, as month plus two-digit year and as the yyyyMMdd
                // date; the XCharge test expects 3012 and the TSYS test 1230 built from these.
                eft.CreditCardAmount = "25.00";
                eft.CreditCardNumber = "4111111111111111";
                eft.ExpirationMonth = "12";
                eft.ExpirationYear = "30";
                // As a stored card's CreditCardInfo row keeps it (yyyyMMdd).
                eft.ExpirationDate = "20301231";
                bool approved = eft.GetApprovalCreditCard(0, token);
                return new object[] { approved, eft.EftID, eft.ResultMessage, eft.ConnectionError };
            }

            /// <summary>
            /// A $25.00 ACH debit of the member's bank account, as the invoice run asks for it;
            /// returns the result and the EFT ID, with the error log of the working folder closed.
            /// </summary>
            public object[] AchDebit()
            {
                Database.ConnectElreRia();
                CSGlobals.isDemo = false;
                CSEft eft = new CSEft();
                // Loads the BankInformation row the test inserted for MemberID; the TSYS ACH test
                // checks these details reach the request.
                eft.GetMembersBankInformation(MemberID);
                eft.EftAmount = "25.00";
                bool approved = eft.GetAchApproval(0, string.Empty);
                // Closes the error log so the test, back in its own domain, can read the file and
                // delete the folder holding it.
                CSErrorLog.CloseFile();
                return new object[] { approved, eft.EftID };
            }

            /// <summary>
            /// Charges or refunds $25.00 through the ACH gateway on a card whose expiry year is
            /// kept in two digits, as the checkout hands it over.
            /// </summary>
            public void AchGatewayCard(bool refund)
            {
                // The test gives this domain only the SendPmt URL settings, and nothing here
                // connects to the database.
                CSProcessAchPayments gateway = new CSProcessAchPayments();
                gateway.CreditCardAmount = "25.00";
                gateway.CustomerName = "Ann Lee";
                gateway.CreditCardType = "VISA";
                gateway.CreditCardNumber = "4111111111111111";
                gateway.ExpirationMonth = "12";
                // Two-digit year 30; the test expects ecom_payment_card_expdate_year=2030 in the
                // post for both the charge and the refund.
                gateway.ExpirationYear = "30";
                if (refund)
                    gateway.ProcessCreditCardCredit();
                else
                    gateway.ProcessCreditCardCharge();
            }

            /// <summary>The NACHA run of the invoice screen, for one member, into the folder given; returns the file's lines.</summary>
            public string[] NachaFile(string folder)
            {
                Database.ConnectElreRia();
                CSGlobals.isDemo = false;
                // InstallDir points at the test's empty folder, so the file CompleteNachaFile
                // writes lands there and is the only one in it.
                CSGlobals.InstallDir = folder;
                CSEft eft = new CSEft();
                eft.GetMembersBankInformation(MemberID);
                eft.EftAmount = "25.00";
                // The approval's result is ignored; only the NACHA file built from it is read.
                eft.GetAchApproval(0, string.Empty);
                eft.CompleteNachaFile();
                // Index 0 is the single file written to the folder; an empty folder would throw
                // here.
                return File.ReadAllLines(Directory.GetFiles(folder)[0]);
            }
        }

        /// <summary>
        /// Asks the OS for a free loopback port by binding to port 0, reads the number assigned,
        /// then releases it so a listener can take it.
        /// </summary>
        static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// A Checkout in an application domain of its own whose .config holds the app settings
        /// given; disposing unloads the domain and deletes the .config.
        /// </summary>
        sealed class CheckoutDomain : IDisposable
        {
            /// <summary>
            /// GetTempFileName creates an empty file with a unique name, later overwritten with the
            /// .config.
            /// </summary>
            readonly string config = Path.GetTempFileName();
            readonly AppDomain domain;
            public readonly Checkout Checkout;

            public CheckoutDomain(string settings)
            {
                File.WriteAllText(config, "<configuration><appSettings>" + settings + "</appSettings></configuration>");
                // ApplicationBase is this domain's base directory, so the new domain loads the
                // same test and program assemblies; ConfigurationFile makes the written file its
                // app config.
                domain = AppDomain.CreateDomain("Checkout", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
                // Checkout derives from MarshalByRefObject, so this yields a proxy and every call
                // on it runs inside the new domain.
                Checkout = (Checkout)domain.CreateInstanceAndUnwrap(typeof(Checkout).Assembly.FullName, typeof(Checkout).FullName);
            }

            public void Dispose()
            {
                // The domain is unloaded before the .config it was created with is deleted.
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        /// <summary>
        /// Saves the station's Merchant Info row for the processor, charges $25.00 and checks the
        /// decline and its EFT rows (status R, amount 2500); returns CSEft's result message.
        /// </summary>
        static string ChargeDeclined(string applicationID, string settings, string token, bool debitRefund = false)
        {
            // ApplicationID selects the processor; StoreKey MADEUPKEY marks the row so the finally
            // block deletes only it.
            Database.Run("INSERT INTO MerchantInfo (ClubID, Station, EftType, ApplicationID, StoreID, StoreKey, Login1, PWD) VALUES (1, 1, 0, ?, '888000', 'MADEUPKEY', 'clerk', '')", applicationID);
            CheckoutDomain domain = new CheckoutDomain(settings);
            // Stays 0 if Charge throws, and the deletes below then run with EftID 0.
            int eftID = 0;
            try
            {
                object[] result = domain.Checkout.Charge(token, debitRefund);
                eftID = (int)result[1];
                Assert.False((bool)result[0]);
                // ConnectionError must be false, so the result is a decline rather than a failed
                // connection.
                Assert.False((bool)result[3]);
                Assert.Equal("R", Database.Run("SELECT Status FROM EFTtransactions WHERE EftID = ?", eftID));
                // 2500 is the $25.00 sent, kept as cents.
                Assert.Equal(2500, Convert.ToInt32(Database.Run("SELECT Amount FROM EFTtransactions WHERE EftID = ?", eftID)));
                Assert.Equal("R", Database.Run("SELECT Status FROM EftRequest WHERE EftID = ?", eftID));
                return (string)result[2];
            }
            finally
            {
                // The domain is unloaded first, then the EftRequest, EFTtransactions, the member's
                // CardTransaction rows and the Merchant Info row are removed.
                domain.Dispose();
                Database.Run("DELETE FROM EftRequest WHERE EftID = ?", eftID);
                Database.Run("DELETE FROM EFTtransactions WHERE EftID = ?", eftID);
                Database.Run("DELETE FROM CardTransaction WHERE MemberID = ?", MemberID);
                Database.Run("DELETE FROM MerchantInfo WHERE ClubID = 1 AND Station = 1 AND StoreKey = 'MADEUPKEY'");
            }
        }

        [Fact]
        public void OpenEdgeChargeIsDeclinedByItsStandIn()
        {
            // A fresh port per test; the same URL goes to the listener and to the OpenEdge.RcmUrl
            // setting, so both agree on it.
            string url = "http://127.0.0.1:" + FreePort() + "/RcmService.svc/";
            OpenEdgeStandIn openEdge = new OpenEdgeStandIn(url);
            openEdge.Start();
            try
            {
                string message = ChargeDeclined("11", "<add key=\"OpenEdge.RcmUrl\" value=\"" + url + "\" />", "");

                // The request must be a CREDITSALE for the 25.00 set in Charge.
                Assert.Contains("<TRANSACTIONTYPE>CREDITSALE</TRANSACTIONTYPE><AMOUNT>25.00</AMOUNT>", openEdge.LastRequest);
                Assert.Equal("DECLINED\nDeclined", message);
            }
            finally
            {
                openEdge.Stop();
            }
        }

        [Fact]
        public void OpenEdgeDebitRefundIsDeclinedAndLoggedWithItsAmount()
        {
            string url = "http://127.0.0.1:" + FreePort() + "/RcmService.svc/";
            OpenEdgeStandIn openEdge = new OpenEdgeStandIn(url);
            openEdge.Start();
            try
            {
                // Passing true sends a debit refund through GetRefundDebitCard; ChargeDeclined
                // still checks status R and the 2500 amount.
                ChargeDeclined("11", "<add key=\"OpenEdge.RcmUrl\" value=\"" + url + "\" />", "", true);

                Assert.Contains("<TRANSACTIONTYPE>DEBITRETURN</TRANSACTIONTYPE><AMOUNT>25.00</AMOUNT>", openEdge.LastRequest);
            }
            finally
            {
                openEdge.Stop();
            }
        }

        [Fact]
        public void NachaFileWithAnOffsetEntryFillsWholeBlocks()
        {
            // A folder name made unique with a GUID, so no earlier run's files are counted.
            string folder = Path.Combine(Path.GetTempPath(), "ElreRiaNacha" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Highest NachaFile ID before the run; the finally block deletes only rows above it.
            int lastFile = Convert.ToInt32(Database.Run("SELECT COALESCE(MAX(NachaFileID), 0) FROM NachaFile"));
            Database.Run("INSERT INTO MerchantInfo (ClubID, Station, EftType, ApplicationID, StoreID, StoreKey, Login1, PWD) VALUES (1, 1, 0, '71', '888000', 'MADEUPKEY', 'clerk', '')");
            // BankRequiresOffset is set, so the batch carries an offset entry besides the
            // member's.
            Database.Run("INSERT INTO NachaInformation (ClubID, BankRequiresOffset, ClubAccountNumber, ClubBankName, ClubBusinessName, ClubIDNumber, ClubRoutingNumber, DestinationBankName, DestinationRoutingNumber) VALUES (1, 1, '55501234', 'First Bank', 'Test Club Inc', '1234567890', '011000015', 'Federal Reserve', '011000015')");
            Database.Run("INSERT INTO BankInformation (MemberID, AccountNumber, AccountType, Address, NameOnAccount, RoutingNumber, PrimaryBank) VALUES (?, '12345678', 'C', '1 Main St', 'Ann Lee', '021000021', 1)", MemberID);
            CheckoutDomain domain = new CheckoutDomain("");
            try
            {
                string[] lines = domain.Checkout.NachaFile(folder);

                // Header, batch header, the entry, the offset, batch control, file control and four
                // lines of nines: one block of ten 94-character records.
                Assert.Equal(10, lines.Length);
                Assert.All(lines, line => Assert.Equal(94, line.Length));
                // lines[5] follows header, batch header, entry, offset and batch control; under
                // the NACHA format this file control record is type 9 with batch count 000001 and
                // block count 000001.
                Assert.StartsWith("9000001000001", lines[5]);
            }
            finally
            {
                domain.Dispose();
                Directory.Delete(folder, true);
                // EftRequest rows are found through the member's EFTtransactions, so they go
                // before those rows are deleted.
                Database.Run("DELETE FROM EftRequest WHERE EftID IN (SELECT EftID FROM EFTtransactions WHERE MemberID = ?)", MemberID);
                Database.Run("DELETE FROM EFTtransactions WHERE MemberID = ?", MemberID);
                Database.Run("DELETE FROM BankInformation WHERE MemberID = ?", MemberID);
                Database.Run("DELETE FROM NachaInformation WHERE ClubID = 1 AND ClubBusinessName = 'Test Club Inc'");
                Database.Run("DELETE FROM NachaFile WHERE NachaFileID > ?", lastFile);
                Database.Run("DELETE FROM MerchantInfo WHERE ClubID = 1 AND Station = 1 AND StoreKey = 'MADEUPKEY'");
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

                // transactionKey is the StoreKey of the Merchant Info row ChargeDeclined inserted.
                Assert.Contains("<Sale><deviceID>88800001</deviceID><transactionKey>MADEUPKEY</transactionKey>", tsys.LastRequest);
                Assert.Contains("<cardNumber>MADEUPTOKEN</cardNumber>", tsys.LastRequest);
                // 1230 is the card's month 12 and year 30 in MMYY order.
                Assert.Contains("<expirationDate>1230</expirationDate>", tsys.LastRequest);
                Assert.StartsWith("Declined", message);
            }
            finally
            {
                tsys.Stop();
            }
        }

        [Fact]
        public void TsysAchDebitSendsTheMembersBankDetailsAsTextAndLogsNoBankNumbers()
        {
            // The error log is written to the working folder: a new one, so it holds this debit only.
            string folder = Path.Combine(Path.GetTempPath(), "ElreRiaAch" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Saved for the finally block; the current directory belongs to the whole process, so
            // changing it below also moves where the checkout domain writes its log.
            string workingFolder = Directory.GetCurrentDirectory();
            string url = "http://127.0.0.1:" + FreePort() + "/servlets/TransNox_API_Server/";
            TsysStandIn tsys = new TsysStandIn(url);
            tsys.Start();
            Database.Run("INSERT INTO MerchantInfo (ClubID, Station, EftType, ApplicationID, StoreID, StoreKey, Login1, PWD) VALUES (1, 1, 0, '33', '888000', 'MADEUPKEY', 'clerk', '')");
            Database.Run("INSERT INTO BankInformation (MemberID, AccountNumber, AccountType, Address, BankName, City, NameOnAccount, RoutingNumber, State, Zip, PrimaryBank) VALUES (?, '12345678', 'C', '1 Main St', 'A&B Bank', 'Springfield', 'Ann Lee', '021000021', 'IL', '62701', 1)", MemberID);
            CheckoutDomain domain = new CheckoutDomain("<add key=\"TSYS.Url\" value=\"" + url + "\" />");
            int eftID = 0;
            try
            {
                Directory.SetCurrentDirectory(folder);
                object[] result = domain.Checkout.AchDebit();
                eftID = (int)result[1];

                Assert.False((bool)result[0]);
                XmlDocument request = new XmlDocument();
                request.LoadXml(tsys.LastRequest);
                // LoadXml throws on malformed XML; the bank name with its ampersand must come back
                // intact as text.
                Assert.Equal("A&B Bank", request.SelectSingleNode("/Ach/accountDetails/bankName").InnerText);
                // CSErrorLog* matches the log CSEft wrote into the new folder.
                string log = File.ReadAllText(Directory.GetFiles(folder, "CSErrorLog*")[0]);
                // Routing and account numbers appear only masked as ****, and neither 12345678 nor
                // 021000021 appears anywhere in the log.
                Assert.Contains("<routingNumber>****</routingNumber><accountNumber>****</accountNumber>", log);
                Assert.DoesNotContain("12345678", log);
                Assert.DoesNotContain("021000021", log);
            }
            finally
            {
                // The old directory is restored before the delete, so the folder is no longer the
                // process's current directory when it goes.
                Directory.SetCurrentDirectory(workingFolder);
                Directory.Delete(folder, true);
                domain.Dispose();
                tsys.Stop();
                Database.Run("DELETE FROM EftRequest WHERE EftID = ?", eftID);
                Database.Run("DELETE FROM EFTtransactions WHERE EftID = ?", eftID);
                Database.Run("DELETE FROM CardTransaction WHERE MemberID = ?", MemberID);
                Database.Run("DELETE FROM BankInformation WHERE MemberID = ?", MemberID);
                Database.Run("DELETE FROM MerchantInfo WHERE ClubID = 1 AND Station = 1 AND StoreKey = 'MADEUPKEY'");
            }
        }

        [Fact]
        public void AchGatewayRefundSendsTheCardsExpiryYearAsTheChargeDoes()
        {
            string url = "http://127.0.0.1:" + FreePort() + "/";
            AchGatewayStandIn gateway = new AchGatewayStandIn(url);
            gateway.Start();
            // Test and live URL keys both name the listener, so the post reaches it whichever key
            // the gateway reads.
            CheckoutDomain domain = new CheckoutDomain("<add key=\"SendPmt.TestUrl\" value=\"" + url + "\" /><add key=\"SendPmt.LiveUrl\" value=\"" + url + "\" />");
            try
            {
                domain.Checkout.AchGatewayCard(false);
                Assert.Contains("&ecom_payment_card_expdate_year=2030&", gateway.LastPost);
                // The refund runs in the same domain after the charge; LastPost then holds the
                // refund's post.
                domain.Checkout.AchGatewayCard(true);
                Assert.Contains("&ecom_payment_card_expdate_year=2030&", gateway.LastPost);
            }
            finally
            {
                domain.Dispose();
                gateway.Stop();
            }
        }

        [Fact]
        public void XChargeRequestFileIsPickedUpAndDeclinedByItsStandIn()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ElreRiaTrans" + Guid.NewGuid().ToString("N"));
            // A unique folder for the request files; it is deleted recursively in the finally
            // block.
            XChargeStandIn xCharge = new XChargeStandIn(folder);
            xCharge.Start();
            try
            {
                // Merchant Info leaves the trans folder empty, so the setting names it.
                string message = ChargeDeclined("22", "<add key=\"XCharge.TransFolder\" value=\"" + folder + "\" />", "");

                Assert.Contains("<TRANSACTIONTYPE>XC_SALE</TRANSACTIONTYPE>", xCharge.LastRequest);
                Assert.Contains("<ACCOUNT>4111111111111111</ACCOUNT><EXPIRATION>3012</EXPIRATION>", xCharge.LastRequest);
                Assert.Equal("DENIED\nDECLINED", message);
                // No request or answer file remains in the folder after the exchange.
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
                // No app settings: this processor's address comes from the rewritten
                // LanveTia.config.
                string message = ChargeDeclined("60", "", "");

                Assert.Contains("<CardNumber>4111111111111111</CardNumber>", processor.LastPackage);
                Assert.Contains("<Code>Sale</Code>", processor.LastPackage);
                // CSEft returns the host's decline text unchanged.
                Assert.Equal(LanveTiaServer.DeclineMessage, message);
            }
            finally
            {
                // Puts the file back exactly as read, before the host stops.
                File.WriteAllText(configFile, shipped);
                processor.Stop();
            }
        }
    }
}

using System;
using AchGateway;
using SendPmt;
using Xunit;

namespace Tests
{
    public class SendPmtTests
    {
        /// <summary>
        /// Sends from an application domain of its own, whose settings are the test assembly's
        /// .config as a program's are its exe's (System.Web.Services, loaded by other tests, takes
        /// over the settings of the domain it is loaded in under Mono).
        /// </summary>
        public class Sender : MarshalByRefObject
        {
            public string Send(string post, string mode)
            {
                return new clsSendPmt().SendPayment(post, mode);
            }
        }

        [Fact]
        public void PaymentReachesTheGatewaySettingAndReturnsItsReply()
        {
            AppDomainSetup setup = new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = typeof(SendPmtTests).Assembly.Location + ".config"
            };
            AppDomain domain = AppDomain.CreateDomain("SendPmt", null, setup);
            var gateway = new AchGatewayStandIn("http://127.0.0.1:18091/");
            gateway.Start();
            try
            {
                Sender sender = (Sender)domain.CreateInstanceAndUnwrap(typeof(Sender).Assembly.FullName, typeof(Sender).FullName);
                string reply = sender.Send("pg_merchant_id=1\npg_total_amount= 1 0\nendofdata\n", "test");

                Assert.Contains("pg_response_type=D", reply);
                Assert.Equal("pg_merchant_id=1&pg_total_amount=1+0&endofdata&&", gateway.LastPost);
                Assert.Equal("test or live?", sender.Send("a=1", "other"));
            }
            finally
            {
                gateway.Stop();
                AppDomain.Unload(domain);
            }
        }
    }
}

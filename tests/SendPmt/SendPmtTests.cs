using AchGateway;
using SendPmt;
using Xunit;

namespace Tests
{
    public class SendPmtTests
    {
        [Fact]
        public void PaymentReachesTheGatewaySettingAndReturnsItsReply()
        {
            var gateway = new AchGatewayStandIn("http://127.0.0.1:18091/");
            gateway.Start();
            try
            {
                string reply = new clsSendPmt().SendPayment("pg_merchant_id=1\npg_total_amount= 1 0\nendofdata\n", "test");

                Assert.Contains("pg_response_type=D", reply);
                Assert.Equal("pg_merchant_id=1&pg_total_amount=1+0&endofdata&&", gateway.LastPost);
                Assert.Equal("test or live?", new clsSendPmt().SendPayment("a=1", "other"));
            }
            finally
            {
                gateway.Stop();
            }
        }
    }
}

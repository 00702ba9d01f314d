using System;
using SendPmt;

namespace Examples
{
    /// <summary>
    /// 013_SendPmt: posts one made-up card payment, as a processor would, to the gateway that the
    /// setting SendPmt.TestUrl names (App.config: the declining stand-in stubs/AchGateway), and
    /// prints the gateway's answer.
    /// </summary>
    public static class SendPayment
    {
        public static void Run()
        {
            string post = "pg_merchant_id=1000\npg_password=example\npg_transaction_type=10\npg_total_amount=25.00\npg_entered_by=admin\nendofdata\n";
            string reply = new clsSendPmt().SendPayment(post, "test");
            Console.WriteLine("Gateway answered:");
            Console.Write(reply);
        }
    }
}

/*
 * Runs the example named by the first command-line argument; a missing or unknown name prints the
 * usage line to standard error and returns 2, and a chosen example returns 0 once its Run returns.
 */
using System;

namespace Examples
{
    /// <summary>
    /// usage: Examples amount|payment|dymo|twain|fingerprint (examples/run.sh NAME builds and runs one).
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Windows Forms and ActiveX controls, such as the one TwainScan creates, need the main
        /// thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : "")
            {
                case "amount": ChooseAmount.Run(); return 0;
                case "payment": SendPayment.Run(); return 0;
                case "dymo": DymoLabel.Run(); return 0;
                case "twain": TwainScan.Run(); return 0;
                case "fingerprint": Fingerprint.Run(); return 0;
            }
            Console.Error.WriteLine("usage: Examples amount|payment|dymo|twain|fingerprint");
            return 2;
        }
    }
}

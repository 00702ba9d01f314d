// Stand-in for the X-Charge program that picks up ElreRia's request files from its trans folder
// (CSProcessXCharge: XML requests as .XCR, the older quoted comma format as .REQ) and writes the
// answer file beside them (.XCA, .ANS). The real program is not on this machine; this one watches
// the folder it is given and declines every charge, return and void: RESULT_SUCCESS F in the XML
// answer that ParseResponse.ParseXMLResponseXCharge reads, a leading "N" in the comma answer that
// ParseResponse.ParseResponseXCharge reads.
using System;
using System.IO;
using System.Threading;

namespace XChargeServer
{
    public class XChargeStandIn
    {
        private readonly string _Folder;
        private volatile bool _Running;

        /// <summary>The last request file's text, as picked up.</summary>
        public string LastRequest { get; private set; }

        public XChargeStandIn(string folder)
        {
            _Folder = folder;
        }

        public void Start()
        {
            Directory.CreateDirectory(_Folder);
            _Running = true;
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _Running = false;
        }

        private void Serve()
        {
            while (_Running)
            {
                foreach (string request in Directory.GetFiles(_Folder))
                {
                    string extension = Path.GetExtension(request).ToUpper();
                    if (extension != ".XCR" && extension != ".REQ") continue;
                    LastRequest = File.ReadAllText(request);
                    Console.WriteLine("X-Charge request " + Path.GetFileName(request) + ": " + LastRequest);
                    File.Delete(request);
                    string answer = Path.ChangeExtension(request, extension == ".XCR" ? ".XCA" : ".ANS");
                    // Written under another name first, so the program never reads half an answer.
                    File.WriteAllText(answer + ".TMP", extension == ".XCR"
                        ? "<?xml version=\"1.0\"?><XCTRANSACTION><TRANSACTION><RESULT_SUCCESS>F</RESULT_SUCCESS>" +
                          "<RESULT_DESCRIPTION>DECLINED</RESULT_DESCRIPTION></TRANSACTION></XCTRANSACTION>\r\n"
                        : "\"NDECLINED\"\r\n");
                    File.Move(answer + ".TMP", answer);
                }
                Thread.Sleep(200);
            }
        }

        /// <summary>Runs the stand-in until the process is stopped. usage: XChargeServer [folder]</summary>
        public static void Main(string[] args)
        {
            new XChargeStandIn(args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "ElreRiaTrans")).Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

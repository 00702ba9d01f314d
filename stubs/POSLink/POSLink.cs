// Stand-in for the PAX payment terminal library (POSLink). No terminal is reached: every
// ProcessTrans answers a time-out with no response, never an approval. CommSetting.saveFile
// writes the same commsetting.ini (KEY=value lines) that the program reads back.
using System;
using System.IO;

namespace POSLink
{
    public enum ProcessTransResultCode { OK = 0, TimeOut = 1, ERROR = 2 }

    public class ProcessTransResult
    {
        public ProcessTransResultCode Code { get; set; }
        public string Msg { get; set; }
    }

    public class CommSetting
    {
        public string CommType { get; set; }
        public string TimeOut { get; set; }
        public string SerialPort { get; set; }
        public string DestIP { get; set; }
        public string DestPort { get; set; }
        public string BaudRate { get; set; }

        public void saveFile()
        {
            File.WriteAllLines("commsetting.ini", new string[] {
                "CommType=" + CommType, "TIMEOUT=" + TimeOut, "SERIALPORT=" + SerialPort,
                "IP=" + DestIP, "PORT=" + DestPort, "BAUDRATE=" + BaudRate });
        }
    }

    public class ManageRequest
    {
        public string ContactlessEntryFlag { get; set; }
    }

    public class PaymentRequest
    {
        // Codes are positions in these lists (0 when the name is not listed); no terminal reads them.
        private static readonly string[] TenderTypes = { "ALL", "CREDIT", "DEBIT", "CHECK", "EBT", "GIFT", "LOYALTY", "CASH" };
        private static readonly string[] TransTypes = { "UNKNOWN", "SALE", "RETURN", "AUTH", "POSTAUTH", "FORCEAUTH", "VOID", "VERIFY", "TOKENIZE" };

        public int TenderType { get; set; }
        public int TransType { get; set; }
        public string Amount { get; set; }
        public string CashBackAmt { get; set; }
        public string ClerkID { get; set; }
        public string ECRRefNum { get; set; }
        public string OrigRefNum { get; set; }
        public string InvNum { get; set; }
        public string ExtData { get; set; }

        public int ParseTenderType(string name) { return Math.Max(0, Array.IndexOf(TenderTypes, (name ?? "").ToUpper())); }
        public int ParseTransType(string name) { return Math.Max(0, Array.IndexOf(TransTypes, (name ?? "").ToUpper())); }
    }

    public class PaymentResponse
    {
        public string ResultCode { get; set; }
        public string ResultTxt { get; set; }
        public string Message { get; set; }
        public string CardType { get; set; }
        public string ApprovedAmount { get; set; }
        public string AuthCode { get; set; }
        public string HostCode { get; set; }
        public string BogusAccountNum { get; set; }
        public string ExtData { get; set; }
    }

    public class BatchRequest
    {
        public int TransType { get; set; }
        public int EDCType { get; set; }
        public string Timestamp { get; set; }
    }

    public class BatchResponse
    {
        public string ResultCode { get; set; }
        public string BatchNum { get; set; }
        public string CreditCount { get; set; }
        public string CreditAmount { get; set; }
        public string DebitCount { get; set; }
        public string DebitAmount { get; set; }
        public string CHECKCount { get; set; }
        public string CHECKAmount { get; set; }
        public string Timestamp { get; set; }
    }

    public class PosLink
    {
        public CommSetting CommSetting { get; set; }
        public ManageRequest ManageRequest { get; set; }
        public PaymentRequest PaymentRequest { get; set; }
        public PaymentResponse PaymentResponse { get; private set; }
        public BatchRequest BatchRequest { get; set; }
        public BatchResponse BatchResponse { get; private set; }

        /// <summary>No terminal answers here: the result is a time-out and both responses stay null.</summary>
        public ProcessTransResult ProcessTrans()
        {
            // CommSetting, ManageRequest, PaymentRequest and BatchRequest are never read here,
            // whereas the real library sends the requests to the terminal that CommSetting names.
            // Any response from an earlier call is cleared, so a caller that reads PaymentResponse
            // or BatchResponse without checking for null gets a NullReferenceException.
            PaymentResponse = null;
            BatchResponse = null;
            return new ProcessTransResult { Code = ProcessTransResultCode.TimeOut, Msg = "No payment terminal answered." };
        }
    }
}

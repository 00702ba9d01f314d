/*
 * Builds a fixed-width text receipt for one transaction from database rows and prints it. For two
 * customer settings it hands the job to a Crystal Reports layout instead. PrintReceipt loads the
 * Receipt rows into _ReceiptTableDS and sizes the columns with SetWidths. For each copy it then
 * rebuilds _Receipt through PrintHeader, PrintItems, PrintPayments, the signature block, PrintEMV
 * and PrintMessage. printDocument.Print raises PrintDocument_PrintPage, which draws that text page
 * by page and adds the transaction number as a barcode. Raw printer calls open the cash drawer,
 * cut after each copy and close the printer, while PrintNoSaleReceipt sends a short slip as a raw
 * string.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;

namespace ElreRia {
  /// <summary>
  /// Each instance is tied to one transaction ID and one printer name, both fixed in the
  /// constructor; _Receipt, the flags and the reader are reused by every later call on the same
  /// instance.
  /// </summary>
  class CSPrintReceipt {
    #region " Private Members "
    /// <summary>
    /// One document per instance, reused for every copy; its PrintPage handler is attached once in
    /// the constructor.
    /// </summary>
    private PrintDocument printDocument = new PrintDocument();
    /// <summary>
    /// Receipt text being built; every Print* method and CenterText append to it, and PrintReceipt
    /// empties it before each copy.
    /// </summary>
    private StringBuilder _Receipt = new StringBuilder();
    private StringBuilder header = new StringBuilder();
    /// <summary>
    /// Shared between PrintPage calls: null means the next page starts a new document, otherwise
    /// reading continues where the last page stopped.
    /// </summary>
    private System.IO.StreamReader reader;
    private System.IO.StreamReader barCodeReader; 
    /// <summary>
    /// Used only to draw the transaction number wrapped in asterisks at the end of each printed
    /// page.
    /// </summary>
    private Font barCodeFont = new Font("3 of 9 Barcode",28);
    /// <summary>
    /// Set only when PrintReceipt or PrintNoSaleReceipt returns false, and exposed through
    /// ErrorMessage.
    /// </summary>
    private string _ErrorMessage;
    private int _TransactionID;
    private string _PrinterName;
    /// <summary>
    /// Signature flags are set by CheckForSignageLines, and the credit card flag also by
    /// PrintPayments; PrintReceipt reads them after PrintPayments to choose the signature block.
    /// </summary>
    private bool _PrintSignageLineForCreditCard = false;
    private bool _PrintSignageLineForOnAccount = false;
    /// <summary>
    /// True when a counted charge or on-account payment exists; it adds one extra copy when
    /// PrintExtraWhenCharging is nonzero.
    /// </summary>
    private bool _IsCharged = false;
    /// <summary>
    /// Set by PrintItems when the summed total is negative; PrintPayments reads it, so PrintItems
    /// must run first.
    /// </summary>
    private bool _IsRefund = false;
    /// <summary>
    /// Separator between quantity and unit price; its length is taken out of the paper width in
    /// SetWidths.
    /// </summary>
    private string _AtSign = " @";
    /// <summary>
    /// Column widths in characters, all derived from _WidthOfPaper by SetWidths before any item or
    /// payment line is laid out.
    /// </summary>
    private int _WidthOfDescription;
    private int _WidthOfAmount;
    private int _WidthOfTotal;
    private int _WidthOfPaper;
    #endregion
    #region " Constructors/Destructors "
    public CSPrintReceipt(int transactionID,string printerName)  {
      _TransactionID = transactionID;
      _PrinterName = printerName;
      // Paper width is a character count, not a measurement; any configured value below 25 is
      // replaced by 40, so every later width calculation stays positive.
      _WidthOfPaper = CSGlobals.WidthOfReceiptPaper;
      if(_WidthOfPaper < 25) _WidthOfPaper = 40;
      printDocument.PrinterSettings.PrinterName = printerName;
      printDocument.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);
    }
    #endregion
    #region " Private Methods "
    /// <summary>
    /// This handler runs once per page. The text reader is created from _Receipt on the first page
    /// and kept open, so a later page continues from the line where the previous page stopped.
    /// </summary>
    private void PrintDocument_PrintPage(object sender,System.Drawing.Printing.PrintPageEventArgs e) {
      try {                
        Graphics g = e.Graphics;
        int fontSize = 8;
        try {
          // A setting that is missing or not numeric leaves the 8-point default in place, because
          // the conversion error is swallowed.
          fontSize = Convert.ToInt32(CSGlobals.ReceiptPrinterFontSize);
        }
        catch { }
        Font printFont = new Font("Consolas",fontSize);
        SolidBrush printBrush = new SolidBrush(Color.Black);

        // The temporary file goes in the current working directory, so that directory must be
        // writable while printing.
        string path = System.IO.Directory.GetCurrentDirectory();
        if(!path.EndsWith("/")) path = path + "/";
        if(!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);
        path = path + "receipt.txt";
        // The file is only written on the first page of a document; later pages keep reading the
        // same open reader.
        if(reader == null) {
          System.IO.File.WriteAllText(path,_Receipt.ToString());
          reader = new System.IO.StreamReader(path);
        }
        
        // Loop thru the file and display one line at a time.
        float linesPerPage = 0;
        float topMargin = 0; 
        int count = 0; 
        string line = null;
        //Calculate the lines per page on the basis of the height of the page and the height of the font.
        linesPerPage = e.MarginBounds.Height / printFont.GetHeight(g);
                                 
        // Because count is tested before ReadLine, a full page leaves line holding the last drawn
        // line rather than null, which is what signals more pages below.
        while (count < linesPerPage && 
           ((line=reader.ReadLine()) != null)) {
          // Calculate the starting position of the next line based on the number of lines printed
          // and height of the font.
          topMargin = count * printFont.GetHeight(g); 
          g.DrawString(line,printFont,printBrush,(float)5,topMargin);
          count++;
        }

        //If more lines exist, print another page.
        topMargin = count * printFont.GetHeight(g); 
        if (line != null) {
          e.HasMorePages = true;
        }
        else {
          e.HasMorePages = false;
          // At the end of the document the reader is reset and the file removed, so the next Print
          // call starts again from a freshly written file.
          if(reader != null) reader.Close();
          reader = null;
          if(System.IO.File.Exists(path)) System.IO.File.Delete(path);
        }

        //Print Last Number as barcode img
        string endWithBarCode = "*"+_TransactionID.ToString()+"*";
        string pathBarCode = CSGlobals.ImagesDir;
        if(!pathBarCode.EndsWith("/")) pathBarCode = pathBarCode + "/";
        pathBarCode = pathBarCode + "transactionID.txt";
        // The barcode text makes a round trip through transactionID.txt in the images folder and
        // is deleted right after being read back.
        System.IO.File.WriteAllText(pathBarCode,endWithBarCode);
        barCodeReader = new System.IO.StreamReader(pathBarCode);
        line = barCodeReader.ReadLine();
        if(barCodeReader != null) barCodeReader.Close();
        if(System.IO.File.Exists(pathBarCode)) System.IO.File.Delete(pathBarCode);
        if(line != null) {           
                // The character count is used directly as an x position in page units; for
                // example, ID 1234 gives "*1234*" of length 6, so with a 40-character paper width
                // it is drawn at 40 - 3 = 37.
                int leftMarginBarCode = _WidthOfPaper - (line.Length/2);                 
                g.DrawString(endWithBarCode,barCodeFont,printBrush,leftMarginBarCode,topMargin);
                count++; 
                topMargin = count * printFont.GetHeight(g);                 
                line = "\r\n\r\n";
                g.DrawString(line,printFont,printBrush,(float)5,topMargin);
        }
      }
      catch(Exception err) {
        // Any failure while drawing is shown in a message box, and that page ends; the print job
        // itself does not report the error.
        frmCSMessageBox box = new frmCSMessageBox(err.Message,3);
        box.ShowDialog();
      }
    }     
    #endregion
    #region "Public Methods"
    public string ErrorMessage {get { return _ErrorMessage; } }

    /// <summary>
    /// Returns false only when the printer cannot be initialised or the receipt rows cannot be
    /// loaded; the Crystal path always returns true, even if the report fails.
    /// </summary>
    public bool PrintReceipt() {                   
      // These two customer settings skip the text layout entirely and do not initialise the raw
      // printer.
      if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_GO_VERTICAL || CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_CRYSTAL_RECEIPT) {
        PrintCrystalReport();
        return true;
      }
      else if(!RawPrinterHelper.InitPrinter(_PrinterName))
      {
        _ErrorMessage = "There was an error printing to " + _PrinterName;
        return false;

      }            
      StringBuilder str = new StringBuilder("Select * from Receipt Where TransactionID = ");
      str.Append(_TransactionID);
      // Ordering by LineType then ReceiptID keeps each kind of row in entry order, which is the
      // order PrintItems and PrintPayments print them.
      str.Append(" ORDER BY LineType,ReceiptID");      
      _ReceiptTableDS = CSUtilities.GetDataSet("receipt",str.ToString());
      if(_ReceiptTableDS == null) {
        _ErrorMessage = "Unable to find transactions in database";
        return false;
      }


      // The cash drawer is opened once, before any copy is printed.
      RawPrinterHelper.OpenCashDrawer1(true);

      // SetWidths must run before PrintItems and PrintPayments, which pad every column to these
      // widths.
      SetWidths();
      int howMany;
      // The flags are cleared here so that CheckForSignageLines starts from false on every call.
      _PrintSignageLineForOnAccount = _PrintSignageLineForCreditCard = _IsCharged = false;
      CheckForSignageLines();
      howMany = CSGlobals.HowManyReceipts;
      // Example: HowManyReceipts 1 with a card payment and PrintExtraWhenCharging set gives two
      // copies; a configured count of 0 still prints one copy.
      if(_IsCharged && CSGlobals.PrintExtraWhenCharging != 0) howMany ++;
      if(howMany == 0 ) howMany = 1;
      while(howMany > 0) {        
        // The counter is decremented before the copy is built, so the last copy sees 0; with two
        // card copies the first is labelled MERCHANT COPY and the second CUSTOMER COPY.
        howMany--;            

        // The text is rebuilt from scratch for every copy rather than reused.
        _Receipt.Remove(0,_Receipt.Length);
        PrintHeader();
        PrintItems();
        PrintPayments();
          
        _Receipt.Append("\r\n");

        string sigLine = "";
        if(_PrintSignageLineForCreditCard && _PrintSignageLineForOnAccount)    {
          _Receipt.Append("\r\n\r\n");
          // " X" plus _WidthOfPaper - 2 underscores makes the signature line exactly one paper
          // width long.
          _Receipt.Append(" X");
          _Receipt.Append('_',_WidthOfPaper-2);
          _Receipt.Append("\r\n");
          sigLine = "I AGREE TO PAY ALL ABOVE CHARGES";
          CenterText(sigLine);
          _Receipt.Append("\r\n\r\n");                    
        }
        else if(_PrintSignageLineForCreditCard) {
          _Receipt.Append("\r\n\r\n");
          _Receipt.Append(" X");
          _Receipt.Append('_',_WidthOfPaper-2);
          _Receipt.Append("\r\n");
          //                                    x____________________________40 Characters
          sigLine = "I AGREE TO PAY THE ABOVE CARD AMOUNT ACCORDING TO MY ISSUER'S AGREEMENT";
          CenterText(sigLine);
          _Receipt.Append("\r\n\r\n");
          if(howMany == 0) {
            CenterText("*** CUSTOMER COPY ***");
            _Receipt.Append("\r\n\r\n");
          }
          if(howMany > 0) {
            CenterText("*** MERCHANT COPY ***");
            _Receipt.Append("\r\n\r\n");
          }
        }
        else if(_PrintSignageLineForOnAccount)    {
          _Receipt.Append("\r\n\r\n");
          _Receipt.Append(" X");
          _Receipt.Append('_',_WidthOfPaper-2);
          _Receipt.Append("\r\n");
          //                                    x____________________________40 Characters
          sigLine = "I AGREE TO PAY THE ABOVE ON ACCOUNT AMOUNT TO " + CSGlobals.ClubName + " ACCORDING TO THE AGREEMENT";
          CenterText(sigLine);
          _Receipt.Append("\r\n\r\n");
        }
        PrintEMV();
        PrintMessage();
        _Receipt.Append("\n\n\n\n\n");
        // A form feed is added only when no usable receipt printer is configured: the name is
        // null, shorter than 3 characters, or equals the NONE string.
        if(!(CSGlobals.ReceiptPrinter != null && CSGlobals.ReceiptPrinter.Length>=3) ||
          CSGlobals.ReceiptPrinter.CompareTo(CSConstants.NONE_STRING) == 0)
          _Receipt.Append("\f");
        // Print raises PrintDocument_PrintPage once per page; the reader is then reset in case the
        // last page left it open, so the next copy rewrites the file.
        printDocument.Print();
        if(reader != null) { reader.Close(); reader = null; }
        // The paper is cut after each copy, and the printer is closed only once after the last
        // copy.
        RawPrinterHelper.FullCut();
      }
      RawPrinterHelper.ClosePrinter();
      return true;
    }
    /// <summary>
    /// Prints a slip for the most recent no-sale at this station and sends it as a raw string
    /// instead of going through PrintDocument.
    /// </summary>
    public bool PrintNoSaleReceipt(string noSaleID) {
      if(!RawPrinterHelper.InitPrinter(_PrinterName)) {
        _ErrorMessage = "There was an error printing to " + _PrinterName;
        return false;
      }
      
      StringBuilder str = new StringBuilder();
      //               x________________________________________40 Spaces
      CenterText(CSGlobals.ClubName);
      CenterText(CSGlobals.ClubAddressOne);
      if(CSGlobals.ClubAddressTwo != null && CSGlobals.ClubAddressTwo.Length > 1) {
        CenterText(CSGlobals.ClubAddressTwo);
      }
      str.Append(CSGlobals.ClubCity);
      str.Append(", ");
      str.Append(CSGlobals.ClubState);
      str.Append("   ");
      str.Append(CSGlobals.ClubZip);
      CenterText(str.ToString());
      CenterText(CSGlobals.ClubPhoneOne);
      _Receipt.Append('_',_WidthOfPaper);
      _Receipt.Append("\r\n");           
      
      // Sorting by NoSaleID descending makes row 0 the latest no-sale for this station.
      str = new StringBuilder("Select * from NoSale Where StationID = ");
      str.Append(CSGlobals.StationID);
      str.Append(" ORDER BY NoSaleID DESC");
      DataSet ds = CSUtilities.GetDataSet("no sale",str.ToString());
      // When no no-sale row is found, nothing is sent to the printer and the method still returns
      // true.
      if(ds != null && ds.Tables[0].Rows.Count>0) {
        string employeeID = ds.Tables[0].Rows[0]["EmployeeID"].ToString();
        string line = "";
        StringBuilder nameStr = new StringBuilder("Select * from Employee Where EmployeeID = ");
        nameStr.Append(employeeID);
        DataSet nameDS = CSUtilities.GetDataSet("employee name",nameStr.ToString());
        // The employee line is skipped if the lookup returns no row, but the date, time and
        // description are still printed.
        if(nameDS != null && nameDS.Tables[0].Rows.Count>0) {
          line = "Employee: ";
          line += nameDS.Tables[0].Rows[0]["FirstName"].ToString();
          line += "  ID: ";
          line += nameDS.Tables[0].Rows[0]["EmployeeNumber"].ToString();
          CenterText(line);
          _Receipt.Append("\r\n\r\n");
        }
        line = "DATE: ";
        line += CSUtilities.FormatDate(ds.Tables[0].Rows[0]["NoSaleDate"].ToString());
        line += "  TIME  ";
        line += CSUtilities.FormatTime(ds.Tables[0].Rows[0]["NoSaleTime"].ToString());
        CenterText(line);
        _Receipt.Append("\r\n\r\n");        
        CenterText(ds.Tables[0].Rows[0]["Description"].ToString());
        _Receipt.Append("\n\n\n\n\n\n\n\n");   
        RawPrinterHelper.SendStringToPrinter(_PrinterName,_Receipt.ToString());
        RawPrinterHelper.FullCut();
        RawPrinterHelper.ClosePrinter();
      }
      return true;      
    }
    #endregion
    #region " Private Print Methods "
    /// <summary>
    /// Builds the header with the club address, member, transaction ID, salesperson, date and time,
    /// and membership dates, reading _ReceiptTableDS for the member.
    /// </summary>
    private void PrintHeader() {
      try {
        StringBuilder line = new StringBuilder();
        //               x________________________________________40 Spaces
        CenterText(CSGlobals.ClubName);
        CenterText(CSGlobals.ClubAddressOne);
        if(CSGlobals.ClubAddressTwo != null && CSGlobals.ClubAddressTwo.Length > 1) {
          CenterText(CSGlobals.ClubAddressTwo);
        }
        line.Append(CSGlobals.ClubCity);
        line.Append(", ");
        line.Append(CSGlobals.ClubState);
        line.Append("   ");
        line.Append(CSGlobals.ClubZip);
        CenterText(line.ToString());
        CenterText(CSGlobals.ClubPhoneOne);
        _Receipt.Append('_',_WidthOfPaper);
        _Receipt.Append("\r\n");           

        // Each optional section has its own try, so a missing member, salesperson or date row
        // drops only that section; an error in the membership section, which has none, ends the
        // header at that point through the outer catch.
        try {        
          CenterText("MEMBER");
          // The member comes from the first receipt row, so an empty receipt table throws here and
          // the member block is skipped.
          CenterText(CSUtilities.GetMembersNameAndCardNumber((int)_ReceiptTableDS.Tables[0].Rows[0]["MemberID"],false));
          _Receipt.Append("\r\n");   
        }
        catch(Exception) {}
        
        string tID = "Transaction ID: " + _TransactionID.ToString();
        CenterText(tID);

        try {
          StringBuilder str = new StringBuilder("Select * from GeneralLedger Where TransactionID = ");
          str.Append(_TransactionID);
          DataSet descDS = CSUtilities.GetDataSet("general ledger",str.ToString());
          if(descDS != null && descDS.Tables[0].Rows.Count>0) {
            // Only the first general ledger row is used to find the salesperson.
            string mpID = descDS.Tables[0].Rows[0]["SalesPersonID"].ToString();
            string empLine = "";
            StringBuilder empStr = new StringBuilder("Select * from Employee Where EmployeeID = ");
            empStr.Append(mpID);
            DataSet empDS = CSUtilities.GetDataSet("employee name",empStr.ToString());
            if(empDS != null && empDS.Tables[0].Rows.Count>0) {
              empLine = "Employee: ";
              empLine += empDS.Tables[0].Rows[0]["FirstName"].ToString();
              empLine += " ";
              empLine += empDS.Tables[0].Rows[0]["LastName"].ToString();              
              _Receipt.Append("\n");
              CenterText(empLine);
            }
          }
        }
        catch(Exception) {}

        try{                        
          StringBuilder line2 = new StringBuilder();
          StringBuilder dtStr = new StringBuilder("Select * from TransactionsDetails Where TransactionID = ");
          dtStr.Append(_TransactionID);
          DataSet detailsDS = CSUtilities.GetDataSet("date and time",dtStr.ToString());
          // Falls back to the current date and time when the transaction has no details row.
          if(detailsDS != null && detailsDS.Tables[0].Rows.Count > 0) {
            DateTime date1 = CSUtilities.MakeDateFromInt((int)detailsDS.Tables[0].Rows[0]["DateOfTransaction"]);        
            line2.Append("DATE: ");            
            line2.Append(date1.ToShortDateString());            
            line2.Append("  TIME:");
            line2.Append(CSUtilities.FormatTime(detailsDS.Tables[0].Rows[0]["TimeOfTransaction"].ToString()));
          }
          else {            
            DateTime date1 = DateTime.Now;
            line2.Append("DATE: ");            
            line2.Append(date1.ToShortDateString());
            line2.Append("  TIME:");
            line2.Append(date1.ToShortTimeString());
          }
          _Receipt.Append("\n");
          CenterText(line2.ToString());
        }
        catch(Exception) {}
        StringBuilder mbrshipStr = new StringBuilder();
        mbrshipStr.Append("Select * from Memberships Where TransactionID = ");
        mbrshipStr.Append(_TransactionID);
        DataSet mbrhshipDS = CSUtilities.GetDataSet("membership receipt",mbrshipStr.ToString());
        if(mbrhshipDS != null && mbrhshipDS.Tables[0].Rows.Count>0) {
          _Receipt.Append("\n");
          string expDate = "NEVER";
          string mem = "Starts: ";
          mem += CSUtilities.FormatDate(mbrhshipDS.Tables[0].Rows[0]["ActivateDate"].ToString());
          mem += "  Ends: ";
          expDate = mbrhshipDS.Tables[0].Rows[0]["ExpirationDate"].ToString();
          // The expiration value is compared as text with the lifetime constant; a match prints
          // "Until Cancelled" instead of a date.
          if(expDate.CompareTo(CSConstants.LIFE_TIME_EXPIRATION.ToString()) != 0) {
            expDate = CSUtilities.FormatDate(expDate);
          }
          else {
            expDate = "Until Cancelled";
          }
          mem += expDate;
          _Receipt.Append("\n");
          CenterText(mem);     
        }
        // This closing rule is two characters shorter than the paper width, unlike the full-width
        // rule under the address.
        _Receipt.Append('_',_WidthOfPaper - 2);
        _Receipt.Append("\r\n\r\n");
      }
      catch (Exception) { }
    }
    /// <summary>
    /// Lists sale rows of line types 2 or below, 3 and 7, laid out in four columns, and sums their
    /// totalAmount values for the Total Sale line.
    /// </summary>
    private void PrintItems() {
      string desc = "NONE";
      string q = "1";
      string aStr = "0";
      int amount;
      string tStr = "0";
      int lineType;
      int totalWidth = _WidthOfAmount;
      int total = 0;
      for(int i = 0 ; i < _ReceiptTableDS.Tables[0].Rows.Count ; i++) {
        lineType = (int)_ReceiptTableDS.Tables[0].Rows[i]["LineType"];
        // Only rows of line types up to 2 keep their own Qty; types 3 and 7 print a quantity of 1
        // and start with a blank line.
        if(lineType <= 2) {
          desc = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
          q = _ReceiptTableDS.Tables[0].Rows[i]["Qty"].ToString();
          aStr = CSUtilities.FormatCurrency(_ReceiptTableDS.Tables[0].Rows[i]["Amount"].ToString());
          amount = (int)_ReceiptTableDS.Tables[0].Rows[i]["totalAmount"];
          tStr = CSUtilities.FormatNumberToMoney(amount,true);
          total += amount;
        }
        else if(lineType == 3) {
          q = "1";
          desc = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
          aStr = CSUtilities.FormatCurrency(_ReceiptTableDS.Tables[0].Rows[i]["Amount"].ToString());
          amount = (int)_ReceiptTableDS.Tables[0].Rows[i]["totalAmount"];
          tStr = CSUtilities.FormatNumberToMoney(amount,true);
          total += amount;
          _Receipt.Append("\r\n");
        }
        else if(lineType == 7) {
          q = "1";
          desc = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
          aStr = CSUtilities.FormatCurrency(_ReceiptTableDS.Tables[0].Rows[i]["Amount"].ToString());
          amount = (int)_ReceiptTableDS.Tables[0].Rows[i]["totalAmount"];
          tStr = CSUtilities.FormatNumberToMoney(amount,true);
          total += amount;
          _Receipt.Append("\r\n");
        }
        else {
          // Every other line type is left to PrintPayments.
          continue;
        }

        // Quantity and unit price share the amount column; with paper width 40 the amount column
        // is 9, so a quantity "2" leaves 8 characters for the price.
        totalWidth = _WidthOfAmount - q.Length;            
        // A description wider than its column gets its own line; the quantity is then padded to
        // start at the same column it would have in the one-line layout.
        if(desc.Length > _WidthOfDescription) {
          _Receipt.Append(desc);
          _Receipt.Append("\r\n");
          q = q.PadLeft(_WidthOfDescription + q.Length,' ');
          _Receipt.Append(q);
          _Receipt.Append(_AtSign); 
          aStr = aStr.PadLeft(totalWidth,' ');
          _Receipt.Append(aStr);
          tStr = tStr.PadLeft(_WidthOfTotal,' ');
          _Receipt.Append(tStr);
        }
        else {
          // Example at width 40: description 19, quantity plus " @" plus price 2 + 9, and total
          // 10, making 40 characters.
          desc = desc.PadRight(_WidthOfDescription,' ');
          aStr = aStr.PadLeft(totalWidth,' ');
          tStr = tStr.PadLeft(_WidthOfTotal,' ');
          _Receipt.Append(desc);
          _Receipt.Append(q);
          _Receipt.Append(_AtSign);
          _Receipt.Append(aStr);
          _Receipt.Append(tStr);
        }
        _Receipt.Append("\r\n");
      }      
      // The total line is skipped when the sum is exactly 0; the label takes the width less 12,
      // and the money value is right-aligned in 12 characters.
      if(total != 0) {
        _Receipt.Append("\r\n");
        string line = "Total Sale";
        line = line.PadRight(_WidthOfPaper - 12);
        _Receipt.Append(line);
        _Receipt.Append(CSUtilities.FormatNumberToMoney(total,true).PadLeft(12));
        _Receipt.Append("\r\n\r\n");
        // A negative sum marks the receipt as a refund, which changes the heading printed by
        // PrintPayments.
        if(total < 0) _IsRefund = true;
      }
    }
    /// <summary>
    /// Prints payment rows of line types 4, 5, 9, 10, 13 and 16 under a PAYMENTS or REFUND heading,
    /// depending on the sign found by PrintItems.
    /// </summary>
    private void PrintPayments() {
      int lineType= 0;
      string desc = "";
      string price = "";      
      if(_IsRefund) {
        CenterText("**** REFUND ****");
        _Receipt.Append("\r\n");
      }
      else {
        CenterText("** PAYMENTS **");
        _Receipt.Append("\r\n");      
      }
      for(int i = 0; i < _ReceiptTableDS.Tables[0].Rows.Count; i++) {
        desc = "";
        price = "";
        lineType = (int)_ReceiptTableDS.Tables[0].Rows[i]["LineType"];     
        if(lineType == 4)         {           
          desc = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
          price = CSUtilities.FormatNumberToMoney((int)_ReceiptTableDS.Tables[0].Rows[i]["TotalAmount"],true);             
        }        
        else if(lineType == 5) {
          desc = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
          price = CSUtilities.FormatNumberToMoney((int)_ReceiptTableDS.Tables[0].Rows[i]["TotalAmount"],true);
        }
        else if(lineType == 9)  {
          desc = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
          price = CSUtilities.FormatNumberToMoney((int)_ReceiptTableDS.Tables[0].Rows[i]["TotalAmount"],true);             
        }   
        else if(lineType == 10)  {
          _Receipt.Append("\r\n");
          desc = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
          price = CSUtilities.FormatNumberToMoney((int)_ReceiptTableDS.Tables[0].Rows[i]["TotalAmount"],true);             
        }   
        else if(lineType == 13) {
          desc = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
          // A type 13 row has no price and only raises the credit card signature flag that
          // PrintReceipt reads after this method returns.
          _PrintSignageLineForCreditCard = true;
        }
        else if(lineType == 16) {
          _Receipt.Append("\r\n\r\n");
          desc = _ReceiptTableDS.Tables[0].Rows[i]["Description"].ToString();
          // Type 16 rows are printed centred on their own and skip the column layout below.
          CenterText(desc);
          desc = "";
          continue;
        }
        else {
          continue;
        }

        // With width 40 this branch starts above 28 characters: up to 40 the description and the
        // full-width right-aligned price go on separate lines, and beyond that both are wrapped
        // and centred.
        if(desc.Length > _WidthOfDescription + _WidthOfAmount) {
          if(desc.Length > _WidthOfPaper) {
            CenterText(desc);
            CenterText(price);      
          }
          else {
            _Receipt.Append("\r\n");
            _Receipt.Append(desc);   
            price = price.PadLeft(_WidthOfPaper,' ');
            _Receipt.Append("\r\n");
            _Receipt.Append(price);
          }
        }
        else {
            // The line break comes before each payment row rather than after it.
            _Receipt.Append("\r\n");
          // A row without a price, such as type 13, adds only this line break; otherwise the
          // description fills width minus the total column and the price is right-aligned in that
          // column.
          if(price.Length > 1) {          
            desc = desc.PadRight(_WidthOfPaper - _WidthOfTotal);
            desc += price.PadLeft(_WidthOfTotal,' ');
            _Receipt.Append(desc);
          }
        }
      }      
    }
    /// <summary>
    /// Prints up to ten label and value pairs from the first EMV row of this transaction, taken
    /// from columns Desc1 to Desc10 and Value1 to Value10.
    /// </summary>
    private void PrintEMV() {
      StringBuilder str = new StringBuilder();
      str.Append("Select * From EMVTransactions Where TransactionID = ");
      str.Append(_TransactionID);
      DataSet ds = CSUtilities.GetDataSet("EMV Receipt",str.ToString());
      if(ds != null && ds.Tables[0].Rows.Count > 0) {
        string desc = string.Empty;
        string value = string.Empty;
        string line = string.Empty;
        string findDesc = "Desc";
        string findValue = "Value";
        for(int i = 1 ; i < 11 ; i ++) {
          findDesc = "Desc" + i.ToString();
          findValue = "Value" + i.ToString();

          desc = ds.Tables[0].Rows[0][findDesc].ToString();
          value = ds.Tables[0].Rows[0][findValue].ToString();          
          // A pair is printed only when both the label and the value are longer than one
          // character.
          if(desc.Length > 1 && value.Length > 1) {
            line = string.Empty;
            if(desc.Length + value.Length > _WidthOfPaper) {
              _Receipt.Append(desc);   
              _Receipt.Append("\r\n");
              _Receipt.Append(value);
              _Receipt.Append("\r\n");
            }
            else  {
              _Receipt.Append(desc);   
              // The value is right-aligned to the paper edge; for example, a 4-character label and
              // a 14-character value at width 40 pad the value to 36.
              _Receipt.Append(value.PadLeft(_WidthOfPaper - desc.Length));
              _Receipt.Append("\r\n");
            }
          }
        }
      }
    }
    /// <summary>
    /// Prints the station's receipt message one line at a time, centred, or a default thank-you
    /// when no message row exists or the lookup throws.
    /// </summary>
    private void PrintMessage() {
      try {        
        _Receipt.Append("\r\n\r\n");
        StringBuilder com = new StringBuilder("Select * From ReceiptMessage Where StationID = ");        
        com.Append(CSGlobals.StationID);
        DataSet ds = CSUtilities.GetDataSet("receipt Message",com.ToString());
        if(ds != null && ds.Tables[0].Rows.Count>0) {
          string message = ds.Tables[0].Rows[0]["Message"].ToString();
          string[] messageSplit = message.Split('\n'); 
          if(messageSplit.Length == 0) CenterText(message);
          else {
            for(int i = 0 ;  i < messageSplit.Length ; i++) {
              // Carriage returns left from CRLF text become spaces, so each piece holds a single
              // line when it is centred.
              messageSplit[i] = messageSplit[i].Replace('\r',' ');
              CenterText(messageSplit[i]);
            }
          }
        }
        else {
          CenterText("THANK YOU FOR YOUR PATRONAGE");
        }
      }
      catch(Exception) { CenterText("THANK YOU FOR YOUR PATRONAGE"); }
    }
    #endregion
    #region " Private Methods "
    /// <summary>
    /// Sets the signature and charge flags from this transaction's payments; it adds to flags that
    /// PrintReceipt has already cleared.
    /// </summary>
    private void CheckForSignageLines() {
      try {
        StringBuilder com = new StringBuilder("Select * from TransactionPayments Where TransactionID = ");
        com.Append(_TransactionID);
        DataSet ds = CSUtilities.GetDataSet("signage",com.ToString());
        if(ds != null && ds.Tables[0].Rows.Count>0) {                
          int payment = 0;
          for(int i= 0 ; i < ds.Tables[0].Rows.Count ; i++) {                  
            payment = (int)ds.Tables[0].Rows[i]["PaymentMethodID"];
            // Payment methods 3 and 7 both require a card signature and count as a charge, while
            // method 4 requires an on-account signature and also counts as a charge.
            if(payment == 3) {
              _PrintSignageLineForCreditCard = true;
              _IsCharged = true;
            }
            if(payment == 7) {
              _PrintSignageLineForCreditCard = true;
              _IsCharged = true;
            }
            if(payment == 4) {
              _PrintSignageLineForOnAccount = true;
              _IsCharged = true;
            }
          }                  
        }

        // An AccountsReceivable row also triggers the on-account signature, but it does not set
        // _IsCharged, so it adds no extra copy.
        if(!_PrintSignageLineForOnAccount) {
          StringBuilder com2 = new StringBuilder("Select * from AccountsReceivable Where TransactionID = ");
          com2.Append(_TransactionID);
          DataSet ds2 = CSUtilities.GetDataSet("on account",com2.ToString());
          if(ds2 != null && ds2.Tables[0].Rows.Count>0) {                
            _PrintSignageLineForOnAccount = true;      
          }
        }
      }
      catch(Exception) {}      
    }
    /// <summary>
    /// Wraps text on spaces into lines shorter than the paper width, centres each line and appends
    /// it to _Receipt; the return value is the last line written, or the input if nothing was
    /// written, and every caller here discards it.
    /// </summary>
    private string CenterText(string line) {      
      string returnString = line;
      string[] splitLine = line.Split(' ');
      line = "";
      for(int i = 0 ; i < splitLine.Length ; i++) {
        line += splitLine[i];
        // A line is cut before the next word when the line plus that word would reach the width; a
        // single word longer than the paper is written unsplit, because PadLeft leaves it
        // unchanged.
        if((i+1) < splitLine.Length && ((line.Length + splitLine[i + 1].Length) >= _WidthOfPaper)) {
          // Left padding is half the free space; a 33-character line at width 40 gets (40 - 33) /
          // 2 = 3 spaces.
          line = line.PadLeft(((_WidthOfPaper-line.Length)/2)+line.Length,' '); 
          _Receipt.Append(line);
          returnString = line;
          _Receipt.Append("\r\n");
          line = "";
        }
        else line += " ";        
      }

      // A remainder of one character or less is dropped, so an empty input appends nothing; the
      // remainder usually carries a trailing space, which counts in its centring.
      if(line.Length > 1) {
        line = line.PadLeft(((_WidthOfPaper-line.Length)/2)+line.Length,' '); 
        _Receipt.Append(line);
        returnString = line;
        _Receipt.Append("\r\n");
        line = "";
      }
      return returnString;
    }
    /// <summary>
    /// Splits the paper width into columns; at width 40, removing the 2-character " @" leaves 38,
    /// so the description gets 19, the amount 9 and the total the remaining 10.
    /// </summary>
    private void SetWidths() {
      int width = _WidthOfPaper;
      width -= (_AtSign.Length);
      _WidthOfDescription = width / 2;
      width -= _WidthOfDescription;
      _WidthOfAmount = width/2;
      width -= _WidthOfAmount;
      _WidthOfTotal = _WidthOfPaper - _AtSign.Length - _WidthOfAmount - _WidthOfDescription;      
    }
    /// <summary>
    /// Prints the receipt through a Crystal Reports file in the reports folder of the current
    /// directory, filtered to this transaction, and shows any error in a message box.
    /// </summary>
    private void PrintCrystalReport() {
      try {
        CrystalDecisions.CrystalReports.Engine.ReportDocument rptDoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
        string path = System.IO.Directory.GetCurrentDirectory();        
        if(!path.EndsWith("/")) path = path + "/";
        path = path + "reports/PrintReceipt_ReceiptPrinter.rpt";
        rptDoc.Load(path);

        CrystalDecisions.Shared.ConnectionInfo connectInfo = new CrystalDecisions.Shared.ConnectionInfo();
        // Connection details depend on the DBMS setting; any value not listed leaves the
        // connection info empty.
        if(CSGlobals.DBMS == 3) {
          connectInfo.ServerName = @"ElreRia_SQL";
          connectInfo.Password = CSUtilities.DatabasePassword;
          connectInfo.UserID = CSUtilities.DatabaseUserName;
        }
        else if(CSGlobals.DBMS == 1) {
          connectInfo.ServerName = @"ElreRia";
          connectInfo.Password = CSUtilities.DatabasePassword;
          connectInfo.UserID = CSUtilities.DatabaseUserName;
        }
        else if(CSGlobals.DBMS == 5) {
          connectInfo.DatabaseName = CSGlobals.DatabaseName;
          connectInfo.Password = CSUtilities.DatabasePassword;
          connectInfo.UserID =  "";
        }
        else if(CSGlobals.DBMS == 4) {
          connectInfo.ServerName = CSGlobals.DatabaseServer;
          connectInfo.DatabaseName = CSGlobals.DatabaseName;
          connectInfo.Password = CSUtilities.DatabasePassword;
          connectInfo.UserID = CSUtilities.DatabaseUserName;
        }

        CrystalDecisions.CrystalReports.Engine.Database database = rptDoc.Database;
        CrystalDecisions.CrystalReports.Engine.Tables tables = database.Tables;
        CrystalDecisions.CrystalReports.Engine.Table table;
        CrystalDecisions.Shared.TableLogOnInfo tableInfo;

        // The logon info is applied table by table because each table in the report keeps its own
        // connection.
        for(int tabNo = 0 ; tabNo < tables.Count ; tabNo++) {
          table = tables[tabNo];
          tableInfo = table.LogOnInfo;
          if(CSGlobals.DBMS == 5) { 
            tableInfo.ConnectionInfo.AllowCustomConnection = true;
            tableInfo.ConnectionInfo.DatabaseName = CSGlobals.DatabaseName;
          }
          tableInfo.ConnectionInfo = connectInfo;
          table.ApplyLogOnInfo(tableInfo);
        }
        string receiptIDText = "{Receipt.TransactionID} = ";
        receiptIDText += _TransactionID.ToString();          
        // The selection formula limits the report to rows of this transaction.
        rptDoc.DataDefinition.RecordSelectionFormula = receiptIDText;

        PrintDocument pd = new PrintDocument();
        bool found = false;
        string receiptPrinter = CSGlobals.ReceiptPrinter;
        // When no receipt printer is configured, the default printer of a new PrintDocument is
        // used, if any printer is installed.
        if(receiptPrinter == CSGlobals.PrinterNone) {
          if(PrinterSettings.InstalledPrinters.Count > 0) {
            receiptPrinter = pd.PrinterSettings.PrinterName;
          }
        }

        foreach(string nextPrinter in PrinterSettings.InstalledPrinters) {
          if(receiptPrinter == nextPrinter) {
            found = true;
            break;
          }
        }

        // The printer name is set only when it matches an installed printer; otherwise the printer
        // saved in the report file is used.
        if(receiptPrinter != CSGlobals.PrinterNone & found) {
          rptDoc.PrintOptions.PrinterName = receiptPrinter;
        }      
        // Prints one copy without collation, with start and end page both 0.
        rptDoc.PrintToPrinter(1,false,0,0);
      }
      catch( Exception e) {
        System.Windows.Forms.MessageBox.Show(e.Message);
      }
    }
    #endregion
    /// <summary>
    /// Receipt rows for the transaction, loaded by PrintReceipt and read by PrintHeader, PrintItems
    /// and PrintPayments for every copy.
    /// </summary>
    private DataSet _ReceiptTableDS; 
  }
}

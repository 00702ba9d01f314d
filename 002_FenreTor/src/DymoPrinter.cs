using System;
using ElreRia;
using System.IO;
using System.Data;
using Dymo;
using System.Windows.Forms;
using System.Text;


namespace FenreTor
{
    /// <summary>
    /// Prints member and employee cards, badges, price tags
    /// and bar codes on a Dymo label printer
    /// </summary>
    public class DymoPrinter
    {
        IDymoAddIn4 DymoAddIn = null;
        IDymoLabels DymoLabels = null;
        private string _FirstName = null;
        private string _LastName = null;
        private string _CardNumber;
        private string _MembershipPlanName;
        private string _MembershipPlanType;
        private string _MembershipPlanExpiration;
        private string _PrimaryMembershipID;
        private string _Error;
        private string _PrinterName;
        private string _DymoCard;
        private string _NewDymoCard;
        private string _DymoMemberCard;
        private string _NewDymoMemberCard;
        private string _DymoEmployeeCard;
        private string _NewDymoEmployeeCard;
        private string _PriceTag;
        private string _NewPriceTag;
        private string _BarCode;
        private string _NewBarCode;
        private string _MemberEntryTicket;

        public string FirstName
        {
            set => _FirstName = value;
        }

        public string LastName
        {
            set => _LastName = value;
        }

        public string Error
        {
            get => _Error;
        }

        /// <summary>
        /// DymoPrinter
        /// Creates an instance of the DymoAddIn and DymoLabels
        /// Does not select the printer to be used
        /// </summary>
        public DymoPrinter()
        {
            // These placeholders remain on the card when the membership lookup finds nothing.
            // "1/1/2007" fails Convert.ToInt32, which sets Error and leaves "Until Cancelled"
            // printed.
            _Error = CSConstants.NONE_STRING;
            CreateInstance();
            _MembershipPlanName = "Plan";
            _MembershipPlanType = "Type";
            _MembershipPlanExpiration = "1/1/2007";
            _PrimaryMembershipID = "0";

            // Make sure the install dir ends with a separator
            if (!Globals.InstallDir.EndsWith("/"))
            {
                Globals.InstallDir = Globals.InstallDir + "/";
            }
            // Each print method prefers the .label template and falls back to the .lwl one when it
            // is absent.
            _DymoCard = Globals.InstallDir + "reports/dymoCard.lwl";
            _NewDymoCard = Globals.InstallDir + "reports/dymoCard.label";

            _DymoMemberCard = Globals.InstallDir + "reports/dymoMemberCard.lwl";
            _NewDymoMemberCard = Globals.InstallDir + "reports/dymoMemberCard.label";

            _DymoEmployeeCard = Globals.InstallDir + "reports/dymoEmployeeCard.lwl";
            _NewDymoEmployeeCard = Globals.InstallDir + "reports/dymoEmployeeCard.label";

            _PriceTag = Globals.InstallDir + "reports/dymoPriceTag.lwl";
            _NewPriceTag = Globals.InstallDir + "reports/dymoPriceTag.label";

            _BarCode = Globals.InstallDir + "reports/dymoBarCode.lwl";
            _NewBarCode = Globals.InstallDir + "reports/dymoBarCode.label";

            _MemberEntryTicket = Globals.InstallDir + "reports/dymoEntryTicket.label";
        }

        /// <summary>
        /// CreateInstance
        /// Creates an instance of the DymoAddIn
        /// and the labels object
        /// </summary>
        private void CreateInstance()
        {
            // Failures are swallowed, leaving both objects null. PrintLorriVio turns the resulting
            // exception into false with Error set. PrintMemberCard and PrintEmployeeCard have no
            // catch, so it reaches their caller. printIdBadge, PrintPriceTag and PrintBarCode stop
            // at the printer check with "Unable to find Dymo Printer".
            try
            {
                // Create the instance of the add in
                DymoAddIn = new DymoAddInClass();
                DymoLabels = new DymoLabelsClass();
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// PrintLorriVio
        /// Prints a member card with the member's picture,
        /// membership type and expiration
        /// </summary>
        /// <param name="memberID"></param>
        /// <returns></returns>
        public bool PrintLorriVio(int memberID)
        {
            try
            {
                // first get the member information
                _PrinterName = Globals.MemberCardPrinter;
                // A name shorter than two characters counts as not configured.
                if (_PrinterName == null || _PrinterName.Length < 2)
                {
                    _Error = "Member card printer not defined";
                    return false;
                }

                if (!GetMembersInfo(memberID))
                {
                    _Error = "Could not find member information";
                    return false;
                }

                // Get the member's membership information
                GetMembershipInfo();

                // The default for the expiration
                string strLifeTime = "Expires: Until Cancelled";
                try
                {
                    // The expiration is expected as a YYYYMMDD integer. LIFE_TIME_EXPIRATION keeps
                    // the "Until Cancelled" text. A conversion failure still prints the card, so
                    // Error can be set even though true is returned.
                    if (Convert.ToInt32(_MembershipPlanExpiration) !=
                        CSConstants.LIFE_TIME_EXPIRATION)
                        strLifeTime = "Expires: " + CSUtilities.FormatDate(_MembershipPlanExpiration);
                }
                catch (Exception e1)
                {
                    _Error = e1.Message;
                }

                // The card number is the same as the memebr picture
                // unless there is no picture - then the no_picture picture will be used
                string strMemberPicture = Globals.PicturesDir + _CardNumber + ".jpg";
                // The picture is looked up by card number, e.g. card 1234 uses 1234.jpg in
                // PicturesDir.
                if (!File.Exists(strMemberPicture))
                {
                    strMemberPicture = Globals.PicturesDir + "no_picture.jpg";
                }

                // Select the file to print from
                if (File.Exists(_NewDymoCard))
                {
                    DymoAddIn.Open(_NewDymoCard);
                }
                else
                {
                    DymoAddIn.Open(_DymoCard);   // Default
                }

                // Select the printer to print to
                DymoAddIn.SelectPrinter(_PrinterName);

                // Add all the needed databaseFields to the file
                DymoLabels.SetField("MembersName", _FirstName + " " + _LastName + " (" + _CardNumber + ")");
                DymoLabels.SetField("CardNumber", _CardNumber);
                DymoLabels.SetField("Expiration", strLifeTime);
                DymoLabels.SetImageFile("MemberPicture",strMemberPicture);
                DymoLabels.SetField("MembershipType", _MembershipPlanType + " - ");

                //Start printing
                DymoAddIn.StartPrintJob();

                //Print the card - Only 1 card per personalized badge
                DymoAddIn.Print2(1, false, 1/* Left tray*/);

                DymoAddIn.EndPrintJob();

                return true;
            }
            catch (Exception e2)
            {
                _Error = e2.Message;
                return false;
            }
        }

        /// <summary>
        /// printIdBadge
        /// </summary>
        /// <returns></returns>
        public bool printIdBadge()
        {
            // No database lookup happens here: the names come from the FirstName and LastName
            // setters. The printer is the currently selected Dymo printer, not
            // Globals.MemberCardPrinter.
            bool result = true;
            GetPrinter();
            if (_PrinterName == null || _PrinterName.Length < 2)
            {
                _Error = "Unable to find Dymo Printer";
                result = false;
            }
            else
            {
                // The club logo and the security picture
                string logoPicture = Globals.PicturesDir + "clublogosmall.jpg";
                string securityPicture = Globals.PicturesDir + "security.jpg";

                // Select the file to print from
                if (File.Exists(_NewDymoCard))
                {
                    DymoAddIn.Open(_NewDymoCard);
                }
                else
                {
                    DymoAddIn.Open(_DymoCard);   // Default
                }

                // Select the printer to print to
                DymoAddIn.SelectPrinter(_PrinterName);

                // Add all the needed databaseFields to the file
                DymoLabels.SetField("firstName", _FirstName);
                DymoLabels.SetField("lastName", _LastName);
                DymoLabels.SetImageFile("clubLogo", logoPicture);
                DymoLabels.SetImageFile("securityLogo", securityPicture);

                //Start printing
                DymoAddIn.StartPrintJob();

                //Print the card - Only 1 card per personalized badge
                DymoAddIn.Print2(1, false, 1/* Left tray*/);

                DymoAddIn.EndPrintJob();
            }
            return result;
        }

        /// <summary>
        /// PrintMemberCard
        /// Prints the member's card
        /// </summary>
        /// <param name="memberID"></param>
        /// <returns></returns>
        public bool PrintMemberCard(int memberID)
        {

            // Get the member's name
            if (!GetMembersInfo(memberID))
            {
                _Error = "Could not find this member";
                return false;
            }

            // Get the member's membership information
            GetMembershipInfo();

            // The default for the expiration
            string strLifeTime = "Expires: Until Cancelled";
            try
            {
                if (Convert.ToInt32(_MembershipPlanExpiration) !=
                    CSConstants.LIFE_TIME_EXPIRATION)
                    strLifeTime = "Expires: " + CSUtilities.FormatDate(_MembershipPlanExpiration);
            }
            catch (Exception e1)
            {
                _Error = e1.Message;
            }

            // get the printer name
            _PrinterName = Globals.MemberCardPrinter;

            // The card number is the same as the memebr picture
            // unless there is no picture - then the no_picture picture will be used
            string strLogo = Globals.PicturesDir + "clublogosmall.jpg";
            string strMemberPicture = Globals.PicturesDir + _CardNumber + ".jpg";
            if (!File.Exists(strMemberPicture))
            {
                strMemberPicture = Globals.PicturesDir + "no_picture.jpg";
            }

            // Select the file to print from

            if (File.Exists(_NewDymoMemberCard)) 
            {
                DymoAddIn.Open(_NewDymoMemberCard);
            }
            else
            {
                DymoAddIn.Open(_DymoMemberCard);	// Default
            }
            // Select the printer to print to
            DymoAddIn.SelectPrinter(_PrinterName);

            // Add all the needed databaseFields to the file
            DymoLabels.SetField("CompanyName", Globals.ClubName);
            DymoLabels.SetField("MembersName", _FirstName + " " + _LastName);
            DymoLabels.SetField("CardNumber", _CardNumber);
            DymoLabels.SetField("BarCode", _CardNumber);
            DymoLabels.SetImageFile("MembersPicture", strMemberPicture);
            DymoLabels.SetField("Membership", _MembershipPlanName);
            DymoLabels.SetField("Expiration", strLifeTime);
            DymoLabels.SetImageFile("clubLogo", strLogo);

            //Start printing
            DymoAddIn.StartPrintJob();

            //Print the card
            DymoAddIn.Print2(1, false, 1/* Left tray*/);

            DymoAddIn.EndPrintJob();

            return true;
        }

        /// <summary>
        /// PrintMemberCheckin
        /// Entry ticket for the member; prints nothing and always succeeds
        /// </summary>
        /// <param name="memberID"></param>
        /// <returns></returns>
        public bool PrintMemberCheckin(string memberID)
        {
            // The entry ticket path is built in the constructor but never opened here; true is
            // returned without printing.
            return true;
        }

        /// <summary>
        /// PrintEmployeeCard
        /// Prints the employee's card
        /// </summary>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        public bool PrintEmployeeCard(int employeeID)
        {
            // Get the employee's name
            if (!GetEmployeesInfo(employeeID))
            {
                _Error = "Could not find this employee";
                return false;
            }

            // get the printer name
            _PrinterName = Globals.MemberCardPrinter;

            // The card number is the same as the member/employee picture
            // unless there is no picture - then the no_picture picture will be used
            string strMemberPicture = Globals.PicturesDir + "emp" + _CardNumber + ".jpg";
            if (!File.Exists(strMemberPicture))
            {
                strMemberPicture = Globals.PicturesDir + "no_picture_emp.jpg";
            }

            // Select the file to print from
            if (File.Exists(_NewDymoEmployeeCard)) 
            {
                DymoAddIn.Open(_NewDymoEmployeeCard);
            }
            else
            {
                DymoAddIn.Open(_DymoEmployeeCard);	// Default
            }
            // Select the printer to print to
            DymoAddIn.SelectPrinter(_PrinterName);

            // Add all the needed databaseFields to the file
            DymoLabels.SetField("CompanyName", Globals.ClubName);
            DymoLabels.SetField("EmployeesName", _FirstName + " " + _LastName);
            DymoLabels.SetField("CardNumber", _CardNumber);
            DymoLabels.SetField("BarCode", _CardNumber);
            DymoLabels.SetImageFile("EmployeesPicture", strMemberPicture);

            //Start printing
            DymoAddIn.StartPrintJob();

            //Print the card
            DymoAddIn.Print2(1, false, 1/* Left tray*/);

            // End the print job
            DymoAddIn.EndPrintJob();

            return true;
        }

        /// <summary>
        /// Prints a 1.12x.7 price tag (bar code, item description, and price)
        /// </summary>
        /// <param name="description"></param>
        /// <param name="itemID"></param>
        /// <param name="copies"></param>
        /// <param name="price"></param>
        /// <returns></returns>
        public bool PrintPriceTag(string description, string itemID, int copies, string price)
        {
            bool result = true;

            GetPrinter();
            if (_PrinterName == null || _PrinterName.Length < 2)
            {
                _Error = "Unable to find Dymo Printer";
                result = false;
            }
            else
            {
                // Select the file to print from
                if (File.Exists(_NewPriceTag))
                {
                    DymoAddIn.Open(_NewPriceTag);
                }
                else
                {
                    DymoAddIn.Open(_PriceTag);   // Default
                }

                // Select the printer to print to
                DymoAddIn.SelectPrinter(_PrinterName);

                // Add all the needed databaseFields to the file
                DymoLabels.SetField("item_description", description);
                // The bar code field gets the ID wrapped in asterisks, so item "123" is sent as
                // "*123*".
                string strBar = "*" + itemID + "*";
                DymoLabels.SetField("bar_code", strBar);
                DymoLabels.SetField("price", price);

                //Start printing
                DymoAddIn.StartPrintJob();

                //Print the number of copies requested
                DymoAddIn.Print(copies, false);

                DymoAddIn.EndPrintJob();
            }
            return result;
        }

        public bool PrintBarCode(string cardNumber)
        {
            bool result = true;

            GetPrinter();
            if (_PrinterName == null || _PrinterName.Length < 2)
            {
                _Error = "Unable to find Dymo Printer";
                result = false;
            }
            else
            {
                // Select the file to print from
                if (File.Exists(_NewBarCode))
                {
                    DymoAddIn.Open(_NewBarCode);
                }
                else
                {
                    DymoAddIn.Open(_BarCode);   // Default
                }

                // Select the printer to print to
                DymoAddIn.SelectPrinter(_PrinterName);

                // Add all the needed databaseFields to the file
                string strBar = "*" + cardNumber + "*";
                DymoLabels.SetField("bar_code", strBar);
                DymoLabels.SetField("card_number", cardNumber);

                //Start printing
                DymoAddIn.StartPrintJob();

                //Print only 1 card per card number
                DymoAddIn.Print(1, false);

                DymoAddIn.EndPrintJob();
            }
            return result;
        }

        /// <summary>
        /// GetPrinter
        /// Gets the name of the Dymo printer
        /// that is currently selected
        /// </summary>
        private void GetPrinter()
        {
            // The name kept is the currently selected printer. Any SDK failure, including a
            // missing add-in, leaves it null so the callers report no printer.
            try
            {
                // This gets the dymo printers associated with the
                // computer
                _PrinterName = DymoAddIn.GetDymoPrinters();

                // This gets the printer that is currently
                // selectd to be printed to
                _PrinterName = DymoAddIn.GetCurrentPrinterName();
            }

            catch (Exception )
            {
                _PrinterName = null;
            }
        }

        /// <summary>
        /// GetMembersInfo
        /// Gets the first and last names, card number
        /// and primary membership
        /// </summary>
        /// <param name="memberID"></param>
        /// <returns></returns>
        private bool GetMembersInfo(int memberID)
        {
            try
            {
                StringBuilder sqlQuery = new StringBuilder();
                sqlQuery.Append("Select * from Members WHERE MemberID = ");
                sqlQuery.Append(memberID);

                DataSet dataSet = CSUtilities.GetDataSet("dymo class member info", sqlQuery.ToString());

                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // Record found
                        _FirstName = dataSet.Tables[0].Rows[0]["FirstName"].ToString();
                        _LastName = dataSet.Tables[0].Rows[0]["LastName"].ToString();
                        _CardNumber = dataSet.Tables[0].Rows[0]["CardNumber"].ToString();
                        // Kept as text and appended to the membership query unparsed. It stays "0"
                        // when this lookup fails.
                        _PrimaryMembershipID = dataSet.Tables[0].Rows[0]["PrimaryMembership"].ToString();
                        return true;
                    }
                }
                return false;
            }
            catch (Exception e1)
            {
                _Error = e1.Message;
                return false;
            }
        }

        /// <summary>
        /// GetEmployeesInfo
        /// Gets the first and last names and the
        /// employee number
        /// </summary>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        private bool GetEmployeesInfo(int employeeID)
        {
            try
            {
                StringBuilder sqlQuery = new StringBuilder();
                sqlQuery.Append("Select * from Employee WHERE EmployeeID = ");
                sqlQuery.Append(employeeID);

                DataSet dataSet = CSUtilities.GetDataSet("dymo class employee info", sqlQuery.ToString());

                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // Record found
                        _FirstName = dataSet.Tables[0].Rows[0]["FirstName"].ToString();
                        _LastName = dataSet.Tables[0].Rows[0]["LastName"].ToString();
                        _CardNumber = dataSet.Tables[0].Rows[0]["EmployeeNumber"].ToString();
                        return true;
                    }
                }
                return false;
            }
            catch (Exception e1)
            {
                _Error = e1.Message;
                return false;
            }
        }

        /// <summary>
        /// GetMembershipInfo
        /// Gets the selected membership's information
        /// </summary>
        /// <returns></returns>
        private bool GetMembershipInfo()
        {
            try
            {
                StringBuilder sqlQuery = new StringBuilder();
                sqlQuery.Append("Select memberships.*,MembershipPlan.* from memberships INNER JOIN MembershipPlan ON memberships.PlanID = MembershipPlan.PlanID where memberships.MembershipID = ");
                sqlQuery.Append(_PrimaryMembershipID);

                DataSet dataSet = CSUtilities.GetDataSet("dymo primary membership", sqlQuery.ToString());
                string memberTypeID = "0";
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // Record found
                        _MembershipPlanName = dataSet.Tables[0].Rows[0]["Name"].ToString();
                        _MembershipPlanExpiration = dataSet.Tables[0].Rows[0]["ExpirationDate"].ToString();
                        memberTypeID = dataSet.Tables[0].Rows[0]["MemberTypeID"].ToString();
                        // Type "0" means no member type and prints "NONE". When a nonzero type has
                        // no MemberType row, the previous value is kept, starting from "Type".
                        if (memberTypeID != "0")
                        {
                            // The builder is emptied and reused for the second query.
                            sqlQuery.Remove(0, sqlQuery.Length);
                            sqlQuery.Append("Select * from MemberType Where MemberTypeID = ");
                            sqlQuery.Append(memberTypeID);
                            dataSet = CSUtilities.GetDataSet("Dymo member type", sqlQuery.ToString());
                            if (dataSet != null)
                            {
                                if (dataSet.Tables[0].Rows.Count > 0)
                                {
                                    _MembershipPlanType = dataSet.Tables[0].Rows[0]["Description"].ToString();
                                }
                            }
                        }
                        else
                        {
                            _MembershipPlanType = "NONE";
                        }
                        return true;
                    }
                }
                _Error = "Could not find membership information for this member";
                return false;
            }
            catch (Exception e1)
            {
                _Error = e1.Message;
                return false;
            }
        }

    }
}

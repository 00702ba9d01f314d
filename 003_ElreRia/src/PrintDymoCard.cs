/*
 * Prints labels on a DYMO printer through DymoSDK. The member-card methods read a member row and
 * then the primary membership and member type from the database into instance fields. They load
 * the first label template file that exists from a fallback list, set named objects on the label
 * to those values, and print one copy on CSGlobals.MemberCardPrinter. GetMembersInfo has to run
 * before GetMembershipInfo because it supplies the membership ID that the second query uses.
 * printIdBadge makes no lookup and prints names set through the FirstName and LastName properties.
 * Failures are written to the error log and to Error, and the method returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using System.Text;
using DymoSDK.Implementations;
using DymoSDK.Interfaces;
using System.Windows.Forms;

namespace ElreRia
{
	public class PrintDymoCard
	{
		/// <summary>
		/// Filled by GetMembersInfo or GetEmployeesInfo, or through the write-only FirstName
		/// property.
		/// </summary>
		string _FirstName;
		string _LastName;
		/// <summary>
		/// Holds the member card number or, after GetEmployeesInfo, the employee number; it feeds
		/// the CardNumber and BarCode objects and names the picture file.
		/// </summary>
		string _CardNumber;
	
	
		/// <summary>
		/// Placeholders until GetMembershipInfo finds a row. If they stay, the expiration
		/// placeholder is not an integer string, so the expiry conversion in the print methods
		/// throws and the label keeps "Until Cancelled".
		/// </summary>
		string _MembershipPlanName;
		string _MembershipPlanType;
		string _MembershipPlanExpiration;
		
		/// <summary>
		/// Starts as "0" and is overwritten by GetMembersInfo; GetMembershipInfo appends it
		/// directly to its query text.
		/// </summary>
		string _PrimaryMembershipID;
		/// <summary>
		/// Holds the latest failure text. Some steps assign it and others append to it, so it can
		/// carry messages from earlier steps of the same call, including a caught expiry conversion
		/// error on a label that still printed.
		/// </summary>
		string _Error;
		public string FirstName
		{
			set {
				_FirstName = value;
			}
		}
		public string LastName
		{
			set {
				_LastName = value;
			}
		}
		public string Error
		{
			get {
				return _Error;
			}
		}
	
		/// <summary>
		/// Read from CSGlobals.MemberCardPrinter by the print methods; inside the SDK try blocks a
		/// null name or one shorter than two characters stops the print before any template loads.
		/// </summary>
		string _PrinterName;
		
		/// <summary>
		/// Template paths in three formats per label kind (.lwl, .label, .dymo). The print methods
		/// try them in differing orders and use the first file that exists.
		/// </summary>
		string _DymoCard;
		string _NewDymoCard;
		string _NewestDymoCard;
		string _DymoMemberCard;
		string _NewDymoMemberCard;
		string _NewestDymoMemberCard;
		string _DymoEmployeeCard;
		string _NewDymoEmployeeCard;
		string _NewestDymoEmployeeCard;
		string _PriceTag;
		string _NewPriceTag;
		string _NewestPriceTag;
		string _BarCode;
		string _NewBarCode;
		string _NewestBardCode;
		
		/// <summary>
		/// Taken from the SDK's static Instance properties after DymoSDK.App.Init in each print
		/// method that prints.
		/// </summary>
		IDymoLabel dymoSDKLabel;
		IDymoPrinter dymoPrinter;
		
		/// <summary>
		/// Only sets defaults and builds template paths; no file or printer is touched. Exceptions
		/// are logged rather than thrown, so a constructed object can be left with unset paths.
		/// </summary>
		public PrintDymoCard()
		{
			try {
			_Error = CSConstants.NONE_STRING;
			_MembershipPlanName = "Plan";
			_MembershipPlanType = "Type";
			_MembershipPlanExpiration = "1/1/2007";
		
			_PrimaryMembershipID = "0";
			
			// The trailing slash is appended to the shared CSGlobals.InstallDir itself, so
			// every later path built from it anywhere in the program also gets the separator.
			if (!CSGlobals.InstallDir.EndsWith("/"))
				CSGlobals.InstallDir += "/" ;
			
			_DymoCard = CSGlobals.InstallDir + "reports/dymoCard.lwl";
			_NewDymoCard = CSGlobals.InstallDir + "reports/dymoCard.label";
			_NewestDymoCard = CSGlobals.InstallDir + "reports/dymocard.dymo";
			
			_DymoMemberCard = CSGlobals.InstallDir + "reports/dymoMemberCard.lwl";
			_NewDymoMemberCard = CSGlobals.InstallDir + "reports/dymoMemberCard.label";
			_NewestDymoMemberCard = CSGlobals.ImagesDir + "reports/dymoMemberCard.dymo";
			
			_DymoEmployeeCard = CSGlobals.InstallDir + "reports/dymoEmployeeCard.lwl";
			_NewDymoEmployeeCard = CSGlobals.InstallDir + "reports/dymoEmployeeCard.label";
			_NewestDymoEmployeeCard = CSGlobals.InstallDir + "rerpots/dymoEmployeeCard.dymo";
			
			_PriceTag = CSGlobals.InstallDir + "reports/dymoPriceTag.lwl";
			_NewPriceTag = CSGlobals.InstallDir + "reports/dymoPriceTag.label";
			_NewestPriceTag = CSGlobals.InstallDir + "reports/dymoPriceTag.dymo";
			
			_BarCode = CSGlobals.InstallDir + "reports/dymoBarCode.lwl";
			_NewBarCode = CSGlobals.InstallDir + "reports/dymoBarCode.label";
			_NewestBardCode = CSGlobals.InstallDir + "reports/dymoBarCode.dymo";
			
			
			} catch(System.Reflection.ReflectionTypeLoadException reflectionException) {
				// A type-load failure carries one exception per type that could not load. Their
				// messages, plus the fusion log of any missing assembly, are joined into one log
				// entry with blank lines between them.
				StringBuilder sb = new StringBuilder();
				foreach(Exception exSub in reflectionException.LoaderExceptions)
				{
					sb.AppendLine(exSub.Message);
					if (exSub is FileNotFoundException)
					{
						FileNotFoundException exFileNotFound = exSub as FileNotFoundException;
						if (!string.IsNullOrEmpty(exFileNotFound.FusionLog))
						{
							sb.AppendLine("Fusion Log:");
							sb.AppendLine(exFileNotFound.FusionLog);
						}
					}
					sb.AppendLine();
				}
				string errorMessage = sb.ToString();
				CSErrorLog.WriteToErrorLog(errorMessage);
			} catch(Exception ex) {
				CSErrorLog.WriteToErrorLog(ex.Message);
			}
		}

		/// <summary>
		/// Prints a compact member card: name with the card number in brackets, card number,
		/// expiry, membership type and barcode. It returns true only once PrintLabel has returned,
		/// and each field update has its own catch, so the first failing field stops the print.
		/// </summary>
		public bool PrintLorriVio(int memberID)
		{
			try
			{
				DymoSDK.App.Init();
				CSErrorLog.WriteToErrorLog("CALLING DymoSDK.Init ");
				
				
				CSErrorLog.WriteToErrorLog("Calling DymoSDKLabel");
				dymoSDKLabel = DymoLabel.Instance;
				CSErrorLog.WriteToErrorLog("Calling DymoPrinter");
				dymoPrinter = DymoPrinter.Instance;
				_PrinterName = CSGlobals.MemberCardPrinter;
				if(_PrinterName == null || _PrinterName.Length < 2)
				{
					_Error = "Member card printer not defined";
					return false;
				}
				if(!GetMembersInfo(memberID))
				{
					_Error = "Could not find member information";
					return false;
				}
				// The result is ignored: when no membership row is found, the placeholder plan
				// values are printed.
				GetMembershipInfo();
				
				string expiresString = "Expires: Until Cancelled";
				try
				{
					// A value equal to CSConstants.LIFE_TIME_EXPIRATION keeps "Until Cancelled".
					// Any value that is not an integer string throws, which also keeps "Until
					// Cancelled" and records the message without stopping the print.
					if(System.Convert.ToInt32(_MembershipPlanExpiration) != CSConstants.LIFE_TIME_EXPIRATION)
						expiresString = "Expires: " + CSUtilities.FormatDate(_MembershipPlanExpiration);
				} catch(Exception ex) {
					_Error = ex.Message;
				}
				 
			
				try
				{
					// Tries .dymo, then .label, then .lwl. The last path is loaded without an
					// existence check, so a missing file surfaces as a load exception, which is
					// logged and returns false.
					if(File.Exists(_NewestDymoCard))
					{
						CSErrorLog.WriteToErrorLog("Using " + _NewestDymoCard);
						dymoSDKLabel.LoadLabelFromFilePath(_NewestDymoCard);
					}
					else if(File.Exists(_NewDymoCard))
					{
						CSErrorLog.WriteToErrorLog("Using " + _NewDymoCard);
						dymoSDKLabel.LoadLabelFromFilePath(_NewDymoCard);
					}
					else
					{
						CSErrorLog.WriteToErrorLog("Using " + _DymoCard);
						dymoSDKLabel.LoadLabelFromFilePath(_DymoCard);
					}
				}
				catch(Exception ex)
				{
					CSErrorLog.WriteToErrorLog(ex.Message);
					_Error += ex.Message;
					return false;
				}
				string xmlContent = dymoSDKLabel.XMLContent;
				dymoSDKLabel.LoadLabelFromXML(xmlContent);

				try
				{
					// Objects are found by name. FirstOrDefault yields null when the template has
					// no object of that name, and whether that field then fails depends on how
					// UpdateLabelObject handles null.
					List<ILabelObject> objects = dymoSDKLabel.GetLabelObjects().ToList();
					
					try
					{
						ILabelObject memberNameLabel = objects.FirstOrDefault(obj => obj.Name == "MembersName");
						dymoSDKLabel.UpdateLabelObject(memberNameLabel, _FirstName + " " + _LastName + " (" + _CardNumber + ")");
					}
					catch(Exception ex)
					{
						_Error += ex.Message;
						CSErrorLog.WriteToErrorLog(ex.Message);
						return false;
					}
					
					try
					{
						ILabelObject cardNumberLabel = objects.FirstOrDefault(obj => obj.Name == "CardNumber");
						dymoSDKLabel.UpdateLabelObject(cardNumberLabel, _CardNumber);
					}
					catch(Exception ex)
					{
						_Error += ex.Message;
						CSErrorLog.WriteToErrorLog(ex.Message);
						return false;
					}
					
					try
					{
						ILabelObject membershipLabel = objects.FirstOrDefault(obj => obj.Name == "Expiration");
						dymoSDKLabel.UpdateLabelObject(membershipLabel, expiresString);
					}
					catch(Exception ex)
					{
						_Error += ex.Message;
						CSErrorLog.WriteToErrorLog(ex.Message);
						return false;
					}
					
					try
					{
						ILabelObject expirationLabel = objects.FirstOrDefault(obj => obj.Name == "MembershipType");
						dymoSDKLabel.UpdateLabelObject(expirationLabel, _MembershipPlanType + " - " );
					}
					catch(Exception ex)
					{
						_Error += ex.Message;
						CSErrorLog.WriteToErrorLog(ex.Message);
						return false;
					}
					
					try
					{
						ILabelObject barCodeObject = objects.FirstOrDefault(obj => obj.Name == "BarCode");
						dymoSDKLabel.UpdateLabelObject(barCodeObject, _CardNumber);
					}
					catch(Exception ex)
					{
						_Error += ex.Message;
						CSErrorLog.WriteToErrorLog(ex.Message);
						return false;
					}
				} catch(Exception ex) {
					CSErrorLog.WriteToErrorLog("Error while obtaining label objects");
					CSErrorLog.WriteToErrorLog(ex.Message);
					// Appended after two spaces so that messages from earlier steps stay in
					// _Error.
					_Error = _Error + "  " + ex.Message;
					return false;
				}
				
				try
				{
					dymoPrinter.GetPrinters();
					CSErrorLog.WriteToErrorLog("Printer Name: " + _PrinterName);
					// Prints one copy to the configured printer name; the remaining arguments are
					// fixed.
					dymoPrinter.PrintLabel(dymoSDKLabel, _PrinterName, 1, false, false, 0, false, false);
				}
				catch(Exception ex)
				{
					_Error = ex.Message;
					CSErrorLog.WriteToErrorLog(_Error);
					return false;
				}
			} catch(Exception ex) {
				_Error = ex.Message;
				CSErrorLog.WriteToErrorLog(_Error);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Prints a badge from the names set through the FirstName and LastName properties, plus
		/// the club logo and security image from PicturesDir. Set the names before calling, since
		/// no database lookup is made.
		/// </summary>
		public bool printIdBadge()
		{
			try
			{
				DymoSDK.App.Init();
				CSErrorLog.WriteToErrorLog("CALLING DymoSDK.Init ");
				CSErrorLog.WriteToErrorLog("Calling DymoSDKLabel");
				dymoSDKLabel = DymoLabel.Instance;
				CSErrorLog.WriteToErrorLog("Calling DymoPrinter");
				dymoPrinter = DymoPrinter.Instance;
				_PrinterName = CSGlobals.MemberCardPrinter;
				if(_PrinterName == null || _PrinterName.Length < 2)
				{
					_Error = "Member card printer not defined";
					return false;
				}
				string clublogoLocation = CSGlobals.PicturesDir + "clublogosmall.jpg";
				string securityImage = CSGlobals.PicturesDir + "security.jpg";
				 
				// The .lwl template is tried first here, the reverse of PrintLorriVio; the last
				// fallback is the plain card template, not the member card.
				if(File.Exists(_DymoMemberCard))
				{
					CSErrorLog.WriteToErrorLog("Using " + _DymoMemberCard);
					dymoSDKLabel.LoadLabelFromFilePath(_DymoMemberCard);
				}
				else if(File.Exists(_NewDymoMemberCard))
				{
					CSErrorLog.WriteToErrorLog("Using " + _NewDymoMemberCard);
					dymoSDKLabel.LoadLabelFromFilePath(_NewDymoMemberCard);
				}
				else
				{
					CSErrorLog.WriteToErrorLog("Using " + _NewestDymoCard);
					dymoSDKLabel.LoadLabelFromFilePath(_NewestDymoCard);
				}
				string xmlContent = dymoSDKLabel.XMLContent;
				dymoSDKLabel.LoadLabelFromXML(xmlContent);

				// There are no per-field catches here: any failing update falls through to the
				// outer catch and returns false.
				List<ILabelObject> objects = dymoSDKLabel.GetLabelObjects().ToList();
					
				ILabelObject firstNameLabel = objects.FirstOrDefault(obj => obj.Name == "firstName");
				dymoSDKLabel.UpdateLabelObject(firstNameLabel, _FirstName);
				
				ILabelObject lastNameLabel = objects.FirstOrDefault(obj => obj.Name == "lastName");
				dymoSDKLabel.UpdateLabelObject(lastNameLabel, _LastName);
					
				ILabelObject clubLogoLabel = objects.FirstOrDefault(obj => obj.Name == "clublogo");
				dymoSDKLabel.UpdateLabelObject(clubLogoLabel, clublogoLocation);
					
				ILabelObject securityImageLabel = objects.FirstOrDefault(obj => obj.Name == "securityLogo");
				dymoSDKLabel.UpdateLabelObject(securityImageLabel, securityImage);

				try
				{
					dymoPrinter.GetPrinters();
					CSErrorLog.WriteToErrorLog("Printer Name: " + _PrinterName);
					dymoPrinter.PrintLabel(dymoSDKLabel, _PrinterName, 1, false, false, 0, false, false);
				}
				catch(Exception ex)
				{
					_Error = ex.Message;
					CSErrorLog.WriteToErrorLog(_Error);
					return false;
				}
			} catch(Exception ex) {
				_Error = ex.Message;
				CSErrorLog.WriteToErrorLog(_Error);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Prints the full member card with club name, photo, plan, expiry, logo and security
		/// image; unlike PrintLorriVio, one shared try block covers every field update.
		/// </summary>
		public bool PrintMemberCard(int memberID)
		{
			
			// Database lookups run before DymoSDK is initialized, so an unknown member returns
			// false without touching the SDK.
			if(!GetMembersInfo(memberID))
			{
				_Error = "Could not find this member";
				return false;
			}
			GetMembershipInfo();
			
			string expiresString = "Expires: Until Cancelled";
			try
			{
				if(System.Convert.ToInt32(_MembershipPlanExpiration) != CSConstants.LIFE_TIME_EXPIRATION)
					expiresString = "Expires: " + CSUtilities.FormatDate(_MembershipPlanExpiration);
			} catch(Exception ex) {
					_Error = ex.Message;
			}
			
			// Read again inside the try below, where the length check is done.
			_PrinterName = CSGlobals.MemberCardPrinter;
			
			// The picture file is named after the card number; for card 1234 it is PicturesDir +
			// "1234.jpg". When that file is absent, no_picture.jpg is used without checking that
			// it exists.
			string memberPictureLocation = CSGlobals.PicturesDir + _CardNumber + ".jpg";
			if(!File.Exists(memberPictureLocation))
			{
				memberPictureLocation = CSGlobals.PicturesDir + "no_picture.jpg";
			}
			
			try
			{
				DymoSDK.App.Init();
				CSErrorLog.WriteToErrorLog("CALLING DymoSDK.Init ");
				CSErrorLog.WriteToErrorLog("Calling DymoSDKLabel");
				dymoSDKLabel = DymoLabel.Instance;
				CSErrorLog.WriteToErrorLog("Calling DymoPrinter");
				dymoPrinter = DymoPrinter.Instance;
				_PrinterName = CSGlobals.MemberCardPrinter;
				if(_PrinterName == null || _PrinterName.Length < 2)
				{
					_Error = "Member card printer not defined";
					return false;
				}
				
				string clublogoLocation = CSGlobals.PicturesDir + "clublogosmall.jpg";
					string securityImage = CSGlobals.PicturesDir + "security.jpg";
				 
				// Tries the plain card .lwl first, then .label, then .dymo, the reverse of
				// PrintLorriVio.
				if(File.Exists(_DymoCard))
				{
					CSErrorLog.WriteToErrorLog("Using " + _DymoCard);
					dymoSDKLabel.LoadLabelFromFilePath(_DymoCard);
				}
				else if(File.Exists(_NewDymoCard))
				{
					CSErrorLog.WriteToErrorLog("Using " + _NewDymoCard);
					dymoSDKLabel.LoadLabelFromFilePath(_NewDymoCard);
				}
				else
				{
					CSErrorLog.WriteToErrorLog("Using " + _NewestDymoCard);
					dymoSDKLabel.LoadLabelFromFilePath(_NewestDymoCard);
				}
				string xmlContent = dymoSDKLabel.XMLContent;
				dymoSDKLabel.LoadLabelFromXML(xmlContent);

				
					
					// Fills eleven named objects. The image objects receive file paths, and
					// MembersName gets the name without the card number that PrintLorriVio adds.
					List<ILabelObject> objects = dymoSDKLabel.GetLabelObjects().ToList();
					ILabelObject companyNameLabel = objects.FirstOrDefault(obj => obj.Name == "CompanyName");
					dymoSDKLabel.UpdateLabelObject(companyNameLabel, CSGlobals.ClubName);
					ILabelObject memberNameLabel = objects.FirstOrDefault(obj => obj.Name == "MembersName");
					dymoSDKLabel.UpdateLabelObject(memberNameLabel, _FirstName + " " + _LastName);
					
					ILabelObject cardNumberLabel = objects.FirstOrDefault(obj => obj.Name == "CardNumber");
					dymoSDKLabel.UpdateLabelObject(cardNumberLabel, _CardNumber);
					
					ILabelObject barCodeObject = objects.FirstOrDefault(obj => obj.Name == "BarCode");
					dymoSDKLabel.UpdateLabelObject(barCodeObject, _CardNumber);
					
					ILabelObject memberPictureObject = objects.FirstOrDefault(obj => obj.Name == "MembersPicture");
					dymoSDKLabel.UpdateLabelObject(memberPictureObject, memberPictureLocation);
					
					ILabelObject membershipLabel = objects.FirstOrDefault(obj => obj.Name == "Membership");
					dymoSDKLabel.UpdateLabelObject(membershipLabel, _MembershipPlanName);
					
					ILabelObject expirationLabel = objects.FirstOrDefault(obj => obj.Name == "Expiration");
					dymoSDKLabel.UpdateLabelObject(expirationLabel, expiresString);
					
					ILabelObject clubLogoLabel = objects.FirstOrDefault(obj => obj.Name == "clublogo");
					dymoSDKLabel.UpdateLabelObject(clubLogoLabel, clublogoLocation);
					
					ILabelObject firstNameLabel = objects.FirstOrDefault(obj => obj.Name == "firstName");
					dymoSDKLabel.UpdateLabelObject(firstNameLabel, _FirstName);
					
					ILabelObject lastNameLabel = objects.FirstOrDefault(obj => obj.Name == "lastName");
					dymoSDKLabel.UpdateLabelObject(lastNameLabel, _LastName);

					ILabelObject securityImageLabel = objects.FirstOrDefault(obj => obj.Name == "securityLogo");
					dymoSDKLabel.UpdateLabelObject(securityImageLabel, securityImage);

				try
				{
					dymoPrinter.GetPrinters();
					CSErrorLog.WriteToErrorLog("Printer Name: " + _PrinterName);
					dymoPrinter.PrintLabel(dymoSDKLabel, _PrinterName, 1, false, false, 0, false, false);
				}
				catch(Exception ex)
				{
					_Error = ex.Message;
					CSErrorLog.WriteToErrorLog(_Error);
					return false;
				}
			} catch(Exception ex) {
				_Error = ex.Message;
				CSErrorLog.WriteToErrorLog(_Error);
				return false;
			}
			return true;
			
		}
		
		public bool PrintEmployeeCard(int employeeID)
		{
			if(!GetEmployeesInfo(employeeID))
			{
				_Error = "Could not find this employee";
				return false;
			}
			_PrinterName = CSGlobals.MemberCardPrinter;
			
			string clublogoLocation = CSGlobals.PicturesDir + "clublogosmall.jpg";
			
			// GetEmployeesInfo stores EmployeeNumber in _CardNumber, so employee 42 gives
			// PicturesDir + "emp42.jpg", or no_picture_emp.jpg if that file is absent.
			string employeePictureLocation = CSGlobals.PicturesDir + "emp" + _CardNumber + ".jpg";
			if(!File.Exists(employeePictureLocation))
			{
				employeePictureLocation = CSGlobals.PicturesDir + "no_picture_emp.jpg";
			}
		
			

			return true;
		}

		public bool PrintPriceTag(string description, string itemID, int copies, string price)
        {
        	bool retVal = true;
        	GetPrinter();
        	
        	return retVal;
        }
       
	    public bool PrintBarCode(string cardNumber)
        {
        	bool retVal = true;
        	GetPrinter();

        	return retVal;
        }
       
		private void GetPrinter()
		{
		}
		/// <summary>
		/// Reads only the first matching row into the name, card number and primary membership
		/// fields. It returns false when the query yields null or no rows, and on any exception,
		/// whose message goes to _Error.
		/// </summary>
		private bool GetMembersInfo(int memberID)
		{
			try
			{
				
				
			StringBuilder sBuilder = new StringBuilder();
			sBuilder.Append("Select * from Members WHERE MemberID = ");
			// memberID is an int, so only its digits enter the SQL text.
			sBuilder.Append(memberID);
			DataSet dSet = CSUtilities.GetDataSet("dymo class member info", sBuilder.ToString());
			if (dSet == null || dSet.Tables[0].Rows.Count <= 0)
			{
				return false;
			}
			
			_FirstName = dSet.Tables[0].Rows[0]["FirstName"].ToString();
			_LastName = dSet.Tables[0].Rows[0]["LastName"].ToString();
			_CardNumber = dSet.Tables[0].Rows[0]["CardNumber"].ToString();
			_PrimaryMembershipID = dSet.Tables[0].Rows[0]["PrimaryMembership"].ToString();
			return true;
			} catch(Exception ex) {
				_Error = ex.Message;
				return false;
			}
		}
		
		
		/// <summary>
		/// Works like GetMembersInfo against Employee. It leaves _PrimaryMembershipID as it was, so
		/// a value from an earlier member lookup remains.
		/// </summary>
		private bool GetEmployeesInfo(int employeeID)
		{
			try
			{
				
			StringBuilder sBuilder = new StringBuilder();
			sBuilder.Append("Select * from Employee WHERE EmployeeID = ");
			sBuilder.Append(employeeID);
			DataSet dSet = CSUtilities.GetDataSet("dymo class employee info", sBuilder.ToString());
			if (dSet == null || dSet.Tables[0].Rows.Count <= 0)
			{
				return false;
			}
			
			
			_FirstName = dSet.Tables[0].Rows[0]["FirstName"].ToString();
			_LastName = dSet.Tables[0].Rows[0]["LastName"].ToString();
			_CardNumber = dSet.Tables[0].Rows[0]["EmployeeNumber"].ToString();
			return true;
			} catch(Exception ex) {
				_Error = ex.Message;
				return false;
			}
		}
		
		/// <summary>
		/// Two-step lookup: the membership joined with its plan by _PrimaryMembershipID, then the
		/// MemberType description when the row's MemberTypeID is not "0".
		/// </summary>
		private bool GetMembershipInfo()
		{
			try
			{
			StringBuilder sBuilder = new StringBuilder();
			sBuilder.Append("Select memberships.*,MembershipPlan.* from memberships INNER JOIN MembershipPlan ON memberships.PlanID = MembershipPlan.PlanID where memberships.MembershipID = ");
			sBuilder.Append(_PrimaryMembershipID);
			DataSet dSet = CSUtilities.GetDataSet("dymo primary membership", sBuilder.ToString());
			string memberTypeID = "0";
			if (dSet != null && dSet.Tables[0].Rows.Count > 0)
			{
				_MembershipPlanName = dSet.Tables[0].Rows[0]["Name"].ToString();
				_MembershipPlanExpiration = dSet.Tables[0].Rows[0]["ExpirationDate"].ToString();
				memberTypeID = dSet.Tables[0].Rows[0]["MemberTypeID"].ToString();
				
				// A MemberTypeID of "0" sets the type to NONE. If the second query finds no row,
				// _MembershipPlanType keeps its earlier value.
				if(memberTypeID != "0")
				{
					// Empties the builder so it can be reused for the member-type query.
					sBuilder.Remove(0, sBuilder.Length);
					sBuilder.Append("Select * from MemberType Where MemberTypeID = ");
					sBuilder.Append(memberTypeID);
					dSet = CSUtilities.GetDataSet("Dymo member type", sBuilder.ToString());
					if (dSet != null && dSet.Tables[0].Rows.Count > 0)
					{
						_MembershipPlanType = dSet.Tables[0].Rows[0]["Description"].ToString();	
					}
				}
				else
				{
					_MembershipPlanType = "NONE";
				}
				
				return true;
			}
			else
			{
				// The plan fields keep their earlier values; callers ignore the return value, but
				// _Error still receives this message.
				_Error = "Could not find membership information for this member";
				return false;
			}
			} catch(Exception ex) {
				_Error = ex.Message;
				return false;
			}
		}
	}
}

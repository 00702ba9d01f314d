/*
 * Builds the application's main window and runs the whole start-up sequence in its constructor
 * before Main hands the form to Application.Run. The constructor reads cs.ini from the working
 * directory into CSGlobals and opens the database, offering an ODBC setup dialog on station 1. It
 * then upgrades the schema and loads per-station settings, workstation security, merchant data and
 * the walk-in member, logs the user in, builds and prunes the tabs, and may run daily maintenance
 * or batch processing. Other classes reach the screens and settings through CSGlobals and
 * singletons such as CSCurrentUser. Later, WinForms timers poll the database for workstation
 * updates, messages, batch actions and backups, and menu and Alt-key handlers open dialogs.
 * m_ShowingScreen and initialStartUp connect the constructor to tab selection: one maps visible
 * tabs back to designer positions, the other suppresses prompts during start-up.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// The class is both the main window and the holder of the process entry point. Nearly all of
	/// its work runs inside the constructor, so every database read, dialog and login happens
	/// before Application.Run shows the window.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemSpacer;
		private System.Windows.Forms.MenuItem menuItemFaqs;
		private System.Windows.Forms.MenuItem menuItemAbout;
		/// <summary>
		/// Stays true while the constructor runs and is cleared only on its last statement.
		/// checkForMessages_Tick returns early while it is true. tabMain_SelectedIndexChanged skips
		/// its demo and permission dialogs while it is true, so the constructor can set
		/// SelectedIndex freely. An early return from the constructor leaves it true.
		/// </summary>
		private bool initialStartUp = true;

		private System.Windows.Forms.MenuItem menuItemFile;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.MenuItem menuTools;
		private System.Windows.Forms.MenuItem menuItemMaintenance;
		private System.Windows.Forms.MenuItem menuItemUpdate;
		private System.Windows.Forms.MenuItem menuItemAdditionalSettings;
		private System.Windows.Forms.MenuItem menuItemEditPhoneNumbers;
		private System.Windows.Forms.MenuItem menuItemEditStates;
		private System.Windows.Forms.MenuItem menuItemSetGeographicRegion;

		private System.Windows.Forms.MenuItem menuItemTaxRates;
		private System.Windows.Forms.MenuItem menuItemSetPrinter;
		private System.Windows.Forms.MenuItem menuItemPendingCreditCards;
		private System.Windows.Forms.MenuItem menuItemBatchProcessing;
		private System.Windows.Forms.MenuItem menuItemSavedTransactions;

		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.TabPage tabCheckIn;
		private ElreRia.CheckInScreen checkInScreen1;
		private System.Windows.Forms.TabPage tabMembers;
		private ElreRia.MembersScreen membersScreen2;
		private System.Windows.Forms.TabPage tabProspects;
		private ElreRia.Prospects prospectsScreen;
		private System.Windows.Forms.TabPage tabEmployee;
		private ElreRia.EmployeesScreen employeesScreen2;
		private System.Windows.Forms.TabPage tabScheduler;
		private ElreRia.SchedulerScreen schedulerScreen1;
		private System.Windows.Forms.TabPage tabMemberships;
		private ElreRia.MembershipsScreen membershipsScreen1;
		private System.Windows.Forms.TabPage tabReports;
		private ElreRia.ReportsScreen reportsScreen1;
		private System.Windows.Forms.TabPage tabSettings;
		private ElreRia.SettingsScreen settingsScreen1;
		private System.Windows.Forms.TabPage tabAccounting;
        private ElreRia.AccountingScreen accountingScreen1;
        private System.Windows.Forms.TabPage tabInventory;
		private ElreRia.InventoryScreen inventoryScreen1;
		private System.Windows.Forms.TabPage tabInventoryControl;
		private ElreRia.InventoryControlScreen inventoryControlScreen1;
		private System.Windows.Forms.TabPage tabLetters;
        private ElreRia.LettersScreen lettersScreen1;
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuItem menuItemStartUpScreen;

		/// <summary>
		/// Records the tab index chosen once start-up has finished adjusting the selection.
		/// </summary>
		private int m_PreviousSelectedIndex = 0;
		/// <summary>
		/// One flag per designer tab, in the order the pages are added to tabMain: 0 Check In, 1
		/// Members, 2 Prospects, 3 Billing, 4 Memberships, 5 Sales, 6 Inventory, 7 Letters, 8
		/// Reports, 9 Employees, 10 Sessions, 11 Settings. A false entry means that page was
		/// removed from tabMain. tabMain_SelectedIndexChanged relies on these flags to turn a
		/// visible index back into a designer index.
		/// </summary>
		private bool[] m_ShowingScreen = new bool[12];

		/// <summary>
		/// The station that performs each batch action, copied from the club's BatchProcessing row.
		/// Each stays 1 when that row is missing. The constructor and checkBatchProcessing_Tick
		/// compare these with CSGlobals.StationID.
		/// </summary>
		private int updateStationID=1;
		private int postInvoicesStationID=1;
		private int sendEftStationID=1;
		private int sendNachaStationID=1;
		private int sendEmailStationID=1;
		private int printInvoicesStationID=1;
		/// <summary>
		/// A nonzero value lets the matching batch action run automatically, but only on the
		/// station named by the matching station ID field.
		/// </summary>
		private int sendEftAuto=0;
		private int sendNachaAuto=0;
		private int sendEmailAuto=0;
		private int printInvoiceAuto=0;
		private int postAcctsRecAuto=0;
        /// <summary>
        /// These are WinForms timers, so their Tick handlers run on the UI thread and can show
        /// dialogs and touch screen controls directly.
        /// </summary>
        private System.Windows.Forms.Timer checkForWorkstationUpdates;
		private System.Windows.Forms.Timer checkForMessages;
		private System.Windows.Forms.Timer checkBatchProcessing;
		private System.Windows.Forms.Timer checkForBackup;
		
		/// <summary>
		/// Only one of the two splash screens is ever created, chosen by ResellerID == 1. The other
		/// stays null, which is why later code either branches on ResellerID again or tests both
		/// fields for null.
		/// </summary>
		private SplashScreen splashScreen;
		private SplashScreenFenriTix splashScreenFenriTix;

		private System.Windows.Forms.MenuItem menuItemSecurity;
		private System.Windows.Forms.MenuItem menuItemSecurityWorkstations;
		private System.Windows.Forms.MenuItem menuItemLogIn;
		private System.Windows.Forms.MenuItem menuItemLogOut;
		private System.Windows.Forms.MenuItem menuItemEmployees;

		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuElreRiaHelp;
		private System.Windows.Forms.MenuItem menuItemSecurityEmployees;
		private System.Windows.Forms.MenuItem menuItemTurnSecurityOnOff;
		private System.Windows.Forms.MenuItem menuItemClockIn;
		private System.Windows.Forms.MenuItem menuItemChangePassword;
		private System.Windows.Forms.MenuItem menuItemRunReconciliationReport;

		public frmMain()
		{
			
			// Uses the icon embedded in the running executable as the window icon.
			Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            // The timers are configured here but are not started until near the end of the
            // constructor, once the screens and globals they use exist. The backup timer is the
            // one exception: it starts earlier, and only when a backup row is found.
            checkForWorkstationUpdates = new System.Windows.Forms.Timer();			
			checkBatchProcessing = new System.Windows.Forms.Timer();
			checkForMessages = new System.Windows.Forms.Timer();
			checkForBackup = new System.Windows.Forms.Timer();

            // Sets the intervals: five minutes for workstation updates, one minute for messages
            // and thirty minutes for batch checks. The backup timer gets its interval only when it
            // is started.
            checkForWorkstationUpdates.Interval = CSConstants.ONEMINUTE * 5;
            checkForWorkstationUpdates.Tick += new EventHandler(checkForWorkstationUpdates_Tick);
            
            checkForMessages.Interval = CSConstants.ONEMINUTE;
			checkForMessages.Tick += new EventHandler(checkForMessages_Tick);

			checkBatchProcessing.Interval = CSConstants.ONEMINUTE * 30;
			checkBatchProcessing.Tick += new EventHandler(checkBatchProcessing_Tick);
			checkForBackup.Tick += new EventHandler(checkForBackup_Tick);

			initialStartUp = true;
			
			// Called for its side effect of creating the CSCurrentUser singleton early; the
			// returned instance is discarded.
			CSCurrentUser.GetInstance();
			string logLine = "Application starting: " + DateTime.Now.ToString();
			CSErrorLog.WriteToErrorLog(logLine);
			logLine = "Version: " + CSConstants.VERSION_ID;
			CSErrorLog.WriteToErrorLog(logLine);
			bool emailMethodFound=false;
			bool videoCaptureFound=false;

			try
			{	
				// Stores the primary screen size for other screens. An 800x600 display triggers
				// information message 4. Any exception is ignored so that screen queries cannot
				// stop start-up.
				System.Windows.Forms.Screen primaryScreen = Screen.PrimaryScreen;
				CSGlobals.ResolutionWidth = primaryScreen.Bounds.Width;
				CSGlobals.ResolutionHeight = primaryScreen.Bounds.Height;
				if (primaryScreen.Bounds.Width == 800 && primaryScreen.Bounds.Height == 600) 
				{
					ShowInformationMessage.Show(4);
				}
			} 
			catch 
            {
            }
			
			//end of screen resolution stuff
				

			Application.DoEvents();	//required for multiple Windows versions
			
			// KeyPreview makes the form see key presses before the focused child control does, so
			// the Alt shortcuts in frmMain_KeyDown work on every tab.
			KeyPreview = true;
			KeyDown += new KeyEventHandler(frmMain_KeyDown);

			// All folders are derived from the current working directory, not from the
			// executable's folder. For example, "C:\App" gives "C:\App/images" and
			// "C:\App/pictures". The database settings row can override these later.
			string cppAccessPath = System.IO.Directory.GetCurrentDirectory();
			// These folders start out derived from the working directory; the club's Settings row
			// later replaces the pictures, images and docs folders.
			CSGlobals.InstallDir = cppAccessPath.ToString();
			CSGlobals.ImagesDir = cppAccessPath.ToString() + "/images";
			CSGlobals.PicturesDir = cppAccessPath.ToString() + "/pictures";
			CSGlobals.DocsDir = cppAccessPath.ToString() + "/Docs";

			// Defaults that apply when cs.ini lacks the matching key. They are set before the file
			// is read so that the parsing loop can overwrite them.
			CSGlobals.ClubID = 1;
			CSGlobals.CustomCustomerID = 0;
			CSGlobals.CustomMemberCard = 0;

			CSGlobals.DBMS = 5;
			CSGlobals.VideoCapture = 0;

			CSGlobals.SignatureDirectory = cppAccessPath;

			// The separator is added before "Signatures" is appended, and again after the folder
			// is created, so callers can append a file name directly. For example, "C:\App"
			// becomes "C:\App/Signatures/".
			if (!CSGlobals.SignatureDirectory.EndsWith("/"))
				CSGlobals.SignatureDirectory += "/";
			
			CSGlobals.SignatureDirectory += "Signatures";
			if (!System.IO.Directory.Exists(CSGlobals.SignatureDirectory))
			{
				System.IO.Directory.CreateDirectory(CSGlobals.SignatureDirectory);
			}
			if (!CSGlobals.SignatureDirectory.EndsWith("/"))
				CSGlobals.SignatureDirectory += "/";

			// The ini file sits in the working directory next to the other derived folders. It is
			// also the file that is appended to further down when keys are missing.
			string iniPath = cppAccessPath.ToString() + "/cs.ini";

			string temp;

			try
			{
				// The ini file is a sequence of key lines, each followed by a value line. A key
				// line only raises a flag. The next line that is not a key applies to every raised
				// flag, and then all flags are cleared. For example, "StationID" followed by "3"
				// sets StationID to 3. Two keys in a row raise both flags, and the following value
				// goes to both. A value line with no pending key is ignored.
				using (System.IO.StreamReader sr = new System.IO.StreamReader(iniPath.ToString()))
				{
					bool clubFound =false;
					bool stationFound =false;
					bool regionFound =false;
					bool dbmsFound =false;
			
					bool turnStyleFound =false;
					bool customCustomerFound =false;
					bool customMemberCardFound = false;
			
					bool userNameFound=false;
					bool pwdFound=false;
					bool dbFound=false;
					bool dbServerFound=false;

					bool videoCaptureLine = false;
					bool resellerFound = false;
					bool emailMethodLine = false;

					// Keys are compared case-sensitively except EmailMethod, which is lowercased
					// first. Settings1 to Settings4 also accept the singular spelling Setting1 to
					// Setting4.
					while ((temp=sr.ReadLine())!= null)
					{
						if (temp == "ClubID")
						{
							clubFound = true;
						}
						else if (temp == "StationID")
						{
							stationFound  = true;
						}
						else if (temp == "RegionID")
						{
							regionFound = true;
						}
						else if (temp == "DBMS")
						{
							dbmsFound = true;
						}
						else if (temp == "Turnstile")
						{
							turnStyleFound = true;
						}
						else if (temp == "CustomCustomer")
						{
							customCustomerFound = true;
						}
						else if (temp == "CustomMemberCard")
						{
							customMemberCardFound = true;
						}
						else if (temp == "Settings1" || temp == "Setting1")
						{
							userNameFound = true;
						}
						else if (temp == "Settings2" || temp == "Setting2")
						{
							pwdFound = true;
						}
						else if (temp == "Settings3" || temp == "Setting3")
						{
							dbFound = true;
						}
						else if (temp == "Settings4" || temp == "Setting4")
						{
							dbServerFound = true;
						}
						else if (temp == "VideoCapture")
						{
							videoCaptureLine = true;
							// Remembering that the key exists, not just its value, lets the code
							// after the loop append a default entry for it when it is absent.
							videoCaptureFound = true;
						}
						else if (temp == "ResellerID")
						{
							resellerFound = true;
						}
						else if (temp.ToLower().CompareTo("emailmethod") == 0)
						{
							emailMethodLine = true;
							emailMethodFound = true;
						}
						else
						{
							// A single try covers every pending flag. If one conversion fails, the
							// remaining assignments for that value line are skipped, but the flags
							// are still cleared afterwards.
							try
							{
								if (clubFound)
								{
									CSGlobals.ClubID = Convert.ToInt32(temp);
								}
								if (stationFound)
								{
									CSGlobals.StationID = Convert.ToInt32(temp);
								}
								if (regionFound)
								{
									CSGlobals.ClubRegion = Convert.ToInt32(temp);
								}
								if (dbmsFound)
								{
									CSGlobals.DBMS = Convert.ToInt32(temp);
								}
								if (turnStyleFound)
								{
									CSGlobals.UsingAccessControl = Convert.ToInt32(temp);
								}
								if (customCustomerFound)
								{
									CSGlobals.CustomCustomerID = Convert.ToInt32(temp);
								}
								if (customMemberCardFound)
								{
									CSGlobals.CustomMemberCard = Convert.ToInt32(temp);
								}
								// The user name and password values are stored encoded and run
								// through DecryptText. A decoded value of "0" is replaced by a
								// fixed default.
								if (userNameFound)
								{
									CSGlobals.DatabaseUser = temp;
									CSGlobals.DatabaseUser = DecryptText(CSGlobals.DatabaseUser);
									if (CSGlobals.DatabaseUser == "0")
										CSGlobals.DatabaseUser = "sa";
								}
								if (pwdFound)
								{
									CSGlobals.DatabasePwd = temp;
									CSGlobals.DatabasePwd = DecryptText(CSGlobals.DatabasePwd);
									if (CSGlobals.DatabasePwd == "0")
										CSGlobals.DatabasePwd = "CHANGE_ME";
								}
								// A database value of "0" selects the default database file in the
								// Database folder under the working directory. Any other value is
								// used as the database name as written.
								if (dbFound)
								{
									if (temp.CompareTo("0") != 0)
										CSGlobals.DatabaseName = temp;
									else
									{
										string cppDBAccessPath = System.IO.Directory.GetCurrentDirectory();
										if (!cppDBAccessPath.EndsWith("/"))
											cppDBAccessPath += "/";
										cppDBAccessPath += "Database/ElreRia.mdb";
										CSGlobals.DatabaseName = cppDBAccessPath;
									}
								}
								// A server value of "0" keeps whatever DatabaseServer already
								// holds.
								if (dbServerFound)
								{
									if (temp.CompareTo("0") != 0)
										CSGlobals.DatabaseServer = temp;
								}
								if (videoCaptureLine)
								{
									CSGlobals.VideoCapture = Convert.ToInt32(temp);
								}
								if (resellerFound)
								{
									CSGlobals.ResellerID = Convert.ToInt32(temp);
								}
								if (emailMethodLine)
									CSGlobals.EMailMethod = Convert.ToInt32(temp);
							}
							catch (Exception)
							{
							}

							// Clearing every flag after each value line keeps a value from being
							// applied to a key that appeared earlier in the file.
							clubFound = false;
							stationFound = false;
							regionFound = false;
							dbmsFound = false;
							turnStyleFound = false;
							customCustomerFound = false;
							customMemberCardFound = false;
							userNameFound=false;
							pwdFound=false;
							dbFound=false;
							dbServerFound=false;
							videoCaptureLine=false;
							emailMethodLine=false;
							resellerFound=false;
						}
					}
					sr.Close();
				}
			}
			catch (Exception ee)
			{
				temp = ee.Message.ToString();
				CSGlobals.ClubID = 1;
				CSGlobals.StationID = 1;

				DialogResult result = DialogResult.No;
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					result = MessageBox.Show(this,"Ha ocurrido un error al inicializar su aplicación, por favor contacte a Desarrollos ElreRia\r\n",
					"Ha ocurrido un error", MessageBoxButtons.OK);				
				}
				else
				{
					result = MessageBox.Show(this,"There was a problem initializing your software please contact ElreRia Software\r\n",
						"Problem", MessageBoxButtons.OK);				
				}
			}

			// Appends default entries for VideoCapture and EmailMethod when either key was
			// missing, so the next start finds them. Values parsed earlier are untouched.
			// StreamWriter with append set to true creates the file if it does not exist.
			if (!emailMethodFound || !videoCaptureFound)
			{
				System.IO.StreamWriter w = new System.IO.StreamWriter(iniPath, true);

				if (!videoCaptureFound)
				{
					w.WriteLine("VideoCapture");
					w.WriteLine("0");
				}

				if (!emailMethodFound)
				{
					w.WriteLine("EmailMethod");
					w.WriteLine("0");
					CSGlobals.EMailMethod = 0;					
				}

				w.Flush();
				w.Close();
			}


			// The splash type depends on ResellerID, which can only come from the ini, so the
			// splash is shown after parsing.
			if (CSGlobals.ResellerID == 1)
			{
				splashScreenFenriTix = new SplashScreenFenriTix();
				splashScreenFenriTix.Show();
			}
			else
			{
				splashScreen = new SplashScreen();
				splashScreen.Show();
			}

			System.Data.DataSet ds;

			// This is the first database access. A null DataSet is treated as "the database could
			// not be opened".
			ds = CSUtilities.GetDataSet("openDB", "Select * FROM Settings");

			if (ds == null)
			{
				//problem opening database - we need to get some things set up
				//Maybe it is first time running software or database is not installed

				if (CSGlobals.StationID == 1 && CSGlobals.DBMS != 3)
				{
					if (CSGlobals.ResellerID == 1)
					{
						splashScreenFenriTix.Hide();
					}
					else
					{
						splashScreen.Hide();
					}

					frmInstallODBC myInstallODBC = new frmInstallODBC();
					myInstallODBC.ShowDialog();
					// The retry uses the same query. If it still yields null, the splash is
					// disposed and construction ends.
					ds = CSUtilities.GetDataSet("openDB", "Select * FROM Settings");

					if (ds == null)
					{
						if (CSGlobals.ResellerID == 1)
						{
							splashScreenFenriTix.Dispose();
							splashScreenFenriTix = null;
						}
						else
						{
							splashScreen.Dispose();
							splashScreen = null;
						}
							
					
						return;
					}//ds not null

					
					// After a successful retry the splash that was hidden for the setup dialog is
					// shown again.
					if (CSGlobals.ResellerID == 1)
						splashScreenFenriTix.Show();
					else
						splashScreen.Show();


				}
				else
				{
					if (CSGlobals.ResellerID == 1)
					{
						splashScreenFenriTix.Dispose();
						splashScreenFenriTix = null;
					}
					else
					{
						splashScreen.Dispose();
						splashScreen = null;
					}

					return;
				}

			}//end of if ds == null

			// Counts distinct ClubIDs among Settings rows whose RegistrationID is not the demo
			// value. HowManyClubs is raised above 1 only when more than one club is found.
			CSGlobals.HowManyClubs = 1;
			System.Data.DataSet dsMulti = CSUtilities.GetDataSet("how many clubs","Select Distinct(ClubID) From Settings Where RegistrationID <> "
				+ "'DEMO-DEMO-DEMO-DEMO-DEMO'");
			if (dsMulti != null)
			{
				if (dsMulti.Tables[0].Rows.Count > 1)
					CSGlobals.HowManyClubs = dsMulti.Tables[0].Rows.Count;
				else
					CSGlobals.HowManyClubs = 1;
			}
			
			//if more than one club installed then allow multi clubs
			try
			{
				// Any row in MultiClubSettings turns on multi-club mode. It also marks every
				// queued MultiClubUpdates row as 'S', so checkForWorkstationUpdates_Tick, which
				// handles only rows not yet 'S', does not replay changes queued before this start.
				// An exception leaves IsMultiClub unchanged.
				ds = CSUtilities.GetDataSet("test","Select * from MultiClubSettings");
				if (ds != null && ds.Tables[0].Rows.Count > 0)
				{
					CSGlobals.IsMultiClub = true;
					CSUtilities.IssueNonQuery("Update MultiClubUpdates Set CurrentStatus = 'S'");
				}
				else
				{
					CSGlobals.IsMultiClub = false;
				}
			}
			catch (Exception)
			{}

			// Clears this station's change flags at start-up, so changes flagged before now do not
			// raise the update prompt on the first five-minute tick.
			string updateRecentUpdates = "Update RecentUpdates SET AddedMember = 0, SoldMembership = 0, RestartNeeded = 0 WHERE StationID = ";
			updateRecentUpdates += CSGlobals.StationID.ToString();
			CSUtilities.IssueNonQuery(updateRecentUpdates);

			//check to see if this is a multi workstation club
			//if more than one in the setting table
			CSGlobals.HasMultipleWorkstations = false;
			// More than one non-demo Settings row means several workstations share the database.
			// This flag gates both message polling and workstation update polling.
			System.Data.DataSet dsStations = CSUtilities.GetDataSet("how many stations","Select * from Settings WHERE RegistrationID <> "
				+ "'DEMO-DEMO-DEMO-DEMO-DEMO'");
			if (dsStations != null)
			{
				if (dsStations.Tables[0].Rows.Count > 1 )
					CSGlobals.HasMultipleWorkstations = true;
				else
					CSGlobals.HasMultipleWorkstations = false;
			}

			
			//Let the users know that we are doing a check on the database
			//to update it to the latest version.  This should not take too
			//long, but it may for larger databases.

			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				// The two splash types use different capitalisation for the same English status
				// text.
				if (CSGlobals.ResellerID == 1)
					splashScreenFenriTix.UpdateText("Actualizando la base de datos");
				else
					splashScreen.UpdateText("Actualizando la base de datos");
			}
			else
			{
				if (CSGlobals.ResellerID == 1)
					splashScreenFenriTix.UpdateText("Updating database");
				else
					splashScreen.UpdateText("Updating Database");
			}
			
			// UpdateDatabase runs with the plain splash hidden. A result above zero disposes the
			// splash and shows the updater's Message, and start-up then continues. From that point
			// the splash fields may be null, which is why later code checks them.
			int everythingOkay=0;
			
			if (splashScreen != null)
				splashScreen.Hide();

			CSUpdateDatabase myCSUpdate = new CSUpdateDatabase();
			everythingOkay = myCSUpdate.UpdateDatabase();
			
			if (splashScreen != null)
				splashScreen.Show();

			if (everythingOkay > 0)
			{
				if (CSGlobals.ResellerID == 1)
				{
					splashScreenFenriTix.Dispose();
					splashScreenFenriTix = null;
				}
				else
				{
					splashScreen.Dispose();
					splashScreen = null;
				}
				MessageBox.Show(myCSUpdate.Message);
			}
                       

			//next try to see if backup needs to run
			try
			{
				// A backup row for this club and station starts the backup timer, which checks
				// every thirty minutes. Without a row the timer never starts and
				// checkForBackup_Tick never runs.
				System.Text.StringBuilder backupQuery = new System.Text.StringBuilder();
				backupQuery.Append("Select * from CSBackup Where ClubID = ");
				backupQuery.Append(CSGlobals.ClubID);
				backupQuery.Append(" AND StationID = ");
				backupQuery.Append(CSGlobals.StationID);

				DataSet backupDS = CSUtilities.GetDataSet("backup data", backupQuery.ToString());
				if (backupDS != null && backupDS.Tables[0].Rows.Count > 0)
				{
					checkForBackup.Interval = (CSConstants.ONEMINUTE * 30);
					checkForBackup.Start();
				}
			}
			catch (Exception)
			{
			}

			//check to see if using access control
			if (CSGlobals.UsingAccessControl > 0)
			{
				string query;

					query = "Select * From AccessControl WHERE StationID = ";
					query += CSGlobals.StationID.ToString();

					System.Data.DataSet dsAccessControl = CSUtilities.GetDataSet("access control", query);
					if (dsAccessControl != null && dsAccessControl.Tables[0].Rows.Count > 0)
					{
						CSGlobals.AccessControlPort = dsAccessControl.Tables[0].Rows[0]["Port"].ToString();
						CSGlobals.Byte1 = (int)dsAccessControl.Tables[0].Rows[0]["Byte1"];
						CSGlobals.Byte2 = (int)dsAccessControl.Tables[0].Rows[0]["Byte2"];
						CSGlobals.Byte3 = (int)dsAccessControl.Tables[0].Rows[0]["Byte3"];
						CSGlobals.Byte4 = (int)dsAccessControl.Tables[0].Rows[0]["Byte4"];
						CSGlobals.Byte5 = (int)dsAccessControl.Tables[0].Rows[0]["Byte5"];
						CSGlobals.Byte6 = (int)dsAccessControl.Tables[0].Rows[0]["Byte6"];
						CSGlobals.Byte7 = (int)dsAccessControl.Tables[0].Rows[0]["Byte7"];
						CSGlobals.Byte8 = (int)dsAccessControl.Tables[0].Rows[0]["Byte8"];
						CSGlobals.Byte9 = (int)dsAccessControl.Tables[0].Rows[0]["Byte9"];
						CSGlobals.Byte10 = (int)dsAccessControl.Tables[0].Rows[0]["Byte10"];
						CSGlobals.Byte11 = (int)dsAccessControl.Tables[0].Rows[0]["Byte11"];
						CSGlobals.Byte12 = (int)dsAccessControl.Tables[0].Rows[0]["Byte12"];
						CSGlobals.Byte13 = (int)dsAccessControl.Tables[0].Rows[0]["Byte13"];
						CSGlobals.Byte14 = (int)dsAccessControl.Tables[0].Rows[0]["Byte14"];
						CSGlobals.Byte15 = (int)dsAccessControl.Tables[0].Rows[0]["Byte15"];
						CSGlobals.Byte16 = (int)dsAccessControl.Tables[0].Rows[0]["Byte16"];
						CSGlobals.Byte17 = (int)dsAccessControl.Tables[0].Rows[0]["Byte17"];
						CSGlobals.Byte18 = (int)dsAccessControl.Tables[0].Rows[0]["Byte18"];
						CSGlobals.Byte19 = (int)dsAccessControl.Tables[0].Rows[0]["Byte19"];
						CSGlobals.Byte20 = (int)dsAccessControl.Tables[0].Rows[0]["Byte20"];
						CSGlobals.Byte21 = (int)dsAccessControl.Tables[0].Rows[0]["Byte21"];
						CSGlobals.Byte22 = (int)dsAccessControl.Tables[0].Rows[0]["Byte22"];
						CSGlobals.Byte23 = (int)dsAccessControl.Tables[0].Rows[0]["Byte23"];
						CSGlobals.Byte24 = (int)dsAccessControl.Tables[0].Rows[0]["Byte24"];
						CSGlobals.Byte25 = (int)dsAccessControl.Tables[0].Rows[0]["Byte25"];
					}
			}

			//Get settings from Settings Table
            System.Text.StringBuilder sb = new System.Text.StringBuilder("SELECT * FROM Settings Where ClubID = ", 200);
			sb.Append(CSGlobals.ClubID);
			sb.Append(" AND StationID = ");
			sb.Append(CSGlobals.StationID);
			
			System.Data.DataSet ds2=null;
			// Falls back to the Members screen when no settings row supplies a start-up screen.
			string startScreen = CSConstants.MembersScreenString;
			
			//establish defaults
			//just in case the database is corrupted
			CSGlobals.MemberCardPrinter = CSGlobals.PrinterNone;
			CSGlobals.ReceiptPrinter = CSGlobals.PrinterNone;

			CSGlobals.ReportPrinter = CSGlobals.PrinterNone;
			
			CSGlobals.printReceipts  = CSConstants.PRINT_RECEIPTS_NEVER;
			
			CSGlobals.printMemberCardValue = CSConstants.MEMBER_CARD_AVERY;
			CSGlobals.CheckinDevice = 1;
			CSGlobals.CashDrawer = CSConstants.CASH_DRAWER_NONE;
			
			CSGlobals.WidthOfReceiptPaper = 42;

			CSGlobals.EmployeeSignIn = 0;

			CSGlobals.EmployeeLogInBy = CSConstants.EMPLOYEE_LOGIN_NUMBER_AND_PASSWORD;

			CSGlobals.UsingSecurity = true;

			// Stays 1 when the settings query returns no rows, so a station without a Settings row
			// also goes through the install step further down.
			int firstTimeRunning = 1;

			ds2 = CSUtilities.GetDataSet("Club Settings",sb.ToString());

			if (ds2 != null)
			{
				if (ds2.Tables[0].Rows.Count != 0)
				{
					// The database directories replace the ones derived from the working
					// directory.
					startScreen = ds2.Tables[0].Rows[0]["DefaultStartUpScreen"].ToString();
					CSGlobals.PicturesDir = ds2.Tables[0].Rows[0]["PicturesDirectory"].ToString();
					CSGlobals.ImagesDir = ds2.Tables[0].Rows[0]["ImagesDirectory"].ToString();
					CSGlobals.DocsDir = ds2.Tables[0].Rows[0]["DocsDirectory"].ToString();
					
					// A UseSecurity value of 0 turns login off; any other value turns it on.
					int i = (int)ds2.Tables[0].Rows[0]["UseSecurity"];
					if (i==0)
						CSGlobals.UsingSecurity = false;
					else
						CSGlobals.UsingSecurity = true;
					
					// Read now but converted later, inside the same try as the phone mask read.
					string temp1 = ds2.Tables[0].Rows[0]["CheckinDisplayTime"].ToString();
					
					string tempMask = "(###) ###-####";
					
					CSGlobals.ReceiptPrinter = ds2.Tables[0].Rows[0]["ReceiptPrinter"].ToString();
					
					CSGlobals.OpenDrawerCode = ds2.Tables[0].Rows[0]["OpenCashDrawerCode"].ToString();
					CSGlobals.CutReceiptPaperCode = ds2.Tables[0].Rows[0]["CutReceiptPaperCode"].ToString();

					// A missing or non-integer receipt width falls back to 42.
					try
					{
						CSGlobals.WidthOfReceiptPaper = (int)ds2.Tables[0].Rows[0]["ReceiptPrinterWidth"];
					}
					catch(Exception)
					{
						CSGlobals.WidthOfReceiptPaper = 42;
					}

					CSGlobals.ReportPrinter = ds2.Tables[0].Rows[0]["ReportPrinter"].ToString();
				
					CSGlobals.MemberCardPrinter = ds2.Tables[0].Rows[0]["MemberCardPrinter"].ToString();
					CSGlobals.CheckinDevice = 1;
					
					
					// CheckinDevice stays 1 when the column is missing or not numeric.
					try
					{
						string temp2 = ds2.Tables[0].Rows[0]["CheckinInputDevice"].ToString();
						CSGlobals.CheckinDevice = Convert.ToInt32(temp2);
					}
					catch (Exception)
					{
					}

					CSGlobals.printReceipts = (int)ds2.Tables[0].Rows[0]["PrintReceipts"];
					CSGlobals.printMemberCardValue = (int)ds2.Tables[0].Rows[0]["MemberCardType"];
					CSGlobals.HowManyReceipts = (int)ds2.Tables[0].Rows[0]["QtyOfReceipts"];
					CSGlobals.PrintExtraWhenCharging = (int)ds2.Tables[0].Rows[0]["PrintExtraWhenCharging"];
					CSGlobals.CashDrawer = (int)ds2.Tables[0].Rows[0]["CashDrawer"];
					CSGlobals.EmployeeSignIn = (int)ds2.Tables[0].Rows[0]["EmployeeSignIn"];

					int temp3;
					try
					{
						CSGlobals.ReceiptPrinterFontSize = ds2.Tables[0].Rows[0]["ReceiptPrinterFontSize"].ToString();
						CSGlobals.ReceiptPrinterFontSize = CSGlobals.ReceiptPrinterFontSize.Trim();
					}
					catch
					{}
					try
					{
						// If DisplayTime cannot be converted, it becomes 10 and the PhoneMask read
						// is skipped, so the built-in default mask is kept.
						CSGlobals.DisplayTime = Convert.ToInt32(temp1);
						tempMask = ds2.Tables[0].Rows[0]["PhoneMask"].ToString();
					}
					catch
					{
						CSGlobals.DisplayTime = 10;
					}
					
					// Any mask longer than one character is stored, including the built-in
					// default, with every '?' turned into a space. For example, "(???) ???-????"
					// becomes "(   )    -    ".
					if (tempMask.Length > 1)
					{
						//now all ?'s have to be replaced
						//by a space
						tempMask = tempMask.Replace("?", " ");
						CSGlobals.PhoneMask = tempMask;
					}
					
					// The database region replaces the ini RegionID. A failure here sets the
					// region to 1 and skips the members card flag, which keeps its previous value.
					try
					{
						string temp2 = ds2.Tables[0].Rows[0]["RegionalSettings"].ToString();
						CSGlobals.ClubRegion = Convert.ToInt32(temp2);

						
						// Any nonzero MembersCardReport value sets paidForMembersCard.
						temp3 = (int)ds2.Tables[0].Rows[0]["MembersCardReport"];
						if (temp3 != 0)
						{
							//shows full name because value is 1
							CSGlobals.paidForMembersCard = true;
						}
						else
						{
							CSGlobals.paidForMembersCard = false;
						}
					}
					catch
					{
						CSGlobals.ClubRegion = 1;
					}
                    

					try
					{
						//test to see what to use to log employees in
						CSGlobals.EmployeeLogInBy = (int)ds2.Tables[0].Rows[0]["EmployeeLogIn"];
					}
					catch
					{
						//in case there is a problem with the value
						CSGlobals.EmployeeLogInBy = CSConstants.EMPLOYEE_LOGIN_NUMBER_AND_PASSWORD;
					}

					
					// A missing or unreadable FirstTimeStartup column counts as not the first run.
					try
					{
						firstTimeRunning = (int)ds2.Tables[0].Rows[0]["FirstTimeStartup"];
					}
					catch
					{
						firstTimeRunning = 0;
					}
				}//this is if the rows do not equal 0


				// Only these three misc settings are reset before the query. The other three keep
				// their prior values when no MiscSettings row exists.
				CSGlobals.MinimumCheckinAge = 0;
				CSGlobals.PrintVisitVouchers = 0;
				CSGlobals.UseFKeyToOpenCashDrawer = 0;
				sb.Remove(0,sb.Length);
				sb.Append("Select * from MiscSettings Where ClubID = ");
				sb.Append(CSGlobals.ClubID);
				sb.Append(" AND StationID = ");
				sb.Append(CSGlobals.StationID);
				try
				{
					System.Data.DataSet ds7 = CSUtilities.GetDataSet("misc settings",sb.ToString());
					if (ds7 != null && ds7.Tables[0].Rows.Count > 0)
					{
						CSGlobals.MinimumCheckinAge = (int)ds7.Tables[0].Rows[0]["MinimumAgeCheckin"];
						CSGlobals.PrintVisitVouchers = (int)ds7.Tables[0].Rows[0]["PrintVisitVoucher"];
						CSGlobals.PrintReceiptForNoSale = (int)ds7.Tables[0].Rows[0]["PrintNoSaleReceipt"];
						CSGlobals.UseFKeyToOpenCashDrawer = (int)ds7.Tables[0].Rows[0]["UseF12Key"];
						CSGlobals.OpenCashDrawerOnChargedSale = (int)ds7.Tables[0].Rows[0]["OpenCashDrawerOnChargedSales"];
						CSGlobals.SellMembershipsFromSalesScreen = (int)ds7.Tables[0].Rows[0]["SellMembershipsFromSalesScreen"];

					}
				}
				catch (Exception)
				{
				}

				// Freeze options are per club only, not per station. They feed the static
				// CSFreezeOptions that the Alt+X freeze shortcut consults for its fee.
				sb.Remove(0,sb.Length);
				sb.Append("Select * from FreezeOptions Where ClubID = ");
				sb.Append(CSGlobals.ClubID);
				try
				{
					System.Data.DataSet ds8 = CSUtilities.GetDataSet("freeze options",sb.ToString());

					if (ds8 != null && ds8.Tables[0].Rows.Count > 0)
					{
						CSFreezeOptions.MinimumDaysBeforeAllowed = (int)ds8.Tables[0].Rows[0]["MinimumDaysBeforeAllowed"];
						CSFreezeOptions.MinimumFreezeDays = (int)ds8.Tables[0].Rows[0]["MinimumFreezeDays"];
						CSFreezeOptions.MaximumFreezeDaysTotal = (int)ds8.Tables[0].Rows[0]["MaximumFreezeDaysTotal"];
						CSFreezeOptions.MaximumFreezeDays = (int)ds8.Tables[0].Rows[0]["MaximumFreezeDays"];
						CSFreezeOptions.FreezeFee = (int)ds8.Tables[0].Rows[0]["FreezeFee"];
						CSFreezeOptions.SuspendMonthlyFees= (int)ds8.Tables[0].Rows[0]["SuspendMonthlyFees"];
						CSFreezeOptions.MonthlyFreezeFee = (int)ds8.Tables[0].Rows[0]["MonthlyFreezeFee"];
						CSFreezeOptions.ExtendExpirationDate = (int)ds8.Tables[0].Rows[0]["ExtendExpirationDate"];
						CSFreezeOptions.ExtendGuestPassExpiration = (int)ds8.Tables[0].Rows[0]["ExtendGuestPassExpiration"];
						CSFreezeOptions.ExtendMonthlyFees = (int)ds8.Tables[0].Rows[0]["ExtendMonthlyFees"];
					}
				}
				catch (Exception)
				{
				}

				// On a first run, the splash is hidden and the runtime installer package from the
				// working directory is run. The code waits for the installer to exit, then clears
				// FirstTimeStartup for this club and station so the step runs once. If the package
				// is missing, the flag stays set and the prompt returns on the next start.
				if (firstTimeRunning != 0)
				{
					try
					{
						
						if (splashScreen != null)
							splashScreen.Hide();
						if (splashScreenFenriTix != null)
							splashScreenFenriTix.Hide();

						MessageBox.Show("ElreRia Needs to Install Additional Files");
						
						string installCR = System.IO.Directory.GetCurrentDirectory();
						if (!installCR.EndsWith("/"))
							installCR += "/";
						installCR += "CRRuntime_32bit_13_0_18.msi";
						if (System.IO.File.Exists(installCR))
						{
							System.Diagnostics.Process process = new System.Diagnostics.Process();
							process.StartInfo.FileName = installCR;
							process.Start();
							process.WaitForExit();

							sb.Remove(0, sb.Length);
							sb.Append("Update Settings Set FirstTimeStartup = 0 Where ClubID = ");
							sb.Append(CSGlobals.ClubID);
							sb.Append(" AND StationID = ");
							sb.Append(CSGlobals.StationID);
							CSUtilities.IssueNonQuery(sb.ToString());
						}
						else
						{
							MessageBox.Show("You are missing a required file (CR Redist), please contact ElreRia");
						}

						if (splashScreenFenriTix != null)
							splashScreenFenriTix.Hide();
						if (splashScreen != null)
							splashScreen.Hide();
					}
					catch (Exception)
					{
						MessageBox.Show("Installation did not complete, please contact ElreRia Support");
					}
				}//end of firstTImeRunning


			}
			else
			{
				// A null settings DataSet stops start-up with an error message in the club's
				// language.
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					MessageBox.Show(this,"Ha ocurrido un error al abrir la base de datos","Ha ocurrido un error", 
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show(this,"Error opening ElreRia database","Error", 
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				return;
			}

			


			//read the checkin settings for this station
			try
			{
				System.Text.StringBuilder gb = new System.Text.StringBuilder();
				gb.Append("Select * from CheckinSettings Where StationID = ");
				gb.Append(CSGlobals.StationID);
				System.Data.DataSet dsCheckin = CSUtilities.GetDataSet("checkin settings",gb.ToString());

				int displaySeconds = 15;
				int autoCheckout=0;
				int unAttendedCheckin = 0;
				int usingFrontDesk = 0;
				int allowDuplicateCheckins = 0;
				int guestNameRequired = 0;
				int usingAutoFamilyCheckin=0;
				int alwaysShowMembersPicture=0;
				int showMembersAccountBalance=1;
				int denyCheckinWhenFrozen = 0;

				if (dsCheckin != null && dsCheckin.Tables[0].Rows.Count > 0)
				{
					try
					{
						displaySeconds = (int)dsCheckin.Tables[0].Rows[0]["DisplaySeconds"];
						autoCheckout = (int)dsCheckin.Tables[0].Rows[0]["AutoCheckout"];
						unAttendedCheckin = (int)dsCheckin.Tables[0].Rows[0]["UnattendedCheckin"];
						usingFrontDesk = (int)dsCheckin.Tables[0].Rows[0]["UsingFrontDesk"];
						allowDuplicateCheckins = (int)dsCheckin.Tables[0].Rows[0]["AllowDuplicateCheckin"];
						guestNameRequired = (int)dsCheckin.Tables[0].Rows[0]["GuestNameRequired"];
						usingAutoFamilyCheckin = (int)dsCheckin.Tables[0].Rows[0]["UsingAutoFamilyCheckin"];
						alwaysShowMembersPicture = (int)dsCheckin.Tables[0].Rows[0]["AlwaysShowMembersPicture"];
						showMembersAccountBalance = (int)dsCheckin.Tables[0].Rows[0]["ShowMembersBalance"];
						denyCheckinWhenFrozen = (int)dsCheckin.Tables[0].Rows[0]["DenyCheckinWhenFrozen"];
					}
					catch (Exception)
					{
						//some records in the checkinsettings table may be missing values
						//just use the defaults in this case
					}
					// DisplaySeconds from this row replaces the display time taken from the
					// Settings row.
					CSGlobals.DisplayTime = displaySeconds;
					
					if (autoCheckout == 0)
						CSGlobals.UsingAutoCheckout = false;
					else
						CSGlobals.UsingAutoCheckout = true;

					if (unAttendedCheckin == 0)
						CSGlobals.UsingUnattendedCheckin = false;
					else
						CSGlobals.UsingUnattendedCheckin = true;

					if (usingFrontDesk == 0)
						CSGlobals.UsingFrontDesk = false;
					else
						CSGlobals.UsingFrontDesk = true;
					
					// In this column, 0 means duplicates are allowed and any nonzero value forbids
					// them; every other flag here maps nonzero to true.
					if (allowDuplicateCheckins == 0)
						CSGlobals.AllowDuplicateCheckins = true;
					else 
						CSGlobals.AllowDuplicateCheckins = false;

					if (guestNameRequired == 0)
						CSGlobals.GuestNameRequired = false;
					else
						CSGlobals.GuestNameRequired = true;
						
					if (usingAutoFamilyCheckin == 0)
						CSGlobals.UsingAutoFamilyCheckin = false;
					else
						CSGlobals.UsingAutoFamilyCheckin = true;

					if (alwaysShowMembersPicture == 0)
						CSGlobals.AlwaysShowMembersPicture = false;
					else
						CSGlobals.AlwaysShowMembersPicture = true;

					if (showMembersAccountBalance == 0)
						CSGlobals.ShowAccountBalance = false;
					else
						CSGlobals.ShowAccountBalance = true;

					if (denyCheckinWhenFrozen == 0)
						CSGlobals.DenyCheckinWhenFrozen = false;
					else
						CSGlobals.DenyCheckinWhenFrozen = true;

				}
			}
			catch (Exception)
			{
			}


			// The two splash types are handled separately because either may be null at this
			// point.
			if (splashScreen != null)
			{
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					splashScreen.UpdateText("Obteniendo información de los miembros");
				
				}
				else
				{
					splashScreen.UpdateText("Gathering Members Information");
				}
			}
			if (splashScreenFenriTix != null)
			{
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					splashScreenFenriTix.UpdateText("Obteniendo información de los miembros");

				}
				else
				{
					splashScreenFenriTix.UpdateText("Gathering Members Information");
				}
			}

			// Each WorkStationSecurity row describes one screen by its 1-based ScreenID. A
			// SecurityLevelOne of 1 locks tab index ScreenID - 1 for this workstation, except on
			// the check-in screen, which is always recorded as unlocked. For example, ScreenID 5
			// with level one set to 1 locks index 4, the Memberships tab. The remaining levels
			// become permission flags on each screen's security singleton.
			sb = new System.Text.StringBuilder("SELECT * FROM WorkStationSecurity WHERE WorkstationID = ", 250);
			sb.Append(CSGlobals.StationID);
			System.Data.DataSet dsGetMemberInfo = CSUtilities.GetDataSet("security",sb.ToString());
			if (dsGetMemberInfo != null && dsGetMemberInfo.Tables[0].Rows.Count > 0)
			{
				int ScreenID;
				int SecurityLevelOne;
				int SecurityLevelTwo;
				int SecurityLevelThree;
				int SecurityLevelFour;
				int SecurityLevelFive;
				int SecurityLevelSix;
				int SecurityLevelSeven;
				int SecurityLevelEight;
				int SecurityLevelNine;
				int SecurityLevelTen;
				int SecurityLevelEleven;
				int SecurityLevelTwelve;

				for (int i = 0; i < dsGetMemberInfo.Tables[0].Rows.Count;i++)
				{
					ScreenID = (int)dsGetMemberInfo.Tables[0].Rows[i]["ScreenID"];
					SecurityLevelOne = (int)dsGetMemberInfo.Tables[0].Rows[i]["SecurityLevelOne"];
					SecurityLevelTwo = (int)dsGetMemberInfo.Tables[0].Rows[i]["SecurityLevelTwo"];
					SecurityLevelThree = (int)dsGetMemberInfo.Tables[0].Rows[i]["SecurityLevelThree"];
					SecurityLevelFour = (int)dsGetMemberInfo.Tables[0].Rows[i]["SecurityLevelFour"];
					SecurityLevelFive = (int)dsGetMemberInfo.Tables[0].Rows[i]["SecurityLevelFive"];
					SecurityLevelSix = (int)dsGetMemberInfo.Tables[0].Rows[i]["SecurityLevelSix"];
					SecurityLevelSeven = (int)dsGetMemberInfo.Tables[0].Rows[i]["SecurityLevelSeven"];
					SecurityLevelEight = (int)dsGetMemberInfo.Tables[0].Rows[i]["SecurityLevelEight"];
					SecurityLevelNine = (int)dsGetMemberInfo.Tables[0].Rows[i]["SecurityLevelNine"];
					SecurityLevelTen = (int)dsGetMemberInfo.Tables[0].Rows[i]["SecurityLevelTen"];
					SecurityLevelEleven = (int)dsGetMemberInfo.Tables[0].Rows[i]["SecurityLevelEleven"];
					SecurityLevelTwelve = (int)dsGetMemberInfo.Tables[0].Rows[i]["SecurityLevelTwelve"];

					if (SecurityLevelOne == 1 && ScreenID != 1)
					{
						CSCurrentUser.GetInstance().WorkstationLockScreen(ScreenID - 1, true);	
					}
					else
						CSCurrentUser.GetInstance().WorkstationLockScreen(ScreenID - 1, false);

					// On the check-in screen, level one doubles as the guest check-in permission
					// as well as the lock switch.
					if (ScreenID == 1)
					{
						//Check In Screen
						CSSecurityCheckin.GetInstance().CheckinGuests = System.Convert.ToBoolean(SecurityLevelOne);
						CSSecurityCheckin.GetInstance().TakePictures = System.Convert.ToBoolean(SecurityLevelTwo);
						CSSecurityCheckin.GetInstance().AddMessages = System.Convert.ToBoolean(SecurityLevelThree);
						CSSecurityCheckin.GetInstance().SellGuestPasses = System.Convert.ToBoolean(SecurityLevelFour);
						CSSecurityCheckin.GetInstance().EditMemberships = System.Convert.ToBoolean(SecurityLevelFive);
						CSSecurityCheckin.GetInstance().DeleteMessages = System.Convert.ToBoolean(SecurityLevelSix);
                    }
					if (ScreenID == 2)
					{
						//Member Screen
						CSSecurityMembers.GetInstance().AddEditMembers = System.Convert.ToBoolean(SecurityLevelTwo);
						CSSecurityMembers.GetInstance().AddMessages = System.Convert.ToBoolean(SecurityLevelThree);
						CSSecurityMembers.GetInstance().AddViewNotes = System.Convert.ToBoolean(SecurityLevelFour);
						CSSecurityMembers.GetInstance().EditMemberships = System.Convert.ToBoolean(SecurityLevelFive);
						CSSecurityMembers.GetInstance().ViewMemberships = System.Convert.ToBoolean(SecurityLevelSix);
						CSSecurityMembers.GetInstance().SellGuestPasses = System.Convert.ToBoolean(SecurityLevelSeven);
						CSSecurityMembers.GetInstance().ViewEmergencyContacts = System.Convert.ToBoolean(SecurityLevelEight);
						CSSecurityMembers.GetInstance().TakePictures = System.Convert.ToBoolean(SecurityLevelNine);
						CSSecurityMembers.GetInstance().ViewBilling = System.Convert.ToBoolean(SecurityLevelTen);
						CSSecurityMembers.GetInstance().AddEditEmergencyContacts = System.Convert.ToBoolean(SecurityLevelEleven);
						CSSecurityMembers.GetInstance().SellMemberships = System.Convert.ToBoolean(SecurityLevelTwelve);
					}
					if (ScreenID == 4)
					{
						//Accounting Screen
						CSSecurityBilling.GetInstance().PostCredits = System.Convert.ToBoolean(SecurityLevelTwo);
						CSSecurityBilling.GetInstance().ChargeFees = System.Convert.ToBoolean(SecurityLevelThree);
						CSSecurityBilling.GetInstance().AcceptPayments = System.Convert.ToBoolean(SecurityLevelFour);
						CSSecurityBilling.GetInstance().EditPayments = System.Convert.ToBoolean(SecurityLevelFive);
						CSSecurityBilling.GetInstance().PostPayments = System.Convert.ToBoolean(SecurityLevelSix);
						CSSecurityBilling.GetInstance().CreateInvoices = System.Convert.ToBoolean(SecurityLevelSeven);
						CSSecurityBilling.GetInstance().DeliverInvoices = System.Convert.ToBoolean(SecurityLevelEight);
						CSSecurityBilling.GetInstance().EditBillingSettings = System.Convert.ToBoolean(SecurityLevelNine);
					}
					if (ScreenID == 5)
					{
						//Membership Screen
						CSSecurityMemberships.GetInstance().AddEditPlans = System.Convert.ToBoolean(SecurityLevelTwo);
						CSSecurityMemberships.GetInstance().AddEditPaymentPlans = System.Convert.ToBoolean(SecurityLevelThree);
						CSSecurityMemberships.GetInstance().AddTypes = System.Convert.ToBoolean(SecurityLevelFour);
					}
					if (ScreenID == 7)
					{
						CSSecurityInventory.GetInstance().EditInventory = System.Convert.ToBoolean(SecurityLevelTwo);
						CSSecurityInventory.GetInstance().EditVendors = System.Convert.ToBoolean(SecurityLevelThree);
						CSSecurityInventory.GetInstance().EditTaxRates = System.Convert.ToBoolean(SecurityLevelFour);
						CSSecurityInventory.GetInstance().EditColors = System.Convert.ToBoolean(SecurityLevelFive);
						CSSecurityInventory.GetInstance().EditSizes = System.Convert.ToBoolean(SecurityLevelSix);
						CSSecurityInventory.GetInstance().EditDepartments = System.Convert.ToBoolean(SecurityLevelSeven);
					}
					// Screen 6 is the Sales tab. Level two sets both the price change and the
					// return permissions.
					if (ScreenID == 6)
					{
						CSSecurityInventory.GetInstance().ChangePrices = System.Convert.ToBoolean(SecurityLevelTwo);
						CSSecurityInventory.GetInstance().DoReturns = System.Convert.ToBoolean(SecurityLevelTwo);
						CSSecurityInventory.GetInstance().ApplyDiscounts = System.Convert.ToBoolean(SecurityLevelThree);
					}
					if (ScreenID == 8)
					{
						//Letters Screen
						CSSecurityLetters.GetInstance().SendLetters = System.Convert.ToBoolean(SecurityLevelTwo);
						CSSecurityLetters.GetInstance().EditLetters = System.Convert.ToBoolean(SecurityLevelThree);
						CSSecurityLetters.GetInstance().CreateLetters = System.Convert.ToBoolean(SecurityLevelFour);
					}
					
					if (ScreenID == 10)
					{
						//Employees Screen
						CSSecurityEmployees.GetInstance().AddEditEmployees= System.Convert.ToBoolean(SecurityLevelTwo);
						CSSecurityEmployees.GetInstance().SetPWDandUserID = System.Convert.ToBoolean(SecurityLevelThree);
						CSSecurityEmployees.GetInstance().AlterClockTimes = System.Convert.ToBoolean(SecurityLevelFour);
						CSSecurityEmployees.GetInstance().ViewReports = System.Convert.ToBoolean(SecurityLevelFive);
					}
					if (ScreenID == 9)
					{
						//Reports Screen
						CSSecurityReports.GetInstance().GeneralReports = System.Convert.ToBoolean(SecurityLevelTwo);
						CSSecurityReports.GetInstance().SalesReports = System.Convert.ToBoolean(SecurityLevelThree);
						CSSecurityReports.GetInstance().FinancialReports = System.Convert.ToBoolean(SecurityLevelFour);
					}
					if (ScreenID == 12)
					{
						//Settings Screen
						CSSecuritySettings.GetInstance().CheckinSettings= System.Convert.ToBoolean(SecurityLevelTwo);
						CSSecuritySettings.GetInstance().PrinterAndDirectories = System.Convert.ToBoolean(SecurityLevelThree);
						CSSecuritySettings.GetInstance().ClubInfo= System.Convert.ToBoolean(SecurityLevelFour);
					}
				}//for loop

			}//if screen right is part of security

			// The station's department comes from the Stations table. When no row exists it
			// becomes 0, which triggers the warning below.
			sb = new System.Text.StringBuilder("Select DepartmentID FROM Stations WHERE StationID = ");
			sb.Append(CSGlobals.StationID);
			System.Data.DataSet dsLocation = CSUtilities.GetDataSet("departmentID",sb.ToString());
			if (dsLocation != null && dsLocation.Tables[0].Rows.Count > 0)
			{
				CSGlobals.DepartmentID = (int)dsLocation.Tables[0].Rows[0][0];
			}
			else
			{
					CSGlobals.DepartmentID = 0;
			}

			if (CSGlobals.DepartmentID == 0)
			{
				frmCSMessageBox myMessage = new frmCSMessageBox("There is no department assigned to this station, some reports will not work properly without a department assigned", 3);
				myMessage.ShowDialog();
			}


			//GET MERCHANT INFO
			System.Text.StringBuilder sbTemp = new System.Text.StringBuilder("Select * FROM MerchantInfo WHERE ClubID = ",250);
			sbTemp.Append(CSGlobals.ClubID);
			sbTemp.Append(" AND Station = ");
			sbTemp.Append(CSGlobals.StationID);
			
			System.Data.DataSet dsMerchant;
			dsMerchant = CSUtilities.GetDataSet("merchantInfo",sbTemp.ToString());

			if (dsMerchant != null)
			{
				if (dsMerchant.Tables[0].Rows.Count < 1)
				{
				}
				else
				{
					string merchantAppID = dsMerchant.Tables[0].Rows[0]["ApplicationID"].ToString();
					string merchantType="0";
					string merchantMerchant="0";
					
					// ProcessorRegion keeps its previous value when the column is unreadable. If
					// it is still the none value, it is set to the United States region.
					try
					{
						//store the value of the region of the processor
						CSGlobals.ProcessorRegion = (int)dsMerchant.Tables[0].Rows[0]["Region"];
					}
					catch 
					{
					}

					//if nothing - default it just in case
					if (CSGlobals.ProcessorRegion == CSConstants.EFT_REGION_NONE)
                        CSGlobals.ProcessorRegion = CSConstants.EFT_REGION_UNITED_STATES;

					
					// The first character of ApplicationID selects the processor type and the rest
					// is the merchant part. For example, "31234" gives type "3" and "1234". A
					// one-character ID other than "0" leaves the type at "0".
					if (merchantAppID.Length > 1)
					{
						merchantType = merchantAppID.Substring(0,1);
						merchantMerchant = merchantAppID.Substring(1,merchantAppID.Length-1);
					}

					// An ApplicationID of exactly "0" means no processor and no merchant.
					if (merchantAppID == "0")
					{
						CSGlobals.Processor = (int)CSConstants.PROCESSOR_NONE;
						CSGlobals.Merchant = (int)CSConstants.MERCHANT_NONE;
					}
					else
					{
						//start to get the settings
						if (merchantType == CSConstants.PROCESSOR_OPEN_EDGE.ToString())
						{
							CSGlobals.Processor = CSConstants.PROCESSOR_OPEN_EDGE;
						}
						else if (merchantType == CSConstants.PROCESSOR_XCHARGE.ToString())
						{
							CSGlobals.Processor = CSConstants.PROCESSOR_XCHARGE;
						}
						else if (merchantType == CSConstants.PROCESSOR_TSYS.ToString())
						{
							CSGlobals.Processor = CSConstants.PROCESSOR_TSYS;
							
							CSGlobals.MerchantID = dsMerchant.Tables[0].Rows[0]["StoreID"].ToString();
							CSGlobals.MerchantUserID = dsMerchant.Tables[0].Rows[0]["Login1"].ToString();
							CSGlobals.MerchantPassword = dsMerchant.Tables[0].Rows[0]["PWD"].ToString();
							CSGlobals.MerchantAccountToken = dsMerchant.Tables[0].Rows[0]["StoreKey"].ToString();
						}
						else if (merchantType == CSConstants.PROCESSOR_PARAGON.ToString())
						{
							CSGlobals.Processor =  CSConstants.PROCESSOR_PARAGON;

							CSGlobals.MerchantID = dsMerchant.Tables[0].Rows[0]["StoreID"].ToString();
							CSGlobals.MerchantUserID = dsMerchant.Tables[0].Rows[0]["Login1"].ToString();
							CSGlobals.MerchantPassword = dsMerchant.Tables[0].Rows[0]["PWD"].ToString();
						}
						else if (merchantType == CSConstants.PROCESSOR_TALROLIX.ToString())
						{
							CSGlobals.Processor = CSConstants.PROCESSOR_TALROLIX;
						}
						else if (merchantType == CSConstants.PROCESSOR_NACHA_FILE.ToString())
						{
							CSGlobals.Processor = CSConstants.PROCESSOR_NACHA_FILE;
						}
						else
						{
							CSGlobals.Processor = CSConstants.PROCESSOR_NONE;
						}
						CSGlobals.Merchant = CSConstants.MERCHANT_NONE;
					}
				}
			}

			//end of GET MERCHANT INFO

			
			//we need an ID of a member for a walkin member to be assigned
			string memberSelectStr = "Select MemberID from Members where LastName = 'WALK-IN' AND FirstName = 'MEMBER'";
			
			System.Data.DataSet ds20 = CSUtilities.GetDataSet("walkin",memberSelectStr);
			
			if (ds20 != null && ds20.Tables[0].Rows.Count > 0)
			{
				CSGlobals.WalkinMemberID = (int)ds20.Tables[0].Rows[0][0];
			}
			else
			{
				// When the walk-in member is missing, it is inserted and then looked up again,
				// because the insert does not return the new MemberID. The matching MemberDetails
				// row uses placeholder address values, this club's state and today's date.
				System.Text.StringBuilder sb1 = new System.Text.StringBuilder("Insert Into Members (FirstName,LastName,Middle,CardNumber,ClubID,CheckInStatus,HasMessage,LastVisit,PrimaryMembership,Prospect," +
					"Deleted)");
				sb1.Append(" VALUES ('MEMBER','WALK-IN',' ','WALKIN',1,0,0,0,0,1,1)");
				CSUtilities.IssueNonQuery(sb1.ToString());

				ds20 = CSUtilities.GetDataSet("walkin",memberSelectStr);
				if (ds20 != null && ds20.Tables[0].Rows.Count > 0)
				{
					CSGlobals.WalkinMemberID = (int)ds20.Tables[0].Rows[0][0];
					sb1.Remove(0, sb1.Length);
					sb1.Append("INSERT INTO MemberDetails (MemberID,ResponsibleMemberID,Address1,Address2,City,State,Zip,ZipPlusFour,Male,DOB,");
					sb1.Append("Email,SSN,HomePhone,CellPhone,FaxNumber,WorkPhone,WorkExtension,LockerNumber,LockerExpires,DateJoined,");
					sb1.Append("ReferredByMemberID,ReferredByCampaign,IdentificationType,IdentificationID,MemberTypeID,BillingDOM,CreditLimit," +
						"InvoiceDelivery,ReferredByEmployeeID) VALUES(");
					sb1.Append(CSGlobals.WalkinMemberID);
					sb1.Append(",");
					sb1.Append(CSGlobals.WalkinMemberID);
					sb1.Append(",'address1',' ','city','");
					sb1.Append(CSGlobals.ClubState);
					sb1.Append("','12345','',0,");
					sb1.Append(CSUtilities.GetDate(DateTime.Now));
					sb1.Append(",' ',' ',' ',' ',' ',' ',' ',0,0,");
					sb1.Append(CSUtilities.GetDate(DateTime.Now));
					sb1.Append(",0,0,0,'NONE',0,1,0,'P',0)");

					CSUtilities.IssueNonQuery(sb1.ToString());
				}
			}

			// The employee with SecurityID 999 is remembered as the system employee when one
			// exists.
			System.Data.DataSet ds34 = CSUtilities.GetDataSet("sys login","Select * From Employees Where SecurityID = 999");
			if (ds34 != null && ds34.Tables[0].Rows.Count > 0)
			{
			CSGlobals.SystemEmployeeID = (int)ds34.Tables[0].Rows[0]["EmployeeID"];
			}


			CSGlobals.SetRegistration(null);

			// The cut-off is one month before today, in GetDate's numeric form. The clock warning
			// appears only when both the sales and the check-in queries succeed and find nothing
			// after that cut-off.
			long todayDate = CSUtilities.GetDate(System.DateTime.Now.AddMonths(-1));

			//test to make sure GeneralLedger has records in the last month
			//or that Checkin has records in the last month
			System.Text.StringBuilder dumpQuery = new System.Text.StringBuilder("Select * From GeneralLedger Where DateSold > ");
			dumpQuery.Append(todayDate);
			System.Data.DataSet dateDs = CSUtilities.GetDataSet("last sale date",dumpQuery.ToString());
			if (dateDs != null && dateDs.Tables[0].Rows.Count == 0)
			{
				System.Text.StringBuilder dumpCheckin = new System.Text.StringBuilder("Select * from Checkin Where DateIn > ");
				dumpCheckin.Append(todayDate);
				System.Data.DataSet dateDs2 = CSUtilities.GetDataSet("last checking date",dumpCheckin.ToString());
				if (dateDs2 != null && dateDs2.Tables[0].Rows.Count == 0)
				{
					frmCSMessageBox myMessage = new frmCSMessageBox("There has been no activity detected for the past month" +
						"\nPlease check the date on your computer before proceeding", 3);
					
					myMessage.ShowDialog();

					string messageToSend = "Your system clock is now set to ";
					messageToSend += System.DateTime.Today.ToLongDateString();
					messageToSend += "\nPlease make sure this is correct?";

					frmCSMessageBox myMessage1 = new frmCSMessageBox(messageToSend, 3);
					myMessage1.ShowDialog();
				}

			}

			try
			{
				// The splash is hidden so the modal login dialog is not covered, and shown again
				// once login succeeds.
				if (CSGlobals.UsingSecurity)
				{
					if (splashScreen != null)
						splashScreen.Hide();
					if (splashScreenFenriTix != null)
						splashScreenFenriTix.Hide();
					// A cancelled login throws, which is caught below. The splash is disposed and
					// the application exits before the tabs are built.
					frmLogin.AllowFailure = true;
					frmLogin loginScreenNew = new frmLogin();
					frmLogin.AllowFailure = true;
					// AllowFailure is set both before and after the dialog is constructed.
					if (loginScreenNew.ShowDialog() == DialogResult.Cancel)
					{
						loginScreenNew.Dispose();
						throw new System.Exception("Login Failure");
					}

					if (splashScreenFenriTix != null)
					{
						splashScreenFenriTix.Show();
						splashScreenFenriTix.Refresh();
					}
					else if (splashScreen != null)
					{
						splashScreen.Show();
						splashScreen.Refresh();
					}
				}
				else
				{
					// With security off, the station runs as sales person 1 in the admin group.
					SalesTransaction.GetInstance().SalesPersonID = 1;
					CSCurrentUser.GetInstance().SecurityID = CSCurrentUser.GetInstance().ADMIN_GROUP;
				}
			}
			catch (Exception except)
			{
				// Any exception from the login block ends the process, not only a cancelled login.
				MessageBox.Show(except.Message + "\nClub Sentry can not continue" );
				if (splashScreen != null)
				{
					splashScreen.Dispose();
					splashScreen = null;
					Environment.Exit(0);
					return;
				}
				if (splashScreenFenriTix != null)
				{
					splashScreenFenriTix.Dispose();
					splashScreenFenriTix = null;
					Environment.Exit(0);
					return;
				}
				Environment.Exit(0);
			}

			// The menus and tab pages are created only after login. Code above this point can use
			// dialogs but must not touch the form's controls.
			InitializeComponent();

			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				menuItemFile.Text = "&Archivo";
				menuItemExit.Text = "&Salir";
								
				menuTools.Text = "&Herramientas";
				menuItemMaintenance.Text = "Mantenimiento";
				menuItemUpdate.Text = "Actualización diaria";
				menuItemAdditionalSettings.Text = "Configuraciones adicionales";
				menuItemEditPhoneNumbers.Text = "Editar &teléfonos";
				menuItemEditStates.Text = "Editar &regiones";
				menuItemSetGeographicRegion.Text = "Región geográfica";
				menuItemStartUpScreen.Text = "Configuración de estación de trabajo";
				menuItemTaxRates.Text = "Configuración de IVA";
				menuItemSetPrinter.Text = "Impresoras";
				
				menuItemBatchProcessing.Text = "Editar procesamiento en lote";
				
				menuItemSavedTransactions.Text = "Transacciones guardadas";
				menuItemPendingCreditCards.Text = "Tarjetas de crédito";
				
				menuItemAbout.Text = "&Acerca de...";
				menuItemFaqs.Text = "FAQs";
				menuItemSecurity.Text = "Seguridad";
				menuItemSecurityWorkstations.Text = "Estaciones de trabajo";
				menuItemLogIn.Text = "Validar entrada de usuario";
				
				menuItemEmployees.Text = "Validar entrada/salida de usuario";
				menuItemLogOut.Text = "Validar salida de usuario";

				menuHelp.Text = "Ayuda";
				menuElreRiaHelp.Text = "ElreRia";

				menuItemSecurityEmployees.Text = "Empleados";
				menuItemTurnSecurityOnOff.Text = "Desactivar seguridad";
				
			}
			// All twelve pages start out flagged as showing. Each removal below clears the
			// matching flag, and the page removal and its flag must always change together for
			// tabMain_SelectedIndexChanged to map indexes correctly.
			for (int t = 0; t < 12; t++)
			{
				m_ShowingScreen[t] = true;
			}

			// Billing, Sessions, Sales and Inventory are removed when the module is not paid for
			// and this is not a demo. Sessions is also removed for reseller 1.
			if (!CSGlobals.paidForInvoices && !CSGlobals.isDemo)
			{
				tabMain.Controls.Remove(tabAccounting);
				m_ShowingScreen[3] = false;
			}
			if (!CSGlobals.paidForClasses && !CSGlobals.isDemo)
			{
				tabMain.Controls.Remove(tabScheduler);
				m_ShowingScreen[10] = false;
			}
			if (CSGlobals.ResellerID == 1)
			{
				tabMain.Controls.Remove(tabScheduler);
				m_ShowingScreen[10] = false;
			}

			if (!CSGlobals.paidForPOS && !CSGlobals.isDemo)
			{
				tabMain.Controls.Remove(tabInventory);
				m_ShowingScreen[5] = false;

				tabMain.Controls.Remove(tabInventoryControl);
				m_ShowingScreen[6] = false;
			}
			// Workstation locks are keyed by designer index, which is ScreenID - 1, so each locked
			// index removes the page at that designer position.
			if (CSCurrentUser.GetInstance().WorkstationScreenLocked(5))
			{
				tabMain.Controls.Remove(tabInventory);
				m_ShowingScreen[5] = false;
			}
			if (CSCurrentUser.GetInstance().WorkstationScreenLocked(6))
			{
				tabMain.Controls.Remove(tabInventoryControl);
				m_ShowingScreen[6] = false;
			}
			if (CSCurrentUser.GetInstance().WorkstationScreenLocked(1))
			{
				tabMain.Controls.Remove(tabMembers);
				m_ShowingScreen[1] = false;
			}

			if (CSCurrentUser.GetInstance().WorkstationScreenLocked(2))
			{
				tabMain.Controls.Remove(tabProspects);
				m_ShowingScreen[2] = false;
			}
			if (CSCurrentUser.GetInstance().WorkstationScreenLocked(3))
			{
				tabMain.Controls.Remove(tabAccounting);
				m_ShowingScreen[3] = false;
			}
			if (CSCurrentUser.GetInstance().WorkstationScreenLocked(4))
			{
				tabMain.Controls.Remove(tabMemberships);
				m_ShowingScreen[4] = false;
			}
			if (CSCurrentUser.GetInstance().WorkstationScreenLocked(8))
			{
				tabMain.Controls.Remove(tabReports);
				m_ShowingScreen[8] = false;
			}
			if (CSCurrentUser.GetInstance().WorkstationScreenLocked(7))
			{
				tabMain.Controls.Remove(tabLetters);
				m_ShowingScreen[7] = false;
			}
			if (CSCurrentUser.GetInstance().WorkstationScreenLocked(9))
			{
				tabMain.Controls.Remove(tabEmployee);
				m_ShowingScreen[9] = false;
			}
			
			//lock this customer out of the prospects screen
			if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BRAVOZA)
			{
				tabMain.Controls.Remove(tabProspects);
				m_ShowingScreen[2] = false;
			}
			if (CSCurrentUser.GetInstance().WorkstationScreenLocked(11))
			{
				tabMain.Controls.Remove(tabSettings);
				m_ShowingScreen[11] = false;
			}

			// The stored start-up screen name is uppercased and matched against the screen name
			// constants. Paid-module screens are chosen only when the module is available. Any
			// unmatched name selects Members, index 1.
			startScreen = startScreen.ToUpper();
			if (startScreen.CompareTo(CSConstants.CheckinScreenString) == 0)
				tabMain.SelectedIndex = 0;
			else if (startScreen.CompareTo(CSConstants.MemberShipsScreenString) == 0)
				tabMain.SelectedIndex = 4;
			else if (startScreen.CompareTo(CSConstants.ReportsScreenString) == 0)
				tabMain.SelectedIndex = 8;
			else if (startScreen.CompareTo(CSConstants.ClubInfoAndUtilitiesScreenString) == 0)
				tabMain.SelectedIndex = 11;
			else if (startScreen.CompareTo(CSConstants.InventoryScreenString) == 0)
			{
				if (CSGlobals.paidForPOS)
				{
					tabMain.SelectedIndex = 5;
				}
			}
			else if (startScreen.CompareTo(CSConstants.InventoryControlScreenString) == 0)
			{
				if (CSGlobals.paidForPOS)
				{
					tabMain.SelectedIndex = 6;
				}
			}
			else if (startScreen.CompareTo(CSConstants.AccountingScreenString) == 0)
			{
				if (CSGlobals.paidForInvoices || CSGlobals.isDemo)
				{
					tabMain.SelectedIndex = 3;
				}
			}
			else if (startScreen.CompareTo(CSConstants.LettersScreenString) == 0)
				tabMain.SelectedIndex = 7;
			else if (startScreen.CompareTo(CSConstants.SchedulerScreenString) == 0)
			{
				if (CSGlobals.paidForClasses || CSGlobals.isDemo)
				{
					tabMain.SelectedIndex = 10;
				}
			}
			else
				tabMain.SelectedIndex = 1;





			// The chosen index is a designer index. Each removed page before it shifts the visible
			// index down by one. For example, Reports is designer index 8; with only Billing
			// removed it becomes 7, which is where Reports then sits among the visible pages.
			if (CSCurrentUser.GetInstance().WorkstationScreenLocked(1))
			{
				if (tabMain.SelectedIndex > 0)
				{
					tabMain.SelectedIndex--;
				}

			}

			if ((!CSGlobals.paidForInvoices && !CSGlobals.isDemo) || CSCurrentUser.GetInstance().WorkstationScreenLocked(3))
			{
				if (tabMain.SelectedIndex > 2)
				{
					tabMain.SelectedIndex--;
				}
			}
			if ((CSGlobals.paidForPOS == false && CSGlobals.isDemo == false) || CSCurrentUser.GetInstance().WorkstationScreenLocked(5))
			{
				if (tabMain.SelectedIndex > 4)
				{
					tabMain.SelectedIndex--;
				}
			}
			if (CSGlobals.paidForClasses == false && CSGlobals.isDemo == false)
			{
				if (tabMain.SelectedIndex > 9)
				{
					tabMain.SelectedIndex--;
				}
			}
			// Steps left until the selected index is not locked for this workstation.
			while (CSCurrentUser.GetInstance().WorkstationScreenLocked(tabMain.SelectedIndex))
			{
				//whichever one is selected is locked out
				tabMain.SelectedIndex--;
			}
			// Falls back to the first page when the adjusted index leaves the twelve designer
			// positions.
			if (tabMain.SelectedIndex < 0 || tabMain.SelectedIndex > 11)
			{
				tabMain.SelectedIndex = 0;
			}

			m_PreviousSelectedIndex = tabMain.SelectedIndex;
			

			// The screens are initialised and published through CSGlobals before any batch work
			// runs. The batch code and the timer handlers reach the screens through these globals,
			// for example to refresh the billing list or add members to lists.
			reportsScreen1.InitScreen();
			membersScreen2.Initialize();
			prospectsScreen.Initialize();
			employeesScreen2.Initialize();
			CSGlobals.CheckInScreenListView = checkInScreen1.MembersList;
			CSGlobals.CheckInScreen = checkInScreen1;
			CSGlobals.MembershipsScreen = membershipsScreen1;
			CSGlobals.MembersScreen = membersScreen2;
			CSGlobals.ProspectsScreen = prospectsScreen;
			CSGlobals.EmployeesScreen = employeesScreen2;
			CSGlobals.SchedulerScreen = schedulerScreen1;
			CSGlobals.ReportsScreen = reportsScreen1;
			CSGlobals.SettingsScreen = settingsScreen1;
			CSGlobals.AccountingScreen = accountingScreen1; 
			CSGlobals.InventoryScreen = inventoryScreen1;
			CSGlobals.InventoryControlScreen = inventoryControlScreen1;
			CSGlobals.LettersScreen = lettersScreen1;
			
			

			// Reads which station runs each batch action and whether it runs automatically. If the
			// row is missing, the field defaults stay. If a column is missing, the values read
			// before it are kept.
			try
			{
				System.Text.StringBuilder batchProcessing = new System.Text.StringBuilder();
				batchProcessing.Append("Select * from BatchProcessing Where ClubID = ");
				batchProcessing.Append(CSGlobals.ClubID);
				DataSet myDS = CSUtilities.GetDataSet("test", batchProcessing.ToString());
				if (myDS != null && myDS.Tables[0].Rows.Count > 0)
				{
					updateStationID = (int)myDS.Tables[0].Rows[0]["DailyUpdateStationID"];
					postInvoicesStationID = (int)myDS.Tables[0].Rows[0]["PostAcctRecStationID"];
					sendEftStationID = (int)myDS.Tables[0].Rows[0]["SendEftStationID"];
					sendNachaStationID = (int)myDS.Tables[0].Rows[0]["SendNachaStationID"];
					sendEmailStationID = (int)myDS.Tables[0].Rows[0]["SendEmailStationID"];
					printInvoicesStationID = (int)myDS.Tables[0].Rows[0]["PrintInvoiceStationID"];

					sendEftAuto = (int)myDS.Tables[0].Rows[0]["SendEftAuto"];
					sendNachaAuto = (int)myDS.Tables[0].Rows[0]["SendNachaAuto"];
					sendEmailAuto = (int)myDS.Tables[0].Rows[0]["SendEmailAuto"];
					printInvoiceAuto = (int)myDS.Tables[0].Rows[0]["PrintInvoiceAuto"];
					postAcctsRecAuto = (int)myDS.Tables[0].Rows[0]["PostAcctRecAuto"];

					CSGlobals.DeclineDays = (int)myDS.Tables[0].Rows[0]["DeclineDays"];

				}//end of setting station ids for batch processing
			}
			catch (Exception)
			{
			}

			
				

			//do daily update
			CSMaintenance dailyUpdate = new CSMaintenance();
			
			// A nonzero result from GetLastUpdate is what this code treats as "this action is
			// due".
			long updateLastTime =  dailyUpdate.GetLastUpdate(CSConstants.BATCH_ACTION_DAILY_UPDATE);

			bool dailyMaintenanceNeedsToBeRun=true;
			bool dailyMaintenanceCanRun=true;

			// When the daily update is due on a station other than the one assigned to it, the
			// user chooses whether to run it here. Declining cancels both the daily update and the
			// batch run for this start.
			if (updateLastTime != 0)
			{

				if (CSGlobals.StationID != updateStationID)
				{
					//this is an option not to run
					//if the user does not want this
					//and we are not on the right workstation to do this
					
					DialogResult result1 = DialogResult.No;

					if (splashScreenFenriTix != null)
						splashScreenFenriTix.Hide();
					if (splashScreen != null)
						splashScreen.Hide();

						if (CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							frmCSMessageBox myMessageUpdate = new frmCSMessageBox("La rutina de actualización diaria debe ser ejecutada !!!\nPara mayor rendimiento esta rutina debe ser ejecutada en el servidor principal\n¿Desea ejecutar la rutina en esta máquina?",1);
							result1 = myMessageUpdate.ShowDialog();
						}
						else
						{
							frmCSMessageBox myMessageUpdate = new frmCSMessageBox("The daily update needs to be run !!!\nIt is faster to run it from the main computer\nWould you like to run it from here instead?",1);
							result1 = myMessageUpdate.ShowDialog();
						}
					if (result1 != DialogResult.OK)
					{
						dailyMaintenanceNeedsToBeRun = false;
						dailyMaintenanceCanRun = false;
					}
				}
				if (splashScreenFenriTix != null)
					splashScreenFenriTix.Show();
				else if (splashScreen != null)
					splashScreen.Show();
			}
			else
			{
				// When no daily update is due, maintenance does not run. The batch runs if any of
				// the five actions is due, assigned to this station and set to run automatically.
				// The actions are checked in a fixed order, and the first match decides.
				dailyMaintenanceCanRun = false;

				updateLastTime = dailyUpdate.GetLastUpdate(CSConstants.BATCH_ACTION_POST_INVOICE);
				if (updateLastTime != 0 && postInvoicesStationID == CSGlobals.StationID && postAcctsRecAuto != 0)
					dailyMaintenanceNeedsToBeRun = true;
				else
				{
					updateLastTime = dailyUpdate.GetLastUpdate(CSConstants.BATCH_ACTION_SEND_EFT);
					if (updateLastTime != 0 && sendEftStationID == CSGlobals.StationID && sendEftAuto != 0)
						dailyMaintenanceNeedsToBeRun = true;
					else
					{
						updateLastTime = dailyUpdate.GetLastUpdate(CSConstants.BATCH_ACTION_SEND_NACHA);
						if (updateLastTime != 0 && sendNachaStationID == CSGlobals.StationID && sendNachaAuto != 0)
							dailyMaintenanceNeedsToBeRun = true;
						else
						{
							updateLastTime = dailyUpdate.GetLastUpdate(CSConstants.BATCH_ACTION_SEND_EMAIL);
							if (updateLastTime != 0 && sendEmailStationID == CSGlobals.StationID && sendEmailAuto != 0)
								dailyMaintenanceNeedsToBeRun = true;
							else
							{
								updateLastTime = dailyUpdate.GetLastUpdate(CSConstants.BATCH_ACTION_PRINT_INVOICES);
								if (updateLastTime != 0 && printInvoicesStationID == CSGlobals.StationID && printInvoiceAuto != 0)
									dailyMaintenanceNeedsToBeRun = true;
								else
									dailyMaintenanceNeedsToBeRun = false;

							}
						}
					}
				}
			}

			if (dailyMaintenanceCanRun == true)
			{
				
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					if (splashScreenFenriTix != null)
						splashScreenFenriTix.UpdateText("Ejecutando rutina de actualización diaria");
					else if (splashScreen != null)
						splashScreen.UpdateText("Ejecutando rutina de actualización diaria");
				}
				else
				{
					if (splashScreenFenriTix != null)
						splashScreenFenriTix.UpdateText("Running Daily Update");
					else if (splashScreen != null)
						splashScreen.UpdateText("Running Daily Update");
				}

				// The splash may have been disposed after the database update; the daily update
				// then shows its progress on a new one.
				if (splashScreen == null)
					splashScreen = new SplashScreen();
				// After maintenance, a BatchProcessingActions row with today's date and time and
				// status 'S' records the daily update.
				dailyUpdate.RunMaintenance(CSConstants.MAINTENANCE_ALL, splashScreen);

				System.Text.StringBuilder batchSql = new System.Text.StringBuilder();
				batchSql.Append("INSERT INTO BatchProcessingActions (BatchType,BatchDate,BatchTime,Status,Description) VALUES (");
				batchSql.Append(CSConstants.BATCH_ACTION_DAILY_UPDATE);
				batchSql.Append(",");
				batchSql.Append(CSUtilities.GetDate(System.DateTime.Now));
				batchSql.Append(",");
				batchSql.Append(CSUtilities.GetTime(System.DateTime.Now));
				batchSql.Append(",'S','Daily Maintenance Update Complete')");
				CSUtilities.IssueNonQuery(batchSql.ToString());

			}
			
			if (dailyMaintenanceNeedsToBeRun)
			{
				if (splashScreenFenriTix != null)
					splashScreenFenriTix.Hide();
				else if (splashScreen != null)
					splashScreen.Hide();

				// SignatureRequired is zeroed and RunningBatch set only for the duration of the
				// automatic batch, then both are restored. The same pairing appears in
				// checkBatchProcessing_Tick and must be kept together.
				CSBatchProcessing autoBatch = new CSBatchProcessing();
				CSGlobals.RunningBatch = true;
				int sigNeeded = CSGlobals.SignatureRequired;
				CSGlobals.SignatureRequired = 0;
				autoBatch.RunAutoBatch(false);
				CSGlobals.SignatureRequired = sigNeeded;
				CSGlobals.RunningBatch = false;

				// The billing list is refreshed only when the batch reports it changed something.
				if (autoBatch.NeedBillingScreenUpdate)
					CSGlobals.AccountingScreen.PopulateMembersList();

			}


			// The splash has no further use once the batch work is done, so both fields are
			// disposed and set to null.
			if (splashScreen != null)
			{
				splashScreen.Dispose();
				splashScreen = null;
			}
			if (splashScreenFenriTix != null)
			{
				splashScreenFenriTix.Dispose();
				splashScreenFenriTix = null;
			}
			
			// Unregistered copies show registration instructions, except for reseller 1.
			if (!CSGlobals.isRegistered && CSGlobals.ResellerID != 1)
			{
				frmHowToRegister registerScreen = new frmHowToRegister();
				registerScreen.ShowDialog();
			}

            // One customer setting polls messages every second instead of every minute. Another
            // never starts workstation update polling.
            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_CYBETIA)
				checkForMessages.Interval = CSConstants.ONESECOND;

			if (CSGlobals.CustomCustomerID != CSConstants.CUSTOMIZED_EVRADOR)
			{
				checkForWorkstationUpdates.Start();
			}
			checkForMessages.Start();
			checkBatchProcessing.Start();

			
			// Puts the station description and current user in the title and sets the security
			// menu caption.
			DisplayWindowText();

			//Changing Tab names
			string tabQuery = "Select * From CustomLabels ";
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				tabQuery += " WHERE RegionID = ";
				tabQuery += CSConstants.SPANISH;
			}
			else
			{
				tabQuery += " WHERE RegionID <> 0 ";

				tabQuery += " AND RegionID <> ";
				tabQuery += CSConstants.SPANISH;
			}
			tabQuery += " AND ScreenID = ";
			tabQuery += CSConstants.SCREEN_ID_MAIN_FORM;
			tabQuery += " Order by RegionID";

			System.Data.DataSet dsTabs = CSUtilities.GetDataSet("tab names", tabQuery);
			
			if (dsTabs != null)
			{
				for (int i = 0; i < dsTabs.Tables[0].Rows.Count; i++)
				{
					string newLabelName = dsTabs.Tables[0].Rows[i]["LabelName"].ToString();
					string newLabelValue = dsTabs.Tables[0].Rows[i]["LabelCustom"].ToString();

					//tabAccounting
					if (newLabelName.CompareTo("tabAccounting") == 0)
						tabAccounting.Text = newLabelValue;
					//tabCheckin
					else if (newLabelName.CompareTo("tabCheckin") == 0)
						tabCheckIn.Text = newLabelValue;
					//tabInventory
					else if (newLabelName.CompareTo("tabInventory") == 0)
						tabInventory.Text = newLabelValue;
					//tabInventoryControl
					else if (newLabelName.CompareTo("tabInventoryControl") == 0)
						tabInventoryControl.Text = newLabelValue;
					//tabLetters
					else if (newLabelName.CompareTo("tabLetters") == 0)
						tabLetters.Text = newLabelValue;
					//tabMembers
					else if (newLabelName.CompareTo("tabMembers") == 0)
						tabMembers.Text = newLabelValue;
					//tabMembership
					else if (newLabelName.CompareTo("tabMembership") == 0)
						tabMemberships.Text = newLabelValue;
					//tabReports
					else if (newLabelName.CompareTo("tabReports") == 0)
						tabReports.Text = newLabelValue;
					//tabSettings
					else if (newLabelName.CompareTo("tabSettings") == 0)
						tabSettings.Text = newLabelValue;

					//tabScheduler
					else if (newLabelName.CompareTo("tabSessions") == 0)
						tabScheduler.Text = newLabelValue;

					//tabProspects
					else if (newLabelName.CompareTo("tabProspects") == 0)
						tabProspects.Text = newLabelValue;

					//tabEmployees
					else if (newLabelName.CompareTo("tabEmployees") == 0)
						tabEmployee.Text = newLabelValue;
				}
			}

			// Prompts and message polling are enabled only from this point on.
			initialStartUp = false;

		}

		/// <summary>
		/// Runs a backup when a new day has started and the scheduled time has passed, or when on
		/// the same day the last backup is older than the interval. Times are compared as hhmm
		/// integers and the interval, given in hours, is multiplied by 100. For example, an
		/// interval of 2 gives 200; a last backup at 930 and a current time of 1145 give 1130 &lt;
		/// 1145, so the backup runs.
		/// </summary>
		private void checkForBackup_Tick(object sender, System.EventArgs e)
		{
			try
			{
				System.Text.StringBuilder backupQuery = new System.Text.StringBuilder();
				backupQuery.Append("Select * from CSBackup Where ClubID = ");
				backupQuery.Append(CSGlobals.ClubID);
				backupQuery.Append(" AND StationID = ");
				backupQuery.Append(CSGlobals.StationID);

				DataSet backupDS = CSUtilities.GetDataSet("backup info", backupQuery.ToString());
				if (backupDS != null && backupDS.Tables[0].Rows.Count > 0)
				{
					int timeOfLastBackup = (int)backupDS.Tables[0].Rows[0]["TimeOfLastBackup"];
					int dateOfLastBackup = (int)backupDS.Tables[0].Rows[0]["DateOfLastBackup"];
					int timeToBackup = (int)backupDS.Tables[0].Rows[0]["TimeToBackup"];
					int interval = (int)backupDS.Tables[0].Rows[0]["BackupInterval"];
					//convert hours to hhmm
					interval *= 100;
					//convert timeNow to hhmm - too
					int timeNow = CSUtilities.GetTime(DateTime.Now);
					int dateNow = CSUtilities.GetDate(DateTime.Now);
					// Dividing by 100 turns GetTime's value into the hhmm form used by the stored
					// times.
					timeNow /= 100;

					bool runBackupNow = false;

					//test to see if the day is the same
					if (dateOfLastBackup < dateNow)
					{
						//check to see if backup is called for
						if (timeToBackup < timeNow)
							runBackupNow = true;
					}
					if (dateOfLastBackup == dateNow)
					{
						//make sure backup has not been done
						//within the interval
						if (timeOfLastBackup + interval < timeNow)
							runBackupNow = true;
					}
					if (runBackupNow)
					{
						CSBackup myBackup = new CSBackup();
						myBackup.RunBackup();
                    }
				}//end of ds != null

			}
			catch (Exception except)
			{
				// Any error during a backup check is shown to the user on that tick.
				System.Windows.Forms.MessageBox.Show(except.Message);
			}
		}
		/// <summary>
		/// Handles three Alt shortcuts: Alt+O records a no sale and opens the cash drawer, Alt+X
		/// freezes the current member, and Alt+M sends a workstation message.
		/// </summary>
		private void frmMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
				if (e.Alt && e.KeyCode.ToString() == "O")
				{
					//open the cash drawer with no sale
					string desc="";

					// When employee sign-in is on, a clerk must log in before a no sale is
					// recorded, and a failed login stops here.
					if (CSGlobals.EmployeeSignIn > 0)
					{
						frmSalesClerkLogin myForm = new frmSalesClerkLogin(CSConstants.RECORD_TYPE_EMPLOYEE);
						if (myForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
						{
							return;
						}
					}
						
					frmEnterDescription enterDescription = new frmEnterDescription();
					if (enterDescription.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
						return;

					desc = enterDescription.Description;
					// Single quotes are doubled because the description is placed directly inside
					// an SQL string literal.
					desc = desc.Replace("'","''");
					// The description dialog is shown again until it returns a non-empty
					// description.
					while (desc == null || desc.Length <= 0)
					{
						System.Windows.Forms.MessageBox.Show("You must enter a description to continue");
						enterDescription.ShowDialog();
						desc = enterDescription.Description;
						desc = desc.Replace("'","''");
					}

					//insert values in NoSale table
					try
					{	
						// The no sale is recorded under the current sales person and this station;
						// a failed insert is ignored and the drawer still opens.
						System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
						sb1.Append("Insert into NoSale (EmployeeID,Description,NoSaleDate,NoSaleTime,StationID) VALUES(");
						sb1.Append(SalesTransaction.GetInstance().SalesPersonID);
						sb1.Append(",'");
						sb1.Append(desc);
						sb1.Append("',");
						sb1.Append(CSUtilities.GetDate(DateTime.Now));
						sb1.Append(",");
						sb1.Append(CSUtilities.GetTime(DateTime.Now));
						sb1.Append(",");
						sb1.Append(CSGlobals.StationID);
						sb1.Append(")");
						CSUtilities.IssueNonQuery(sb1.ToString());
					}
					catch(Exception)
					{
					}

					// An electronic drawer opens through its own class. Otherwise, an
					// OpenDrawerCode of "0" means no drawer kick is sent to the receipt printer,
					// and a no-sale receipt is printed either way.
					if (CSGlobals.CashDrawer == CSConstants.CASH_DRAWER_ELECTRONIC)
                    {
                        CSOpenElectronicCashDrawer openIt = new CSOpenElectronicCashDrawer();
                        openIt.OpenCashDrawer(false);
                    }
                    else
                    {
					    if (CSGlobals.OpenDrawerCode.CompareTo("0") != 0)
                        {
                            RawPrinterHelper.InitPrinter(CSGlobals.ReceiptPrinter);
                            RawPrinterHelper.OpenCashDrawer1(false);
                            RawPrinterHelper.ClosePrinter();
					    }

					    //print a no sale receipt
					    frmPrintReceipt receipt = new frmPrintReceipt();
                        receipt.PrintNoSaleReceipt = true;
                        receipt.PrintReceipt();
					    receipt.Hide();
                    }
				}
				if (e.Alt && e.KeyCode.ToString() == "X")
				{
					//freeze
					if (CSCurrentUser.GetInstance().SecurityID < CSCurrentUser.GetInstance().ADMIN_GROUP)
					{
						System.Windows.Forms.MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
						return;
					}
					
					// The freeze applies only while visible tab index 1 is selected, and acts on
					// the member currently shown on the Members screen.
					if (tabMain.SelectedIndex == 1)
					{
						if (System.Windows.Forms.MessageBox.Show("Would you like to freeze this member?", "FREEZE MEMBER?",
							System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
						{
							frmChooseDate myForm = new frmChooseDate();
							myForm.SetDescription = "Choose a date to start the freeze of this membership";
							myForm.ShowDialog();
							int dateChosen = myForm.DateChosen;
					
							
							StringBuilder sb3 = new StringBuilder();

							//additions for freeze fee
							if (CSFreezeOptions.FreezeFee != 0)
							{
								if (!CSFreezeOptions.ChargeFreezeFee(CSGlobals.MembersScreen.m_CurrentMemberID))
								{
									frmCSMessageBox myMessage = new frmCSMessageBox("FREEZE HAS BEEN CANCELLED", 3);
									myMessage.ShowDialog();
									return;
								}
							}


							sb3.Remove(0, sb3.Length);
							// The freeze starts on the chosen date and is stored with a ToDate of
							// 0.
							sb3.Append("INSERT INTO FreezeDates (MemberID,FromDate,ToDate) VALUES(");
							sb3.Append(CSGlobals.MembersScreen.m_CurrentMemberID);
							sb3.Append(",");
							sb3.Append(dateChosen);
							sb3.Append(",0)");
							CSUtilities.IssueNonQuery(sb3.ToString());
						}
					}
				}
				if (e.Alt && e.KeyCode.ToString() == "M")
				{
					// Workstation messages are offered only when more than one non-demo
					// workstation is registered.
					System.Data.DataSet workStationDS = CSUtilities.GetDataSet("workstations","SELECT Settings.RegistrationID, Stations.* FROM Settings INNER JOIN Stations " +
						"ON Settings.StationID = Stations.StationID where Settings.RegistrationID <> 'DEMO-DEMO-DEMO-DEMO-DEMO'");
					if (workStationDS != null && workStationDS.Tables[0].Rows.Count > 1)
					{
						frmWorkstationMessage messageScreen = new frmWorkstationMessage();
						messageScreen.ShowDialog();
					}
				}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary> 
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created components along with the form.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.menuItemFile = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.menuTools = new System.Windows.Forms.MenuItem();
            this.menuItemMaintenance = new System.Windows.Forms.MenuItem();
            this.menuItemUpdate = new System.Windows.Forms.MenuItem();
            this.menuItemAdditionalSettings = new System.Windows.Forms.MenuItem();
            this.menuItemEditPhoneNumbers = new System.Windows.Forms.MenuItem();
            this.menuItemEditStates = new System.Windows.Forms.MenuItem();
            this.menuItemSetGeographicRegion = new System.Windows.Forms.MenuItem();
            this.menuItemStartUpScreen = new System.Windows.Forms.MenuItem();
            this.menuItemTaxRates = new System.Windows.Forms.MenuItem();
            this.menuItemSetPrinter = new System.Windows.Forms.MenuItem();
            this.menuItemBatchProcessing = new System.Windows.Forms.MenuItem();
            this.menuItemSavedTransactions = new System.Windows.Forms.MenuItem();
            this.menuItemPendingCreditCards = new System.Windows.Forms.MenuItem();
            this.menuItemSecurity = new System.Windows.Forms.MenuItem();
            this.menuItemSecurityWorkstations = new System.Windows.Forms.MenuItem();
            this.menuItemSecurityEmployees = new System.Windows.Forms.MenuItem();
            this.menuItemTurnSecurityOnOff = new System.Windows.Forms.MenuItem();
            this.menuItemEmployees = new System.Windows.Forms.MenuItem();
            this.menuItemLogIn = new System.Windows.Forms.MenuItem();
            this.menuItemLogOut = new System.Windows.Forms.MenuItem();
            this.menuItemClockIn = new System.Windows.Forms.MenuItem();
            this.menuItemChangePassword = new System.Windows.Forms.MenuItem();
            this.menuItemRunReconciliationReport = new System.Windows.Forms.MenuItem();
            this.menuHelp = new System.Windows.Forms.MenuItem();
            this.menuElreRiaHelp = new System.Windows.Forms.MenuItem();
            this.menuItemFaqs = new System.Windows.Forms.MenuItem();
            this.menuItemSpacer = new System.Windows.Forms.MenuItem();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.tabCheckIn = new System.Windows.Forms.TabPage();
            this.checkInScreen1 = new ElreRia.CheckInScreen();
            this.tabMembers = new System.Windows.Forms.TabPage();
            this.membersScreen2 = new ElreRia.MembersScreen();
            this.tabProspects = new System.Windows.Forms.TabPage();
            this.prospectsScreen = new ElreRia.Prospects();
            this.employeesScreen2 = new ElreRia.EmployeesScreen();
            this.schedulerScreen1 = new ElreRia.SchedulerScreen();
            this.tabMemberships = new System.Windows.Forms.TabPage();
            this.membershipsScreen1 = new ElreRia.MembershipsScreen();
            this.tabReports = new System.Windows.Forms.TabPage();
            this.reportsScreen1 = new ElreRia.ReportsScreen();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.settingsScreen1 = new ElreRia.SettingsScreen();
            this.tabAccounting = new System.Windows.Forms.TabPage();
            this.accountingScreen1 = new ElreRia.AccountingScreen();
            this.tabInventory = new System.Windows.Forms.TabPage();
            this.inventoryScreen1 = new ElreRia.InventoryScreen();
            this.tabInventoryControl = new System.Windows.Forms.TabPage();
            this.inventoryControlScreen1 = new ElreRia.InventoryControlScreen();
            this.tabLetters = new System.Windows.Forms.TabPage();
            this.lettersScreen1 = new ElreRia.LettersScreen();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabEmployee = new System.Windows.Forms.TabPage();
            this.tabScheduler = new System.Windows.Forms.TabPage();
            this.tabCheckIn.SuspendLayout();
            this.tabMembers.SuspendLayout();
            this.tabProspects.SuspendLayout();
            this.tabMemberships.SuspendLayout();
            this.tabReports.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.tabAccounting.SuspendLayout();
            this.tabInventory.SuspendLayout();
            this.tabInventoryControl.SuspendLayout();
            this.tabLetters.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabEmployee.SuspendLayout();
            this.tabScheduler.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFile,
            this.menuTools,
            this.menuItemEmployees,
            this.menuHelp});
            // 
            // menuItemFile
            // 
            this.menuItemFile.Index = 0;
            this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemExit});
            this.menuItemFile.Text = "&File";
            // 
            // menuItemExit
            // 
            this.menuItemExit.Index = 0;
            this.menuItemExit.Text = "&Exit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuTools
            // 
            this.menuTools.Index = 1;
            this.menuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemMaintenance,
            this.menuItemAdditionalSettings,
            this.menuItemSavedTransactions,
            this.menuItemSecurity});
            this.menuTools.Text = "&Tools";
            // 
            // menuItemMaintenance
            // 
            this.menuItemMaintenance.Index = 0;
            this.menuItemMaintenance.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemUpdate});
            this.menuItemMaintenance.Text = "Maintenance";
            // 
            // menuItemUpdate
            // 
            this.menuItemUpdate.Index = 0;
            this.menuItemUpdate.Text = "Daily Update";
            this.menuItemUpdate.Click += new System.EventHandler(this.menuItemUpdate_Click);
            // 
            // menuItemAdditionalSettings
            // 
            this.menuItemAdditionalSettings.Index = 1;
            this.menuItemAdditionalSettings.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemEditPhoneNumbers,
            this.menuItemEditStates,
            this.menuItemSetGeographicRegion,
            this.menuItemStartUpScreen,
            this.menuItemTaxRates,
            this.menuItemSetPrinter,
            this.menuItemBatchProcessing});
            this.menuItemAdditionalSettings.Text = "Additional Settings";
            // 
            // menuItemEditPhoneNumbers
            // 
            this.menuItemEditPhoneNumbers.Index = 0;
            this.menuItemEditPhoneNumbers.Text = "Edit &Phone Numbers";
            this.menuItemEditPhoneNumbers.Click += new System.EventHandler(this.menuItemEditPhoneNumbers_Click);
            // 
            // menuItemEditStates
            // 
            this.menuItemEditStates.Index = 1;
            this.menuItemEditStates.Text = "Edit S&tates";
            this.menuItemEditStates.Click += new System.EventHandler(this.menuItemEditStates_Click_1);
            // 
            // menuItemSetGeographicRegion
            // 
            this.menuItemSetGeographicRegion.Index = 2;
            this.menuItemSetGeographicRegion.Text = "Set Geographic Region";
            this.menuItemSetGeographicRegion.Click += new System.EventHandler(this.menuItemSetGeographicRegion_Click);
            // 
            // menuItemStartUpScreen
            // 
            this.menuItemStartUpScreen.Index = 3;
            this.menuItemStartUpScreen.Text = "Workstation Settings";
            this.menuItemStartUpScreen.Click += new System.EventHandler(this.menuItemStartUpScreen_Click);
            // 
            // menuItemTaxRates
            // 
            this.menuItemTaxRates.Index = 4;
            this.menuItemTaxRates.Text = "Tax Rate Settings";
            this.menuItemTaxRates.Click += new System.EventHandler(this.menuItemTaxRates_Click);
            // 
            // menuItemSetPrinter
            // 
            this.menuItemSetPrinter.Index = 5;
            this.menuItemSetPrinter.Text = "Set Printers";
            this.menuItemSetPrinter.Click += new System.EventHandler(this.menuItemSetPrinter_Click);
            // 
            // menuItemBatchProcessing
            // 
            this.menuItemBatchProcessing.Index = 6;
            this.menuItemBatchProcessing.Text = "Edit Batch Processing";
            this.menuItemBatchProcessing.Click += new System.EventHandler(this.menuItemBatchProcessing_Click);
            // 
            // menuItemSavedTransactions
            // 
            this.menuItemSavedTransactions.Index = 2;
            this.menuItemSavedTransactions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemPendingCreditCards});
            this.menuItemSavedTransactions.Text = "Saved Transactions";
            // 
            // menuItemPendingCreditCards
            // 
            this.menuItemPendingCreditCards.Index = 0;
            this.menuItemPendingCreditCards.Text = "Credit Cards";
            this.menuItemPendingCreditCards.Click += new System.EventHandler(this.menuItemPendingCreditCards_Click);
            // 
            // menuItemSecurity
            // 
            this.menuItemSecurity.Index = 3;
            this.menuItemSecurity.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemSecurityWorkstations,
            this.menuItemSecurityEmployees,
            this.menuItemTurnSecurityOnOff});
            this.menuItemSecurity.Text = "Security";
            // 
            // menuItemSecurityWorkstations
            // 
            this.menuItemSecurityWorkstations.Index = 0;
            this.menuItemSecurityWorkstations.Text = "Workstations";
            this.menuItemSecurityWorkstations.Click += new System.EventHandler(this.menuItemSecurityWorkstations_Click);
            // 
            // menuItemSecurityEmployees
            // 
            this.menuItemSecurityEmployees.Index = 1;
            this.menuItemSecurityEmployees.Text = "Employee Groups";
            this.menuItemSecurityEmployees.Click += new System.EventHandler(this.menuItemSecurityEmployees_Click);
            // 
            // menuItemTurnSecurityOnOff
            // 
            this.menuItemTurnSecurityOnOff.Index = 2;
            this.menuItemTurnSecurityOnOff.Text = "Turn Security Off";
            this.menuItemTurnSecurityOnOff.Click += new System.EventHandler(this.menuItemTurnSecurityOnOff_Click);
            // 
            // menuItemEmployees
            // 
            this.menuItemEmployees.Index = 2;
            this.menuItemEmployees.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemLogIn,
            this.menuItemLogOut,
            this.menuItemClockIn,
            this.menuItemChangePassword,
            this.menuItemRunReconciliationReport});
            this.menuItemEmployees.Text = "Employees";
            // 
            // menuItemLogIn
            // 
            this.menuItemLogIn.Index = 0;
            this.menuItemLogIn.Text = "Log In";
            this.menuItemLogIn.Click += new System.EventHandler(this.menuItemLogIn_Click);
            // 
            // menuItemLogOut
            // 
            this.menuItemLogOut.Index = 1;
            this.menuItemLogOut.Text = "Log Out";
            this.menuItemLogOut.Click += new System.EventHandler(this.menuItemLogOut_Click);
            // 
            // menuItemClockIn
            // 
            this.menuItemClockIn.Index = 2;
            this.menuItemClockIn.Text = "Clock In / Out";
            this.menuItemClockIn.Click += new System.EventHandler(this.menuItemClockIn_Click);
            // 
            // menuItemChangePassword
            // 
            this.menuItemChangePassword.Index = 3;
            this.menuItemChangePassword.Text = "Change Password";
            this.menuItemChangePassword.Click += new System.EventHandler(this.menuItemChangePassword_Click);
            // 
            // menuItemRunReconciliationReport
            // 
            this.menuItemRunReconciliationReport.Index = 4;
            this.menuItemRunReconciliationReport.Text = "Cash Drawer Reconciliation";
            this.menuItemRunReconciliationReport.Click += new System.EventHandler(this.menuItemRunReconciliationReport_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.Index = 3;
            this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuElreRiaHelp,
            this.menuItemFaqs,
            this.menuItemSpacer,
            this.menuItemAbout});
            this.menuHelp.Text = "&Help";
            // 
            // menuElreRiaHelp
            // 
            this.menuElreRiaHelp.Index = 0;
            this.menuElreRiaHelp.Text = "ElreRia";
            this.menuElreRiaHelp.Click += new System.EventHandler(this.mnuElreRiaHelp_Click);
            // 
            // menuItemFaqs
            // 
            this.menuItemFaqs.Index = 1;
            this.menuItemFaqs.Text = "&On-line support...";
            this.menuItemFaqs.Click += new System.EventHandler(this.menuItemFaqs_Click);
            // 
            // menuItemSpacer
            // 
            this.menuItemSpacer.Index = 2;
            this.menuItemSpacer.Text = "-";
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Index = 3;
            this.menuItemAbout.Text = "&About...";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // tabCheckIn
            // 
            this.tabCheckIn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabCheckIn.Controls.Add(this.checkInScreen1);
            this.tabCheckIn.Location = new System.Drawing.Point(4, 22);
            this.tabCheckIn.Name = "tabCheckIn";
            this.tabCheckIn.Size = new System.Drawing.Size(796, 539);
            this.tabCheckIn.TabIndex = 1;
            this.tabCheckIn.Text = "Check In";
            this.tabCheckIn.UseVisualStyleBackColor = true;
            // 
            // checkInScreen1
            // 
            this.checkInScreen1.AutoScroll = true;
            this.checkInScreen1.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkInScreen1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkInScreen1.Location = new System.Drawing.Point(0, 0);
            this.checkInScreen1.Name = "checkInScreen1";
            this.checkInScreen1.Size = new System.Drawing.Size(792, 535);
            this.checkInScreen1.TabIndex = 1;
            // 
            // tabMembers
            // 
            this.tabMembers.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabMembers.Controls.Add(this.membersScreen2);
            this.tabMembers.Location = new System.Drawing.Point(4, 22);
            this.tabMembers.Name = "tabMembers";
            this.tabMembers.Size = new System.Drawing.Size(796, 539);
            this.tabMembers.TabIndex = 2;
            this.tabMembers.Text = "Members";
            this.tabMembers.UseVisualStyleBackColor = true;
            // 
            // membersScreen2
            // 
            this.membersScreen2.AutoScroll = true;
            this.membersScreen2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.membersScreen2.Location = new System.Drawing.Point(0, 0);
            this.membersScreen2.Name = "membersScreen2";
            this.membersScreen2.Size = new System.Drawing.Size(792, 535);
            this.membersScreen2.TabIndex = 2;
            // 
            // tabProspects
            // 
            this.tabProspects.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabProspects.Controls.Add(this.prospectsScreen);
            this.tabProspects.Location = new System.Drawing.Point(4, 22);
            this.tabProspects.Name = "tabProspects";
            this.tabProspects.Padding = new System.Windows.Forms.Padding(3);
            this.tabProspects.Size = new System.Drawing.Size(796, 539);
            this.tabProspects.TabIndex = 3;
            this.tabProspects.Text = "Prospects";
            this.tabProspects.UseVisualStyleBackColor = true;
            // 
            // prospectsScreen
            // 
            this.prospectsScreen.AutoScroll = true;
            this.prospectsScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.prospectsScreen.Location = new System.Drawing.Point(0, 0);
            this.prospectsScreen.Name = "prospects";
            this.prospectsScreen.Size = new System.Drawing.Size(792, 535);
            this.prospectsScreen.TabIndex = 3;
            // 
            // employeesScreen2
            // 
            this.employeesScreen2.AutoScroll = true;
            this.employeesScreen2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.employeesScreen2.Location = new System.Drawing.Point(3, 3);
            this.employeesScreen2.Name = "employeesScreen2";
            this.employeesScreen2.Size = new System.Drawing.Size(790, 533);
            this.employeesScreen2.TabIndex = 9;
            // 
            // schedulerScreen1
            // 
            this.schedulerScreen1.AutoScroll = true;
            this.schedulerScreen1.Location = new System.Drawing.Point(0, 0);
            this.schedulerScreen1.Name = "schedulerScreen1";
            this.schedulerScreen1.Size = new System.Drawing.Size(922, 674);
            this.schedulerScreen1.TabIndex = 0;
            // 
            // tabMemberships
            // 
            this.tabMemberships.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabMemberships.Controls.Add(this.membershipsScreen1);
            this.tabMemberships.Location = new System.Drawing.Point(4, 22);
            this.tabMemberships.Name = "tabMemberships";
            this.tabMemberships.Size = new System.Drawing.Size(796, 539);
            this.tabMemberships.TabIndex = 4;
            this.tabMemberships.Text = "Memberships";
            this.tabMemberships.UseVisualStyleBackColor = true;
            // 
            // membershipsScreen1
            // 
            this.membershipsScreen1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.membershipsScreen1.Location = new System.Drawing.Point(0, 0);
            this.membershipsScreen1.Name = "membershipsScreen1";
            this.membershipsScreen1.Size = new System.Drawing.Size(792, 535);
            this.membershipsScreen1.TabIndex = 3;
            // 
            // tabReports
            // 
            this.tabReports.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabReports.Controls.Add(this.reportsScreen1);
            this.tabReports.Location = new System.Drawing.Point(4, 22);
            this.tabReports.Name = "tabReports";
            this.tabReports.Size = new System.Drawing.Size(796, 539);
            this.tabReports.TabIndex = 9;
            this.tabReports.Text = "Reports";
            this.tabReports.UseVisualStyleBackColor = true;
            // 
            // reportsScreen1
            // 
            this.reportsScreen1.AutoScroll = true;
            this.reportsScreen1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportsScreen1.Location = new System.Drawing.Point(0, 0);
            this.reportsScreen1.Name = "reportsScreen1";
            this.reportsScreen1.ReportPath = "C:\\ElreRia\\\\Reports\\";
            this.reportsScreen1.Size = new System.Drawing.Size(792, 535);
            this.reportsScreen1.TabIndex = 8;
            // 
            // tabSettings
            // 
            this.tabSettings.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabSettings.Controls.Add(this.settingsScreen1);
            this.tabSettings.Location = new System.Drawing.Point(4, 22);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Size = new System.Drawing.Size(796, 539);
            this.tabSettings.TabIndex = 11;
            this.tabSettings.Text = "Club Info & Utilities";
            this.tabSettings.UseVisualStyleBackColor = true;
            // 
            // settingsScreen1
            // 
            this.settingsScreen1.ChangesMade = false;
            this.settingsScreen1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsScreen1.Location = new System.Drawing.Point(0, 0);
            this.settingsScreen1.Name = "settingsScreen1";
            this.settingsScreen1.Size = new System.Drawing.Size(792, 535);
            this.settingsScreen1.TabIndex = 10;
            // 
            // tabAccounting
            // 
            this.tabAccounting.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabAccounting.Controls.Add(this.accountingScreen1);
            this.tabAccounting.Location = new System.Drawing.Point(4, 22);
            this.tabAccounting.Name = "tabAccounting";
            this.tabAccounting.Size = new System.Drawing.Size(796, 539);
            this.tabAccounting.TabIndex = 5;
            this.tabAccounting.Text = "Billing";
            this.tabAccounting.UseVisualStyleBackColor = true;
            // 
            // accountingScreen1
            // 
            this.accountingScreen1.AutoScroll = true;
            this.accountingScreen1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accountingScreen1.Location = new System.Drawing.Point(0, 0);
            this.accountingScreen1.Name = "accountingScreen1";
            this.accountingScreen1.Size = new System.Drawing.Size(792, 535);
            this.accountingScreen1.TabIndex = 4;
            // 
            // tabInventory
            // 
            this.tabInventory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabInventory.Controls.Add(this.inventoryScreen1);
            this.tabInventory.Location = new System.Drawing.Point(4, 22);
            this.tabInventory.Name = "tabInventory";
            this.tabInventory.Size = new System.Drawing.Size(796, 539);
            this.tabInventory.TabIndex = 6;
            this.tabInventory.Text = "Sales";
            this.tabInventory.UseVisualStyleBackColor = true;
            // 
            // inventoryScreen1
            // 
            this.inventoryScreen1.AutoScroll = true;
            this.inventoryScreen1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inventoryScreen1.Location = new System.Drawing.Point(0, 0);
            this.inventoryScreen1.Name = "inventoryScreen1";
            this.inventoryScreen1.Size = new System.Drawing.Size(792, 535);
            this.inventoryScreen1.TabIndex = 5;
            // 
            // tabInventoryControl
            // 
            this.tabInventoryControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabInventoryControl.Controls.Add(this.inventoryControlScreen1);
            this.tabInventoryControl.Location = new System.Drawing.Point(4, 22);
            this.tabInventoryControl.Name = "tabInventoryControl";
            this.tabInventoryControl.Size = new System.Drawing.Size(796, 539);
            this.tabInventoryControl.TabIndex = 7;
            this.tabInventoryControl.Text = "Inventory";
            this.tabInventoryControl.UseVisualStyleBackColor = true;
            // 
            // inventoryControlScreen1
            // 
            this.inventoryControlScreen1.AutoScroll = true;
            this.inventoryControlScreen1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inventoryControlScreen1.Location = new System.Drawing.Point(0, 0);
            this.inventoryControlScreen1.Name = "inventoryControlScreen1";
            this.inventoryControlScreen1.Size = new System.Drawing.Size(792, 535);
            this.inventoryControlScreen1.TabIndex = 6;
            // 
            // tabLetters
            // 
            this.tabLetters.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabLetters.Controls.Add(this.lettersScreen1);
            this.tabLetters.Location = new System.Drawing.Point(4, 22);
            this.tabLetters.Name = "tabLetters";
            this.tabLetters.Size = new System.Drawing.Size(796, 539);
            this.tabLetters.TabIndex = 8;
            this.tabLetters.Text = "Letters";
            this.tabLetters.UseVisualStyleBackColor = true;
            // 
            // lettersScreen1
            // 
            this.lettersScreen1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lettersScreen1.Location = new System.Drawing.Point(0, 0);
            this.lettersScreen1.Name = "lettersScreen1";
            this.lettersScreen1.Size = new System.Drawing.Size(792, 535);
            this.lettersScreen1.TabIndex = 8;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabCheckIn);
            this.tabMain.Controls.Add(this.tabMembers);
            this.tabMain.Controls.Add(this.tabProspects);
            this.tabMain.Controls.Add(this.tabAccounting);
            this.tabMain.Controls.Add(this.tabMemberships);
            this.tabMain.Controls.Add(this.tabInventory);
            this.tabMain.Controls.Add(this.tabInventoryControl);
            this.tabMain.Controls.Add(this.tabLetters);
            this.tabMain.Controls.Add(this.tabReports);
            this.tabMain.Controls.Add(this.tabEmployee);
            this.tabMain.Controls.Add(this.tabScheduler);
            this.tabMain.Controls.Add(this.tabSettings);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.ItemSize = new System.Drawing.Size(70, 18);
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(804, 565);
            this.tabMain.TabIndex = 0;
            this.tabMain.Resize += new System.EventHandler(this.tabMain_Resize);
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // tabEmployee
            // 
            this.tabEmployee.Controls.Add(this.employeesScreen2);
            this.tabEmployee.Location = new System.Drawing.Point(4, 22);
            this.tabEmployee.Name = "tabEmployee";
            this.tabEmployee.Padding = new System.Windows.Forms.Padding(3);
            this.tabEmployee.Size = new System.Drawing.Size(796, 539);
            this.tabEmployee.TabIndex = 9;
            this.tabEmployee.Text = "Employees";
            this.tabEmployee.UseVisualStyleBackColor = true;
            // 
            // tabScheduler
            // 
            this.tabScheduler.Controls.Add(this.schedulerScreen1);
            this.tabScheduler.Location = new System.Drawing.Point(4, 22);
            this.tabScheduler.Name = "tabScheduler";
            this.tabScheduler.Padding = new System.Windows.Forms.Padding(3);
            this.tabScheduler.Size = new System.Drawing.Size(796, 539);
            this.tabScheduler.TabIndex = 11;
            this.tabScheduler.Text = "Sessions";
            this.tabScheduler.UseVisualStyleBackColor = true;
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(804, 565);
            this.Controls.Add(this.tabMain);
            this.Menu = this.mainMenu;
            this.Name = "frmMain";
            this.Text = "ElreRia";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
            this.tabCheckIn.ResumeLayout(false);
            this.tabMembers.ResumeLayout(false);
            this.tabProspects.ResumeLayout(false);
            this.tabMemberships.ResumeLayout(false);
            this.tabReports.ResumeLayout(false);
            this.tabSettings.ResumeLayout(false);
            this.tabAccounting.ResumeLayout(false);
            this.tabInventory.ResumeLayout(false);
            this.tabInventoryControl.ResumeLayout(false);
            this.tabLetters.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabEmployee.ResumeLayout(false);
            this.tabScheduler.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Opens the online support page with the desktop's default handler; any failure only shows
		/// a message.
		/// </summary>
		private void menuItemFaqs_Click(object sender, System.EventArgs e)
		{
			try
			{
				CSUtilities.OpenWithDesktop("http://www.fitness-software.example/index.php?fc=module&module=belvg_faq&controller=view");
			}
			catch (Exception)
			{
				System.Windows.Forms.MessageBox.Show("There was an error trying to open Internet Explorer");
			}
		}

		/// <summary>
		/// ReasonForLogin 2 makes the employee login dialog change a password; 1 is used for
		/// clocking in and out.
		/// </summary>
		private void menuItemChangePassword_Click(object sender, System.EventArgs e)
		{
			frmEmployeeLogin myLogIn = new frmEmployeeLogin();
			myLogIn.ReasonForLogin = 2;
			myLogIn.ShowDialog();
		}

		private void menuItemRunReconciliationReport_Click(object sender, System.EventArgs e)
		{
			// For one customer setting, only exact members of the admin group may run the cash
			// drawer reconciliation.
			if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BRIDERA)
			{
				//do not allow a non-admin to run this
				if (CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
				{
					System.Windows.Forms.MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
					return;
				}

			}
			rptCashDrawerReconciliation cpr = new rptCashDrawerReconciliation();
			// A successful run shows the report's text in a rich text viewer at 11 points.
			// Otherwise the report's ErrorMessage is shown.
			if(cpr.RunReport())
			{
				frmReportViewerRichText rptViewer = new frmReportViewerRichText(cpr.Report.ToString(),false);
				rptViewer.SetFont(11, System.Drawing.FontStyle.Regular);
				rptViewer.ShowDialog();

			}
			else
			{
				frmCSMessageBox msgBox = new frmCSMessageBox(cpr.ErrorMessage,3);
				msgBox.ShowDialog();
			}
		}
		private void menuItemClockIn_Click(object sender, System.EventArgs e)
		{
			frmEmployeeLogin myLogIn = new frmEmployeeLogin();
			myLogIn.ReasonForLogin = 1;
			myLogIn.ShowDialog();
		}

		/// <summary>
		/// The single-threaded apartment is required for WinForms and the COM-based dialogs it
		/// uses. Start-up happens inside the frmMain constructor, so the window appears only after
		/// all of it completes.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.Run(new frmMain());
		}
		/// <summary>
		/// Detaching the handler for the duration keeps the ItemSize and Text changes made here
		/// from re-entering it. If the widest tab text fits in an equal share of the width,
		/// fixed-size tabs are used. For example, a width of 804 with 12 tabs gives 67, so ItemSize
		/// becomes 66 wide. Otherwise every tab except the widest is padded with spaces.
		/// </summary>
		private void tabMain_Resize(object sender, System.EventArgs e)
		{
			int numTabs = tabMain.TabPages.Count;

			int totalWidth = 0;
				
			//do this to be compatible with terminal service
			tabMain.Resize -= new System.EventHandler(this.tabMain_Resize);

			if (numTabs > 0)
			{
				//this is for fixed width
				int maxTabText=0;
				int j=0;
				
				float tabTextSize=0;

				System.Drawing.Graphics formGraphics = System.Drawing.Graphics.FromHwnd(this.tabMain.Handle);

				for (int i = 0; i < numTabs; i++)
				{
					// Trimming first removes the padding added by the previous resize, so repeated
					// resizes do not keep widening the labels.
					string tabText = tabMain.TabPages[i].Text.Trim();
					
					tabMain.TabPages[i].Text = tabText;

					System.Drawing.Font stringFont = tabMain.TabPages[i].Font;
					tabTextSize = stringFont.SizeInPoints;
					System.Drawing.SizeF stringSize = formGraphics.MeasureString(tabText, stringFont);
					if (stringSize.Width > maxTabText)
					{
						maxTabText = (int)stringSize.Width;
						j = i;
					}

					totalWidth += (int)stringSize.Width;
				}

				int sizeOfControl = tabMain.Width;
				int tabWidth = tabMain.Width/numTabs;
			
				if (maxTabText < tabWidth)
				{
					System.Drawing.Size tabSize = new System.Drawing.Size(0,0);
					tabSize.Height = tabMain.ItemSize.Height;
					tabSize.Width = tabWidth - 1;
				
					tabMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
					tabMain.ItemSize = tabSize;
				}
				else
				{
					// Padding is the spare width per tab, divided by the font's point size and
					// then halved, capped at 2. For example, a width of 1000, text totalling 700
					// and 12 tabs give 25; at 8 points that is 3, then 1 space on each side. When
					// there is no spare width the count is not positive and no spaces are added.
					int sizeOfExtra = sizeOfControl - totalWidth;
					int numOfSpaces = sizeOfExtra / numTabs;
					numOfSpaces /= (int)tabTextSize;
					numOfSpaces /= 2;
					//now simply put in the extra number of spaces between each tab
				
					//max out at 2 spaces on either side regardless of screen size
					string tabSpaces = "";
					if (numOfSpaces > 2)
						numOfSpaces = 2;

					for (int i = 0; i < numTabs; i++)
					{
						if (i != j)
						{
							tabSpaces = "";
							for (int s = 0; s < numOfSpaces; s++)
							{
								tabSpaces += " ";
							}
							tabSpaces += tabMain.TabPages[i].Text;
							for (int s = 0; s < numOfSpaces; s++)
							{
								tabSpaces += " ";
							}

							tabMain.TabPages[i].Text = tabSpaces;
						}
					}
				}
			}
		
			//we need to this to be compatible with terminal service
			this.tabMain.Resize += new System.EventHandler(this.tabMain_Resize);

		}

		/// <summary>
		/// Asks before closing while a member is being edited or added; answering No cancels the
		/// close and returns to tab 1. With auto checkout on, it offers to check out members whose
		/// check-in has a DateOut of 0. It then closes this station's open employee logins and the
		/// error log.
		/// </summary>
		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		//Check to see if any users not checked out
			
			System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.No;
			if (membersScreen2.Editing || membersScreen2.AddingNew)
			{
				string message1;
				string message2;
				if (membersScreen2.Editing)
				{
					if (CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						message1 = "Está en medio de la actualización de datos de un miembro.\n¿Está seguro que desea salir?";
						message2 = "Editando datos de miembro";
					}
					else
					{
						message1 = "You are in the process of editing a member.\nAre you sure you want to quit?";
						message2 = "Editing a member";
					}
				}
				else
				{
					if (CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						message1 = "Está en medio de la inserción de datos de un miembro.\n¿Está seguro que desea salir?";
						message2 = "Insertando datos de miembro";
					}
					else
					{
						message1 = "You are in the process of adding a new member.\nAre you sure you want to quit?";
						message2 = "Adding a new member";
					}
				}
				result = System.Windows.Forms.MessageBox.Show(this, message1, message2,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == System.Windows.Forms.DialogResult.No)
				{
					e.Cancel = true;
					tabMain.SelectedIndex = 1;
					return;
				}
			}
			if (CSGlobals.UsingAutoCheckout)
			{
				System.Text.StringBuilder sbQuestion = new System.Text.StringBuilder();
				sbQuestion.Append("Select * from Checkin where DateOut = 0 AND ClubID = ");
				sbQuestion.Append(CSGlobals.ClubID);
				System.Data.DataSet dsQuestion = CSUtilities.GetDataSet("checkout",sbQuestion.ToString());
				int HowManyCheckedOutStillCheckedOut = dsQuestion.Tables[0].Rows.Count;

				if (HowManyCheckedOutStillCheckedOut > 0)
				{
					result = System.Windows.Forms.MessageBox.Show(this, "There are members that have not been checked out\nDo you want to correct these now?",
						"Auto Checkout", MessageBoxButtons.YesNo);

					if (result == System.Windows.Forms.DialogResult.Yes)
					{
						// The dialog's static IDs are set to 0 before it is created, so it is not
						// tied to a single member or check-in.
						frmCheckOutUtilityDialog.MemberID = 0;
						frmCheckOutUtilityDialog.CheckinID = 0;
						frmCheckOutUtilityDialog myCheckOutAllMembers = new frmCheckOutUtilityDialog();
						myCheckOutAllMembers.ShowDialog(this);
					}
				}
			}


			//give each employee of this station a clockOut time
			LogPreviousEmployeeOut();

			string logLine = "Application Closing: " + DateTime.Now.ToString();
			CSErrorLog.WriteToErrorLog(logLine);
			CSErrorLog.CloseFile();
        }

		/// <summary>
		/// Converts the visible index back to a designer index. For each designer position from 1
		/// up, a page that is removed or locked at or before the running index pushes it up by one.
		/// For example, with Billing removed, visible 3 becomes 4, Memberships. Locked pages are
		/// counted only in the else branch, so a page that is both removed and locked is counted
		/// once.
		/// </summary>
		private void tabMain_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//this checks to see which screen the selected tab stands for
			//when some tabs have been removed
			int selectedTabIndex = tabMain.SelectedIndex;
			for (int i = 1; i < 12; i++)
			{
				if (!m_ShowingScreen[i] && selectedTabIndex >= i)
					selectedTabIndex ++;
				else
				{
					if (CSCurrentUser.GetInstance().WorkstationScreenLocked(i) && selectedTabIndex >= i)
						selectedTabIndex++;

				}
			}
			//check scheduler
			if (selectedTabIndex == 10)
			{
				// Demo copies without the module get the demo notice on Sessions, Billing, Sales
				// or Inventory, but not during start-up.
				if (!CSGlobals.paidForClasses && CSGlobals.isDemo)
				{
					if (!initialStartUp)
					{
						frmDemoVersion myDemo = new frmDemoVersion();
						myDemo.ShowDialog();
					}
				}
			}
			//check accounting
			if (selectedTabIndex == 3)
			{
				if (!CSGlobals.paidForInvoices && CSGlobals.isDemo)
				{
					if (!initialStartUp)
					{
						frmDemoVersion myDemo = new frmDemoVersion();
						myDemo.ShowDialog();
					}
				}
			}

			//check sales and inventory
			if (selectedTabIndex == 5 || selectedTabIndex == 6)
			{
				if (!CSGlobals.paidForPOS && CSGlobals.isDemo)
				{
					if (!initialStartUp)
					{
						frmDemoVersion myDemo = new frmDemoVersion();
						myDemo.ShowDialog();
					}
				}
			}
			
			if (selectedTabIndex == 5)
            {
                if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_SOLNELIN)
                {
                    if (CSGlobals.InventoryScreen != null)
						CSGlobals.InventoryScreen.SetMember();
                }
            }

			if (selectedTabIndex == 3)
            {
                // Selecting Billing clears the membership-sold flag whenever the billing screen
                // exists.
                if (CSGlobals.AccountingScreen != null && CSGlobals.MembershipSold)
                {
					CSGlobals.MembershipSold = false;
				}
			}
			
			// Leaving the Settings tab with unsaved changes asks whether to save. Yes sets
			// SelectedIndex back to 11, which raises this handler again. No discards the
			// pending-changes flag.
			if (selectedTabIndex != 11)
			{
				if ( settingsScreen1.ChangesMade)
				{
					DialogResult result = System.Windows.Forms.DialogResult.No;
					
					if (CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						result = MessageBox.Show(this, "Se han detectado cambios en la ventana de configuración\n¿Desea guardar los cambios?",
							"Guardar cambios", MessageBoxButtons.YesNo);
					}
					else
					{
						result = MessageBox.Show(this, "You have made changes in the settings screen\nDo you want to save them now?",
							"SAVE CHANGES", MessageBoxButtons.YesNo);
					}
						
					if (result == DialogResult.Yes)
					{
						tabMain.SelectedIndex = 11;
					}
					else
					{
						settingsScreen1.ChangesMade = false;
					}
				}
			}
			// The Sessions tab returns before the user permission check below.
			if (selectedTabIndex == 10)
			{
				return;
			}

			//if user with too low permission is viewing this
			//then open up the first screen instead
			if (CSCurrentUser.GetInstance().UserScreenLocked(selectedTabIndex))
			{
				if (!initialStartUp)
				{
					if (CSCurrentUser.GetInstance().SecurityID < CSCurrentUser.GetInstance().ADMIN_GROUP)
					{
						int indx = selectedTabIndex;
						tabMain.SelectedIndex = 0;
						selectedTabIndex = 0;
						if (CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							MessageBox.Show(this, "No tiene la permisología adecuada para acceder a esta ventana");
						}
						else
						{
							string mess = "You do not have permissions to view the ";
							switch (indx)
							{
								case 1:
									mess += CSConstants.MembersScreenString;
									break;
								case 3:
									mess += CSConstants.AccountingScreenString;
									break;
								case 4:
									mess += CSConstants.MemberShipsScreenString; 
									break;
								case 5:
									mess += CSConstants.InventoryScreenString;
									break;
								case 6:
									mess += CSConstants.InventoryControlScreenString;
									break;
								case 7:
									mess += CSConstants.LettersScreenString;
									break;
								case 8:
									mess += CSConstants.ReportsScreenString;
									break;
								case 9:
									mess += CSConstants.EmployeesScreenString;
									break;
								case 11:
									mess += CSConstants.ClubInfoAndUtilitiesScreenString;
									break;
								case 10:
									mess += CSConstants.SchedulerScreenString;
									break;
								default:
									mess += "this";
									break;
							}
							mess += " screen";

							MessageBox.Show(this, mess);
						}
					}
				}
			}
		}

		/// <summary>
		/// Employee logins are closed before exiting. The update only touches rows whose DateOut is
		/// 0, so if the closing handler runs it again, it finds nothing more to change.
		/// </summary>
		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			LogPreviousEmployeeOut();
			Application.Exit();
		}
		
		/// <summary>
		/// Tries the Word manual, then the PDF manual, then the compiled help file, all under
		/// InstallDir/help. A trailing separator is appended to InstallDir permanently. An error
		/// message is shown only if opening the last choice fails.
		/// </summary>
		private void mnuElreRiaHelp_Click(object sender, System.EventArgs e)
		{
			if (!CSGlobals.InstallDir.EndsWith("/"))
				CSGlobals.InstallDir += "/";

			string localFile = CSGlobals.InstallDir + "help/Manual.mchelp";
			string localDocx = CSGlobals.InstallDir + "help/ElreRiaManual.docx";
			string localPdf = CSGlobals.InstallDir + "help/ElreRiaManual.pdf";
			bool viewerFound = false;
			try
			{
				if (System.IO.File.Exists(localDocx))	
				{
					try
					{
						CSUtilities.OpenWithDesktop(localDocx);
						viewerFound = true;
					}
					catch (Exception)
					{}
				}

				if (!viewerFound && System.IO.File.Exists(localPdf))
				{
					try
					{
						CSUtilities.OpenWithDesktop(localPdf);
						viewerFound = true;
					}
					catch (Exception)
					{}
							
				}
				

				if (!viewerFound)
				{
					localFile = CSGlobals.InstallDir + "help/ElreRia Help Files.chm";
					CSUtilities.OpenWithDesktop(localFile);
				}
			}
			catch
			{
				string mess;
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					mess = "No se pudo encontrar " + localFile;

					MessageBox.Show(this, mess, "Archivos de ayuda",
						MessageBoxButtons.OK);

				}
				else
				{
					mess = "Unable to locate " + localFile;

					MessageBox.Show(this, mess, "Help Files",
						MessageBoxButtons.OK);
				}
			}
		}

		
		/// <summary>
		/// The About form is shown without blocking the main window.
		/// </summary>
		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			frmAbout myAbout = new frmAbout();
			myAbout.Show();
		}

		
		/// <summary>
		/// The restart notice appears only when the phone number editor returns OK; the state
		/// editor shows it whenever it closes.
		/// </summary>
		private void menuItemEditPhoneNumbers_Click(object sender, System.EventArgs e)
		{
			frmEditPhoneNumbers myEditPhone = new frmEditPhoneNumbers();
			if (myEditPhone.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					MessageBox.Show("Debe reiniciar la aplicación para que los cambios sean activados");
				}
				else
				{
					MessageBox.Show("You must restart this software to accept these changes");
				}
			}
		}

		private void menuItemEditStates_Click_1(object sender, System.EventArgs e)
		{
			frmEditStates myEditStates = new frmEditStates();
			myEditStates.ShowDialog();

			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				MessageBox.Show("Debe reiniciar la aplicación para que los cambios sean activados");
			}
			else
			{
				MessageBox.Show("You must restart this software to accept these changes");
			}

		}

		/// <summary>
		/// Runs full maintenance on demand with its own splash. Unlike start-up, it writes no
		/// BatchProcessingActions row.
		/// </summary>
		private void menuItemUpdate_Click(object sender, System.EventArgs e)
		{
			using (SplashScreen myScreen = new SplashScreen())
			{
				CSMaintenance myMaintenance = new CSMaintenance();
				myScreen.UpdateText("Running Daily Update");
				myScreen.Show();
				myMaintenance.RunMaintenance(CSConstants.MAINTENANCE_ALL, myScreen);
				myScreen.Dispose();

				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					frmCSMessageBox myMessage = new frmCSMessageBox("Las rutinas de mantenimiento han sido completadas", 3);
					myMessage.ShowDialog();
				}
				else
				{
					frmCSMessageBox myMessage = new frmCSMessageBox("Maintenance is complete", 3);
					myMessage.ShowDialog();
				}
			}
		}

		private void menuItemPrintScreen_Click(object sender, System.EventArgs e)
		{	
		}
		
		/// <summary>
		/// Opens the geographic region dialog.
		/// </summary>
		private void menuItemSetGeographicRegion_Click(object sender, System.EventArgs e)
		{
			frmSetGeographicRegion mySetGeo = new frmSetGeographicRegion();
			mySetGeo.ShowDialog();
		
		}

		private void menuItemStartUpScreen_Click(object sender, System.EventArgs e)
		{
			frmSetStartUpScreen mySetStartUp = new frmSetStartUpScreen();
			mySetStartUp.ShowDialog();
		}

		/// <summary>
		/// Opens the tax rate editor for the admin group or for anyone holding the inventory tax
		/// rate permission.
		/// </summary>
		private void menuItemTaxRates_Click(object sender, System.EventArgs e)
		{
			//test for security
			if (CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP &&
				!CSSecurityInventory.GetInstance().EditTaxRates)
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}
				
			frmAddEditTaxRate myForm = new frmAddEditTaxRate();
			myForm.ShowDialog();
		}

		private void menuItemPendingCreditCards_Click(object sender, System.EventArgs e)
		{
			frmPendingCreditCards myForm = new frmPendingCreditCards();
			myForm.ShowDialog();
		}

		private void menuItemSetPrinter_Click(object sender, System.EventArgs e)
		{
			// One customer setting blocks printer selection for everyone.
			if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_QUANEREN)
			{
				MessageBox.Show("You do not have permissions to continue");
			}
			else
			{

				frmSelectPrinter mySelPrinter = new frmSelectPrinter();
				mySelPrinter.ShowDialog();
				mySelPrinter.Dispose();
			}
		}

		private void menuItemBatchProcessing_Click(object sender, System.EventArgs e)
		{
			frmBatchProcessingSettings batchSettings = new frmBatchProcessingSettings();
			batchSettings.ShowDialog();
		}

		/// <summary>
		/// Requires security to be on and an admin login. The workstation is chosen only when
		/// several exist and this is not a demo; otherwise it is station 1. frmWorkstationSecurity
		/// reads its static IDs when it is created, so they must be set before the constructor
		/// call.
		/// </summary>
		private void menuItemSecurityWorkstations_Click(object sender, System.EventArgs e)
		{
			if (CSGlobals.UsingSecurity)
			{
				
				frmLogin.AllowFailure = true;
				frmLogin securityLogin = new frmLogin();
				if (securityLogin.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					if (CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
					{
						System.Windows.Forms.MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
					}
					else
					{
						int stationID = 1;

						if (!CSGlobals.isDemo)
						{
							if (CSGlobals.MoreThanOneWorkstation())
							{
								frmChooseWorkstation myForm = new frmChooseWorkstation();
								if (myForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
								{
									return;
								}
								stationID = myForm.StationID;
							}
						}
						
						if (stationID > 0)
						{
							frmWorkstationSecurity.EmployeeGroupID = 0;
							frmWorkstationSecurity.WorkstationID = stationID;
							frmWorkstationSecurity myForm = new frmWorkstationSecurity();
							myForm.ShowDialog();

							//log off admin
							if (CSGlobals.ClubRegion == CSConstants.SPANISH)
							{
								if (System.Windows.Forms.MessageBox.Show(this,"¿Desea validar la salida del administrador?", "Validar salida del administrador", 
									System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
								{
									// Logging off the admin means showing a fresh login dialog, so
									// another user can take over the station.
									frmLogin myLogIn;
									myLogIn = new frmLogin();
									myLogIn.ShowDialog();
								}
							}
							else
							{
								if (System.Windows.Forms.MessageBox.Show(this,"Would you like to log off the administrator?", "Log Off Admin", 
									System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
								{
									frmLogin myLogIn;
									myLogIn = new frmLogin();
									myLogIn.ShowDialog();
								}
							}
							
							DisplayWindowText();
						}
					}
				}
			}
			else
			{
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					MessageBox.Show("La seguridad se encuentra actualmente desactivada");
				}
				else
				{
					MessageBox.Show("The security is currently turned off");
				}
			}
		}

		/// <summary>
		/// Closes this station's open login rows before showing a login that may not be skipped.
		/// The title refreshes whether or not security is on.
		/// </summary>
		private void menuItemLogOut_Click(object sender, System.EventArgs e)
		{
			if (CSGlobals.UsingSecurity)
			{
				LogPreviousEmployeeOut();

				frmLogin.AllowFailure = false;
				frmLogin myLogIn = new frmLogin();
				myLogIn.ShowDialog();
			}
			else
			{
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					MessageBox.Show("La seguridad se encuentra actualmente desactivada");
				}
				else
				{
					MessageBox.Show("The security is currently turned off");
				}
			}

			DisplayWindowText();
		}

		/// <summary>
		/// After an admin login, the group chooser is shown repeatedly until it returns group 0.
		/// Each pass can edit a group's permissions, its password or its name.
		/// </summary>
		private void menuItemSecurityEmployees_Click(object sender, System.EventArgs e)
		{
			if (CSGlobals.UsingSecurity)
			{
				frmLogin.AllowFailure = true;
				frmLogin myLogIn = new frmLogin();
				if (myLogIn.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					if (CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
					{
						System.Windows.Forms.MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
						return;
					}

					int groupID;

					//this allows a user to get back to this screen
					//after showing a different groupID's screen
					do
					{
						groupID=0;
						frmChooseEmployeeGroup groupScreen = new frmChooseEmployeeGroup();
						groupScreen.ShowDialog();
						groupID = groupScreen.EmployeeGroupID;

						if (groupScreen.ChangingPermissions)
						{
							frmWorkstationSecurity.WorkstationID = 0;
							frmWorkstationSecurity.EmployeeGroupID = groupID;
							frmWorkstationSecurity myForm = new frmWorkstationSecurity();
							myForm.ShowDialog();
						}
						else if (groupScreen.ChangingPassword)
						{
							frmChangePassword myForm = new frmChangePassword();
							myForm.SecurityID = groupID;
							myForm.ShowDialog();
						}
						else if (groupScreen.ChangingGroupName)
						{
							frmEnterDescription desc = new frmEnterDescription();

							if (CSGlobals.ClubRegion == CSConstants.SPANISH)
							{
								desc.setText = "Ingrese el nuevo nombre del grupo";
							}
							else
							{
								desc.setText = "Enter the new group name";
							}

							desc.ShowDialog();
							string newGroupName = desc.Description;
							// The new group name has its single quotes doubled and is written both
							// as the group description and as the EmployeeNumber of every employee
							// in that group.
							newGroupName = newGroupName.Replace("'","''");
							if (newGroupName != null && newGroupName.Length > 0)
							{
								string sqlChange = "UPDATE EmployeeSecurity SET Description = '";
								sqlChange += newGroupName;
								sqlChange += "' WHERE SecurityID = ";
								sqlChange += groupID.ToString();
							
								CSUtilities.IssueNonQuery(sqlChange);
							
								sqlChange = "UPDATE Employees Set EmployeeNumber = '";
								sqlChange += newGroupName;
								sqlChange += "' WHERE SecurityID = ";
								sqlChange += groupID.ToString();
							
								CSUtilities.IssueNonQuery(sqlChange);
							
								if (CSGlobals.ClubRegion == CSConstants.SPANISH)
								{
									MessageBox.Show("Los cambios han sido guardados");
								}
								else
								{
									MessageBox.Show("Changes have been saved");
								}
							}
						}
					} while (groupID != 0);
					
					//log off admin
					if (CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						if (System.Windows.Forms.MessageBox.Show(this,"¿Desea validar la salida del administrador?", "Validar salida del administrador", 
							System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
						{
							frmLogin myLogIn2;
							myLogIn2 = new frmLogin();
							myLogIn2.ShowDialog();
						}
					}
					else
					{
						if (System.Windows.Forms.MessageBox.Show(this,"Would you like to log off the administrator?", "Log Off Admin", 
							System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
						{
							frmLogin myLogIn2;
							myLogIn2 = new frmLogin();
							myLogIn2.ShowDialog();
						}
					}


				}
			
				DisplayWindowText();
			}
			else
			{
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					MessageBox.Show("La seguridad se encuentra actualmente desactivada");
				}
				else
				{
					MessageBox.Show("The security is currently turned off");
				}
			}

		}
		/// <summary>
		/// Only the admin group may toggle security. The change is saved to the Settings rows of
		/// this station only, and the menu caption follows the new state.
		/// </summary>
		private void menuItemTurnSecurityOnOff_Click(object sender, System.EventArgs e)
		{
			//always do a login to turn this on or off
			frmLogin.AllowFailure = true;
			frmLogin myLogIn = new frmLogin();
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				myLogIn.LogInText = "Debe validar su entrada para cambiar la configuración de la seguridad";
			}
			else
			{
				myLogIn.LogInText = "You must log in to change security";
			}
			if (myLogIn.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
			{
				if (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP)
				{
					// Capacity 50 and maximum 100 characters; each statement is about 55
					// characters plus the station number.
					StringBuilder SQL = new StringBuilder(50,100);

					if (CSGlobals.UsingSecurity)
					{
						SQL.Append("Update Settings Set UseSecurity = 0 WHERE StationID = ");
						SQL.Append(CSGlobals.StationID);
						CSGlobals.UsingSecurity = false;

						if (CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							menuItemTurnSecurityOnOff.Text = "Activar seguridad";
							MessageBox.Show("La seguridad se encuentra actualmente desactivada");
						}
						else
						{
							menuItemTurnSecurityOnOff.Text = "Turn Security On";
							MessageBox.Show("Security is now turned off");
						}

					}
					else
					{
						CSGlobals.UsingSecurity = true;
						SQL.Append("Update Settings Set UseSecurity = 1 WHERE StationID = ");
						SQL.Append(CSGlobals.StationID);
				
						if (CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							menuItemTurnSecurityOnOff.Text = "Desactivar seguridad";
						}
						else
						{
							menuItemTurnSecurityOnOff.Text = "Turn Security Off";
						}
						if (CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							if (System.Windows.Forms.MessageBox.Show(this,"La seguridad ha sido activada\n¿Desea validar la salida del administrador?", "Validar salida del administrador", 
								System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
							{
								frmLogin.AllowFailure = false;
								frmLogin myLogIn2;
								myLogIn2 = new frmLogin();
								myLogIn2.ShowDialog();
							}
						}
						else
						{
							if (System.Windows.Forms.MessageBox.Show(this,"Security is now turned ON\nWould you like to log off the administrator?", "Log Off Admin", 
								System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
							{
								frmLogin.AllowFailure = false;
								frmLogin myLogIn2;
								myLogIn2 = new frmLogin();
								myLogIn2.ShowDialog();
								DisplayWindowText();
							}
						}
					}
					CSUtilities.IssueNonQuery(SQL.ToString());
				}
				else
				{
					// A non-admin login while security is off restores the admin group, matching
					// how the constructor runs a station without security.
					if (!CSGlobals.UsingSecurity)
					{
						CSCurrentUser.GetInstance().SecurityID = CSCurrentUser.GetInstance().ADMIN_GROUP;
					}
					if (CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						MessageBox.Show("Sólo el administrador puede activar o desactivar la seguridad");
					}
					else
					{
						MessageBox.Show("Only the administrator can turn the security on or off");
					}
				}

			}


			
			
		}

		/// <summary>
		/// Only stations sharing the database with others poll for unread messages addressed to
		/// them. The timer is stopped while the modal message dialogs are open, because those
		/// dialogs keep processing timer ticks, and restarted after the last one.
		/// </summary>
		private void checkForMessages_Tick(object sender, System.EventArgs e)
		{
			if (initialStartUp)
				return;
			if (CSGlobals.HasMultipleWorkstations)
			{
				System.Text.StringBuilder msgRead = new System.Text.StringBuilder();
                msgRead.Append("Select * From WorkstationMessages Where ToStationID = ");
				msgRead.Append(CSGlobals.StationID);
				msgRead.Append(" AND DateRead = 0");
			
				System.Data.DataSet ds = CSUtilities.GetDataSet("test",msgRead.ToString());
			
				if (ds != null && ds.Tables[0].Rows.Count > 0)
				{
					checkForMessages.Stop();
					for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
					{
						string messageID = ds.Tables[0].Rows[i]["MessageID"].ToString();
						frmDisplayWorkstationMessages myMessage = new frmDisplayWorkstationMessages(messageID);
						myMessage.ShowDialog();
					}
					checkForMessages.Start();
				}
			}
		}

		/// <summary>
		/// The timer is stopped first and restarted after the try, even after an exception, so a
		/// slow check or an open prompt cannot overlap the next tick. Only the first RecentUpdates
		/// row for this station is examined.
		/// </summary>
		private void checkForWorkstationUpdates_Tick(object sender, System.EventArgs e)
		{
			try
			{
				checkForWorkstationUpdates.Stop();
				if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_ALTEVAN ||
					CSGlobals.HasMultipleWorkstations)
				{
					string updateSql = "Select * FROM RecentUpdates WHERE StationID = ";
					updateSql += CSGlobals.StationID.ToString();
					updateSql += " AND (AddedMember <> 0 OR SoldMembership <> 0 OR RestartNeeded <> 0)";

					System.Data.DataSet ds = CSUtilities.GetDataSet("updates",updateSql);
					if (ds != null && ds.Tables[0].Rows.Count > 0)
					{
						int addedMemberID=0;
						int soldMembershipID=0;
						int restartNeeded = 0;

						addedMemberID = (int)ds.Tables[0].Rows[0]["AddedMember"];
						soldMembershipID = (int)ds.Tables[0].Rows[0]["SoldMembership"];
						restartNeeded = (int)ds.Tables[0].Rows[0]["RestartNeeded"];
						// The check-in list takes a member ID: the member who holds the sold membership.
						int soldMemberID = 0;
						// The sold membership's owner is looked up with a parameter, since the
						// check-in list is filled by member ID.
						System.Data.DataSet dsSold = CSUtilities.GetDataSet("sold membership", "Select MemberID FROM Memberships WHERE MembershipID = ?", soldMembershipID);
						if (dsSold != null && dsSold.Tables[0].Rows.Count > 0)
							soldMemberID = (int)dsSold.Tables[0].Rows[0]["MemberID"];

						// A restart flag leads to no action, but all three flags are still cleared
						// below.
						if (restartNeeded != 0)
						{
						}
						else
						{
							if (CSGlobals.ClubRegion == CSConstants.SPANISH)
							{
								if(CSGlobals.UsingUnattendedCheckin || System.Windows.Forms.MessageBox.Show(this, "Los miembros han sido agregados en otra estación de trabajo, ¿Desea actualizar las listas?",
									"Actualización de listas de miembros",System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
								{
									// With both a new member and a sale, the new member is added
									// to both lists. A new member alone goes only to the Members
									// list, and a sale alone adds its owner to the check-in list.
									// Unattended check-in applies these changes without asking.
									if (addedMemberID != 0 && soldMembershipID != 0)
									{
										CSGlobals.CheckInScreen.AddToMembersList(addedMemberID, true);
										CSGlobals.MembersScreen.AddMemberToList(addedMemberID, true, false);
									}
									else if (addedMemberID != 0)
									{
										CSGlobals.MembersScreen.AddMemberToList(addedMemberID, true, false);
									}
									else if (soldMemberID != 0)
									{
										CSGlobals.CheckInScreen.AddToMembersList(soldMemberID, true);
									}
								}
							}
							else
							{
								if(CSGlobals.UsingUnattendedCheckin || System.Windows.Forms.MessageBox.Show(this, "Members have been added at another station, would you like to update your lists now?",
									"UPDATE MEMBER LISTS",System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
								{
									//hold the cursor up as the new member
									//is being added
									this.Cursor = Cursors.WaitCursor;
									if (addedMemberID != 0 && soldMembershipID != 0)
									{
										CSGlobals.CheckInScreen.AddToMembersList(addedMemberID, true);
										CSGlobals.MembersScreen.AddMemberToList(addedMemberID, true, false);
									}
									else if (addedMemberID != 0)
									{
										CSGlobals.MembersScreen.AddMemberToList(addedMemberID, true, false);
									}
									else if (soldMemberID != 0)
									{
										CSGlobals.CheckInScreen.AddToMembersList(soldMemberID, true);
									}
									this.Cursor = Cursors.Default;
								}
							}
						}
				
						// The flags are cleared whether or not the user agreed, so declining
						// discards that round of changes.
						string updateRecentUpdates = "Update RecentUpdates SET AddedMember = 0, SoldMembership = 0, RestartNeeded = 0 WHERE StationID = ";
						updateRecentUpdates += CSGlobals.StationID.ToString();
						CSUtilities.IssueNonQuery(updateRecentUpdates);
					}
				}
			}
			catch (Exception)
			{
            }
			checkForWorkstationUpdates.Start();
			
			// In multi-club mode, each update not yet marked 'S' adds its member to the Members
			// list and is then marked 'S' one row at a time. A failure part way leaves the
			// remaining rows for the next tick.
			if (CSGlobals.IsMultiClub)
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				try
				{
					System.Data.DataSet dsMulti = CSUtilities.GetDataSet("multi clubs","Select * From MultiClubUpdates WHERE CurrentStatus <> 'S'");
					if (dsMulti != null && dsMulti.Tables[0].Rows.Count > 0)
					{
						for (int i = 0; i < dsMulti.Tables[0].Rows.Count; i++)
						{
							int temp = (int)dsMulti.Tables[0].Rows[i]["AddedMember"];
							CSGlobals.MembersScreen.AddMemberToList(temp, false , true);

							sb.Remove(0,sb.Length);
							sb.Append("Update MultiClubUpdates Set CurrentStatus = 'S' Where MultiClubUpdatesID = ");
							sb.Append(dsMulti.Tables[0].Rows[i]["MultiClubUpdatesID"]);
							CSUtilities.IssueNonQuery(sb.ToString());
						}
					}
				}
				catch(Exception)
				{
				}
			}
		}

		/// <summary>
		/// Checks the same five batch actions in the same order as start-up, without the daily
		/// update. The first action that is due, assigned to this station and set to automatic
		/// triggers the batch.
		/// </summary>
		private void checkBatchProcessing_Tick(object sender, System.EventArgs e)
		{
			CSMaintenance myCheckBatchProcessing = new CSMaintenance();
			
			long updateLastTime =  myCheckBatchProcessing.GetLastUpdate(CSConstants.BATCH_ACTION_DAILY_UPDATE);
			bool runBatch = false;

			updateLastTime = myCheckBatchProcessing.GetLastUpdate(CSConstants.BATCH_ACTION_POST_INVOICE);
			if (updateLastTime != 0)
			{
				if (postInvoicesStationID == CSGlobals.StationID && postAcctsRecAuto != 0)
					runBatch = true;
			}
			if (!runBatch)
			{
				updateLastTime = myCheckBatchProcessing.GetLastUpdate(CSConstants.BATCH_ACTION_SEND_EFT);
				if (updateLastTime != 0)
				{
					if (sendEftStationID == CSGlobals.StationID && sendEftAuto != 0)
						runBatch = true;
				}
			}

			if (!runBatch)
			{
				updateLastTime = myCheckBatchProcessing.GetLastUpdate(CSConstants.BATCH_ACTION_SEND_NACHA);
				if (updateLastTime != 0)
				{
					if (sendNachaStationID == CSGlobals.StationID && sendNachaAuto != 0)
						runBatch = true;
				}
			}
			if (!runBatch)
			{
				updateLastTime = myCheckBatchProcessing.GetLastUpdate(CSConstants.BATCH_ACTION_SEND_EMAIL);
				if (updateLastTime != 0)
				{
					if (sendEmailStationID == CSGlobals.StationID && sendEmailAuto != 0)
						runBatch = true;
				}
			}
			if (!runBatch)
			{
				updateLastTime = myCheckBatchProcessing.GetLastUpdate(CSConstants.BATCH_ACTION_PRINT_INVOICES);
				if (updateLastTime != 0)
				{
					if (printInvoicesStationID == CSGlobals.StationID && printInvoiceAuto != 0)
						runBatch = true;
				}
			}
			
			if (runBatch)
			{
				// The timer is stopped while the batch runs so another tick cannot start a second
				// batch, and it is restarted afterwards.
				checkBatchProcessing.Stop();
				CSBatchProcessing autoBatch = new CSBatchProcessing();
				CSGlobals.RunningBatch = true;

				int sigNeeded = CSGlobals.SignatureRequired;
				CSGlobals.SignatureRequired = 0;
				autoBatch.RunAutoBatch(false);
				CSGlobals.SignatureRequired = sigNeeded;
				CSGlobals.RunningBatch = false;

				if (autoBatch.NeedBillingScreenUpdate)
					CSGlobals.AccountingScreen.PopulateMembersList();

				checkBatchProcessing.Start();
			}
		}

		/// <summary>
		/// Any error from the login dialog is ignored; the title is refreshed either way.
		/// </summary>
		private void menuItemLogIn_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmLogin.AllowFailure = true;
				frmLogin myLogIn = new frmLogin();
				myLogIn.ShowDialog();
			}
			catch (Exception)
			{
			}
			DisplayWindowText();
		}

		#region Private Methods

		/// <summary>
		/// Closes every open employee login row of this station.
		/// </summary>
		private void LogPreviousEmployeeOut()
		{
			// A DateOut of 0 marks a login that is still open. Those rows for this station get the
			// current date and time.
			System.Text.StringBuilder sb = new System.Text.StringBuilder("UPDATE EmployeeLogin SET DateOut = ", 250);
			sb.Append(CSUtilities.GetDate(System.DateTime.Now));
			sb.Append(",TimeOut = ");
			sb.Append(CSUtilities.GetTime(System.DateTime.Now));
			sb.Append(" WHERE DateOut = 0");
			sb.Append(" AND StationID = ");
			sb.Append(CSGlobals.StationID);
			CSUtilities.IssueNonQuery(sb.ToString());

		}

		/// <summary>
		/// The title has the form "ElreRia - club - station - user:name". The station part is the
		/// Stations description, or empty when no row exists. The security menu caption is also
		/// reset to match UsingSecurity in the current language.
		/// </summary>
		private void DisplayWindowText()
		{
			string windowText="workstation";

			string sqlString = "Select * from Stations WHERE StationID = " + CSGlobals.StationID.ToString();

			System.Data.DataSet entireDS = CSUtilities.GetDataSet("windowtext", sqlString);
			if (entireDS != null && entireDS.Tables[0].Rows.Count > 0)
			{
				windowText = entireDS.Tables[0].Rows[0]["Description"].ToString();
			}
			else
			{
				windowText = "";
			}
			
			this.Text = "ElreRia - " + CSGlobals.ClubName + " - " + windowText + " - user:" + CSCurrentUser.GetInstance().CurrentUserName;
			if (entireDS != null)
				entireDS.Dispose();
			entireDS = null;
			if (CSGlobals.UsingSecurity)
			{
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					menuItemTurnSecurityOnOff.Text = "Desactivar seguridad";
				}
				else
				{
					menuItemTurnSecurityOnOff.Text = "Turn Security Off";
				}
			}
			else
			{
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					menuItemTurnSecurityOnOff.Text = "Activar seguridad";
				}
				else
				{
					menuItemTurnSecurityOnOff.Text = "Turn Security On";
				}
			}
		}
		#endregion Private Methods

		#region Private Methods
		/// <summary>
		/// Replaces each character through a fixed letter substitution table, in both upper and
		/// lower case. Characters not in the table pass through unchanged. Because the tests form
		/// one else-if chain, each character is replaced at most once. An empty input returns an
		/// empty string. It is applied only to the ini user name and password values.
		/// </summary>
		private string DecryptText(string cryptedText)
		{
			//
			// Decodes the encoded values from the CS.INI file.
			//
			string returnStr="";
			char c='a';

			for(int i = 0; i < cryptedText.Length ; i++)
			{
				c = cryptedText[i];
				if (c=='a')
					c = 'x';
				else if(c=='A')
					c = 'X';
				else if(c=='l')
					c = 'd';
				else if(c=='L')
					c = 'D';
				else if(c=='q')
					c = 'c';
				else if(c=='Q')
					c = 'C';
				else if(c=='d')
					c = 'a';
				else if(c=='D')
					c = 'A';
				else if(c=='c')
					c = 'l';
				else if(c=='C')
					c = 'L';
				else if(c=='x')
					c = 'q';
				else if(c=='X')
					c = 'Q';
				else if(c=='u')
					c = 't';
				else if(c=='U')
					c = 'T';
				else if(c=='b')
					c = 's';
				else if(c=='B')
					c = 'S';
				else if(c=='s')
					c = 'u';
				else if(c=='S')
					c = 'U';
				else if(c=='t')
					c = 'b';
				else if(c=='T')
					c = 'B';
				returnStr += c.ToString();
			}
			return returnStr;
		}
		#endregion Private Methods

		/// <summary>
		/// Loads the cash drawer reconciliation report from a folder chosen by DBMS: ReportsODBC
		/// for 3 or 1, ReportsSQL for 4, and Reports otherwise. It then points every table of the
		/// report at the current database and returns it, leaving display or printing to the
		/// caller.
		/// </summary>
		private CrystalDecisions.CrystalReports.Engine.ReportDocument CreateCashDrawerReport() 
		{
			this.Cursor = Cursors.WaitCursor;
			string myPath = "NONE";
			if (!CSGlobals.InstallDir.EndsWith("/"))
				CSGlobals.InstallDir += "/";

			if (CSGlobals.DBMS == 3 ||
				CSGlobals.DBMS == 1)
				myPath = CSGlobals.InstallDir + "ReportsODBC/";
			else if (CSGlobals.DBMS == 4)
				myPath = CSGlobals.InstallDir + "ReportsSQL/";
			else
				myPath = CSGlobals.InstallDir + "Reports/";

			myPath += "CashDrawerReconciliation.rpt";

			CrystalDecisions.CrystalReports.Engine.ReportDocument myReport = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
			myReport.Load( myPath );
			if( myReport != null ) 
			{
				//test to see if this printer exists
				System.Drawing.Printing.PrintDocument p = new System.Drawing.Printing.PrintDocument();
				bool printerFound = false;
                // Prefers the configured report printer. When none is set and any printer is
                // installed, the system default is tried. The printer is applied only if it is
                // among the installed printers.
                string printerToTry = CSGlobals.ReportPrinter;
				if (printerToTry == CSGlobals.PrinterNone)
				{
					//if no printer is set - set it to default printer
					if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0)
					{
						printerToTry = p.PrinterSettings.PrinterName;
					}
				}
				foreach ( String printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters )
				{
					if (printerToTry == printer) 
					{
						printerFound = true;
						break;
					}
				}
				if (printerToTry != CSGlobals.PrinterNone & printerFound)
				{
					myReport.PrintOptions.PrinterName = printerToTry;
				}
			}

			// The connection settings depend on DBMS. For 5, the database name is used with an
			// empty user ID; the other values use a server or data source name.
			CrystalDecisions.Shared.ConnectionInfo myConnectionInfo = new CrystalDecisions.Shared.ConnectionInfo();
			
			if (CSGlobals.DBMS == 3)
			{
				myConnectionInfo.ServerName = "ElreRia_SQL";
				myConnectionInfo.Password = CSUtilities.DatabasePassword;
				myConnectionInfo.UserID = CSUtilities.DatabaseUserName;
			}
			else if (CSGlobals.DBMS == 1)
			{
				myConnectionInfo.ServerName = "ElreRia";
				myConnectionInfo.Password = CSUtilities.DatabasePassword;
				myConnectionInfo.UserID = CSUtilities.DatabaseUserName;

			}
			else if (CSGlobals.DBMS == 5)
			{
				myConnectionInfo.DatabaseName = CSGlobals.DatabaseName;
				myConnectionInfo.Password = CSUtilities.DatabasePassword;
				myConnectionInfo.UserID = "";
			}
			else if (CSGlobals.DBMS == 4)
			{
				myConnectionInfo.ServerName = CSGlobals.DatabaseServer;
				myConnectionInfo.DatabaseName = CSGlobals.DatabaseName;
				myConnectionInfo.Password = CSUtilities.DatabasePassword;
				myConnectionInfo.UserID = CSUtilities.DatabaseUserName;
			}

			CrystalDecisions.CrystalReports.Engine.Database myDatabase;
			CrystalDecisions.CrystalReports.Engine.Tables myTables;
			CrystalDecisions.CrystalReports.Engine.Table myTable;
			CrystalDecisions.Shared.TableLogOnInfo myLogon;

			myDatabase = myReport.Database;
			myTables = myDatabase.Tables;
			// The same logon is applied to every table, because each table carries its own
			// connection settings in the report.
			for (int j = 0; j < myTables.Count; j++)
			{
				myTable = myTables[j];
				myLogon = myTable.LogOnInfo;
				if (CSGlobals.DBMS == 5)
				{
					myLogon.ConnectionInfo.AllowCustomConnection = true;
					myLogon.ConnectionInfo.DatabaseName = CSGlobals.DatabaseName;
				}
					
				myLogon.ConnectionInfo = myConnectionInfo;					
				myTable.ApplyLogOnInfo(myLogon);
			}
			
			
			this.Cursor = Cursors.Default;
			return myReport;
		}
		

	}//end of class
}//end of namespace

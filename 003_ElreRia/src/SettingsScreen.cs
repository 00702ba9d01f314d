/*
 * A settings tab that loads one club's business details, license values, station description and
 * storage directories from the ClubInformation, Settings and Stations tables, and writes them back
 * when Save Changes is pressed. The constructor builds the controls and applies regional label
 * text. It then fills the state list and calls PopulateFieldsFromDB, which sets m_ClubID and
 * m_StationID. SaveClubInfo later uses those two fields as the keys of its Settings and Stations
 * updates. State is shared with the rest of the program through CSGlobals in both directions,
 * including the directory paths and DefaultBillingDOM. Most utility buttons check a security
 * setting or admin membership and then open a modal dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;  //Added for debug print statements
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.IO;
using FlxMaskBox;


namespace ElreRia
{
	/// <summary> 
	/// SettingsScreen class.
	/// </summary>
	public class SettingsScreen : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel pnlSettingsInfo;
		private System.Windows.Forms.GroupBox grpClubInformation;
		private System.Windows.Forms.Label lblClubName;
		private System.Windows.Forms.TextBox txtClubName;
		private System.Windows.Forms.Label lblAddress1;
		private System.Windows.Forms.Label lblAddress2;
		private System.Windows.Forms.TextBox txtAddress1;
		private System.Windows.Forms.TextBox txtAddress2;
		private System.Windows.Forms.Label lblEmailAddress;
		private System.Windows.Forms.TextBox txtEmailAddress;		
		private System.Windows.Forms.TextBox txtCity;
		private System.Windows.Forms.Label lblCity;
		private System.Windows.Forms.Label lblState;
		private System.Windows.Forms.ComboBox cboState;
		private System.Windows.Forms.Label lblZipCode;
		private System.Windows.Forms.TextBox txtZipCode;
		/// <summary>
		/// The designer gives this box a four-digit mask. Its Text is written to ZipPlusFour on
		/// every save, even when the box is blank.
		/// </summary>
		private FlxMaskBox.FlexMaskEditBox txtZipPlus4;
		private FlxMaskBox.FlexMaskEditBox txtPrimaryPhone;
		private FlxMaskBox.FlexMaskEditBox txtSecondaryPhone;
		private FlxMaskBox.FlexMaskEditBox txtFax;
		private System.Windows.Forms.Label lblPrimaryPhone;
		private System.Windows.Forms.Label lblSecondaryPhone;
		private System.Windows.Forms.Label lblFax;
		private System.Windows.Forms.GroupBox grpLicenseInfo;
		private System.Windows.Forms.Label lblMaxMembers;
		private System.Windows.Forms.TextBox txtMaxMembers;
		private System.Windows.Forms.Label lblLicenseExpires;
		/// <summary>
		/// Disabled in the constructor. It shows the LicenseExpires value from the Settings row and
		/// is never written back.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dtLicenseExpires;
		private System.Windows.Forms.GroupBox grpSettingsInformation;
		private System.Windows.Forms.Label lblPicturesDirectory;
		private System.Windows.Forms.TextBox txtPicturesDirectory;
		private System.Windows.Forms.Label lblImagesDirectory;
		private System.Windows.Forms.TextBox txtImagesDirectory;
		private System.Windows.Forms.Label lblStationID;
		private System.Windows.Forms.TextBox txtStationID;
		private System.Windows.Forms.Button cmdChangePicturesDirectory;
		private System.Windows.Forms.Button cmdChangeImagesDirectory;
		private System.Windows.Forms.GroupBox grpUtilities;
		private System.Windows.Forms.Button btnNextCardnumber;
		private System.Windows.Forms.Button cmdGuestPassUnits;
		private System.Windows.Forms.Button cmdRegister;
		private System.Windows.Forms.Button cmdDetailsSetUp;
		private System.Windows.Forms.Button cmdEditIDItems;
		private System.Windows.Forms.Button cmdEditCampaigns;
		private System.Windows.Forms.Button cmdSaveChanges;
		private System.Windows.Forms.Button cmdSetWarnings;
		private System.Windows.Forms.Button btnEditMerchantInfo;
		private System.Windows.Forms.Button cmdAddLockers;
        private System.Windows.Forms.Button btnSMTP;
        private System.Windows.Forms.Button btnDatabaseBackup;
        private System.Windows.Forms.Button btnCustomText;
        private System.Windows.Forms.Button btnAddEditWeightsMeasures;
        private System.Windows.Forms.Button btnCheckinSettings;
        private System.Windows.Forms.Button btnAddEditMemberCheckins;
        private System.Windows.Forms.Button btnQuickBooks;
        private System.Windows.Forms.Button btnMiscSettings;
        private System.Windows.Forms.Button btnChangeDocsDir;
        private System.Windows.Forms.TextBox txtDocumentsDirectory;
        private System.Windows.Forms.Label lblDocumentsDir;
        private System.Windows.Forms.Button btnMultiClub;
		
		#region variables	

		/// <summary>
		/// Starts at 0. PopulateFieldsFromDB replaces it first with CSGlobals.ClubID and then with
		/// the ClubID column of the loaded row. SaveClubInfo keys the Settings update on it.
		/// </summary>
		private long m_ClubID = 0;
		/// <summary>
		/// Starts at 1 and is replaced from CSGlobals.StationID, then from the Settings row when
		/// one exists. It keys the Settings update, the Stations lookup and the station description
		/// update.
		/// </summary>
		private long m_StationID = 1;
		/// <summary>
		/// Backing field for ChangesMade. Within this class it is only ever set to false: in the
		/// constructor, before and after loading, and at the start of SaveClubInfo.
		/// </summary>
		private bool bChangesMade = false;

		#endregion variables

		#region properties
		/// <summary>
		/// Read and written by outside code; the class itself never sets it to true.
		/// </summary>
		public bool ChangesMade
		{
			get
			{
				return bChangesMade;
			}
			set
			{
				bChangesMade = value;
			}
		} // ChangesMade

	
		#endregion properties
		
	/// <summary>
	/// Stays null unless components are added to it, which is why Dispose checks for null before
	/// disposing it.
	/// </summary>
	private System.ComponentModel.Container components = null;
		
		/// <summary> 
		/// SettingsScreen constructor.
		/// </summary>
		/// <remarks>
		/// </remarks>
		/// <returns>None.</returns>
		public SettingsScreen()
		{				
			// Must run first: every control field is null until this call creates it, and every
			// later step sets the text, color, mask or items of those controls.
			InitializeComponent();
            
            //Set labels based on region:
            if (CSGlobals.ClubRegion == CSConstants.SPANISH)
            {
                // In the Spanish region these labels override the English text that
                // InitializeComponent has just set.
                this.grpClubInformation.Text = "Información del negocio";
                this.lblClubName.Text = "Nombre";
                this.lblAddress1.Text = "Dirección1";
                this.lblAddress2.Text = "Dirección2";
                this.lblCity.Text = "Ciudad";
                this.lblState.Text = "Estado/Provincia";
                this.lblZipCode.Text = "Código postal";
                this.lblPrimaryPhone.Text = "Teléfono primario";
                this.lblSecondaryPhone.Text = "Teléfono secundario";
                this.lblFax.Text = "Fax";
                this.grpLicenseInfo.Text = "Información de licencia";
                this.lblMaxMembers.Text = "Máximo número de miembros";
                this.lblLicenseExpires.Text = "Expiración de licencia";
                this.grpSettingsInformation.Text = "Información de configuración";
                this.lblPicturesDirectory.Text = "Directorio de fotografías";
                this.lblImagesDirectory.Text = "Directorio de imágenes";
                this.lblStationID.Text = "Estación";

                this.grpUtilities.Text = "Utilidades";
                // This label stays in English even in the Spanish block. The customer check
                // further down can replace it again.
                this.cmdAddLockers.Text = "Add Lockers";
                this.cmdSetWarnings.Text = "Configurar alertas";
                this.btnEditMerchantInfo.Text = "Editar info mercader";
                this.cmdDetailsSetUp.Text = "Configurar detalles";
                this.cmdSaveChanges.Text = "Guardar cambios";
                this.cmdEditIDItems.Text = "Editar ID de items";
                this.cmdEditCampaigns.Text = "Editar campañas";
                this.cmdRegister.Text = "Registrar";
                this.cmdGuestPassUnits.Text = "Unidad pase acompañante";
                this.btnNextCardnumber.Text = "Siguiente No. tarjeta";
            }//end if (CSGlobals.ClubRegion == CSConstants.SPANISH)

			//Set some settings that cannot be changed:
			this.txtMaxMembers.Enabled = false;
			// License values are display-only. PopulateFieldsFromDB fills them, but SaveClubInfo
			// never writes either of them back.
			this.dtLicenseExpires.Enabled = false;

			//Initialize the changes boolean:
			this.bChangesMade = false;

			//Sets the button back color:
			this.btnNextCardnumber.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.cmdGuestPassUnits.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.cmdRegister.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.cmdDetailsSetUp.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.cmdEditIDItems.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.cmdEditCampaigns.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.cmdSaveChanges.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.cmdSetWarnings.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.cmdChangeImagesDirectory.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.cmdChangePicturesDirectory.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnEditMerchantInfo.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.cmdAddLockers.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnSMTP.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnDatabaseBackup.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnCustomText.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnAddEditWeightsMeasures.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnCheckinSettings.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnAddEditMemberCheckins.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnQuickBooks.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnMiscSettings.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnChangeDocsDir.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            this.btnMultiClub.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

			//Set the masks:
			this.txtPrimaryPhone.Mask = CSGlobals.PhoneMask;
			// These assignments replace the "(###) ###-####" mask set by the designer, so the
			// phone format follows CSGlobals.PhoneMask for all three boxes.
			this.txtSecondaryPhone.Mask = CSGlobals.PhoneMask;
			this.txtFax.Mask = CSGlobals.PhoneMask;
           

            // Runs after the Spanish block, so for this customer the locker button text is
            // replaced whatever the region.
            if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BASIL_MUGS) 
            {
                this.cmdAddLockers.Text = "Add MUGS";
            }//end if
            //reset labels based on UK region:
            if (CSGlobals.ClubRegion == CSConstants.UNITED_KINGDOM)
            {
                // Also runs after the Spanish block, so in the UK region these two labels get the
                // British wording.
                this.lblZipCode.Text = "Postal Code";
                this.lblState.Text = "County";
            }//end if

			//Populate the STATES combo box:
            if (this.cboState.Items.Count != 0) this.cboState.Items.Clear();
            // When the query succeeds, the list starts with a placeholder entry, NONE or NINGUNO,
            // followed by the table's states in State order. Item 0 is therefore not a state taken
            // from the table.
            string sSQL = "Select * from States ORDER BY State";
            try
            {
                DataSet dsStates = CSUtilities.GetDataSet("state",sSQL);
                // If GetDataSet returns null without throwing, the list stays empty. Only an
                // exception leads to the hard-coded fallback list in the catch.
                if (dsStates != null)
                {
                    if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                    {
                        this.cboState.Items.Add("NINGUNO");
                    }//end if
                    else
                    {
                        this.cboState.Items.Add("NONE");
                    }//end else

                    // Reads Tables[0], so the dataset must hold at least one table; otherwise the
                    // access throws and control passes to the catch.
                    int iRecordCount = dsStates.Tables[0].Rows.Count;
                    for (int x = 0; x < iRecordCount; x++)
                    {
                        // Each row's State column is added as text. A database null becomes an
                        // empty item through ToString.
                        this.cboState.Items.Add(dsStates.Tables[0].Rows[x]["State"].ToString());
                    }//end for

                }//end if
            }//end try
            catch (Exception ex) 
            {
                string tempStr = ex.Message;
                //Load with hardcoded STATES
                for (int i = 0; i < CSConstants.FullStatesUS.Length; i++)
                {
                    // The fallback list has no leading placeholder entry, so its item positions
                    // differ from those of the database-loaded list.
                    this.cboState.Items.Add(CSConstants.FullStatesUS[i]);
                }//end for
            }//end catch


            //Now populate the rest of the controls on the tab:
			this.PopulateFieldsFromDB();

			//Initialize the changes boolean:
			this.bChangesMade = false;

		} // end SettingsScreen()


		#region methods

		/// <summary> 
		/// Dispose method.
		/// </summary>
		/// <remarks>
		/// </remarks>
		/// <returns>None.</returns>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit Dispose call (disposing
			// true). The base call runs in both cases.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			} // end if( disposeing)
			
			//Regardless, call the base class:
			base.Dispose( disposing );

		} // end Dispose()


		/// <summary> 
		/// PopulateFieldsFromDB method.
		/// </summary>
		/// <remarks>
		/// </remarks>
		/// <returns>None.</returns>
		private void PopulateFieldsFromDB()
		{
			//Sets the club and station IDs appropriately
			this.m_ClubID = CSGlobals.ClubID;
			// Both IDs start from the globals. The queries below may replace them with the values
			// stored in the rows they read.
			this.m_StationID = CSGlobals.StationID;

			//Build the sql statement for getting the club information:
			System.Text.StringBuilder sSQL = new System.Text.StringBuilder("Select * from ClubInformation WHERE ClubID = ", 150);
			// For ClubID 7 this builds "Select * from ClubInformation WHERE ClubID = 7". The ID is
			// numeric, so it is appended without quotes.
			sSQL.Append(this.m_ClubID);

			//Declare the datasets:
			DataSet dsClubInfo = null;
			// Both datasets are declared outside the try so the finally block can dispose
			// whichever ones were created, even when an exception is thrown midway.
			DataSet dsSettingsInfo = null;
	 
			// Any exception inside this try, including the ones it throws itself, reaches the bare
			// catch below and is replaced by the localized club-information message. The
			// constructor does not catch it, so a load failure makes constructing the control
			// throw.
			try
			{
				dsClubInfo = CSUtilities.GetDataSet( "Club Info", sSQL.ToString() );
				// A null result is turned into an exception so the catch handles it like any other
				// load failure.
				if( dsClubInfo == null)
				{
					if (CSGlobals.ClubRegion==CSConstants.SPANISH)
					{
						throw new System.Exception( "Ha ocurrido un error obteniendo la información del club");
					}
					else
					{
						throw new System.Exception( "Error retrieving club information");
					}
			
				} // end if(dsClubInfo == null )

				//Else we have some data, so populate the controls:
				if( dsClubInfo.Tables[0].Rows.Count != 0 )
				{
					// Populate the controls:
					//Get the record at index zero:
					this.m_ClubID = (int)dsClubInfo.Tables[0].Rows[0]["ClubID"];
                    // The ClubID just above is unboxed as int, so that column must hold an int or
                    // the cast throws. The remaining columns are read with ToString, so a database
                    // null becomes an empty string.
                    String sClubName = dsClubInfo.Tables[0].Rows[0]["Name"].ToString();
                    String sAddress1 = dsClubInfo.Tables[0].Rows[0]["Address1"].ToString();
                    String sAddress2 = dsClubInfo.Tables[0].Rows[0]["Address2"].ToString();
                    String sCity = dsClubInfo.Tables[0].Rows[0]["City"].ToString();
                    String sState = dsClubInfo.Tables[0].Rows[0]["State"].ToString();
                    String sZip = dsClubInfo.Tables[0].Rows[0]["Zip"].ToString();
                    String sZipPlusFour = dsClubInfo.Tables[0].Rows[0]["ZipPlusFour"].ToString();
                    String sEmailAddress = dsClubInfo.Tables[0].Rows[0]["Email"].ToString();
                    String sPhone1 = dsClubInfo.Tables[0].Rows[0]["Phone1"].ToString();
                    String sPhone2 = dsClubInfo.Tables[0].Rows[0]["Phone2"].ToString();
                    String sFax = dsClubInfo.Tables[0].Rows[0]["Fax"].ToString();
                    String sBillingDOM = dsClubInfo.Tables[0].Rows[0]["DefaultBillingDOM"].ToString();

                    // Billing-day parse: "15" gives 15. An empty string from a database null,
                    // non-numeric text or a value outside the short range throws, the empty catch
                    // swallows it, and 0 is kept.
                    short iBillingDOM = 0;

                    try
                    {
                        iBillingDOM = System.Convert.ToInt16(sBillingDOM);

                    }
                    catch (System.Exception ex) { }
                    // The value is published to CSGlobals here. SaveClubInfo writes the current
                    // global value back to DefaultBillingDOM, so this screen never edits it
                    // directly.
                    CSGlobals.DefaultBillingDOM = iBillingDOM;

					// Populate the controls:
					this.txtClubName.Text = sClubName;
					this.txtAddress1.Text = sAddress1;
					this.txtAddress2.Text = sAddress2;
					this.txtCity.Text = sCity;
					// The stored state is matched against the items the constructor loaded, so the
					// state list must be filled before this method runs.
					CSUtilities.SetComboBoxTo(sState, this.cboState);
					this.txtZipCode.Text = sZip;
					this.txtZipPlus4.Text = sZipPlusFour;
					this.txtPrimaryPhone.Text = sPhone1;
					this.txtSecondaryPhone.Text = sPhone2;
					this.txtFax.Text = sFax;
					this.txtEmailAddress.Text = sEmailAddress;

					///Get the club settings.
					sSQL = new System.Text.StringBuilder("Select * from Settings where ClubID = ", 100);
					// Keys on the ClubID from the row just read and on the station ID taken from
					// the globals.
					sSQL.Append(this.m_ClubID);
					sSQL.Append(" AND StationID = ");
					sSQL.Append(this.m_StationID);

					dsSettingsInfo = CSUtilities.GetDataSet( "Club Info", sSQL.ToString() );
		
					if( dsSettingsInfo == null)
					{
						// This English-only text never reaches the user, because the catch below
						// replaces it with the localized club-information message.
						throw new System.Exception( "Error retrieving club settings");
					} // end if(dsSettingsInfo == null )
			
					//Else we have some data, so populate the controls:
					if( dsSettingsInfo.Tables[0].Rows.Count != 0 )
					{
						// StationID, LicenseExpires and MaxMembers are unboxed as int, so they
						// must be non-null int columns; anything else throws an
						// InvalidCastException that ends in the catch.
						this.m_StationID = (int)dsSettingsInfo.Tables[0].Rows[0]["StationID"];
						int iLicenseExpires = (int)dsSettingsInfo.Tables[0].Rows[0]["LicenseExpires"];
                        String sRegistrationID = dsSettingsInfo.Tables[0].Rows[0]["RegistrationID"].ToString();
						int iMaxMembers = (int)dsSettingsInfo.Tables[0].Rows[0]["MaxMembers"];
						String sPicturesDirectory = dsSettingsInfo.Tables[0].Rows[0]["PicturesDirectory"].ToString();
						//If the pictures directory is empty, fill it in with our default:
						if(sPicturesDirectory.Length == 0 )
						{
							// An empty stored path falls back to the global default, so the box
							// shows CSGlobals.PicturesDir instead of a blank.
							sPicturesDirectory = CSGlobals.PicturesDir;
						}// end if sPicturesDirectory.Length == 0

						String sImagesDirectory = dsSettingsInfo.Tables[0].Rows[0]["ImagesDirectory"].ToString();

						//If the images directory is empty, fill it in with our default:
						if(sImagesDirectory.Length == 0 )
						{
							// The images path follows the same empty-means-default rule, using
							// CSGlobals.ImagesDir.
							sImagesDirectory = CSGlobals.ImagesDir ;
						}// end if sImagesDirectory.Length == 0

                        // The documents path follows the same rule; an empty value becomes
                        // CSGlobals.DocsDir.
                        String sDocsDirectory = dsSettingsInfo.Tables[0].Rows[0]["DocsDirectory"].ToString();
                        //If the documents directory is empty, fill it in with our default:
                        if (sDocsDirectory.Length == 0) sDocsDirectory = CSGlobals.DocsDir;
						//Fill in the checkin settings variables:
                        String sInputDevice = dsSettingsInfo.Tables[0].Rows[0]["CheckinInputDevice"].ToString();
                        String sCheckinDisplayTime = dsSettingsInfo.Tables[0].Rows[0]["CheckinDisplayTime"].ToString();
                        short iInputDevice = 0;
                        short iDisplayTime = 10;


                        try
                        {
                            iInputDevice = System.Convert.ToInt16(sInputDevice);

                        }
                        catch (System.Exception ex){}

                        try
                        {
                            iDisplayTime = System.Convert.ToInt16(sCheckinDisplayTime);

                        }
                        catch (System.Exception ex){}

						//Get the description from the STATIONS table:
						String sStationSQL = "Select Description from Stations where StationID = " + this.m_StationID;
						// Looks up the description for the station ID just read from the Settings
						// row.
						DataSet dsTemp = CSUtilities.GetDataSet("Stations", sStationSQL);

						// A null dataset and a dataset with no rows both produce the same front
						// desk default, in the current language.
						if(dsTemp != null)
						{
							if(dsTemp.Tables[0].Rows.Count != 0)
							{
								this.txtStationID.Text = dsTemp.Tables[0].Rows[0]["Description"].ToString();
							}
							else
							{
                                //Make the default
                                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                                {
                                    this.txtStationID.Text = "Recepción";
                                }
                                else
                                {
                                    this.txtStationID.Text = "Front Desk";
                                }
							}//end else
							// Only this lookup dataset is disposed here. The club and settings
							// datasets are disposed in the finally block.
							dsTemp.Dispose();

						}//end if
						else 
						{
                            //Make the default
                            if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                            {
                                this.txtStationID.Text = "Recepción";
                            }
                            else
                            {
                                this.txtStationID.Text = "Front Desk";
                            }
						}//end else


                        // The stored integer is converted to a date by CSUtilities.MakeDateFromInt
                        // before it is shown in the picker.
                        this.dtLicenseExpires.Value = CSUtilities.MakeDateFromInt(iLicenseExpires);
                        // Registered installs show MaxMembers from the Settings row. Otherwise the
                        // box shows CSGlobals.MaxMembers.
                        if (CSGlobals.isRegistered)
                        {
                            this.txtMaxMembers.Text = iMaxMembers.ToString();
                        }
                        else
                        {
                            this.txtMaxMembers.Text = CSGlobals.MaxMembers.ToString();
                        }
						// The directory boxes are filled only when a Settings row exists. With no
						// row they stay empty, and SaveClubInfo substitutes the global defaults on
						// save.
						this.txtPicturesDirectory.Text = sPicturesDirectory;
						this.txtImagesDirectory.Text = sImagesDirectory;
                        this.txtDocumentsDirectory.Text = sDocsDirectory;

					}//end if
					
					//Population complete
				}//end if


			} // end try
			catch
			{
				// The bare catch discards the original exception and its message, so callers
				// cannot tell which query or cast failed.
				if (CSGlobals.ClubRegion==CSConstants.SPANISH)
				{
					throw new System.Exception( "Ha ocurrido un error obteniendo la información del club");
				}
				else
				{
					throw new System.Exception( "Error retrieving club information");
				}
			
			}
			finally
			{
				// Runs on both success and failure. Setting the locals to null has no effect
				// outside this method.
				if(dsClubInfo != null)
				{
					dsClubInfo.Dispose();
					dsClubInfo = null;
				}
				if(dsSettingsInfo != null)
				{
					dsSettingsInfo.Dispose();
					dsSettingsInfo = null;
				}//end if
			}//end finally

		} // end PopulateFieldsFromDB()

		#endregion methods

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlSettingsInfo = new System.Windows.Forms.Panel();
            this.grpUtilities = new System.Windows.Forms.GroupBox();
            this.btnMiscSettings = new System.Windows.Forms.Button();
            this.btnQuickBooks = new System.Windows.Forms.Button();
            this.btnAddEditMemberCheckins = new System.Windows.Forms.Button();
            this.btnCheckinSettings = new System.Windows.Forms.Button();
            this.btnAddEditWeightsMeasures = new System.Windows.Forms.Button();
            this.btnCustomText = new System.Windows.Forms.Button();
            this.btnDatabaseBackup = new System.Windows.Forms.Button();
            this.btnNextCardnumber = new System.Windows.Forms.Button();
            this.cmdGuestPassUnits = new System.Windows.Forms.Button();
            this.cmdRegister = new System.Windows.Forms.Button();
            this.cmdDetailsSetUp = new System.Windows.Forms.Button();
            this.cmdEditIDItems = new System.Windows.Forms.Button();
            this.cmdEditCampaigns = new System.Windows.Forms.Button();
            this.cmdSaveChanges = new System.Windows.Forms.Button();
            this.btnEditMerchantInfo = new System.Windows.Forms.Button();
            this.cmdAddLockers = new System.Windows.Forms.Button();
            this.cmdSetWarnings = new System.Windows.Forms.Button();
            this.grpSettingsInformation = new System.Windows.Forms.GroupBox();
            this.btnChangeDocsDir = new System.Windows.Forms.Button();
            this.txtDocumentsDirectory = new System.Windows.Forms.TextBox();
            this.lblDocumentsDir = new System.Windows.Forms.Label();
            this.cmdChangeImagesDirectory = new System.Windows.Forms.Button();
            this.cmdChangePicturesDirectory = new System.Windows.Forms.Button();
            this.txtImagesDirectory = new System.Windows.Forms.TextBox();
            this.lblImagesDirectory = new System.Windows.Forms.Label();
            this.txtPicturesDirectory = new System.Windows.Forms.TextBox();
            this.lblPicturesDirectory = new System.Windows.Forms.Label();
            this.txtStationID = new System.Windows.Forms.TextBox();
            this.lblStationID = new System.Windows.Forms.Label();
            this.grpLicenseInfo = new System.Windows.Forms.GroupBox();
            this.dtLicenseExpires = new System.Windows.Forms.DateTimePicker();
            this.lblLicenseExpires = new System.Windows.Forms.Label();
            this.txtMaxMembers = new System.Windows.Forms.TextBox();
            this.lblMaxMembers = new System.Windows.Forms.Label();
            this.grpClubInformation = new System.Windows.Forms.GroupBox();
            this.btnSMTP = new System.Windows.Forms.Button();
            this.lblFax = new System.Windows.Forms.Label();
            this.lblSecondaryPhone = new System.Windows.Forms.Label();
            this.lblPrimaryPhone = new System.Windows.Forms.Label();
            this.txtFax = new FlxMaskBox.FlexMaskEditBox();
            this.txtSecondaryPhone = new FlxMaskBox.FlexMaskEditBox();
            this.txtPrimaryPhone = new FlxMaskBox.FlexMaskEditBox();
            this.txtZipPlus4 = new FlxMaskBox.FlexMaskEditBox();
            this.txtZipCode = new System.Windows.Forms.TextBox();
            this.lblZipCode = new System.Windows.Forms.Label();
            this.cboState = new System.Windows.Forms.ComboBox();
            this.lblState = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtEmailAddress = new System.Windows.Forms.TextBox();
            this.lblEmailAddress = new System.Windows.Forms.Label();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.txtClubName = new System.Windows.Forms.TextBox();
            this.lblClubName = new System.Windows.Forms.Label();
            this.btnMultiClub = new System.Windows.Forms.Button();
            this.pnlSettingsInfo.SuspendLayout();
            this.grpUtilities.SuspendLayout();
            this.grpSettingsInformation.SuspendLayout();
            this.grpLicenseInfo.SuspendLayout();
            this.grpClubInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSettingsInfo
            // 
            this.pnlSettingsInfo.AutoScroll = true;
            this.pnlSettingsInfo.Controls.Add(this.grpUtilities);
            this.pnlSettingsInfo.Controls.Add(this.grpSettingsInformation);
            this.pnlSettingsInfo.Controls.Add(this.grpLicenseInfo);
            this.pnlSettingsInfo.Controls.Add(this.grpClubInformation);
            this.pnlSettingsInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSettingsInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlSettingsInfo.Name = "pnlSettingsInfo";
            this.pnlSettingsInfo.Size = new System.Drawing.Size(1135, 743);
            this.pnlSettingsInfo.TabIndex = 0;
            // 
            // grpUtilities
            // 
            this.grpUtilities.Controls.Add(this.btnMultiClub);
            this.grpUtilities.Controls.Add(this.btnMiscSettings);
            this.grpUtilities.Controls.Add(this.btnQuickBooks);
            this.grpUtilities.Controls.Add(this.btnAddEditMemberCheckins);
            this.grpUtilities.Controls.Add(this.btnCheckinSettings);
            this.grpUtilities.Controls.Add(this.btnAddEditWeightsMeasures);
            this.grpUtilities.Controls.Add(this.btnCustomText);
            this.grpUtilities.Controls.Add(this.btnDatabaseBackup);
            this.grpUtilities.Controls.Add(this.btnNextCardnumber);
            this.grpUtilities.Controls.Add(this.cmdGuestPassUnits);
            this.grpUtilities.Controls.Add(this.cmdRegister);
            this.grpUtilities.Controls.Add(this.cmdDetailsSetUp);
            this.grpUtilities.Controls.Add(this.cmdEditIDItems);
            this.grpUtilities.Controls.Add(this.cmdEditCampaigns);
            this.grpUtilities.Controls.Add(this.cmdSaveChanges);
            this.grpUtilities.Controls.Add(this.btnEditMerchantInfo);
            this.grpUtilities.Controls.Add(this.cmdAddLockers);
            this.grpUtilities.Controls.Add(this.cmdSetWarnings);
            this.grpUtilities.Location = new System.Drawing.Point(35, 431);
            this.grpUtilities.Name = "grpUtilities";
            this.grpUtilities.Size = new System.Drawing.Size(1066, 297);
            this.grpUtilities.TabIndex = 9;
            this.grpUtilities.TabStop = false;
            this.grpUtilities.Text = "UTILITIES";
            this.grpUtilities.Enter += new System.EventHandler(this.grpUtilities_Enter);
            // 
            // btnMiscSettings
            // 
            this.btnMiscSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMiscSettings.Location = new System.Drawing.Point(191, 211);
            this.btnMiscSettings.Name = "btnMiscSettings";
            this.btnMiscSettings.Size = new System.Drawing.Size(155, 73);
            this.btnMiscSettings.TabIndex = 13;
            this.btnMiscSettings.Text = "Misc Settings";
            this.btnMiscSettings.Click += new System.EventHandler(this.btnMiscSettings_Click);
            // 
            // btnQuickBooks
            // 
            this.btnQuickBooks.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnQuickBooks.Location = new System.Drawing.Point(366, 211);
            this.btnQuickBooks.Name = "btnQuickBooks";
            this.btnQuickBooks.Size = new System.Drawing.Size(155, 73);
            this.btnQuickBooks.TabIndex = 14;
            this.btnQuickBooks.Text = "Quick Books";
            this.btnQuickBooks.Click += new System.EventHandler(this.btnQuickBooks_Click);
            // 
            // btnAddEditMemberCheckins
            // 
            this.btnAddEditMemberCheckins.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddEditMemberCheckins.Location = new System.Drawing.Point(716, 211);
            this.btnAddEditMemberCheckins.Name = "btnAddEditMemberCheckins";
            this.btnAddEditMemberCheckins.Size = new System.Drawing.Size(155, 73);
            this.btnAddEditMemberCheckins.TabIndex = 16;
            this.btnAddEditMemberCheckins.Text = "Add/Edit Member Checkins";
            this.btnAddEditMemberCheckins.Click += new System.EventHandler(this.btnAddEditMemberCheckins_Click);
            // 
            // btnCheckinSettings
            // 
            this.btnCheckinSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCheckinSettings.Location = new System.Drawing.Point(16, 211);
            this.btnCheckinSettings.Name = "btnCheckinSettings";
            this.btnCheckinSettings.Size = new System.Drawing.Size(155, 73);
            this.btnCheckinSettings.TabIndex = 12;
            this.btnCheckinSettings.Text = "Edit Checkin Settings";
            this.btnCheckinSettings.Click += new System.EventHandler(this.btnCheckinSettings_Click);
            // 
            // btnAddEditWeightsMeasures
            // 
            this.btnAddEditWeightsMeasures.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddEditWeightsMeasures.Location = new System.Drawing.Point(541, 211);
            this.btnAddEditWeightsMeasures.Name = "btnAddEditWeightsMeasures";
            this.btnAddEditWeightsMeasures.Size = new System.Drawing.Size(155, 73);
            this.btnAddEditWeightsMeasures.TabIndex = 15;
            this.btnAddEditWeightsMeasures.Text = "Add/Edit Weights and Measures";
            this.btnAddEditWeightsMeasures.Click += new System.EventHandler(this.btnAddEditWeightsMeasures_Click);
            // 
            // btnCustomText
            // 
            this.btnCustomText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCustomText.Location = new System.Drawing.Point(891, 120);
            this.btnCustomText.Name = "btnCustomText";
            this.btnCustomText.Size = new System.Drawing.Size(155, 73);
            this.btnCustomText.TabIndex = 11;
            this.btnCustomText.Text = "Custom Text";
            this.btnCustomText.Click += new System.EventHandler(this.btnCustomText_Click);
            // 
            // btnDatabaseBackup
            // 
            this.btnDatabaseBackup.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDatabaseBackup.Location = new System.Drawing.Point(891, 28);
            this.btnDatabaseBackup.Name = "btnDatabaseBackup";
            this.btnDatabaseBackup.Size = new System.Drawing.Size(155, 73);
            this.btnDatabaseBackup.TabIndex = 5;
            this.btnDatabaseBackup.Text = "Database Backup";
            this.btnDatabaseBackup.Click += new System.EventHandler(this.btnDatabaseBackup_Click);
            // 
            // btnNextCardnumber
            // 
            this.btnNextCardnumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNextCardnumber.Location = new System.Drawing.Point(716, 120);
            this.btnNextCardnumber.Name = "btnNextCardnumber";
            this.btnNextCardnumber.Size = new System.Drawing.Size(155, 73);
            this.btnNextCardnumber.TabIndex = 10;
            this.btnNextCardnumber.Text = "Next Card Number";
            this.btnNextCardnumber.Click += new System.EventHandler(this.ButtonNextCardnumber_Click);
            // 
            // cmdGuestPassUnits
            // 
            this.cmdGuestPassUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdGuestPassUnits.Location = new System.Drawing.Point(716, 28);
            this.cmdGuestPassUnits.Name = "cmdGuestPassUnits";
            this.cmdGuestPassUnits.Size = new System.Drawing.Size(155, 73);
            this.cmdGuestPassUnits.TabIndex = 4;
            this.cmdGuestPassUnits.Text = "Guest Pass Units";
            this.cmdGuestPassUnits.Click += new System.EventHandler(this.cmdGuestPassUnits_Click);
            // 
            // cmdRegister
            // 
            this.cmdRegister.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdRegister.Location = new System.Drawing.Point(541, 120);
            this.cmdRegister.Name = "cmdRegister";
            this.cmdRegister.Size = new System.Drawing.Size(155, 73);
            this.cmdRegister.TabIndex = 9;
            this.cmdRegister.Text = "Register";
            this.cmdRegister.Click += new System.EventHandler(this.cmdRegister_Click);
            // 
            // cmdDetailsSetUp
            // 
            this.cmdDetailsSetUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdDetailsSetUp.Location = new System.Drawing.Point(191, 120);
            this.cmdDetailsSetUp.Name = "cmdDetailsSetUp";
            this.cmdDetailsSetUp.Size = new System.Drawing.Size(155, 73);
            this.cmdDetailsSetUp.TabIndex = 7;
            this.cmdDetailsSetUp.Text = "Classifications";
            this.cmdDetailsSetUp.Click += new System.EventHandler(this.cmdDetailsSetUp_Click);
            // 
            // cmdEditIDItems
            // 
            this.cmdEditIDItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdEditIDItems.Location = new System.Drawing.Point(366, 120);
            this.cmdEditIDItems.Name = "cmdEditIDItems";
            this.cmdEditIDItems.Size = new System.Drawing.Size(155, 73);
            this.cmdEditIDItems.TabIndex = 8;
            this.cmdEditIDItems.Text = "Edit Custom Fields";
            this.cmdEditIDItems.Click += new System.EventHandler(this.cmdEditIDItems_Click);
            // 
            // cmdEditCampaigns
            // 
            this.cmdEditCampaigns.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdEditCampaigns.Location = new System.Drawing.Point(541, 28);
            this.cmdEditCampaigns.Name = "cmdEditCampaigns";
            this.cmdEditCampaigns.Size = new System.Drawing.Size(155, 73);
            this.cmdEditCampaigns.TabIndex = 3;
            this.cmdEditCampaigns.Text = "Edit Campaigns";
            this.cmdEditCampaigns.Click += new System.EventHandler(this.cmdEditCampaigns_Click);
            // 
            // cmdSaveChanges
            // 
            this.cmdSaveChanges.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSaveChanges.Location = new System.Drawing.Point(366, 28);
            this.cmdSaveChanges.Name = "cmdSaveChanges";
            this.cmdSaveChanges.Size = new System.Drawing.Size(155, 73);
            this.cmdSaveChanges.TabIndex = 2;
            this.cmdSaveChanges.Text = "Save Changes";
            this.cmdSaveChanges.Click += new System.EventHandler(this.cmdSaveChanges_Click);
            // 
            // btnEditMerchantInfo
            // 
            this.btnEditMerchantInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEditMerchantInfo.Location = new System.Drawing.Point(191, 28);
            this.btnEditMerchantInfo.Name = "btnEditMerchantInfo";
            this.btnEditMerchantInfo.Size = new System.Drawing.Size(155, 73);
            this.btnEditMerchantInfo.TabIndex = 1;
            this.btnEditMerchantInfo.Text = "Edit Merchant Info";
            this.btnEditMerchantInfo.Click += new System.EventHandler(this.EditMerchantInfo_Click);
            // 
            // cmdAddLockers
            // 
            this.cmdAddLockers.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdAddLockers.Location = new System.Drawing.Point(16, 28);
            this.cmdAddLockers.Name = "cmdAddLockers";
            this.cmdAddLockers.Size = new System.Drawing.Size(155, 73);
            this.cmdAddLockers.TabIndex = 0;
            this.cmdAddLockers.Text = "Add Lockers";
            this.cmdAddLockers.Click += new System.EventHandler(this.cmdAddLockers_Click);
            // 
            // cmdSetWarnings
            // 
            this.cmdSetWarnings.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSetWarnings.Location = new System.Drawing.Point(16, 120);
            this.cmdSetWarnings.Name = "cmdSetWarnings";
            this.cmdSetWarnings.Size = new System.Drawing.Size(155, 73);
            this.cmdSetWarnings.TabIndex = 6;
            this.cmdSetWarnings.Text = "Set Warnings";
            this.cmdSetWarnings.Click += new System.EventHandler(this.cmdSetWarnings_Click);
            // 
            // grpSettingsInformation
            // 
            this.grpSettingsInformation.Controls.Add(this.btnChangeDocsDir);
            this.grpSettingsInformation.Controls.Add(this.txtDocumentsDirectory);
            this.grpSettingsInformation.Controls.Add(this.lblDocumentsDir);
            this.grpSettingsInformation.Controls.Add(this.cmdChangeImagesDirectory);
            this.grpSettingsInformation.Controls.Add(this.cmdChangePicturesDirectory);
            this.grpSettingsInformation.Controls.Add(this.txtImagesDirectory);
            this.grpSettingsInformation.Controls.Add(this.lblImagesDirectory);
            this.grpSettingsInformation.Controls.Add(this.txtPicturesDirectory);
            this.grpSettingsInformation.Controls.Add(this.lblPicturesDirectory);
            this.grpSettingsInformation.Controls.Add(this.txtStationID);
            this.grpSettingsInformation.Controls.Add(this.lblStationID);
            this.grpSettingsInformation.Location = new System.Drawing.Point(381, 239);
            this.grpSettingsInformation.Name = "grpSettingsInformation";
            this.grpSettingsInformation.Size = new System.Drawing.Size(720, 178);
            this.grpSettingsInformation.TabIndex = 2;
            this.grpSettingsInformation.TabStop = false;
            this.grpSettingsInformation.Text = "SETTINGS INFORMATION";
            // 
            // btnChangeDocsDir
            // 
            this.btnChangeDocsDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChangeDocsDir.Location = new System.Drawing.Point(650, 92);
            this.btnChangeDocsDir.Name = "btnChangeDocsDir";
            this.btnChangeDocsDir.Size = new System.Drawing.Size(46, 26);
            this.btnChangeDocsDir.TabIndex = 9;
            this.btnChangeDocsDir.Text = ". . .";
            this.btnChangeDocsDir.Click += new System.EventHandler(this.btnChangeDocsDir_Click);
            // 
            // txtDocumentsDirectory
            // 
            this.txtDocumentsDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtDocumentsDirectory.Location = new System.Drawing.Point(215, 95);
            this.txtDocumentsDirectory.Name = "txtDocumentsDirectory";
            this.txtDocumentsDirectory.Size = new System.Drawing.Size(418, 26);
            this.txtDocumentsDirectory.TabIndex = 7;
            // 
            // lblDocumentsDir
            // 
            this.lblDocumentsDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblDocumentsDir.Location = new System.Drawing.Point(8, 97);
            this.lblDocumentsDir.Name = "lblDocumentsDir";
            this.lblDocumentsDir.Size = new System.Drawing.Size(181, 18);
            this.lblDocumentsDir.TabIndex = 8;
            this.lblDocumentsDir.Text = "Documents Directory";
            this.lblDocumentsDir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdChangeImagesDirectory
            // 
            this.cmdChangeImagesDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdChangeImagesDirectory.Location = new System.Drawing.Point(651, 54);
            this.cmdChangeImagesDirectory.Name = "cmdChangeImagesDirectory";
            this.cmdChangeImagesDirectory.Size = new System.Drawing.Size(46, 26);
            this.cmdChangeImagesDirectory.TabIndex = 3;
            this.cmdChangeImagesDirectory.Text = ". . .";
            this.cmdChangeImagesDirectory.Click += new System.EventHandler(this.cmdChangeImagesDirectory_Click);
            // 
            // cmdChangePicturesDirectory
            // 
            this.cmdChangePicturesDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdChangePicturesDirectory.Location = new System.Drawing.Point(653, 15);
            this.cmdChangePicturesDirectory.Name = "cmdChangePicturesDirectory";
            this.cmdChangePicturesDirectory.Size = new System.Drawing.Size(46, 26);
            this.cmdChangePicturesDirectory.TabIndex = 2;
            this.cmdChangePicturesDirectory.Text = ". . .";
            this.cmdChangePicturesDirectory.Click += new System.EventHandler(this.cmdChangePicturesDirectory_Click);
            // 
            // txtImagesDirectory
            // 
            this.txtImagesDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtImagesDirectory.Location = new System.Drawing.Point(215, 58);
            this.txtImagesDirectory.Name = "txtImagesDirectory";
            this.txtImagesDirectory.Size = new System.Drawing.Size(418, 26);
            this.txtImagesDirectory.TabIndex = 1;
            this.txtImagesDirectory.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtImagesDirectory.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // lblImagesDirectory
            // 
            this.lblImagesDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblImagesDirectory.Location = new System.Drawing.Point(10, 61);
            this.lblImagesDirectory.Name = "lblImagesDirectory";
            this.lblImagesDirectory.Size = new System.Drawing.Size(185, 18);
            this.lblImagesDirectory.TabIndex = 2;
            this.lblImagesDirectory.Text = "Images Directory";
            this.lblImagesDirectory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPicturesDirectory
            // 
            this.txtPicturesDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtPicturesDirectory.Location = new System.Drawing.Point(215, 18);
            this.txtPicturesDirectory.Name = "txtPicturesDirectory";
            this.txtPicturesDirectory.Size = new System.Drawing.Size(418, 26);
            this.txtPicturesDirectory.TabIndex = 0;
            this.txtPicturesDirectory.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtPicturesDirectory.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // lblPicturesDirectory
            // 
            this.lblPicturesDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblPicturesDirectory.Location = new System.Drawing.Point(10, 20);
            this.lblPicturesDirectory.Name = "lblPicturesDirectory";
            this.lblPicturesDirectory.Size = new System.Drawing.Size(184, 21);
            this.lblPicturesDirectory.TabIndex = 0;
            this.lblPicturesDirectory.Text = "Pictures Directory";
            this.lblPicturesDirectory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtStationID
            // 
            this.txtStationID.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtStationID.Location = new System.Drawing.Point(215, 136);
            this.txtStationID.Name = "txtStationID";
            this.txtStationID.Size = new System.Drawing.Size(418, 26);
            this.txtStationID.TabIndex = 1;
            this.txtStationID.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtStationID.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // lblStationID
            // 
            this.lblStationID.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblStationID.Location = new System.Drawing.Point(11, 138);
            this.lblStationID.Name = "lblStationID";
            this.lblStationID.Size = new System.Drawing.Size(175, 18);
            this.lblStationID.TabIndex = 6;
            this.lblStationID.Text = "Station Description";
            this.lblStationID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpLicenseInfo
            // 
            this.grpLicenseInfo.Controls.Add(this.dtLicenseExpires);
            this.grpLicenseInfo.Controls.Add(this.lblLicenseExpires);
            this.grpLicenseInfo.Controls.Add(this.txtMaxMembers);
            this.grpLicenseInfo.Controls.Add(this.lblMaxMembers);
            this.grpLicenseInfo.Location = new System.Drawing.Point(35, 239);
            this.grpLicenseInfo.Name = "grpLicenseInfo";
            this.grpLicenseInfo.Size = new System.Drawing.Size(319, 178);
            this.grpLicenseInfo.TabIndex = 1;
            this.grpLicenseInfo.TabStop = false;
            this.grpLicenseInfo.Text = "LICENSE INFORMATION";
            // 
            // dtLicenseExpires
            // 
            this.dtLicenseExpires.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.dtLicenseExpires.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtLicenseExpires.Location = new System.Drawing.Point(198, 65);
            this.dtLicenseExpires.Name = "dtLicenseExpires";
            this.dtLicenseExpires.Size = new System.Drawing.Size(108, 26);
            this.dtLicenseExpires.TabIndex = 3;
            // 
            // lblLicenseExpires
            // 
            this.lblLicenseExpires.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblLicenseExpires.Location = new System.Drawing.Point(14, 67);
            this.lblLicenseExpires.Name = "lblLicenseExpires";
            this.lblLicenseExpires.Size = new System.Drawing.Size(175, 18);
            this.lblLicenseExpires.TabIndex = 2;
            this.lblLicenseExpires.Text = "License Expires";
            this.lblLicenseExpires.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMaxMembers
            // 
            this.txtMaxMembers.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMaxMembers.Location = new System.Drawing.Point(200, 23);
            this.txtMaxMembers.Name = "txtMaxMembers";
            this.txtMaxMembers.Size = new System.Drawing.Size(108, 26);
            this.txtMaxMembers.TabIndex = 1;
            this.txtMaxMembers.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtMaxMembers.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // lblMaxMembers
            // 
            this.lblMaxMembers.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblMaxMembers.Location = new System.Drawing.Point(13, 27);
            this.lblMaxMembers.Name = "lblMaxMembers";
            this.lblMaxMembers.Size = new System.Drawing.Size(184, 18);
            this.lblMaxMembers.TabIndex = 0;
            this.lblMaxMembers.Text = "Maximum Members";
            this.lblMaxMembers.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblMaxMembers.Click += new System.EventHandler(this.lblMaxMembers_Click);
            // 
            // grpClubInformation
            // 
            this.grpClubInformation.Controls.Add(this.btnSMTP);
            this.grpClubInformation.Controls.Add(this.lblFax);
            this.grpClubInformation.Controls.Add(this.lblSecondaryPhone);
            this.grpClubInformation.Controls.Add(this.lblPrimaryPhone);
            this.grpClubInformation.Controls.Add(this.txtFax);
            this.grpClubInformation.Controls.Add(this.txtSecondaryPhone);
            this.grpClubInformation.Controls.Add(this.txtPrimaryPhone);
            this.grpClubInformation.Controls.Add(this.txtZipPlus4);
            this.grpClubInformation.Controls.Add(this.txtZipCode);
            this.grpClubInformation.Controls.Add(this.lblZipCode);
            this.grpClubInformation.Controls.Add(this.cboState);
            this.grpClubInformation.Controls.Add(this.lblState);
            this.grpClubInformation.Controls.Add(this.lblCity);
            this.grpClubInformation.Controls.Add(this.txtCity);
            this.grpClubInformation.Controls.Add(this.txtEmailAddress);
            this.grpClubInformation.Controls.Add(this.lblEmailAddress);
            this.grpClubInformation.Controls.Add(this.txtAddress2);
            this.grpClubInformation.Controls.Add(this.txtAddress1);
            this.grpClubInformation.Controls.Add(this.lblAddress2);
            this.grpClubInformation.Controls.Add(this.lblAddress1);
            this.grpClubInformation.Controls.Add(this.txtClubName);
            this.grpClubInformation.Controls.Add(this.lblClubName);
            this.grpClubInformation.Location = new System.Drawing.Point(23, 15);
            this.grpClubInformation.Name = "grpClubInformation";
            this.grpClubInformation.Size = new System.Drawing.Size(1078, 218);
            this.grpClubInformation.TabIndex = 0;
            this.grpClubInformation.TabStop = false;
            this.grpClubInformation.Text = "BUSINESS INFORMATION";
            // 
            // btnSMTP
            // 
            this.btnSMTP.Location = new System.Drawing.Point(577, 145);
            this.btnSMTP.Name = "btnSMTP";
            this.btnSMTP.Size = new System.Drawing.Size(138, 40);
            this.btnSMTP.TabIndex = 25;
            this.btnSMTP.Text = "E-mail Settings";
            this.btnSMTP.Click += new System.EventHandler(this.btnSMTP_Click);
            // 
            // lblFax
            // 
            this.lblFax.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblFax.Location = new System.Drawing.Point(745, 101);
            this.lblFax.Name = "lblFax";
            this.lblFax.Size = new System.Drawing.Size(145, 18);
            this.lblFax.TabIndex = 21;
            this.lblFax.Text = "Fax Number";
            this.lblFax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSecondaryPhone
            // 
            this.lblSecondaryPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblSecondaryPhone.Location = new System.Drawing.Point(743, 61);
            this.lblSecondaryPhone.Name = "lblSecondaryPhone";
            this.lblSecondaryPhone.Size = new System.Drawing.Size(145, 18);
            this.lblSecondaryPhone.TabIndex = 20;
            this.lblSecondaryPhone.Text = "Secondary Phone";
            this.lblSecondaryPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPrimaryPhone
            // 
            this.lblPrimaryPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblPrimaryPhone.Location = new System.Drawing.Point(745, 22);
            this.lblPrimaryPhone.Name = "lblPrimaryPhone";
            this.lblPrimaryPhone.Size = new System.Drawing.Size(145, 18);
            this.lblPrimaryPhone.TabIndex = 19;
            this.lblPrimaryPhone.Text = "Primary Phone";
            this.lblPrimaryPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFax
            // 
            this.txtFax.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtFax.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtFax.Location = new System.Drawing.Point(898, 99);
            this.txtFax.Mask = "(###) ###-####";
            this.txtFax.Name = "txtFax";
            this.txtFax.PromptChar = "_";
            this.txtFax.Size = new System.Drawing.Size(159, 26);
            this.txtFax.TabIndex = 9;
            this.txtFax.Enter += new FlxMaskBox.FlexMaskEditBox.EnterEventHandler(this.TextBox_Enter);
            this.txtFax.Leave += new FlxMaskBox.FlexMaskEditBox.LeaveEventHandler(this.TextBox_Leave);
            // 
            // txtSecondaryPhone
            // 
            this.txtSecondaryPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtSecondaryPhone.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSecondaryPhone.Location = new System.Drawing.Point(898, 59);
            this.txtSecondaryPhone.Mask = "(###) ###-####";
            this.txtSecondaryPhone.Name = "txtSecondaryPhone";
            this.txtSecondaryPhone.PromptChar = "_";
            this.txtSecondaryPhone.Size = new System.Drawing.Size(159, 26);
            this.txtSecondaryPhone.TabIndex = 8;
            this.txtSecondaryPhone.Enter += new FlxMaskBox.FlexMaskEditBox.EnterEventHandler(this.TextBox_Enter);
            this.txtSecondaryPhone.Leave += new FlxMaskBox.FlexMaskEditBox.LeaveEventHandler(this.TextBox_Leave);
            // 
            // txtPrimaryPhone
            // 
            this.txtPrimaryPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtPrimaryPhone.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtPrimaryPhone.Location = new System.Drawing.Point(898, 18);
            this.txtPrimaryPhone.Mask = "(###) ###-####";
            this.txtPrimaryPhone.Name = "txtPrimaryPhone";
            this.txtPrimaryPhone.PromptChar = "_";
            this.txtPrimaryPhone.Size = new System.Drawing.Size(159, 26);
            this.txtPrimaryPhone.TabIndex = 7;
            this.txtPrimaryPhone.Enter += new FlxMaskBox.FlexMaskEditBox.EnterEventHandler(this.TextBox_Enter);
            this.txtPrimaryPhone.Leave += new FlxMaskBox.FlexMaskEditBox.LeaveEventHandler(this.TextBox_Leave);
            // 
            // txtZipPlus4
            // 
            this.txtZipPlus4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtZipPlus4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtZipPlus4.Location = new System.Drawing.Point(682, 95);
            this.txtZipPlus4.Mask = "####";
            this.txtZipPlus4.Name = "txtZipPlus4";
            this.txtZipPlus4.PromptChar = "_";
            this.txtZipPlus4.Size = new System.Drawing.Size(47, 26);
            this.txtZipPlus4.TabIndex = 6;
            this.txtZipPlus4.Enter += new FlxMaskBox.FlexMaskEditBox.EnterEventHandler(this.TextBox_Enter);
            this.txtZipPlus4.Leave += new FlxMaskBox.FlexMaskEditBox.LeaveEventHandler(this.TextBox_Leave);
            // 
            // txtZipCode
            // 
            this.txtZipCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtZipCode.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtZipCode.Location = new System.Drawing.Point(574, 93);
            this.txtZipCode.Name = "txtZipCode";
            this.txtZipCode.Size = new System.Drawing.Size(92, 26);
            this.txtZipCode.TabIndex = 5;
            // 
            // lblZipCode
            // 
            this.lblZipCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblZipCode.Location = new System.Drawing.Point(493, 93);
            this.lblZipCode.Name = "lblZipCode";
            this.lblZipCode.Size = new System.Drawing.Size(71, 18);
            this.lblZipCode.TabIndex = 12;
            this.lblZipCode.Text = "Zip";
            this.lblZipCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboState
            // 
            this.cboState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboState.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.cboState.Location = new System.Drawing.Point(569, 57);
            this.cboState.Name = "cboState";
            this.cboState.Size = new System.Drawing.Size(164, 28);
            this.cboState.TabIndex = 4;
            // 
            // lblState
            // 
            this.lblState.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblState.Location = new System.Drawing.Point(490, 61);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(71, 19);
            this.lblState.TabIndex = 10;
            this.lblState.Text = "State";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCity
            // 
            this.lblCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblCity.Location = new System.Drawing.Point(492, 24);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(76, 19);
            this.lblCity.TabIndex = 9;
            this.lblCity.Text = "City";
            this.lblCity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCity
            // 
            this.txtCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtCity.Location = new System.Drawing.Point(574, 20);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(161, 26);
            this.txtCity.TabIndex = 3;
            this.txtCity.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtCity.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // txtEmailAddress
            // 
            this.txtEmailAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtEmailAddress.Location = new System.Drawing.Point(185, 153);
            this.txtEmailAddress.Name = "txtEmailAddress";
            this.txtEmailAddress.Size = new System.Drawing.Size(302, 26);
            this.txtEmailAddress.TabIndex = 10;
            this.txtEmailAddress.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtEmailAddress.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // lblEmailAddress
            // 
            this.lblEmailAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblEmailAddress.Location = new System.Drawing.Point(18, 148);
            this.lblEmailAddress.Name = "lblEmailAddress";
            this.lblEmailAddress.Size = new System.Drawing.Size(160, 30);
            this.lblEmailAddress.TabIndex = 6;
            this.lblEmailAddress.Text = "Email";
            this.lblEmailAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAddress2
            // 
            this.txtAddress2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtAddress2.Location = new System.Drawing.Point(185, 110);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(302, 26);
            this.txtAddress2.TabIndex = 2;
            this.txtAddress2.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtAddress2.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // txtAddress1
            // 
            this.txtAddress1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtAddress1.Location = new System.Drawing.Point(185, 67);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(302, 26);
            this.txtAddress1.TabIndex = 1;
            this.txtAddress1.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtAddress1.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // lblAddress2
            // 
            this.lblAddress2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblAddress2.Location = new System.Drawing.Point(25, 110);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.Size = new System.Drawing.Size(153, 23);
            this.lblAddress2.TabIndex = 3;
            this.lblAddress2.Text = "Address 2";
            this.lblAddress2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAddress1
            // 
            this.lblAddress1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblAddress1.Location = new System.Drawing.Point(24, 65);
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.Size = new System.Drawing.Size(153, 23);
            this.lblAddress1.TabIndex = 2;
            this.lblAddress1.Text = "Address 1";
            this.lblAddress1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtClubName
            // 
            this.txtClubName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtClubName.Location = new System.Drawing.Point(185, 24);
            this.txtClubName.Name = "txtClubName";
            this.txtClubName.Size = new System.Drawing.Size(302, 26);
            this.txtClubName.TabIndex = 0;
            this.txtClubName.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtClubName.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // lblClubName
            // 
            this.lblClubName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblClubName.Location = new System.Drawing.Point(41, 24);
            this.lblClubName.Name = "lblClubName";
            this.lblClubName.Size = new System.Drawing.Size(134, 23);
            this.lblClubName.TabIndex = 0;
            this.lblClubName.Text = "Name";
            this.lblClubName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnMultiClub
            // 
            this.btnMultiClub.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMultiClub.Location = new System.Drawing.Point(891, 211);
            this.btnMultiClub.Name = "btnMultiClub";
            this.btnMultiClub.Size = new System.Drawing.Size(155, 73);
            this.btnMultiClub.TabIndex = 17;
            this.btnMultiClub.Text = "Multi Club Settings";
            this.btnMultiClub.Click += new System.EventHandler(this.btnMultiClub_Click);
            // 
            // SettingsScreen
            // 
            this.Controls.Add(this.pnlSettingsInfo);
            this.Name = "SettingsScreen";
            this.Size = new System.Drawing.Size(1135, 743);
            this.pnlSettingsInfo.ResumeLayout(false);
            this.grpUtilities.ResumeLayout(false);
            this.grpSettingsInformation.ResumeLayout(false);
            this.grpSettingsInformation.PerformLayout();
            this.grpLicenseInfo.ResumeLayout(false);
            this.grpLicenseInfo.PerformLayout();
            this.grpClubInformation.ResumeLayout(false);
            this.grpClubInformation.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary> 
		/// cmdAddLockers_Click event.  This displays the listed forms
		/// </summary>
		private void cmdAddLockers_Click(object sender, System.EventArgs e)
		{
			// This is a static member of frmAddLockers, so the value set here also applies to any
			// later instance until something else changes it.
			frmAddLockers.SelectOnlyAvailableLockers = false;

			frmAddLockers frmadd = new frmAddLockers();
			// The locker dialog opens without a permission check and has no owner window.
			frmadd.ShowDialog();

		} // end cmdAddLockers_Click()

		/// <summary> 
		/// cmdSetWarnings_Click event.  This displays the listed forms
		/// </summary>
		private void cmdSetWarnings_Click(object sender, System.EventArgs e)
		{
			// Permission gate used by many handlers here: the user passes when the named security
			// setting is on or when their SecurityID equals the admin group. Otherwise a message
			// is shown and nothing opens. This one checks CheckinSettings.
			if(! CSSecuritySettings.GetInstance().CheckinSettings && ! (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP ) )
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}

			frmSetWarningsDialog frm = new frmSetWarningsDialog();
			// Shown with this control as its owner window.
			frm.ShowDialog(this);
		} // end cmdSetWarnings_Click()

		/// <summary> 
		/// EditMerchantInfo_Click event.  
		/// </summary>
		private void EditMerchantInfo_Click(object sender, System.EventArgs e)
		{
			// Gated by the ClubInfo security setting, like most of the utility buttons.
			if(! CSSecuritySettings.GetInstance().ClubInfo && ! (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP ) )
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}

			// When credit card processing is not paid for and this is not a demo, the button is
			// disabled for the rest of this control's life and the dialog never opens.
			if(!CSGlobals.paidForCreditCards &&!CSGlobals.isDemo)
			{
					this.btnEditMerchantInfo.Enabled=false;
					if(CSGlobals.ClubRegion==CSConstants.SPANISH)
					{
						MessageBox.Show("Esta función no está disponible, El procesamiento de pagos a través de tarjeta de crédito no ha sido habilitado");
					}
					else
					{
						MessageBox.Show("This function is not available, You have not paid for credit card processing");
					}
				return;
			}

			// Reached only after both the permission check and the payment check pass.
			frmSelectMerchant frm = new frmSelectMerchant();
            frm.ShowDialog();
			return;

		} // end EditMerchantInfo_Click()

		/// <summary> 
		/// cmdChangePicturesDirectory_Click event.  This changes the location of the
		/// directory for storing pictures.
		/// </summary>
		private void cmdChangePicturesDirectory_Click(object sender, System.EventArgs e)
		{
			// Directory changes are gated by the PrinterAndDirectories setting, not by ClubInfo.
			if(! CSSecuritySettings.GetInstance().PrinterAndDirectories && ! (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP ) )
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}
			// The chosen path only goes into the text box. Nothing is stored until Save Changes
			// runs SaveClubInfo.
			this.ChangeDirectories(ref this.txtPicturesDirectory, "Choose new pictures directory");

		} // end cmdChangePicturesDirectory_Click()

		
		/// <summary>
		/// Same flow as the pictures handler, for the images directory box, behind the same
		/// PrinterAndDirectories gate.
		/// </summary>
		private void cmdChangeImagesDirectory_Click(object sender, System.EventArgs e)
		{
			if(! CSSecuritySettings.GetInstance().PrinterAndDirectories && ! (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP ) )
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}
			this.ChangeDirectories(ref this.txtImagesDirectory, "Choose new images directory");

		} // end cmdChangeImagesDirectory_Click()

		/// <summary> 
		/// ChangeDirectories() event.  This changes the pictures or images directory, where the app calls it and passes
		/// a vairable reference to the control that we want to set.
		/// </summary>
		private void ChangeDirectories(ref TextBox t, String Caption)
		{

			//Start with the known path: each textbox (t) will have it's own "current dir":
			String sPath = t.Text;

			// Stays false for an empty path or a folder that does not exist, so the dialog then
			// opens with no folder preselected.
			bool bValidDir = false;

			// A null caption falls back to a localized default. All three callers pass their own
			// caption.
			if(Caption == null)
			{
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    Caption = "Seleccione un directorio";
                }
                else
                {
                    Caption = "Choose a directory";
                }
			}	

			//May or may not be valid, but check if it is:
			if(sPath.Length != 0)
			{
				if(Directory.Exists(sPath))
				{
					bValidDir = true;
				}
			}


			FolderBrowserDialog dirDialog = new FolderBrowserDialog();
			
			// Rooting at the desktop lets the user browse the whole folder tree. SelectedPath is
			// preset only when the current text names an existing folder.
			dirDialog.RootFolder = System.Environment.SpecialFolder.Desktop;
			if(bValidDir)
			{
				dirDialog.SelectedPath = sPath;
			}
			dirDialog.ShowNewFolderButton = true;
			dirDialog.Description = Caption;
            // Cancel leaves the text box unchanged. The chosen path has no trailing "/" yet;
            // SaveClubInfo appends one, so picking C:\Docs is saved as "C:\Docs/".
            if (dirDialog.ShowDialog(this) == DialogResult.OK)
			{
				t.Text = dirDialog.SelectedPath;
			}
			// The dialog is disposed whether or not a folder was chosen.
			dirDialog.Dispose();
	
		} 

		/// <summary> 
		/// cmdSaveChanges_Click event; this saves the updated information.
		/// </summary>
		private void cmdSaveChanges_Click(object sender, System.EventArgs e)
		{
			// The confirmation shows only on success. SaveClubInfo shows its own error box when a
			// save fails.
			if(this.SaveClubInfo())
			{
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    MessageBox.Show("Los cambios han sido guardados");
                }
                else
                {
                    MessageBox.Show("Changes have been saved");
                }
			}
		} // end cmdSaveChanges_Click event.

		/// <summary> 
		/// SaveClubInfo method; this saves all of the club information into the DB
		/// </summary>
		/// <remarks>
		/// </remarks>
		/// <returns>None.</returns>	
		private bool SaveClubInfo()
		{
			// The flag is cleared before any other step, so it reads false even when the save then
			// fails.
			bChangesMade = false;


			//Check to see if the images and pictures directories are blank:
			if(this.txtPicturesDirectory.Text.Length == 0)
			{
				// A blank box is replaced with the global default, which then gets a trailing "/"
				// like any other path.
				this.txtPicturesDirectory.Text = CSGlobals.PicturesDir;
			}//end if

			//Ensure that we have the slash at the end of the names:
			if (!this.txtPicturesDirectory.Text.EndsWith("/"))
			{
				// Paths are stored with a trailing separator, for example "C:\Pics" becomes
				// "C:\Pics/". Code that appends file names relies on this.
				this.txtPicturesDirectory.Text = this.txtPicturesDirectory.Text + "/";
			}

			//Check to see if the images and pictures directories are blank:
			if(this.txtImagesDirectory.Text.Length == 0)
			{
				// The images box follows the same blank-to-default rule before its trailing "/"
				// check.
				this.txtImagesDirectory.Text = CSGlobals.ImagesDir;
			}//end if

			//Ensure that we have the slash at the end of the names:
			if (!this.txtImagesDirectory.Text.EndsWith("/"))
			{
				this.txtImagesDirectory.Text = this.txtImagesDirectory.Text + "/";
            }

            // The documents box follows the same two rules: blank becomes CSGlobals.DocsDir, and
            // "/" is appended when missing.
            if (this.txtDocumentsDirectory.Text.Length == 0) this.txtDocumentsDirectory.Text = CSGlobals.DocsDir;
            if (!this.txtDocumentsDirectory.Text.EndsWith("/")) this.txtDocumentsDirectory.Text += "/";


			//Now update the settings:
			System.Text.StringBuilder sSQL = new System.Text.StringBuilder("Update Settings set PicturesDirectory = '", 200);
			// Single quotes are doubled, so a path such as C:\Bob's becomes C:\Bob''s inside the
			// SQL string literal.
			sSQL.Append(this.txtPicturesDirectory.Text.Replace("'", "''"));
			sSQL.Append("'");
			sSQL.Append(",ImagesDirectory = '");
			sSQL.Append(this.txtImagesDirectory.Text.Replace("'", "''"));
            sSQL.Append("',DocsDirectory = '");
            sSQL.Append(this.txtDocumentsDirectory.Text.Replace("'", "''"));

            // Prorate is written as a fixed 0 on every save. The checkin columns keep the values
            // already stored in the row.
            sSQL.Append("',CheckinDisplayTime = ");
			sSQL.Append("CheckinDisplayTime");
			sSQL.Append(",UsingAutoCheckOut = ");
			sSQL.Append("UsingAutoCheckOut");
			sSQL.Append(",UsingUnattendedCheckin = ");
			sSQL.Append("UsingUnattendedCheckin");
			sSQL.Append(",Prorate = 0");		
			sSQL.Append(" WHERE ClubID = ");
			// Keyed on the IDs set by PopulateFieldsFromDB, so only the Settings row that was
			// loaded is updated.
			sSQL.Append(this.m_ClubID);
			sSQL.Append(" AND StationID = ");
			sSQL.Append(this.m_StationID);
			//Reset the global vars:
			CSGlobals.PicturesDir = this.txtPicturesDirectory.Text;
			CSGlobals.ImagesDir = this.txtImagesDirectory.Text;
            CSGlobals.DocsDir = this.txtDocumentsDirectory.Text;
			
			// A return of -1 from IssueNonQuery is treated as failure. The method then returns
			// false and the club information update is skipped.
			if(CSUtilities.IssueNonQuery(sSQL.ToString())== -1)
			{
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    MessageBox.Show(this, "Ha ocurrido un error actualizando la configuración del club", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return false;
                }
                else
                {
                    MessageBox.Show(this, "Error updating club settings", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return false;
                }
				
				
			}// end if

			//If the club name was changed, change it in the trans history table also:
			String sClubName = "";

            //Now update the club info. Create a command to execute the sql with:
            System.Text.StringBuilder sSQL2 = new System.Text.StringBuilder("Update ClubInformation set DefaultBillingDOM = ", 250);
            // Putting DefaultBillingDOM first in the SET list lets every column appended below
            // start with a comma. The value comes from the current global, not from a control on
            // this screen.
            sSQL2.Append(CSGlobals.DefaultBillingDOM);


			sClubName = this.txtClubName.Text;
			// An empty field is left out of the SET list, so its stored value stays as it is. Only
			// Name and Address1 are trimmed before use.
			if( sClubName.Length > 0)
			{
				sClubName = sClubName.Trim();
				sClubName = sClubName.Replace("'", "''");

				sSQL2.Append(",Name = '");
				sSQL2.Append(sClubName);
				sSQL2.Append("'");
			}

			sClubName = this.txtAddress1.Text;
			if( sClubName.Length > 0)
			{
				sClubName = sClubName.Trim();
				sClubName = sClubName.Replace("'", "''");

				sSQL2.Append(",Address1 = '");
				sSQL2.Append(sClubName);
				sSQL2.Append("'");
			}

			// Address2 is always written, so clearing the box clears the column, unlike the fields
			// that are skipped when empty.
			sClubName = this.txtAddress2.Text;
			sClubName = sClubName.Replace("'", "''");
			sSQL2.Append(",Address2 = '");
			sSQL2.Append(sClubName);
			sSQL2.Append("'");

			sClubName = this.txtCity.Text;
			if( sClubName.Length > 0)
			{
				sClubName = sClubName.Replace("'", "''");
				sSQL2.Append(",City = '");
				sSQL2.Append(sClubName);
				sSQL2.Append("'");
			}

			// With no selection, State is not written. Selecting the leading placeholder entry
			// writes that text as the State.
			sClubName = this.cboState.SelectedItem == null ? "" : this.cboState.SelectedItem.ToString();
			if( sClubName.Length > 0)
			{
				sSQL2.Append(",State = '");
				sSQL2.Append(sClubName.Replace("'", "''"));
				sSQL2.Append("'");
			}

			sClubName = this.txtZipCode.Text;
			if( sClubName.Length > 0)
			{
				sSQL2.Append(",Zip = '");
				sSQL2.Append(sClubName.Replace("'", "''"));
				sSQL2.Append("'");
			}

			// Like Address2, ZipPlusFour is written on every save, with whatever text the masked
			// box returns.
			sClubName = this.txtZipPlus4.Text;
			sSQL2.Append(",ZipPlusFour = '");
			sSQL2.Append(sClubName.Replace("'", "''"));
			sSQL2.Append("'");
      
			sClubName = this.txtEmailAddress.Text;
			if(sClubName.Length > 0)
			{
				sClubName = sClubName.Replace("'", "''");
				sSQL2.Append(",Email = '");
				sSQL2.Append(sClubName);
				sSQL2.Append("'");

				// The club email also becomes the sender address in EmailSettings. This runs
				// before the ClubInformation update and its result is not checked, so it takes
				// effect even if that update fails.
				String From="Update EmailSettings SET FromAddress = '";
				From+=sClubName;
				From+="' Where ClubID = ";
				// Keyed on CSGlobals.ClubID, as the ClubInformation update is, while the Settings
				// update above uses m_ClubID.
				From+=CSGlobals.ClubID.ToString();
				CSUtilities.IssueNonQuery(From);
			}

			sClubName = this.txtPrimaryPhone.Text;
			if( sClubName.Length > 0)
			{
				sSQL2.Append(",Phone1 = '");
				sSQL2.Append(sClubName.Replace("'", "''"));
				sSQL2.Append("'");
			}

			sClubName = this.txtSecondaryPhone.Text;
			if( sClubName.Length > 0)
			{
				sSQL2.Append(",Phone2 = '");
				sSQL2.Append(sClubName.Replace("'", "''"));
				sSQL2.Append("'");
			}

			sClubName = this.txtFax.Text;
			if( sClubName.Length > 0)
			{
				sSQL2.Append(",Fax = '");
				sSQL2.Append(sClubName.Replace("'", "''"));
				sSQL2.Append("'");
			}

			//Finish the command with the additional where clause:
			sSQL2.Append(" WHERE ClubID = ");
			sSQL2.Append(CSGlobals.ClubID);

			//Try to issue the command to save the data
			if(CSUtilities.IssueNonQuery(sSQL2.ToString())== -1)
			{
                // At this point the Settings update has already been applied, so a failure here
                // leaves the directories saved but not the club information.
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    MessageBox.Show(this, "Ha ocurrido un error actualizando la configuración del club", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return false;
                }
                else
                {
                    MessageBox.Show(this, "Error updating club settings", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return false;
                }
				
			}
			else
			{
				//Update the station description, if we need to.
				sClubName = this.txtStationID.Text;
				// Quotes are doubled before the length test, so a lone apostrophe still counts as
				// text and is saved.
				sClubName = sClubName.Replace("'", "''");
				// An empty description leaves the Stations row as it is.
				if(sClubName.Length > 0)
				{
					// Keyed on m_StationID. The result of this update is ignored, and the method
					// returns true once the club information update has succeeded.
					System.Text.StringBuilder sSQL3 = new System.Text.StringBuilder("UPDATE Stations SET Description = '", 125);
					sSQL3.Append(sClubName);
					sSQL3.Append("' WHERE StationID = ");
					sSQL3.Append(this.m_StationID);

					//Try to issue the command to save the data
					CSUtilities.IssueNonQuery(sSQL3.ToString());
				}//end if

				//Return
				return true;
			}//end else

		} // end SaveClubInfo()

		/// <summary> 
		/// TextBox_Enter event; this sets the font bold and the back color to yellow.
		/// </summary>
		private void TextBox_Enter(object sender, System.EventArgs e)
		{
			// Ensure we are dealing with a TextBox.
			if( sender is FlexMaskEditBox )
			{
				// The masked box is tested first and highlighted through FocusBackColor, while
				// plain TextBoxes get BackColor. Each time a box is entered, a new bold Font is
				// built from its current one.
				FlexMaskEditBox tb = (FlexMaskEditBox)sender;
				Font f = tb.Font;
				Font f2 = new Font(f, FontStyle.Bold);
				tb.Font = f2;
                tb.FocusBackColor = CSConstants.CSYELLOW;
			}
            else if (sender is TextBox)
            {
                TextBox tb = (TextBox)sender;
                Font f = tb.Font;
                Font f2 = new Font(f, FontStyle.Bold);
                tb.Font = f2;
                tb.BackColor = CSConstants.CSYELLOW;
            }
		} // end TextBox_Enter() 

		/// <summary> 
		/// TextBox_Leave event; this resets the font to regular and the back color to white.
		/// </summary>
		/// 
		private void TextBox_Leave(object sender, System.EventArgs e)
		{
			// Ensure we are dealing with a TextBox.
            if (sender is TextBox)
            {
                // Only controls that pass the TextBox test get the regular font and the system
                // window color back, although the masked boxes' Leave events are also routed here.
                TextBox tb = (TextBox)sender;
                Font f = tb.Font;
                Font f2 = new Font(f, FontStyle.Regular);
                tb.Font = f2;
                tb.BackColor = Color.FromKnownColor(KnownColor.Window);
            }
		} // end TextBox_Leave()

		/// <summary> 
		/// cmdEditCampaigns_Click event.  This displays the listed forms
		/// </summary>
		private void cmdEditCampaigns_Click(object sender, System.EventArgs e)
		{
			if(! CSSecuritySettings.GetInstance().ClubInfo && ! (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP ) )
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}

			// After the dialog closes, both flags are set whether or not anything was edited in
			// it.
			frmAddCampaign frmCamp = new frmAddCampaign();
			frmCamp.ShowDialog(this);
			CSGlobals.CampaignsChangedMembers = true;
			CSGlobals.CampaignsChangedProspects = true;
		} // end cmdEditCampaigns_Click()

		/// <summary> 
		/// cmdEditIDItems_Click event.  This displays the listed forms
		/// </summary>
		private void cmdEditIDItems_Click(object sender, System.EventArgs e)
		{
			if(! CSSecuritySettings.GetInstance().ClubInfo && ! (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP ) )
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}
			frmAddIDtypesDialog frmID = new frmAddIDtypesDialog();
			frmID.ShowDialog(this);
			// As with campaigns, both ID-type flags are set after the dialog closes, whatever the
			// user did in it.
			CSGlobals.IdTypeAddedMembers = true;
			CSGlobals.IdTypeAddedProspects = true;
		} // end cmdEditIDItems_Click()
 
		/// <summary> 
		/// cmdDetailsSetUp_Click event.  This displays the listed forms
		/// </summary>
		private void cmdDetailsSetUp_Click(object sender, System.EventArgs e)
		{
			if(! CSSecuritySettings.GetInstance().ClubInfo && ! (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP ) )
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}
			// Gated by ClubInfo. The details form is shown with this control as its owner.
			frmExtraDetails frm = new frmExtraDetails();
			frm.ShowDialog(this);
		} // end cmdDetailsSetUp_Click()

		/// <summary> 
		/// cmdRegister_Click event.  This displays the listed forms
		/// </summary>
		private void cmdRegister_Click(object sender, System.EventArgs e)
		{
			if(! CSSecuritySettings.GetInstance().ClubInfo && ! (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP ) )
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}

			// Defaults to Yes, so an unregistered product goes straight to the registration form
			// without a prompt.
			DialogResult buttonClicked = System.Windows.Forms.DialogResult.Yes;

			//First, check to see if this product is already registered:
			if(CSGlobals.isRegistered)
			{
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    buttonClicked = MessageBox.Show(this, "Este producto ha sido previamente registrado, ¿Desea continuar?", "Producto registrado", MessageBoxButtons.YesNo);
                }
                else
                {
                    buttonClicked = MessageBox.Show(this, "This product is already registered, do you want to continue?", "Registered", MessageBoxButtons.YesNo);
                }
			}//end if
			if(buttonClicked == DialogResult.Yes)
			{
				//First, save any changes made to the numbers on this page
				this.SaveClubInfo();

				// SaveClubInfo ran just before with its result ignored, so the registration form
				// opens even after a save error box.
				frmRegister frm = new frmRegister();
				frm.ShowDialog();
			}//end if

		} // end cmdRegister_Click()

		/// <summary> 
		/// ButtonNextCardnumber_Click event.  
		/// </summary>
		private void ButtonNextCardnumber_Click(object sender, System.EventArgs e)
		{
			if(! CSSecuritySettings.GetInstance().ClubInfo && ! (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP ) )
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}

			// m_nextCardNumber is read right after construction, before the dialog is shown. When
			// it is zero, the explanation dialog is shown instead and this form never opens.
			frmNextCardNumber frmCardNumber = new frmNextCardNumber();

			//If the next card number is zero, we really don't have a new card, it's just
			//that the ID the client means to use is a non-numeric ID
			//and the program doesn't calculate the next card number based that kind of
			//number (even if the starting number is 0). We need to check for that, and if so
			//tell the client what's going on.
			if(frmCardNumber.m_nextCardNumber == 0)
			{
				frmNonNumericCardNumberFound frm = new frmNonNumericCardNumberFound();
				frm.ShowDialog();
				// The update has no WHERE clause, so every row of NextAvailableNumber gets
				// UsingCSLogic = 1. Its result is not checked.
				string sSql = "Update NextAvailableNumber set UsingCSLogic = 1";
				CSUtilities.IssueNonQuery(sSql);
			}
			else frmCardNumber.ShowDialog(this);
		} // end ButtonNextCardnumber_Click ()

		/// <summary> 
		/// cmdGuestPassUnits_Click event; allows the user to change the cost of guest passes.
		/// </summary>
		private void cmdGuestPassUnits_Click(object sender, System.EventArgs e)
		{
			if(! CSSecuritySettings.GetInstance().ClubInfo && ! (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP ) )
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}

			//Pop up the window:
			frmSetGuestPassUnitCost frm = new frmSetGuestPassUnitCost();
			// Gated by ClubInfo like the other club utilities, and shown without an owner window.
			frm.ShowDialog();
		} // end cmdGuestPassUnits_Click()

		/// <summary> 
		/// btnAddDepartment_Click event.  
		/// </summary>
		private void btnAddDepartment_Click(object sender, System.EventArgs e)
		{
			// Uses the same ClubInfo gate before opening the department form.
			if(! CSSecuritySettings.GetInstance().ClubInfo && ! (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP ) )
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}
			frmAddDepartment frm = new frmAddDepartment();
            frm.ShowDialog();
		} // end btnAddDepartment_Click()

		/// <summary> 
		/// OnPaint event.  
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// The permission test runs on every paint, so the club fields follow the current
			// user's rights each time the control redraws. The state combo box is not part of this
			// set and stays enabled.
			if(! CSSecuritySettings.GetInstance().ClubInfo && ! (CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP ) )
			{
				this.txtAddress1.Enabled = false;				
				this.txtAddress2.Enabled = false;
				this.txtCity.Enabled = false;
				this.txtClubName.Enabled = false;
				this.txtEmailAddress.Enabled = false;
				this.txtFax.Enabled = false;
				this.txtPrimaryPhone.Enabled = false;
				this.txtSecondaryPhone.Enabled = false;
				this.txtZipCode.Enabled = false;
				this.txtZipPlus4.Enabled = false;
			}
			else
			{
				this.txtAddress1.Enabled = true;				
				this.txtAddress2.Enabled = true;
				this.txtCity.Enabled = true;
				this.txtClubName.Enabled = true;
				this.txtEmailAddress.Enabled = true;
				this.txtFax.Enabled = true;
				this.txtPrimaryPhone.Enabled = true;
				this.txtSecondaryPhone.Enabled = true;
				this.txtZipCode.Enabled = true;
				this.txtZipPlus4.Enabled = true;
			}

			// The base call still runs after the enabled states are set, so normal painting and
			// Paint handlers proceed as usual.
			base.OnPaint (e);
		}


		private void btnSMTP_Click(object sender, System.EventArgs e)
		{
			// The e-mail settings dialog opens without a permission check.
			frmSMTPsettings frm = new frmSMTPsettings();
			frm.ShowDialog();		

		} // end btnSMTP_Click()


        /// <summary> 
        /// btnDatabaseBackup_Click event. This allows the user to backup their data. 
        /// </summary>
        private void btnDatabaseBackup_Click(object sender, System.EventArgs e)
        {
            // The backup dialog opens without a permission check and without an owner window.
            frmDatabaseBackup frm = new frmDatabaseBackup();
            frm.ShowDialog();
        } // end btnDatabaseBackup_Click()

        /// <summary> 
        /// btnCustomText_Click event. This allows the user to edit the custom text.
        /// </summary>
        private void btnCustomText_Click(object sender, System.EventArgs e)
        {
            frmCustomLabels frm = new frmCustomLabels();
            frm.ShowDialog();
        } // end btnCustomText_Click()

        /// <summary> 
        /// btnAddEditWeightsMeasures_Click event. We can add and edit the weights and measures for the facility. 
        /// </summary>
        private void btnAddEditWeightsMeasures_Click(object sender, System.EventArgs e)
        {
            frmAddEditWeightsAndMeasures frm = new frmAddEditWeightsAndMeasures();
            frm.ShowDialog();
        } // end btnAddEditWeightsMeasures_Click()

        /// <summary> 
        /// btnCheckinSettings_Click event.  Add and edit the checkin settings here.
        /// </summary>
        private void btnCheckinSettings_Click(object sender, System.EventArgs e)
        {
            // Opens without a permission check, although cmdSetWarnings_Click gates on the
            // CheckinSettings setting.
            frmCheckinSettings frm = new frmCheckinSettings();
            frm.ShowDialog();
        } // end btnCheckinSetting_Click()

        /// <summary> 
        /// btnAddEditMemberCheckins_Click event.  This allows the user to add and edit the checkins for members.
        /// </summary>
        private void btnAddEditMemberCheckins_Click(object sender, System.EventArgs e)
        {
            frmAddEditCheckins frm = new frmAddEditCheckins();
            frm.ShowDialog();
        } // end btnAddEditMemberCheckins_Click()

        /// <summary> 
        /// btnQuickBooks_Click event.  This brings up the quickbooks dialog allowing the user to add and edit quickbooks settings.
        /// </summary>
        private void btnQuickBooks_Click(object sender, System.EventArgs e)
        {
            frmQuickBooks frm = new frmQuickBooks();
            frm.ShowDialog();
            // Of the dialogs opened here, only this one and the message box in btnMultiClub_Click
            // are disposed after they close.
            frm.Dispose();
        } // end btnQuickBooks_Click()

        /// <summary> 
        /// btnMiscSettings_Click event. 
        /// </summary>
        private void btnMiscSettings_Click(object sender, System.EventArgs e)
        {
            frmMiscSettings frm = new frmMiscSettings();
            frm.ShowDialog();
        } // end btnMiscSettings_Click()

        /// <summary> 
        /// btnChangeDocsDir_Click() 
        /// </summary>
        private void btnChangeDocsDir_Click(object sender, System.EventArgs e)
        {
            if (!CSSecuritySettings.GetInstance().PrinterAndDirectories && !(CSCurrentUser.GetInstance().SecurityID == CSCurrentUser.GetInstance().ADMIN_GROUP))
            {
                MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
                return;
            }
            // Uses the same gate and flow as the pictures and images buttons. SaveClubInfo later
            // stores the chosen path with a trailing "/".
            this.ChangeDirectories(ref this.txtDocumentsDirectory, "Choose new documents directory");
        } // end btnChangeDocsDir_Click()

        private void grpUtilities_Enter(object sender, System.EventArgs e)
        {

        }//end grpUtilities_Enter()

        private void lblMaxMembers_Click(object sender, System.EventArgs e)
        {

        }
        /// <summary> 
        /// btnMultiClub_Click event. 
        /// </summary>
        private void btnMultiClub_Click(object sender, System.EventArgs e)
        {
            // Shows only a fixed notice. No setting changes, and the message box is disposed once
            // it is closed.
            frmCSMessageBox csMsg = new frmCSMessageBox(

                "Upcoming new feature to operate multiple clubs coming soon",
                3); // ok only

            csMsg.ShowDialog();
            csMsg.Dispose();
        } // end btnMultiClub_Click()
    } // end public class SettingsScreen : System.Windows.Forms.UserControl

    

}//end namespace

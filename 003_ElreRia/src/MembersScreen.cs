/*
 * Builds the member maintenance screen as a Windows Forms user control. The constructor runs in a
 * fixed order: it colours the action buttons, sizes and stacks the group boxes from the screen
 * resolution in CSGlobals, applies the Spanish texts, customer texts, tooltips and locale labels,
 * and finally applies per-customer overrides. Because each step writes the same Text, Enabled or
 * BackColor properties, a later step overwrites an earlier one. It also fills the sales executive
 * list from the Employee table with a leading NONE entry and attaches a column sorter to the
 * member list. The remaining fields hold per-member state (current member ID, edit and add flags,
 * locker, freeze and referral values) and start at the defaults set here.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ElreRia
{
    public partial class MembersScreen : UserControl, IComparer
	{
		private Panel pnlMemberSearch;
		private Splitter splitter1;
		private Panel pnlMembersInfo;

		#region Custom Customer Settings
		private string _GeneratedCardNumber = "";

		#endregion
		private GroupBox grpActions;
		private GroupBox grpCampaignInformation;
		private Label lblCampaign;
		private TextBox txtReferredBy;
		private Label lblReferredBy;
		private TextBox txtIDNumber;
		private Label lblIDNumber;
		private ComboBox cboTypeOfID;
		private Label lblTypeOfID;
		private GroupBox grpLocker;
		private DateTimePicker dtLockerExpires;
		private TextBox txtLockerNumber;
		private Label lblLockerExpires;
		private Label lblLockerNumber;
		private GroupBox grpMembershipInformation;
		private TextBox txtCardNumber;
		private DateTimePicker dtMemberSince;
		private DateTimePicker dtLastVisit;
		private ComboBox cboPrimaryMembership;
		private Label lblCardNumber;
		private Label lblLastVisit;
		private Label lblPrimary;
		private GroupBox grpMemberInfo;
		private TextBox txtExt;
		private ComboBox cboState;
		private Label lblExt;
		private Label lblZipCode;
		private Label lblState;
		private TextBox txtCity;
		private TextBox txtAddress2;
		private TextBox txtAddress1;
		private Label lblWorkPhone;
		private Label lblCity;
		private Label lblAddress2;
		private Label lblAddress1;
		private TextBox txtLastName;
		private TextBox txtMiddleName;
		private TextBox txtFirstName;
		private Label lblHomePhone;
		private Label lblLastName;
		private Label lblMiddleName;
		private Label lblFirstName;
		private Label label1;
		private FlxMaskBox.FlexMaskEditBox txtHomePhone;
		private FlxMaskBox.FlexMaskEditBox txtWorkPhone;
		private Label lblCellPhone;
		private FlxMaskBox.FlexMaskEditBox txtCellPhone;
		private Label lblFaxNumber;
		private FlxMaskBox.FlexMaskEditBox txtFaxNumber;
		private TextBox txtZipCode;
		private FlxMaskBox.FlexMaskEditBox txtZipPlus4;
		private ListView lstMembers;
		private ColumnHeader colMember;
		private ColumnHeader colCardNumber;
		private Button cmdSearch;
		private Button cmdChangeReferredBy;
		private Button cmdViewDetails;
		private Button cmdAddNew;
		private Button cmdEdit;
		private Button cmdSellMembership;
		private Button cmdEmergencyContacts;
		private Button cmdTakePicture;
		private Button cmdSaveChanges;
		private Button cmdDeleteMember;
		private Button cmdAddMessage;
		private Button cmdViewAllMemberships;
		private Button cmdViewAddNotes;
		private Button cmdBillingInfo;
		private Button cmdSellGuestUnits;
		private DateTimePicker dtDateOfBirth;
		private Label lblDateOfBirth;
		private GroupBox grpGender;
		private RadioButton optFemale;
		private RadioButton optMale;
		private TextBox txtEmailAddress;
		private Label lblEmailAddress;
		private GroupBox grpClubInfo;
		private GroupBox grpIdentification;
		private CheckBox chkLockerExpires;
		private ToolTip tipToolTip;
		private Label lblPrimaryMembershipExp;
		private DateTimePicker dtPrimaryMembershipExp;
		private Button btnGuestPasses;
		private Label lblMemberSince;
		private GroupBox groupBoxNotificationDeliveryMethod;
		private RadioButton radioButtonPrintNotification;
		private RadioButton radioButtonEmailNotifications;
		private System.Windows.Forms.Timer tmrIdleTimer;
		/// <summary>
		/// A compile-time constant, so it cannot vary per customer or be changed while the program
		/// runs.
		/// </summary>
		private const int m_IdleMinutesUntilWarning = 15;
		private IContainer components;

        // Member that holds responsible member
        private int _ResponsibleMemberID;

        /// <summary>
        /// Both start unfrozen with a zero date, and the constructor writes the same values again,
        /// so a new screen never begins frozen.
        /// </summary>
        private bool _IsFrozen = false;
        private int _FrozenFromDate = 0;

        /// <summary>
        /// Read-only from outside; only code in this class can change m_Editing, and it starts
        /// false.
        /// </summary>
        public bool Editing
        {
            get { return m_Editing; }
        }

        /// <summary>
        /// Read-only from outside; m_AddingNew starts false, so a new screen reports that it is not
        /// adding a member.
        /// </summary>
        public bool AddingNew
        {
            get { return m_AddingNew; }
        }

        /// <summary>
        /// A public writable field, so any caller holding the control can change it; it starts at
        /// 0.
        /// </summary>
        public int PrimaryPlanID = 0;
        private bool m_AddingNew = false;
        private bool m_Editing = false;
        private ComboBox cboCampaign;
        private bool _HasLocker = false;
        private int _LockerNumberID = 0;
        private bool m_NotificationChanged = false;

        /// <summary>
        /// Public and writable from outside; it starts at NEWLY_ADDED_MEMBER_ID, so until other
        /// code assigns a member this is the ID the screen holds.
        /// </summary>
        public int m_CurrentMemberID = CSConstants.NEWLY_ADDED_MEMBER_ID;
        private Button btnChooseLocker;
        /// <summary>
        /// Both MemberInfo objects are created with the control, so neither field is null when the
        /// constructor finishes.
        /// </summary>
        private MemberInfo m_FormControlsMember = new MemberInfo();
        private MemberInfo m_OriginalMember = new MemberInfo();
        /// <summary>
        /// Starts at -1 rather than 0; code that reads it must treat -1 as its initial value.
        /// </summary>
        private int m_ReferredByMemberID = -1;
        private int m_TimerEvents = 0;
        /// <summary>
        /// The three constants are 0, 1 and 2. isMainOrSubMember holds one of them and starts at 0,
        /// which matches hasNoSubMembersAndIsNotSubMember.
        /// </summary>
        private const int hasNoSubMembersAndIsNotSubMember = 0;
        private const int hasSubMembers = 1;
        private const int isSubMember = 2;
        private int isMainOrSubMember = 0;
        /// <summary>
        /// Order matters throughout this constructor: layout heights come before tops, and later
        /// customer blocks overwrite the Spanish and default texts.
        /// </summary>
        public MembersScreen()
		{
			// Every later statement reads or writes control fields, which stay null until this
			// call creates them, so it has to run first.
			InitializeComponent();
			_ResponsibleMemberID = 0;
			// The Spanish block further down also sets cmdSellMembership.Text, so in a Spanish
			// region that text replaces "Assign Plan".
			if (CSConstants.CUSTOMIZED_CANNIBIS == CSGlobals.CustomCustomerID)
			{
				cmdSellMembership.Text = "Assign Plan";
			}

			// Users cannot type in the referrer box; only code can set its text.
			txtReferredBy.ReadOnly = true;

			// Set Default Button Back Color
			btnScanLicense.Enabled = false;
			btnScanLicense.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
			// Every action button gets the active colour here. The customer block near the end
			// sets the two weights-and-measures buttons back to the inactive colour.
			cmdAddMessage.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdAddNew.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdBillingInfo.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdChangeReferredBy.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdDeleteMember.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdEdit.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdEmergencyContacts.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdSaveChanges.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdSearch.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdSellGuestUnits.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdSellMembership.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdTakePicture.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdViewAddNotes.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdViewAllMemberships.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdViewDetails.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnChooseLocker.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnDocumentManager.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnEditCustom.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnSubMainMember.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnFreeze.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnGuestPasses.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnRecordWeightsAndMeasures.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnSaveCustom.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnScanLicense.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnShowSalesHistory.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnViewVisits.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnWeightsAndMeasuresHistory.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

			// Position Controls at runtime
			int iWidthResolution = CSGlobals.ResolutionWidth;
			int iHeightResolution = CSGlobals.ResolutionHeight;
			// These starting values never survive: every branch of the height ladder below assigns
			// both variables again.
			int iButtonOffset = 210;
			int iWhiteSpaceOffset = 3;
			// Left Panel - Member Search
			if (iWidthResolution <= 800)
			{
				lstMembers.Width = 175;
			}
			else
			{
				if (iWidthResolution <= 1152)
				{
					lstMembers.Width = 270;
				}
				else
				{
					lstMembers.Width = 300;
				}
			}
			// This customer setting replaces the width chosen above with 25.
			if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_POWERHOUSE_GYM)
				this.lstMembers.Width = 25;

			// Button Panel
			if (iHeightResolution <= 600)
			{
				iButtonOffset = 165;
				iWhiteSpaceOffset = 1;
			}
			else
			{
				if (iHeightResolution <= 720)
				{
					iButtonOffset = 180;
					iWhiteSpaceOffset = 2;
				}
				else
				{
					if (iHeightResolution <= 864)
					{
						iButtonOffset = 200;
						iWhiteSpaceOffset = 3;
					}
					else
					{
						if (iHeightResolution <= 960)
						{
							iButtonOffset = 220;
							iWhiteSpaceOffset = 8;
						}
						else
						{
							iButtonOffset = 220;
							iWhiteSpaceOffset = 5;
						}
					}
				}
			}
			// Every group height is derived from the offset, using integer division. With 200:
			// member info 150, club info 230, membership and locker 115, campaign 70, actions 200,
			// identification and notification 75. With 165, 165/2 is 82, so membership gets 97.
			grpMemberInfo.Height = iButtonOffset - 50;
			grpClubInfo.Height = iButtonOffset + 30;
			grpMembershipInformation.Height = (iButtonOffset / 2) + 15;
			grpLocker.Height = grpMembershipInformation.Height;
			grpCampaignInformation.Height = (iButtonOffset / 2) - 30;
			grpActions.Height = iButtonOffset;
			grpIdentification.Height = (iButtonOffset / 2) - 25;
			groupBoxNotificationDeliveryMethod.Height = grpIdentification.Height;

			// Each Top is built from the previous box's Bottom (Top plus Height), so the heights
			// above must be set first; moving these lines earlier would stack the boxes against
			// the old heights. The identification and notification boxes share one top edge.
			grpClubInfo.Top = grpMemberInfo.Bottom + iWhiteSpaceOffset;
			grpCampaignInformation.Top = grpClubInfo.Bottom + iWhiteSpaceOffset;
			grpActions.Top = grpCampaignInformation.Bottom + iWhiteSpaceOffset;
			grpIdentification.Top = grpMembershipInformation.Bottom + +iWhiteSpaceOffset;
			groupBoxNotificationDeliveryMethod.Top = grpIdentification.Top;

			// Additional Info
			grbxAdditionalInfo.Width = grpActions.Width;
			grbxAdditionalInfo.Top = grpActions.Bottom + 5;
			grbxAdditionalInfo.Left = grpActions.Left;

			// Assign Override Widths
			pnlMemberSearch.Width = iWidthResolution / 4;
			if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_POWERHOUSE_GYM)
				pnlMemberSearch.Width = iWidthResolution / 6;

			pnlMembersInfo.Width = iWidthResolution - pnlMemberSearch.Width - 20;

			#region Spanish Language Setup

			// The Spanish texts are applied before the customer-specific blocks below. Those later
			// blocks therefore override them, for example the Fenlania lesson labels and the Basil
			// Mugs locker labels.
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				grpMemberInfo.Text = "Información personal";
				lblFirstName.Text = "*Nombre";
				lblMiddleName.Text = "Inicial";
				lblLastName.Text = "*Apellido";
				lblDateOfBirth.Text = "*Fecha de nacimiento";
				lblAddress1.Text = "*Dirección1";
				lblAddress2.Text = "Dirección2";
				lblCity.Text = "*Ciudad";
				lblEmailAddress.Text = "*Correo electrónico";
				lblState.Text = "*Estado/Provincia";
				lblZipCode.Text = "Código postal";
				lblHomePhone.Text = "Teléfono habitación";
				lblWorkPhone.Text = "Teléfono oficina";
				grpGender.Text = "Sexo";
				optMale.Text = "Masculino";
				optFemale.Text = "Femenino";
				grpIdentification.Text = "Información de identificación";
				lblTypeOfID.Text = "Tipo";
				lblIDNumber.Text = "Número";
				grpClubInfo.Text = "Detalles del miembro";
				grpMembershipInformation.Text = "Información de la membresía";
				lblCardNumber.Text = "Número de tarjeta";
				lblPrimary.Text = "Primario";
				lblLastVisit.Text = "Última visita";
				lblMemberSince.Text = "Miembro suscrito desde";
				lblPrimaryMembershipExp.Text = "Fecha de expiración";
				btnGuestPasses.Text = "Ver/editar pases de acompañante";
				grpLocker.Text = "Información adicional";
				lblLockerNumber.Text = "No. casillero";
				chkLockerExpires.Text = "Casillero expira";
				lblLockerExpires.Text = "Fecha";
				grpCampaignInformation.Text = "Campaña/Información demográfica";
				lblReferredBy.Text = "Referido por";
				cmdChangeReferredBy.Text = "Modificar";
				lblCampaign.Text = "Campaña";
				cmdViewDetails.Text = "Información demográfica";
				grpActions.Text = "Operaciones";
				cmdAddNew.Text = "Agregar miembro";
				cmdDeleteMember.Text = "Eliminar miembro";
				cmdSaveChanges.Text = "Guardar cambios";
				cmdEdit.Text = "Editar miembro";
				cmdAddMessage.Text = "Agregar mensaje";
				cmdViewAddNotes.Text = "Ver/Agregar notas";
				cmdSellMembership.Text = "Vender membresía";
				cmdViewAllMemberships.Text = "Ver/Agregar membresías";
				cmdSellGuestUnits.Text = "Vender unidad de pase";
				cmdEmergencyContacts.Text = "Contacto emergencia";
				cmdTakePicture.Text = "Tomar fotografía";
				cmdBillingInfo.Text = "Información de cobro";
				cmdSearch.Text = "Buscar";
				lstMembers.Columns[0].Text = "Nombre del miembro";
				lstMembers.Columns[1].Text = "No. tarjeta";
			}
			#endregion

			#region Custom Button Text
			// These blocks run after the Spanish texts, so their button labels win in every
			// region. In button text a doubled ampersand shows as one "&", because a single "&"
			// marks a keyboard mnemonic.
			if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_FAN_CLUB)
			{
				cmdAddMessage.Text = "Meet && Greet";
			}

			if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_FENLANIA)
			{
				btnGuestPasses.Text = "View Included Lessons";
				cmdSellGuestUnits.Text = "Sell Lessons";
			}

			if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_ANCIENT_CITY)
			{

				// Builds a new font from the list's current family, one point larger and bold, and
				// swaps it in for the whole member list.
				System.Drawing.Font f = new System.Drawing.Font(lstMembers.Font.FontFamily, lstMembers.Font.Size + 1, FontStyle.Bold);
				this.lstMembers.Font = f;
			}
			#endregion

			SetEnabledState(false);

			#region Assign Tool Tips
			// The English branch also sets tooltips for the fax and cell phone boxes; the Spanish
			// branch leaves those two without one.
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				AssignToolTip(txtFirstName, "Nombre del miembro", "Este campo es requerido");
				AssignToolTip(txtMiddleName, "Inicial del miembro", "");
				AssignToolTip(txtLastName, "Apellido del miembro", "Este campo es requerido");
				AssignToolTip(dtDateOfBirth, "Fecha de nacimiento del miembro", "Este campo es requerido");
				AssignToolTip(grpGender, "Sexo del miembro", "Este campo es requerido");
				AssignToolTip(txtAddress1, "Dirección del miembro (Línea 1)", "Este campo es requerido");
				AssignToolTip(txtAddress2, "Dirección del miembro (Línea 2)", "");
				AssignToolTip(txtCity, "Ciudad del miembro", "Este campo es requerido");
				AssignToolTip(txtEmailAddress, "Dirección de correo electrónico del miembro", "");
				AssignToolTip(cboState, "Estado/Provinvia del miembro", "Este campo es requerido");
				AssignToolTip(txtZipCode, "Código postal del miembro", "Este campo es requerido");
				AssignToolTip(txtZipPlus4, "Código postal extendido del miembro", "");
				AssignToolTip(txtHomePhone, "Teléfono de habitación del miembro", "Este campo es requerido");
				AssignToolTip(txtWorkPhone, "Teléfono del trabajo del miembro", "");
				AssignToolTip(txtExt, "Extensión del miembro", "");
				AssignToolTip(cboTypeOfID, "Tipo de identificación del miembro", "");
				AssignToolTip(txtIDNumber, "Número de identificación del miembro", "Este campo es requerido if an Identification type is supplied");
				AssignToolTip(txtCardNumber, "Número de tarjeta del miembro", "Este campo es requerido");
				AssignToolTip(cboPrimaryMembership, "Membresía primaria del miembro", "");
				AssignToolTip(dtLastVisit, "Última visita del miembro", "");
				AssignToolTip(dtMemberSince, "Fecha en que el miembro fue ingresado al sistema", "");
				AssignToolTip(txtLockerNumber, "Número de casillero del miembro", "");
				AssignToolTip(chkLockerExpires, "Determina si el alquiler del casillero del miembro expira", "");
				AssignToolTip(dtLockerExpires, "Fecha de expiración del alquiler del casillero del miembro", "");
				AssignToolTip(txtReferredBy, "Miembro que refirió a este miembro", "");
				AssignToolTip(cmdChangeReferredBy, "Cambiar el miembro que refirió a este miembro", "");
				AssignToolTip(cboCampaign, "¿Cómo se enteró de nosotros?", "");
				AssignToolTip(cmdViewDetails, "Cambiar las estadísticas demográficas de este miembro", "");
				AssignToolTip(cmdAddNew, "Agregar un nuevo miembro", "");
				AssignToolTip(cmdSaveChanges, "Guardar los cambios hechos al miembro que esta siendo editado", "");
				AssignToolTip(cmdEdit, "Editar la información de este miembro", "");
				AssignToolTip(cmdDeleteMember, "Eliminar a este miembro", "");
				AssignToolTip(cmdSellMembership, "Vender una membresía a este miembro", "");
				AssignToolTip(cmdViewAllMemberships, "Ver todas las membresías de este miembro", "");
				AssignToolTip(cmdEmergencyContacts, "Contactos de emergencia de este miembro", "");
				AssignToolTip(cmdAddMessage, "Agregar un mensaje para este miembro", "");
				AssignToolTip(cmdTakePicture, "Tomar la fotografía de este miembro", "");
				AssignToolTip(cmdViewAddNotes, "Ver/Agregar/Editar las notas de este miembro", "");
				AssignToolTip(cmdSearch, "Buscar a un miembro", "");
				AssignToolTip(cmdBillingInfo, "Ver/Editar la información de pagos", "");
				AssignToolTip(cmdSellGuestUnits, "Vender unidad de pase de acompañante", "");
			}
			else
			{
				AssignToolTip(txtFirstName, "Member's First Name", "This field is required");
				AssignToolTip(txtMiddleName, "Member's Middle Initial", "");
				AssignToolTip(txtLastName, "Member's Last Name", "This field is required");
				AssignToolTip(dtDateOfBirth, "Member's Date of Birth", "This field is required");
				AssignToolTip(grpGender, "Member's Gender", "This field is required");
				AssignToolTip(txtAddress1, "Member's Address Line1", "This field is required");
				AssignToolTip(txtAddress2, "Member's Address Line2", "");
				AssignToolTip(txtCity, "Member's City", "This field is required");
				AssignToolTip(txtEmailAddress, "Member's Email Address", "");
				AssignToolTip(cboState, "Member's State", "This field is required");
				AssignToolTip(txtZipCode, "Member's Zip Code", "This field is required");
				AssignToolTip(txtZipPlus4, "Member's Zip+4", "");
				AssignToolTip(txtHomePhone, "Member's Home Phone Number", "This field is required");
				AssignToolTip(txtWorkPhone, "Member's Work Phone Number", "");
				AssignToolTip(txtFaxNumber, "Member's Fax Number", "");
				AssignToolTip(txtCellPhone, "Member's Cell Phone", "");
				AssignToolTip(txtExt, "Member's Work Extension", "");
				AssignToolTip(cboTypeOfID, "Member's Identification Type", "");
				AssignToolTip(txtIDNumber, "Member's Identification Number", "This field is required if an Identification type is supplied");
				AssignToolTip(txtCardNumber, "Member's Card Number", "This field is required");
				AssignToolTip(cboPrimaryMembership, "Member's Primary Membership", "");
				AssignToolTip(dtLastVisit, "Member's Last Visit", "");
				AssignToolTip(dtMemberSince, "Date Member was first entered into system", "");
				AssignToolTip(txtLockerNumber, "Member's Locker Number", "");
				AssignToolTip(chkLockerExpires, "Determines if this member's locker expires", "");
				AssignToolTip(dtLockerExpires, "Expiration date of this member's locker", "");
				AssignToolTip(txtReferredBy, "Member who referred this member", "");
				AssignToolTip(cmdChangeReferredBy, "Change the member that referred this member", "");
				AssignToolTip(cboCampaign, "How did this member hear about us?", "");
				AssignToolTip(cmdViewDetails, "Change this member's classification", "");
				AssignToolTip(cmdAddNew, "Add a new member", "");
				AssignToolTip(cmdSaveChanges, "Save changes made to the member currently being edited", "");
				AssignToolTip(cmdEdit, "Edit this member's information", "");
				AssignToolTip(cmdDeleteMember, "Delete this member", "");
				AssignToolTip(cmdSellMembership, "Sell this member a membership", "");
				AssignToolTip(cmdViewAllMemberships, "View/Edit this member's memberships", "");
				AssignToolTip(cmdEmergencyContacts, "Emergency contacts for this member", "");
				AssignToolTip(cmdAddMessage, "Add a message for this member", "");
				AssignToolTip(cmdTakePicture, "Take this member's picture", "");
				AssignToolTip(cmdViewAddNotes, "View/Add/Edit this member's notes", "");
				AssignToolTip(cmdSearch, "Search for a member", "");
				AssignToolTip(cmdBillingInfo, "View / Edit Billing Information", "");
				AssignToolTip(cmdSellGuestUnits, "Sell Guest Pass Units", "");


			}

			// Runs after both tooltip branches, so these calls replace the locker tooltips
			// assigned just above in either language.
			if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BASIL_MUGS)
			{
				this.grpLocker.Text = "MUG Information";
				lblLockerNumber.Text = "MUG #";
				lblLockerExpires.Text = "Mug Expires";
				chkLockerExpires.Text = "Mug Expires?";
				AssignToolTip(dtLockerExpires, "MUG Expires", "");
				AssignToolTip(txtLockerNumber, "Member's MUG Number", "");
				AssignToolTip(chkLockerExpires, "Does MUG Expire?", "");
			}
			#endregion

			#region UK Locale Setup
			// UK and Spanish are different values of ClubRegion, so at most one of the two
			// regional blocks applies; the UK block only renames the zip label.
			if (CSGlobals.ClubRegion == CSConstants.UNITED_KINGDOM)
			{
				#region Set Postal Code
				lblZipCode.Text = "Postal Code";
				#endregion
			}
			#endregion

			#region Phone Mask Setup

			// All four phone boxes share one mask taken from CSGlobals, so changing PhoneMask
			// changes every phone field on this screen.
			txtHomePhone.Mask = CSGlobals.PhoneMask;
			txtWorkPhone.Mask = CSGlobals.PhoneMask;
			txtCellPhone.Mask = CSGlobals.PhoneMask;
			txtFaxNumber.Mask = CSGlobals.PhoneMask;

			#endregion

			// Create an instance of a ListView column sorter and use it for Members List View
			lvwColumnSorter = new ListViewColumnSorter();
			// Once this sorter is set, the list orders its items through its comparer rather than
			// by the default item text order.
			lstMembers.ListViewItemSorter = lvwColumnSorter;


			#region Member Custom Settings
			// Resets the custom-editing flag as well. The ID number box is read-only for every
			// customer, not just the one below.
			this._IsFrozen = false;
			this._FrozenFromDate = 0;
			this._EditingCustom = false;
			txtIDNumber.ReadOnly = true;
			if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_POWERHOUSE_GYM)
			{
				// For this customer the primary membership expiration date is shown but cannot be
				// changed here.
				this.dtPrimaryMembershipExp.Enabled = false;
			}
			#endregion

			// Must follow InitializeComponent because it fills cbxSalesExecutive.
			PopulateSalesExecutives();

			// Blanks and disables both weights-and-measures buttons and returns them to the
			// inactive colour set earlier for none of them, overriding the active colour assigned
			// at the top.
			if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_LAP_IT_UP)
			{
				btnWeightsAndMeasuresHistory.Text = "";
				btnWeightsAndMeasuresHistory.Enabled = false;
				btnWeightsAndMeasuresHistory.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
				btnRecordWeightsAndMeasures.Text = "";
				btnRecordWeightsAndMeasures.Enabled = false;
				btnRecordWeightsAndMeasures.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
			}
			// Runs last, so for this customer it overrides the Spanish and other customer texts on
			// these buttons. Disabled buttons keep the active back colour set at the top, while
			// the campaign and locker groups are hidden outright.
			if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_EVLATRO_FITNESS)
			{
				cmdBillingInfo.Text = string.Empty;
				cmdBillingInfo.Enabled = false;
				btnDocumentManager.Text = string.Empty;
				btnDocumentManager.Enabled = false;
				btnWeightsAndMeasuresHistory.Text = string.Empty;
				btnWeightsAndMeasuresHistory.Enabled = false;
				btnSubMainMember.Text = string.Empty;
				btnSubMainMember.Enabled = false;
				btnViewVisits.Text = string.Empty;
				btnViewVisits.Enabled = false;
				cmdSellGuestUnits.Text = string.Empty;
				cmdSellGuestUnits.Enabled = false;
				btnChooseLocker.Text = string.Empty;
				btnChooseLocker.Enabled = false;
				cmdAddMessage.Text = string.Empty;
				cmdAddMessage.Enabled = false;
				cmdViewDetails.Text = string.Empty;
				cmdViewDetails.Enabled = false;
				btnRecordWeightsAndMeasures.Text = string.Empty;
				btnRecordWeightsAndMeasures.Enabled = false;
				grpCampaignInformation.Visible = false;
				btnGuestPasses.Text = string.Empty;
				btnGuestPasses.Enabled = false;
				grpLocker.Visible = false;
			}
		}

		/// <summary>
		/// Rebuilds the sales executive choices. A placeholder is always first, followed by the
		/// employees returned from the database, and the placeholder ends up selected.
		/// </summary>
		private void PopulateSalesExecutives()
		{
			// Clearing first lets the method run again without doubling the entries.
			cbxSalesExecutive.Items.Clear();

			// First entry means no sales executive assigned
			SalesExecutive noExecutive = new SalesExecutive();
			noExecutive.EmployeeID = 0;
			noExecutive.FirstName = "NONE";
			noExecutive.LastName = "";
			cbxSalesExecutive.Items.Add(noExecutive);

			// Returns employees that are not marked deleted and are not in employee group 7,
			// sorted by first name and then last name.
			DataSet dsSalesExecutives = CSUtilities.GetDataSet("sales execs", "Select * from Employee Where Deleted = 0 AND EmployeeGroupID <> 7 ORDER BY FirstName,LastName");
			// A null result or an empty first table skips the loop and leaves NONE as the only
			// choice. A non-null DataSet is expected to hold at least one table.
			if (dsSalesExecutives != null && dsSalesExecutives.Tables[0].Rows.Count > 0)
			{
				foreach (DataRow row in dsSalesExecutives.Tables[0].Rows)
				{
					SalesExecutive executive = new SalesExecutive();
					// The direct cast requires the column to hold an int; a DBNull or another
					// numeric type would throw InvalidCastException.
					executive.EmployeeID = (int)row["EmployeeID"];
					executive.FirstName = row["FirstName"].ToString();
					executive.LastName = row["LastName"].ToString();
					cbxSalesExecutive.Items.Add(executive);
				}
			}

			// Index 0 is always the NONE placeholder, so no executive is preselected after a
			// refill.
			cbxSalesExecutive.SelectedIndex = 0;
		}

		/// <summary>
		/// The components container is released only when disposing is true (an explicit Dispose
		/// call), not on the finalizer path; the base Dispose runs in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Vars

		/// <summary>
		/// Created and attached to lstMembers in the constructor.
		/// </summary>
		private ListViewColumnSorter lvwColumnSorter;
		private Button btnEditCustom;
		private Button btnSaveCustom;
		private Button btnRecordWeightsAndMeasures;
		private Button btnWeightsAndMeasuresHistory;
		private Button btnScanLicense;
		private Button btnShowSalesHistory;
		private Button btnDocumentManager;
		private Button btnViewVisits;
		private Button btnSubMainMember;
		private DateTimePicker dtpCancelled;
		private Label lblCancelled;
		/// <summary>
		/// Set to false in the constructor along with the freeze fields.
		/// </summary>
		private bool _EditingCustom;
		private Button btnFreeze;
		private ComboBox cbxSalesExecutive;
		private Label lblSalesExecutive;
		private GroupBox grbxAdditionalInfo;
		private TabControl tabAdditionalInfo;
		private TabPage tabMemberships;
		private TabPage tabBilling;
		private TabPage tabNotes;
		private ListView lstMemberships;
		private ColumnHeader colMembershipName;
		private ColumnHeader colType;
		private ColumnHeader colDuration;
		private ColumnHeader colJoinDate;
		private ColumnHeader colStartDate;
		private ColumnHeader colExpirationDate;
		private ColumnHeader colVisitsRemaining;
		private ListView lstBilling;
		private ColumnHeader colDescription;
		private ColumnHeader colDate;
		private ColumnHeader colAmount;
		private ColumnHeader colBalance;
		private ListView lstNotes;
		private ColumnHeader colNoteDate;
		private ColumnHeader colNoteBody;

		#endregion
	}
}

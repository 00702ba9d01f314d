/*
 * Builds the member check-in screen as a user control. It declares the search list, member
 * details, messages, actions and checked-in list controls, sizes and places them from the screen
 * resolution, translates labels for the Spanish region, and loads the default member and check-in
 * result images. The constructor then fills the member and checked-in lists and creates four
 * timers that share one Timer_Tick handler. Door-lock and front-desk modes are switched on from
 * global settings, and front-desk mode records the current highest check-in IDs before starting
 * its one-second timer. Per-customer settings then hide or disable controls, and button colors are
 * applied last.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections.Generic;

using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace ElreRia
{
	public partial class CheckInScreen : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Designer-declared controls. InitializeComponent must create them before the
		/// constructor's layout code reads their Top, Bottom, Left and Right values.
		/// </summary>
		private System.Windows.Forms.Panel pnlSearchMembers;
		private System.Windows.Forms.Button cmdSearch;
		private System.Windows.Forms.ListView lstMembers;
		private System.Windows.Forms.ColumnHeader colMember;
		private System.Windows.Forms.ColumnHeader colCardNumber;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel pnlCheckInInfo;
		private System.Windows.Forms.GroupBox grpMembersPicture;
		private System.Windows.Forms.PictureBox picMembersPicture;
		private System.Windows.Forms.GroupBox grpCheckInResults;
		private System.Windows.Forms.PictureBox picCheckInResults;
		private System.Windows.Forms.GroupBox grpMembersInfo;
		private System.Windows.Forms.TextBox txtMemberName;
		private System.Windows.Forms.Label lblCardNumber;
		private System.Windows.Forms.Label lblLastVisit;
		private System.Windows.Forms.TextBox txtCardNumber;
		private System.Windows.Forms.TextBox txtExpiration;
		private System.Windows.Forms.TextBox txtLastVisit;
		private System.Windows.Forms.GroupBox grpMessages;
		private System.Windows.Forms.Button btnViewNext;
		private System.Windows.Forms.Button btnDeleteMessage;
		private System.Windows.Forms.Button btnAddMessage;
		private System.Windows.Forms.GroupBox grpActions;
		private CSButton btnCheckIn;
		private CSButton btnCheckOut;
		private CSButton btnTakePicture;
		private CSButton btnShowPicture;
		private System.Windows.Forms.TextBox txtStartDate;
		private CSButton btnGuestPasses;
		private CSButton btnViewMemberships;
		private System.Windows.Forms.TextBox txtMembershipUsed;
		private System.Windows.Forms.Label lblMemberSince;
		private System.Windows.Forms.Label lblExpirationDate;
		private System.Windows.Forms.TextBox txtMessages;

		/// <summary>
		/// One sorter instance is assigned to both lstCheckedIn and lstMembers, so any sort state
		/// it holds is shared by the two lists.
		/// </summary>
		private ListViewColumnSorter lvwColumnSorter;

		private string currentPicture;

		/// <summary>
		/// Returns the live ListView rather than a copy, so callers that change its items change
		/// what this screen shows.
		/// </summary>
		public ListView MembersList { 
			get { 
				return lstMembers; 
			} 
		}
		private string m_FirstName;
		private string m_LastName;
		private int m_PlanID;
		private int _ClassPlanID;
		private int m_AmountOfLimits;
		private int m_OriginalLimits;
		private int _VisitsThisMonth;
		private int _VisitsTotal;

		private string _TempMemberPicture;
		/// <summary>
		/// The current member ID is held both as a string and as an int. Both start at zero, and
		/// the constructor sets the string form to "0" again.
		/// </summary>
		private String m_strCurrentMemberID = "0";
		private int m_intCurrentMemberID = 0;
		private int homeClubID = 1;
		private DataSet dsMessages;
		/// <summary>
		/// Each IEnumerator field is paired with the ArrayList below it. An ArrayList enumerator
		/// becomes invalid once its list is modified, so it has to be fetched again after the list
		/// changes.
		/// </summary>
		private System.Collections.IEnumerator messageIDEnumerator;
		private System.Collections.ArrayList messageIDArrayList = new System.Collections.ArrayList();
		private System.Collections.IEnumerator messagesEnumerator;
		private System.Collections.ArrayList messagesArrayList = new System.Collections.ArrayList();
		private System.Collections.IEnumerator checkinStatusEnumerator;
		private System.Collections.ArrayList checkinStatusArrayList = new System.Collections.ArrayList();
		private string previousCardNumber = "xXxXxX";
		private string primaryMembershipID = "0";
		/// <summary>
		/// Holds the image loaded by Image.FromFile. The file stays open for as long as this image
		/// is alive.
		/// </summary>
		private System.Drawing.Image MemberPicture;
		/// <summary>
		/// These timers are created in the constructor rather than by the designer. All of them are
		/// wired to the same Timer_Tick method, which receives the ticking timer as its sender.
		/// </summary>
		private System.Windows.Forms.Timer checkinTimer;
		private System.Windows.Forms.Timer closeTurnstileTimer;
		private CSButton btnReconcileCheckin;
		private System.Windows.Forms.ListView lstCheckedIn;
		private System.Windows.Forms.ColumnHeader colCheckedInMember;
		private System.Windows.Forms.ColumnHeader colCheckedInCard;
		private CSButton btnPrintMemberCard;
		private CSButton btnCheckinStatus;
		private CSButton btnRefreshCheckinList;
		private System.Windows.Forms.Label lblVisitsTotal;
		private System.Windows.Forms.Label lblVisitsMonthToDate;
		private System.Windows.Forms.TextBox txtNextMeasureDate;
		private System.Windows.Forms.TextBox txtVisitsTotal;
		private System.Windows.Forms.Label lblNextMeasureDate;
		private System.Windows.Forms.TextBox txtVisitsThisMonth;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblPlan;
		private System.Windows.Forms.CheckBox chbxUsingFrontDesk;
		private System.Windows.Forms.Timer readMessageTimer;
		private bool _UsingFrontDesk;
		private bool _InsertedIntoCheckinTable;
		private int _LastCheckinID;
		private int _LastFrontDeskID;
		private int _LastFamilyFrontDeskID;
		private int _CheckinID;
		private int _TotalCheckedIn;
		private int _TotalMembersCheckedIn;
		private int _TotalGuestsCheckedIn;
		private CSButton btnClassCheckin;
		private bool _ClassCheckin;
		private bool _ClassCheckinMustHave;
		private bool _DuplicateAttempt;
		private bool _HasLatePayments;
		private bool _FamilyCheckOutWasCancelled;
		private bool _IsLimitedVisitsType;
		private bool _IsDayOfWeekType;
		private bool _IsLimitedTimePlan;
		private bool _UsingDoorLock;
		private System.Windows.Forms.ColumnHeader colCheckedInTime;
		private System.Windows.Forms.TextBox txtTotalCheckedIn;
		private System.Windows.Forms.Label lblTotalCheckedIn;
		private System.Windows.Forms.Label lblNextPaymentDate;
		private System.Windows.Forms.TextBox txtNextPaymentDate;
		private System.Windows.Forms.CheckBox cbxUsingDoorLock;
		private System.Windows.Forms.Label lblMembersCurrentlyCheckedIn;
		private System.Windows.Forms.Label lblProspectsCheckedIn;
		private System.Windows.Forms.TextBox txtGuestCheckedIn;
		private System.Windows.Forms.Label lblMembersCheckedIn;
		private System.Windows.Forms.TextBox txtMembersCheckedIn;
		private System.Windows.Forms.Timer usingFrontDeskTimer;
		private CheckinInfo selectedCheckinInfo;

		/// <summary>
		/// The .NET FileAccess, FileShare and FileMode enums are marshalled as 32-bit unsigned
		/// values for the Win32 call.
		/// </summary>
		[DllImport("Kernel32.dll", EntryPoint = "CreateFile")]
		private static extern IntPtr CreateFile(string filename, [MarshalAs(UnmanagedType.U4)] FileAccess fileaccess, [MarshalAs(UnmanagedType.U4)] FileShare fileshare, int securityattributes, [MarshalAs(UnmanagedType.U4)] FileMode creationdisposition, int flags, IntPtr template);

		/// <summary>
		/// SetLastError = true lets Marshal.GetLastWin32Error read the failure code after PlaySound
		/// returns false.
		/// </summary>
		[DllImport("winmm.dll", EntryPoint = "PlaySound", SetLastError = true)]
		private static extern bool PlaySound(string pszSound, IntPtr hMod, SoundFlags sf);

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// These defaults are overwritten in the constructor from CSGlobals.PicturesDir and
		/// CSGlobals.ImagesDir. m_DefaultPicture and defaultImage are then rebuilt as full paths.
		/// </summary>
		private string m_PictureDir = @"C:\ElreRia\pictures";
		private string m_DefaultPicture = "ClubLogo.jpg";
		private string m_ImagesDir = @"C:\ElreRia\images";
		private string defaultImage = @"\checkin.jpg";

		private string m_PlanName = "";

		private string cardNumber = "0000";//this is for the current card, or the member we are checking in/out or taking a picture
		private string timeIn = "120000";

		private Int32 _QuantityOfMessages = 0;
		private Int32 _QuantityOfStatus = 0;

		/// <summary>
		/// Values are in milliseconds and become the Interval of checkinTimer and readMessageTimer.
		/// </summary>
		private Int32 displayTime = 10000;//Ten seconds
		private Int32 messageTime = 10000;//Ten seconds

		private bool fieldsHaveBeenPopulated=false;
		private bool isCheckingIn=false;//This is so when we enter a EnterNumber, it doesn't double

        private bool m_bUsingNonPrimaryPlan = false;

		private bool m_CheckinDenied = false;
		private int m_SpecialPlanType = 0;
		private int m_PayAsYouGo = 0;
		private int m_PayPerVisitCost = 0;

		private bool _IsClockedIn = false;
		private bool m_CheckInGuestCancelled = false;
		private bool _SortCheckedinListAscending = true;
		private Int32 m_TaxRateID = 0;

		private byte[] m_AccessSignal = null;

		private String m_CheckinStatusID = "0";

		private String m_AddToMessage = "";

		private String greenWav = "green.wav";

		private bool _InMembershipAllowedAtThisStation = false;

		public CheckInScreen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Created before any layout or data loading, so the field is never null once
			// construction finishes.
			selectedCheckinInfo = new CheckinInfo();

			// Layout is chosen by resolution tier rather than by the control's own size.
			int screenWidth = CSGlobals.ResolutionWidth;
			int screenHeight = CSGlobals.ResolutionHeight;

			pnlSearchMembers.Width = 270;
			// w is the base column width and half is half the gap between columns. h and halfH do
			// the same job vertically. Each tier below overrides the starting values.
			Int32 w=190; Int32 half=5;
			Int32 h=190; Int32 halfH = 5;

			// At 800 pixels wide or less, the checked-in list is hidden and its refresh button is
			// disabled, because there is no room beside the member info group.
			if(screenWidth<=800)
			{
				pnlSearchMembers.Width = 210;

				w = 190;
				half=2; //this would be the half of each columns spacing
				lstCheckedIn.Hide();
				btnRefreshCheckinList.Enabled = false;
				btnRefreshCheckinList.Text = "disabled with this screen resolution";
			}
			else if(screenWidth<=1024)
			{
				pnlSearchMembers.Width = 270;
				w = 165;
			}
			    else if(screenWidth<=1200)
			{
				pnlSearchMembers.Width = 300;
				w = 175;
			}
			else
			{
				pnlSearchMembers.Width = 320;
				w = 215;
			}
			// Height tiers: 600 or less gives 165, below 800 gives 185, below 1025 gives 200, and
			// anything larger gives 220. For example, a 768-pixel-high screen gets h = 185.
			if(screenHeight<=600)
			{
				h = 165;
				halfH=2;
			}
			else if(screenHeight<800)
			{
				h = 185;
			}
			else if(screenHeight < 1025)
			{
				h = 200;
			}
			else
			{
				h = 220;
			}

			Int32 actualW = w;

			// Worked example at 1024x768 (w = 165, h = 185): the picture group is 180 wide,
			// messages 300, the member info group 465 wide and 165 high, and the actions group 465
			// wide and 245 high.
			grpMembersPicture.Height = h;
			grpMembersPicture.Width = actualW+15;

			grpMessages.Width = actualW*2-30;
			grpMessages.Height = h;
			grpMessages.Top = grpMembersPicture.Top;
			// Each group is placed from the previous group's Right, so these lines must run in
			// this order.
			grpMessages.Left = grpMembersPicture.Right+half*2;
			txtMessages.Width = actualW*2;
			txtMessages.Top = grpMessages.Top + 5;
			txtMessages.Height = h-70;
			txtMessages.Left = grpMessages.Left + 5;
			btnAddMessage.Top = txtMessages.Bottom + 4;
			btnDeleteMessage.Top = btnAddMessage.Top;
			btnViewNext.Top = btnAddMessage.Top;
			grpMessages.Refresh();

			grpCheckInResults.Width = actualW+15;
			grpCheckInResults.Height = h;
			grpCheckInResults.Left = grpMessages.Right + half*2;

			grpMembersInfo.Width = actualW*3-30;
			grpMembersInfo.Height = h-20;
			grpMembersInfo.Top = grpMembersPicture.Bottom + halfH;

			// Member info columns are built from twentieths of the group width, using integer
			// division. For a 465-pixel group, halfW is 23, labels get 46 and the name box gets
			// 207.
			Int32 halfW = grpMembersInfo.Width/20;

			lblName.Left = grpMembersInfo.Left + 5;
			lblName.Width = halfW * 2;
			lblPlan.Left = grpMembersInfo.Left + 5;
			lblPlan.Top = lblName.Bottom + 3;
			lblPlan.Width = halfW * 2;
			lblLastVisit.Left = grpMembersInfo.Left + 5;
			lblLastVisit.Top = lblPlan.Bottom + 5;
			lblLastVisit.Width = halfW * 2;
			lblMemberSince.Left = grpMembersInfo.Left + 5;
			lblMemberSince.Top = lblLastVisit.Bottom + 5;
			lblMemberSince.Width = halfW * 2;

			txtMemberName.Left = lblName.Right + 5;
			txtMemberName.Width = halfW * 9;
			txtMembershipUsed.Left = lblPlan.Right + 5;
			txtMembershipUsed.Top = txtMemberName.Bottom + 5;
			txtMembershipUsed.Width = halfW * 9;
			txtLastVisit.Left = lblLastVisit.Right + 5;
			txtLastVisit.Top = txtMembershipUsed.Bottom + 5;
			txtLastVisit.Width = halfW * 3;
			txtStartDate.Left = txtLastVisit.Left;
			txtStartDate.Top = txtLastVisit.Bottom + 10;
			txtStartDate.Width = halfW * 3;

			lblNextPaymentDate.Left = lblLastVisit.Left;
			lblNextPaymentDate.Top = lblMemberSince.Bottom + 1;
			txtNextPaymentDate.Left = lblNextPaymentDate.Right + 5;
			txtNextPaymentDate.Top = txtStartDate.Bottom + 10;

			lblVisitsMonthToDate.Left = txtLastVisit.Right + 5;
			lblVisitsMonthToDate.Top = txtMembershipUsed.Bottom;
			lblVisitsMonthToDate.Width = halfW * 3;
			lblVisitsTotal.Left = txtStartDate.Right + 5;
			lblVisitsTotal.Top = lblVisitsMonthToDate.Bottom + 5;
			lblVisitsTotal.Width = halfW * 3;

			txtVisitsThisMonth.Top = txtLastVisit.Top;
			txtVisitsThisMonth.Width = halfW * 2;
			// Right-aligns the visit count box with the right edge of txtMembershipUsed.
			txtVisitsThisMonth.Left = txtMembershipUsed.Right - txtVisitsThisMonth.Width;
			
			txtVisitsTotal.Left = txtVisitsThisMonth.Left;
			txtVisitsTotal.Top = txtStartDate.Top;
			txtVisitsTotal.Width = halfW * 2;

			lblCardNumber.Left = txtMemberName.Right + 4;
			lblCardNumber.Width = halfW * 3;
			txtCardNumber.Left = lblCardNumber.Right + 5;
			txtCardNumber.Width = halfW * 3;

			lblExpirationDate.Left = lblCardNumber.Left;
			lblExpirationDate.Top = lblCardNumber.Bottom+3;
			lblExpirationDate.Width = halfW * 3;
			txtExpiration.Left = lblExpirationDate.Right + 5;
			txtExpiration.Top = txtCardNumber.Bottom + 12;
			txtExpiration.Width = halfW * 3;

			lblNextMeasureDate.Left = lblExpirationDate.Left;
			lblNextMeasureDate.Top = lblExpirationDate.Bottom;
			lblNextMeasureDate.Width = halfW*3+6;
			txtNextMeasureDate.Left = txtExpiration.Left;
			txtNextMeasureDate.Top = lblExpirationDate.Bottom + 8;
			txtNextMeasureDate.Width = halfW * 3;

			grpActions.Width = actualW*3-30;
			grpActions.Height = h+60;
			grpActions.Top = grpMembersInfo.Bottom + halfH;

			// The totals row sits 10 pixels under the actions group. Each control is placed 1
			// pixel right of the one before it, so the order of these lines matters.
			lblMembersCheckedIn.Left = grpActions.Left;
			lblMembersCheckedIn.Top = grpActions.Bottom+10;
			txtMembersCheckedIn.Left = lblMembersCheckedIn.Right+1;
			txtMembersCheckedIn.Top = lblMembersCheckedIn.Top;
			lblProspectsCheckedIn.Left = txtMembersCheckedIn.Right+1;
			lblProspectsCheckedIn.Top = lblMembersCheckedIn.Top;
			txtGuestCheckedIn.Left = lblProspectsCheckedIn.Right+1;
			txtGuestCheckedIn.Top = txtMembersCheckedIn.Top;
			lblTotalCheckedIn.Left = txtGuestCheckedIn.Right+1;
			lblTotalCheckedIn.Top = lblProspectsCheckedIn.Top;
			txtTotalCheckedIn.Left = lblTotalCheckedIn.Right+1;
			txtTotalCheckedIn.Top = txtGuestCheckedIn.Top;


			// Two button columns share the actions group. At 1024 wide, 465/2 - 5*2 gives 222
			// pixels per button.
			int actionW = grpActions.Width/2 - half*2;

			btnCheckIn.Width = actionW;
			btnCheckOut.Width = actionW;
			btnGuestPasses.Width = actionW;
			btnPrintMemberCard.Width = actionW;
			btnCheckinStatus.Width = actionW;
			btnClassCheckin.Width = actionW;
			btnTakePicture.Width = actionW;
			btnShowPicture.Width = actionW;
			btnViewMemberships.Width = actionW;
			btnReconcileCheckin.Width = actionW;
			btnRefreshCheckinList.Width = actionW;
			chbxUsingFrontDesk.Width = actionW;
			cbxUsingDoorLock.Width = actionW;

			// The left column holds the check-in, guest and status buttons. The right column
			// starts half a gap past btnCheckIn's right edge.
			btnCheckIn.Left = grpActions.Left+2;
			btnCheckOut.Left = btnCheckIn.Left;
			btnGuestPasses.Left = btnCheckIn.Left;
			btnPrintMemberCard.Left = btnCheckIn.Left;
			btnCheckinStatus.Left = btnCheckIn.Left;
			btnClassCheckin.Left = btnCheckIn.Left;
			btnTakePicture.Left = btnCheckIn.Right+half;
			btnShowPicture.Left = btnTakePicture.Left;
			btnViewMemberships.Left = btnTakePicture.Left;
			btnReconcileCheckin.Left = btnTakePicture.Left;
			btnRefreshCheckinList.Left = btnTakePicture.Left;
			chbxUsingFrontDesk.Left = btnTakePicture.Left;
			cbxUsingDoorLock.Left = chbxUsingFrontDesk.Left;
			cbxUsingDoorLock.Top = chbxUsingFrontDesk.Bottom + 3;


			// The checked-in list is placed to the right of the member info group and made 60
			// pixels wider than the base column width.
			lblMembersCurrentlyCheckedIn.Width = actualW + 60;
			lblMembersCurrentlyCheckedIn.Left = grpMembersInfo.Right+5;
			lblMembersCurrentlyCheckedIn.Top = grpMembersInfo.Top;
			lstCheckedIn.Width = lblMembersCurrentlyCheckedIn.Width;
			lstCheckedIn.Left = grpMembersInfo.Right+5;
			lstCheckedIn.Top = lblMembersCurrentlyCheckedIn.Bottom+1;

			colCheckedInCard.Width = 0;	// make it invisible

			lstCheckedIn.Refresh();


			this.Refresh();

			// The Spanish texts address list columns by index, so they depend on the designer's
			// column order. The hidden card column is still index 2 in lstCheckedIn.
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				grpMembersInfo.Text					= "Infomación del miembro";
				lblCardNumber.Text					= "Número de tarjeta";
				lblExpirationDate.Text				= "Fecha de vencimiento";
				lblLastVisit.Text					= "Última visita";
				lblMemberSince.Text					= "Miembro suscrito desde";
				lblExpirationDate.Text				= "Fecha de expiración";
				grpMembersPicture.Text				= "Fotografía del miembro";
				grpCheckInResults.Text				= "Resultados del registro de ingreso";
				grpMessages.Text					= "Mensajes";
				btnViewNext.Text					= "Siguiente";
				btnDeleteMessage.Text				= "Eliminar";
				btnAddMessage.Text					= "Agregar";
				grpActions.Text						= "Operaciones";
				btnCheckIn.Text						= "Registrar ingreso del miembro";
				btnCheckOut.Text					= "Registrar salida del miembro";
				btnGuestPasses.Text					= "Pases de acompañante";
				btnTakePicture.Text					= "Tomar fotografía del miembro";
				btnShowPicture.Text					= "Mostrar fotografía del miembro";
				btnViewMemberships.Text				= "Mostrar todas las membresías";
				cmdSearch.Text						= "Buscar";
				lstMembers.Columns[0].Text		= "Nombre del miembro";
				lstMembers.Columns[1].Text		= "No. tarjeta";
				lstCheckedIn.Columns[0].Text = "Nombre del miembro";
				lstCheckedIn.Columns[1].Text = "Tiempo";
				lstCheckedIn.Columns[2].Text = "No. tarjeta";
			}

			// Directories come from global settings before the member list is filled.
			m_PictureDir = CSGlobals.PicturesDir;
			m_ImagesDir = CSGlobals.ImagesDir;
			PopulateMembersList();

			// Only usingFrontDeskTimer is started in this constructor, and only in front-desk
			// mode. The others are created stopped.
			checkinTimer = new System.Windows.Forms.Timer();
			checkinTimer.Interval = displayTime;
			checkinTimer.Tick += new System.EventHandler(Timer_Tick);

			readMessageTimer = new System.Windows.Forms.Timer();
			readMessageTimer.Interval = messageTime;
			readMessageTimer.Tick += new System.EventHandler(Timer_Tick);

			closeTurnstileTimer = new System.Windows.Forms.Timer();
			// The turnstile timer uses a fixed 5000 ms interval, not displayTime.
			closeTurnstileTimer.Interval = 5000;
			closeTurnstileTimer.Tick += new System.EventHandler(Timer_Tick);

			usingFrontDeskTimer = new System.Windows.Forms.Timer();
			usingFrontDeskTimer.Interval = 1000;
			usingFrontDeskTimer.Tick +=new EventHandler(Timer_Tick);

			Stream pix = CSUtilities.GetStream(this, "CSLogo.jpg");

			m_PictureDir = CSGlobals.PicturesDir;
			// A separator is added only when the directory does not already end in a forward
			// slash. For example, "pics" becomes "pics/ClubLogo.jpg".
			if(m_PictureDir.EndsWith("/"))
			{
				m_DefaultPicture = m_PictureDir + "ClubLogo.jpg";
			}
			else
			{
				m_DefaultPicture = m_PictureDir + "/ClubLogo.jpg";
			}
			// If the logo fails to load, the exception is dropped and the picture box keeps
			// whatever image the designer gave it. The temp-file cleanup inside also runs only
			// after a successful load.
			try
			{
				MemberPicture = System.Drawing.Image.FromFile(m_DefaultPicture);
				picMembersPicture.Image = MemberPicture;

				// Clean out Temp storage area of the current member picture
				try
				{
					// File.Exists returns false for a null or empty path instead of throwing, so
					// this check is harmless before _TempMemberPicture is set.
					if (File.Exists(_TempMemberPicture))
						File.Delete(_TempMemberPicture);
				}
				catch(Exception m_Ex)
				{
					string message = m_Ex.Message;
				}

			}
			catch(Exception m_E)
			{
				string mError = m_E.Message;
			}

			// Check In Results Check Mark Logo

			m_ImagesDir = CSGlobals.ImagesDir;
			// The result image is chosen by region, with a Spanish-specific file. It uses the same
			// separator rule as the member picture, and a failed load is ignored.
			if (CSGlobals.ClubRegion==CSConstants.SPANISH)
			{
				if(m_ImagesDir.EndsWith("/"))
				{
					defaultImage = m_ImagesDir + "sp_checkin.jpg";
				}
				else
				{
					defaultImage = m_ImagesDir + "/sp_checkin.jpg";
				}
				try
				{
					picCheckInResults.Image = System.Drawing.Image.FromFile(defaultImage);
				}
				catch
				{
					// Ignore error
				}
			}
			else
			{
				if(m_ImagesDir.EndsWith("/"))
				{
					defaultImage = m_ImagesDir + "checkin.jpg";
				}
				else
				{
					defaultImage = m_ImagesDir + "/checkin.jpg";
				}
				try
				{
					picCheckInResults.Image = System.Drawing.Image.FromFile(defaultImage);
				}
				catch
				{
					// Ignore error
				}
			}

			// Message navigation stays disabled until messages are loaded for a member.
			btnViewNext.Enabled=false;
			btnDeleteMessage.Enabled=false;

			RefreshCheckedInList();

			// Any value above zero turns on access control. SetAccessCode runs before the
			// door-lock flag and checkbox are set.
			if(CSGlobals.UsingAccessControl>0)
			{
				SetAccessCode();
				_UsingDoorLock = true;
				cbxUsingDoorLock.Checked = true;
			}
			else
			{
				_UsingDoorLock = false;
				cbxUsingDoorLock.Checked = false;
			}

			lvwColumnSorter = new ListViewColumnSorter();
			lstCheckedIn.ListViewItemSorter = lvwColumnSorter;
			lstMembers.ListViewItemSorter = lvwColumnSorter;
			
			// The last-seen IDs start at zero, so front-desk mode below must replace them with the
			// current highest values.
			_LastCheckinID = 0;
			_LastFrontDeskID = 0;
			_LastFamilyFrontDeskID = 0;
			m_strCurrentMemberID = "0";
			
			// Front-desk mode needs usingFrontDeskTimer, which is created above, so this block has
			// to come after timer creation. It records the highest check-in, front-desk and family
			// IDs before the one-second timer starts.
			if(CSGlobals.UsingFrontDesk)
			{
				_UsingFrontDesk = true;
				chbxUsingFrontDesk.Checked = true;
				_LastCheckinID = GetHighestCheckinID();
				_LastFrontDeskID = GetHighestFrontDeskCheckinID();
				_LastFamilyFrontDeskID = GetHighestFamilyCheckinID();
				usingFrontDeskTimer.Start();
				checkinTimer.Stop();
				readMessageTimer.Stop();
			}
			else
			{
				_UsingFrontDesk = false;
				chbxUsingFrontDesk.Checked = false;
			}
			
			// Class check-in starts off, with the must-have flag set, and no duplicate attempt
			// recorded.
			_ClassCheckin = false;
			_ClassCheckinMustHave = true;
			_DuplicateAttempt = false;

			txtMembershipUsed.BackColor = Color.White;

			// Per-customer adjustments follow. Each is a separate check against
			// CSGlobals.CustomCustomerID and only changes visibility, text, fonts or enabled
			// state.
			if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_POWERHOUSE_GYM)
			{
				lstMembers.Width = 100;
				lblMembersCurrentlyCheckedIn.Visible = false;
				txtTotalCheckedIn.Visible = false;
				txtGuestCheckedIn.Visible = false;
				txtMembersCheckedIn.Visible = false;
			}

			if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_TORDETIX_PAINTBALL)
			{
				btnClassCheckin.Enabled = false;
				btnClassCheckin.Text = "DISABLED";
				btnViewMemberships.Enabled = false;
				btnViewMemberships.Text = "DISABLED";
			}

			if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_FAN_CLUB)
			{
				// In WinForms text, "&&" shows as one ampersand, because a single "&" marks a
				// mnemonic.
				grpMessages.Text = "Meet && Greet";
			}

			if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_ANCIENT_CITY)
			{
				txtNextMeasureDate.Visible = false;
				lblNextMeasureDate.Visible = false;
				// A new bold font one point larger than the list's current size replaces the
				// member list font.
				Font messageFont = new Font(lstMembers.Font.FontFamily, lstMembers.Font.Size + 1, FontStyle.Bold);
				lstMembers.Font = messageFont;
			}

			if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_FENLANIA)
			{
				btnGuestPasses.Text = "Included Lessons";
			}
			
			if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BASIL_MUGS)
			{
				lblNextMeasureDate.Visible = false;
				txtNextMeasureDate.Visible = false;
			}

			// This customization clears the text of six action buttons and disables them.
			if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_EVLATRO_FITNESS)
			{
				// btn Guest Passes
				this.btnGuestPasses.Text = string.Empty;
				this.btnGuestPasses.Enabled = false;
				// btnPrintMemberCard
				this.btnPrintMemberCard.Text = string.Empty;
				this.btnPrintMemberCard.Enabled = false;
				// CheckInStatus
				this.btnCheckinStatus.Text = string.Empty;
				this.btnCheckinStatus.Enabled = false;
				// btn Class CheckIn
				this.btnClassCheckin.Text = string.Empty;
				this.btnClassCheckin.Enabled = false;
				// btn Show Picture
				this.btnShowPicture.Text = string.Empty;
				this.btnShowPicture.Enabled = false;
				// btn Take Picture
				this.btnTakePicture.Text = string.Empty;
				this.btnTakePicture.Enabled = false;
			}

			// Allowed plans for this workstation are loaded when the screen is built, and read
			// again at each check-in (ShowCheckinResults).
			CSGlobals.SetAllowedWorkstationPlans();

			// Colors are set after every customization above, so disabled buttons also get the
			// active back color.
			this.btnAddMessage.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnCheckIn.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnCheckinStatus.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnCheckOut.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnClassCheckin.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnDeleteMessage.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnGuestPasses.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnPrintMemberCard.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnReconcileCheckin.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnRefreshCheckinList.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnShowPicture.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnTakePicture.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnViewMemberships.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.btnViewNext.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			this.cmdSearch.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>

		#region PleaseIgnore
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when disposing is true. base.Dispose runs in
			// both cases so the control's own resources are freed.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
			
		}


		#endregion
	}
}

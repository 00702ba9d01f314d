/*
 * Lists a club's membership plans and shows the chosen plan's type, duration, fees, dates and
 * payment options in read-only fields, with buttons that open add and edit dialogs. The m_ fields
 * cache one plan row. PopulateListControl or the list's selection handler fills them, and
 * PopulateScreen turns them into control text. PopulateScreen then calls PopulatePaymentPlansList,
 * which queries by m_MembershipID. Selecting a payment option stores its ID in
 * m_CurrentPaymentOptionsID for the edit and remove buttons. The showMessage flag keeps the date
 * pickers' warning quiet while code, not the user, sets their values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text; 


namespace ElreRia
{
	/// <summary>
	/// Plans Screen
	/// </summary>
	public class MembershipsScreen : System.Windows.Forms.UserControl
	{

		/// <summary>
		/// Cache of the plan currently on screen, holding each column as its raw ToString text.
		/// PopulateScreen reads these fields, and the plan ID and member type ID are concatenated
		/// straight into queries.
		/// </summary>
		private string m_MembershipName = " ";
		private string m_MembershipID = "0";
		/// <summary>
		/// Duration code. PopulateScreen knows D, W, M, A or Y, and L, and "L" makes the payment
		/// option dialog open with LifeTime set to true.
		/// </summary>
		private string m_Duration = "L";
		private string m_Multiplier = "1";
		private string m_Visits = "999999";
		/// <summary>
		/// Integer dates read from the row, or 0 when the column can't be cast to int.
		/// PopulateScreen converts only values above 20040000 with MakeDateFromInt.
		/// </summary>
		private int m_StartDate = 0;
		private int m_EndDate = 0;
		private DateTime m_dtEndDate = DateTime.Now;
		private DateTime m_dtStartDate = DateTime.Now; 
		private string m_OfferExpires = "12/31/2999";
		private string m_GuestPasses = "0";
		/// <summary>
		/// These flags are stored as 0 or 1 whether the database returns bool or text. A 0 in
		/// m_IsForSale shows the not-for-sale label.
		/// </summary>
		private int m_BillWhenFrozen = 1;
		private int m_ExtendExpirationWhenFrozen = 1;
		private string m_GuestFee = "0";
		private string m_InitiationFee = "0";
		private string m_MemberTypeID = "0";
		private string m_TaxRateID = "0";
		private int m_IsForSale = 1; 
		/// <summary>
		/// "0" means no payment option is selected. PopulatePaymentPlansList resets it, and
		/// lstPaymentPlans_SelectedIndexChanged sets it.
		/// </summary>
		private string m_CurrentPaymentOptionsID="0";

		/// <summary>
		/// The ninth column, PaymentOptionsID, is added last to lstPaymentPlans and has width 0, so
		/// it holds the option ID without showing it. This index must follow the column order in
		/// InitializeComponent.
		/// </summary>
		private int PAYMENT_OPTIONS_ID_COLUMN =8;

		private System.Windows.Forms.Panel pnlMembershipsList;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel pnlMembershipsInfo;
		private System.Windows.Forms.GroupBox grpMembershipPlan;
		private System.Windows.Forms.Label lblMembershipName;
		private System.Windows.Forms.TextBox txtMembershipName;
		private System.Windows.Forms.Label lblMembershipType;
		private System.Windows.Forms.TextBox txtMembershipType;
		private System.Windows.Forms.GroupBox grpPlanDuration;
		private System.Windows.Forms.Label lblDuration;
		private System.Windows.Forms.GroupBox grpPaymentPlans;
		private System.Windows.Forms.GroupBox grpActions;
		private System.Windows.Forms.Button cmdAddMembershipPlan;
		private System.Windows.Forms.Button cmdEditMembershipPlan;
		private System.Windows.Forms.Button cmdAddMembershipType;
		private System.Windows.Forms.Button cmdAddPaymentPlan;
		private System.Windows.Forms.Button cmdEditPaymentPlan;
		private System.Windows.Forms.Button cmdRemovePaymentPlan;
		private System.Windows.Forms.ListView lstPaymentPlans;
		private System.Windows.Forms.ColumnHeader colFirstPayment;
		private System.Windows.Forms.ColumnHeader colRecurring;
		private System.Windows.Forms.ColumnHeader colLastPayment;
		private System.Windows.Forms.ColumnHeader colPayments;
		private System.Windows.Forms.ColumnHeader colTotalCost;
		private System.Windows.Forms.ColumnHeader colRenewalCost;
		private System.Windows.Forms.ColumnHeader colGuestPasses;
		private System.Windows.Forms.ColumnHeader colExpiresWithMembership;
		private System.Windows.Forms.ListView MembershipPlanListView;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.TextBox txtPlanDuration;
		private System.Windows.Forms.GroupBox grpDates;
		private System.Windows.Forms.Label lblStartDate;
		private System.Windows.Forms.Label lblEndDate;
		private System.Windows.Forms.DateTimePicker m_DatePickerEnd;
		private System.Windows.Forms.DateTimePicker m_DatePickerStart;
		/// <summary>
		/// The club ID is read once when the control is built, and every club-filtered query on
		/// this screen uses this copy.
		/// </summary>
		private long thisClubID = CSGlobals.ClubID; 
		
		/// <summary>
		/// While false, both date picker ValueChanged handlers return without a message.
		/// PopulateScreen clears it before it assigns the pickers and sets it again afterwards.
		/// </summary>
		private bool showMessage=false;

		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ColumnHeader colFrequency;
		private System.Windows.Forms.ColumnHeader PaymentOptionsID;
		private System.Windows.Forms.TextBox txtGuestFee;
		private System.Windows.Forms.Label lblNotForSale;
		private TextBoxCurrency txtInitiationFee;
		private System.Windows.Forms.Label lblInitiationFee;
		private System.Windows.Forms.Label lblGuestUnitCostPerVisit;

		/// <summary>
		/// memberships initializer
		/// </summary>
		public MembershipsScreen()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// When at least one plan exists, PopulateListControl loads the first one through
			// PopulateScreen, and that also loads its payment options. The call below runs again
			// with whatever m_MembershipID was left, which is "0" when there are no plans.
			PopulateListControl();
			PopulatePaymentPlansList();
			// PopulateScreen already re-arms the flag when a plan was loaded. This assignment
			// covers the case of an empty plan list.
			showMessage=true;

            // Screens 800 pixels wide or less get narrower panels. With lblWidth 600 and pad 5,
            // the list panel becomes 150, the info panel 650, the full-width groups 620, the dates
            // group 310 and the duration group 295. The dates group then starts 10 pixels right of
            // the duration group.
            int width = CSGlobals.ResolutionWidth;
            int height = CSGlobals.ResolutionHeight;
            int lblWidth=680;//inital setup for 1024x768
            int pad = 20;
            if (width<=800)
            {
                lblWidth = 600;
                pad = 5;
                pnlMembershipsList.Width = lblWidth / 4;
                pnlMembershipsInfo.Width = lblWidth + 50;
                grpMembershipPlan.Width = lblWidth + 20;
                grpActions.Width = lblWidth + 20;
                grpDates.Width = (lblWidth ) / 2 + pad * 2;
                grpPaymentPlans.Width = lblWidth + 20;
                grpPlanDuration.Width = lblWidth / 2 - 5;

                grpDates.Left = grpPlanDuration.Right + 10;
            }
			// The column indexes follow the AddRange order in InitializeComponent: first, last,
			// recurring, payments, frequency, total, renewal, guest passes. The hidden ID column
			// at index 8 gets no text.
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				grpMembershipPlan.Text = "Plan de membresía";
				lblMembershipName.Text = "Nombre";
				lblMembershipType.Text = "Tipo";
				grpPlanDuration.Text = "Detalles del plan";
				lblDuration.Text = "Duración";
                lblGuestUnitCostPerVisit.Text="Costo por unidad de pase de acompañante";
			    lblInitiationFee.Text = "Pago inicial";
				grpDates.Text = "Fecha de inicio y finalización";
				lblStartDate.Text = "Fecha de inicio";
				lblEndDate.Text = "Fecha de finalización";
				lstPaymentPlans.Columns[0].Text = "Primer pago";
				lstPaymentPlans.Columns[1].Text = "Último pago";
				lstPaymentPlans.Columns[2].Text = "Recurrencia";
				lstPaymentPlans.Columns[3].Text = "Pagos";
				lstPaymentPlans.Columns[4].Text = "Frecuencia";
				lstPaymentPlans.Columns[5].Text = "Costo total";
				lstPaymentPlans.Columns[6].Text = "Costo de renovación";
				lstPaymentPlans.Columns[7].Text = "Pases de acompañante";
				lblNotForSale.Text="Este plan de membresía no está a la venta";
				grpActions.Text = "Operaciones";
				cmdAddMembershipPlan.Text = "Agregar plan de membresía";
				cmdEditMembershipPlan.Text = "Editar plan de membresía";
				cmdAddMembershipType.Text = "Agregar tipo de membresía";
				cmdAddPaymentPlan.Text = "Agregar plan de pagos";
				cmdEditPaymentPlan.Text = "Editar plan de pagos";
				cmdRemovePaymentPlan.Text = "Eliminar plan de pagos";
				MembershipPlanListView.Columns[0].Text = "Plan de membresía";
			}

			cmdAddMembershipPlan.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdAddMembershipType.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdEditMembershipPlan.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdEditPaymentPlan.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdRemovePaymentPlan.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			// Adding a payment option stays disabled until the user picks a plan in the list. Only
			// MembershipPlanListView_SelectedIndexChanged enables it, not the first plan shown by
			// default.
			cmdAddPaymentPlan.Enabled = false;
			cmdAddPaymentPlan.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;

		}


		/// <summary>
		/// populates the list control
		/// </summary>
		private void PopulateListControl()
		{
			DataSet planSet = new DataSet();
			// Non-deleted plans for this club or for ClubID 99999, sorted by name, so the list
			// order and the default plan come from Name.
			string qry = "Select * from MembershipPlan where Deleted = 0  AND (ClubID = ";
			qry += thisClubID.ToString();
			// The brackets keep the Deleted filter applied to rows with ClubID 99999 as well.
			qry += " OR ClubID = 99999) ORDER BY Name";
			planSet = CSUtilities.GetDataSet("memberShipList", qry);
			MembershipPlanListView.Items.Clear();
			int count = 0;
			if(planSet!=null)
			{
				foreach(DataRow row in planSet.Tables[0].Rows)
				{
					// Only the first row, which is the first by name, fills the cached fields.
					// That plan is shown on screen even though no list item is selected.
					if (count==0)
					{
						m_MembershipID = row["PlanID"].ToString();
						m_MembershipName = row["Name"].ToString();
						m_Duration = row["Duration"].ToString();
						m_Multiplier = row["Multiplier"].ToString();
						m_Visits = row["Visits"].ToString();
						// A failed cast, such as a null or non-integer value, sets both dates to
						// 0. PopulateScreen then works out the end date and shows the duration
						// from the Duration code.
						try
						{
							m_StartDate = (int)row["StartDate"];
							m_EndDate = (int)row["EndDate"];
						}
						catch
						{
							m_StartDate = 0;
							m_EndDate = 0;
						}
						m_OfferExpires = row["OfferExpires"].ToString();
						m_GuestPasses = row["GuestPasses"].ToString();

						// For these DBMS types the flag columns come back as bool. For the others
						// they are read as text and converted. BillWhenFrozen and
						// ExtendExpirationWhenFrozen fall to 0 when conversion fails, while
						// IsForSale keeps its previous value.
						if( (CSGlobals.DBMS == (int)CSConstants.DBMSTypes.MSSQL) ||  
							(CSGlobals.DBMS == (int)CSConstants.DBMSTypes.MSSQL2K)||
							(CSGlobals.DBMS == (int)CSConstants.DBMSTypes.OLEDB)||
							(CSGlobals.DBMS == (int)CSConstants.DBMSTypes.MSSQL2005))
						{
							bool bFrozen = (bool)row["BillWhenFrozen"];
							m_BillWhenFrozen = (bFrozen == false)?0:1;
							bool bExtend = (bool)row["ExtendExpirationWhenFrozen"];
							m_ExtendExpirationWhenFrozen = (bExtend == false)?0:1;
							bool bSale = (bool)row["IsForSale"];
							m_IsForSale = (bSale == false)?0:1;

						}
						else
						{
							string temp = row["BillWhenFrozen"].ToString();
							m_BillWhenFrozen = 0;
							try
							{
								m_BillWhenFrozen = Convert.ToInt32(temp);
							}
							catch(Exception){}
							string tempEx = row["ExtendExpirationWhenFrozen"].ToString();
							m_ExtendExpirationWhenFrozen = 0;
							try
							{
								m_ExtendExpirationWhenFrozen = Convert.ToInt32(tempEx);
							}
							catch(Exception){}
							string tempC = row["IsForSale"].ToString();
							try
							{
								m_IsForSale = Convert.ToInt32(tempC);
							}
							catch(Exception){}
						}
						m_GuestFee = row["GuestFee"].ToString();
						m_InitiationFee = row["InitiationFee"].ToString();
						m_MemberTypeID = row["MemberTypeID"].ToString();
						m_TaxRateID = row["TaxRateID"].ToString();
					}
					// The item text is the plan name, and SubItems[1] is the PlanID that the
					// selection handler reads. The image index passed is the running count.
					MembershipPlanListView.Items.Add(row["Name"].ToString(), count);
					MembershipPlanListView.Items[count].SubItems.Add(row["PlanID"].ToString());
					count++;
				}
				planSet.Dispose();
				planSet = null;
			}
			MembershipPlanListView.Refresh();
			// With no rows, PopulateScreen isn't called and the fields keep their current values.
			if(count>0)
			{
				PopulateScreen();
			}

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlMembershipsList = new System.Windows.Forms.Panel();
			this.MembershipPlanListView = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.pnlMembershipsInfo = new System.Windows.Forms.Panel();
			this.lblNotForSale = new System.Windows.Forms.Label();
			this.grpDates = new System.Windows.Forms.GroupBox();
			this.lblEndDate = new System.Windows.Forms.Label();
			this.lblStartDate = new System.Windows.Forms.Label();
			this.m_DatePickerEnd = new System.Windows.Forms.DateTimePicker();
			this.m_DatePickerStart = new System.Windows.Forms.DateTimePicker();
			this.grpActions = new System.Windows.Forms.GroupBox();
			this.cmdRemovePaymentPlan = new System.Windows.Forms.Button();
			this.cmdEditPaymentPlan = new System.Windows.Forms.Button();
			this.cmdAddPaymentPlan = new System.Windows.Forms.Button();
			this.cmdAddMembershipType = new System.Windows.Forms.Button();
			this.cmdEditMembershipPlan = new System.Windows.Forms.Button();
			this.cmdAddMembershipPlan = new System.Windows.Forms.Button();
			this.grpPaymentPlans = new System.Windows.Forms.GroupBox();
			this.lstPaymentPlans = new System.Windows.Forms.ListView();
			this.colFirstPayment = new System.Windows.Forms.ColumnHeader();
			this.colLastPayment = new System.Windows.Forms.ColumnHeader();
			this.colRecurring = new System.Windows.Forms.ColumnHeader();
			this.colPayments = new System.Windows.Forms.ColumnHeader();
			this.colFrequency = new System.Windows.Forms.ColumnHeader();
			this.colTotalCost = new System.Windows.Forms.ColumnHeader();
			this.colRenewalCost = new System.Windows.Forms.ColumnHeader();
			this.colGuestPasses = new System.Windows.Forms.ColumnHeader();
			this.PaymentOptionsID = new System.Windows.Forms.ColumnHeader();
			this.grpPlanDuration = new System.Windows.Forms.GroupBox();
			this.txtInitiationFee = new ElreRia.TextBoxCurrency();
			this.lblInitiationFee = new System.Windows.Forms.Label();
			this.txtPlanDuration = new System.Windows.Forms.TextBox();
			this.lblDuration = new System.Windows.Forms.Label();
			this.lblGuestUnitCostPerVisit = new System.Windows.Forms.Label();
			this.txtGuestFee = new System.Windows.Forms.TextBox();
			this.grpMembershipPlan = new System.Windows.Forms.GroupBox();
			this.txtMembershipType = new System.Windows.Forms.TextBox();
			this.lblMembershipType = new System.Windows.Forms.Label();
			this.txtMembershipName = new System.Windows.Forms.TextBox();
			this.lblMembershipName = new System.Windows.Forms.Label();
			this.colExpiresWithMembership = new System.Windows.Forms.ColumnHeader();
			this.pnlMembershipsList.SuspendLayout();
			this.pnlMembershipsInfo.SuspendLayout();
			this.grpDates.SuspendLayout();
			this.grpActions.SuspendLayout();
			this.grpPaymentPlans.SuspendLayout();
			this.grpPlanDuration.SuspendLayout();
			this.grpMembershipPlan.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMembershipsList
			// 
			this.pnlMembershipsList.AutoScroll = true;
			this.pnlMembershipsList.Controls.Add(this.MembershipPlanListView);
			this.pnlMembershipsList.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlMembershipsList.Location = new System.Drawing.Point(0, 0);
			this.pnlMembershipsList.Name = "pnlMembershipsList";
			this.pnlMembershipsList.Size = new System.Drawing.Size(260, 560);
			this.pnlMembershipsList.TabIndex = 0;
			// 
			// MembershipPlanListView
			// 
			this.MembershipPlanListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									 this.columnHeaderName});
			this.MembershipPlanListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MembershipPlanListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MembershipPlanListView.FullRowSelect = true;
			this.MembershipPlanListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.MembershipPlanListView.Location = new System.Drawing.Point(0, 0);
			this.MembershipPlanListView.MultiSelect = false;
			this.MembershipPlanListView.Name = "MembershipPlanListView";
			this.MembershipPlanListView.Size = new System.Drawing.Size(260, 560);
			this.MembershipPlanListView.TabIndex = 6;
			this.MembershipPlanListView.UseCompatibleStateImageBehavior = false;
			this.MembershipPlanListView.View = System.Windows.Forms.View.Details;
			this.MembershipPlanListView.Resize += new System.EventHandler(this.MembershipPlanListView_Resize);
			this.MembershipPlanListView.SelectedIndexChanged += new System.EventHandler(this.MembershipPlanListView_SelectedIndexChanged);
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Membership Plan";
			this.columnHeaderName.Width = 144;
			// 
			// splitter1
			// 
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitter1.Location = new System.Drawing.Point(260, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 560);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// pnlMembershipsInfo
			// 
			this.pnlMembershipsInfo.AutoScroll = true;
			this.pnlMembershipsInfo.Controls.Add(this.lblNotForSale);
			this.pnlMembershipsInfo.Controls.Add(this.grpDates);
			this.pnlMembershipsInfo.Controls.Add(this.grpActions);
			this.pnlMembershipsInfo.Controls.Add(this.grpPaymentPlans);
			this.pnlMembershipsInfo.Controls.Add(this.grpPlanDuration);
			this.pnlMembershipsInfo.Controls.Add(this.grpMembershipPlan);
			this.pnlMembershipsInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMembershipsInfo.Location = new System.Drawing.Point(268, 0);
			this.pnlMembershipsInfo.Name = "pnlMembershipsInfo";
			this.pnlMembershipsInfo.Size = new System.Drawing.Size(820, 560);
			this.pnlMembershipsInfo.TabIndex = 2;
			// 
			// lblNotForSale
			// 
			this.lblNotForSale.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNotForSale.ForeColor = System.Drawing.Color.Red;
			this.lblNotForSale.Location = new System.Drawing.Point(96, 376);
			this.lblNotForSale.Name = "lblNotForSale";
			this.lblNotForSale.Size = new System.Drawing.Size(448, 24);
			this.lblNotForSale.TabIndex = 7;
			this.lblNotForSale.Text = "THIS PLAN IS NOT FOR SALE";
			this.lblNotForSale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblNotForSale.Visible = false;
			// 
			// grpDates
			// 
			this.grpDates.Controls.Add(this.lblEndDate);
			this.grpDates.Controls.Add(this.lblStartDate);
			this.grpDates.Controls.Add(this.m_DatePickerEnd);
			this.grpDates.Controls.Add(this.m_DatePickerStart);
			this.grpDates.Location = new System.Drawing.Point(312, 72);
			this.grpDates.Name = "grpDates";
			this.grpDates.Size = new System.Drawing.Size(352, 104);
			this.grpDates.TabIndex = 6;
			this.grpDates.TabStop = false;
			this.grpDates.Text = "Start and End Dates";
			// 
			// lblEndDate
			// 
			this.lblEndDate.Location = new System.Drawing.Point(8, 64);
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.Size = new System.Drawing.Size(76, 27);
			this.lblEndDate.TabIndex = 3;
			this.lblEndDate.Text = "Ends on";
			this.lblEndDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblStartDate
			// 
			this.lblStartDate.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblStartDate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblStartDate.Location = new System.Drawing.Point(13, 21);
			this.lblStartDate.Name = "lblStartDate";
			this.lblStartDate.Size = new System.Drawing.Size(77, 29);
			this.lblStartDate.TabIndex = 2;
			this.lblStartDate.Text = "Begins on";
			this.lblStartDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_DatePickerEnd
			// 
			this.m_DatePickerEnd.BackColor = System.Drawing.SystemColors.Window;
			this.m_DatePickerEnd.Location = new System.Drawing.Point(101, 64);
			this.m_DatePickerEnd.Name = "m_DatePickerEnd";
			this.m_DatePickerEnd.Size = new System.Drawing.Size(228, 20);
			this.m_DatePickerEnd.TabIndex = 1;
			this.m_DatePickerEnd.ValueChanged += new System.EventHandler(this.m_DatePickerEnd_ValueChanged);
			// 
			// m_DatePickerStart
			// 
			this.m_DatePickerStart.BackColor = System.Drawing.SystemColors.Window;
			this.m_DatePickerStart.Checked = false;
			this.m_DatePickerStart.Location = new System.Drawing.Point(101, 24);
			this.m_DatePickerStart.Name = "m_DatePickerStart";
			this.m_DatePickerStart.Size = new System.Drawing.Size(229, 20);
			this.m_DatePickerStart.TabIndex = 0;
			this.m_DatePickerStart.TabStop = false;
			this.m_DatePickerStart.ValueChanged += new System.EventHandler(this.m_DatePickerStart_ValueChanged);
			// 
			// grpActions
			// 
			this.grpActions.Controls.Add(this.cmdRemovePaymentPlan);
			this.grpActions.Controls.Add(this.cmdEditPaymentPlan);
			this.grpActions.Controls.Add(this.cmdAddPaymentPlan);
			this.grpActions.Controls.Add(this.cmdAddMembershipType);
			this.grpActions.Controls.Add(this.cmdEditMembershipPlan);
			this.grpActions.Controls.Add(this.cmdAddMembershipPlan);
			this.grpActions.Location = new System.Drawing.Point(16, 400);
			this.grpActions.Name = "grpActions";
			this.grpActions.Size = new System.Drawing.Size(648, 104);
			this.grpActions.TabIndex = 5;
			this.grpActions.TabStop = false;
			this.grpActions.Text = "ACTIONS";
			// 
			// cmdRemovePaymentPlan
			// 
			this.cmdRemovePaymentPlan.Location = new System.Drawing.Point(437, 58);
			this.cmdRemovePaymentPlan.Name = "cmdRemovePaymentPlan";
			this.cmdRemovePaymentPlan.Size = new System.Drawing.Size(182, 34);
			this.cmdRemovePaymentPlan.TabIndex = 5;
			this.cmdRemovePaymentPlan.Text = "Remove Payment Plan";
			this.cmdRemovePaymentPlan.Click += new System.EventHandler(this.cmdRemovePaymentPlan_Click);
			// 
			// cmdEditPaymentPlan
			// 
			this.cmdEditPaymentPlan.Location = new System.Drawing.Point(231, 58);
			this.cmdEditPaymentPlan.Name = "cmdEditPaymentPlan";
			this.cmdEditPaymentPlan.Size = new System.Drawing.Size(182, 34);
			this.cmdEditPaymentPlan.TabIndex = 4;
			this.cmdEditPaymentPlan.Text = "Edit Payment Plan";
			this.cmdEditPaymentPlan.Click += new System.EventHandler(this.cmdEditPaymentPlan_Click);
			// 
			// cmdAddPaymentPlan
			// 
			this.cmdAddPaymentPlan.Location = new System.Drawing.Point(29, 58);
			this.cmdAddPaymentPlan.Name = "cmdAddPaymentPlan";
			this.cmdAddPaymentPlan.Size = new System.Drawing.Size(182, 34);
			this.cmdAddPaymentPlan.TabIndex = 3;
			this.cmdAddPaymentPlan.Text = "Add Payment Plan";
			this.cmdAddPaymentPlan.Click += new System.EventHandler(this.cmdAddPaymentPlan_Click);
			// 
			// cmdAddMembershipType
			// 
			this.cmdAddMembershipType.Location = new System.Drawing.Point(437, 18);
			this.cmdAddMembershipType.Name = "cmdAddMembershipType";
			this.cmdAddMembershipType.Size = new System.Drawing.Size(182, 34);
			this.cmdAddMembershipType.TabIndex = 2;
			this.cmdAddMembershipType.Text = "Add Membership Type";
			this.cmdAddMembershipType.Click += new System.EventHandler(this.cmdAddMembershipType_Click);
			// 
			// cmdEditMembershipPlan
			// 
			this.cmdEditMembershipPlan.Location = new System.Drawing.Point(231, 18);
			this.cmdEditMembershipPlan.Name = "cmdEditMembershipPlan";
			this.cmdEditMembershipPlan.Size = new System.Drawing.Size(182, 34);
			this.cmdEditMembershipPlan.TabIndex = 1;
			this.cmdEditMembershipPlan.Text = "Edit Membership Plan";
			this.cmdEditMembershipPlan.Click += new System.EventHandler(this.cmdEditMembershipPlan_Click);
			// 
			// cmdAddMembershipPlan
			// 
			this.cmdAddMembershipPlan.Location = new System.Drawing.Point(29, 18);
			this.cmdAddMembershipPlan.Name = "cmdAddMembershipPlan";
			this.cmdAddMembershipPlan.Size = new System.Drawing.Size(182, 34);
			this.cmdAddMembershipPlan.TabIndex = 0;
			this.cmdAddMembershipPlan.Text = "Add Membership Plan";
			this.cmdAddMembershipPlan.Click += new System.EventHandler(this.cmdAddMembershipPlan_Click);
			// 
			// grpPaymentPlans
			// 
			this.grpPaymentPlans.Controls.Add(this.lstPaymentPlans);
			this.grpPaymentPlans.Location = new System.Drawing.Point(16, 184);
			this.grpPaymentPlans.Name = "grpPaymentPlans";
			this.grpPaymentPlans.Size = new System.Drawing.Size(648, 184);
			this.grpPaymentPlans.TabIndex = 4;
			this.grpPaymentPlans.TabStop = false;
			this.grpPaymentPlans.Text = "PAYMENT PLANS";
			// 
			// lstPaymentPlans
			// 
			this.lstPaymentPlans.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.colFirstPayment,
																							  this.colLastPayment,
																							  this.colRecurring,
																							  this.colPayments,
																							  this.colFrequency,
																							  this.colTotalCost,
																							  this.colRenewalCost,
																							  this.colGuestPasses,
																							  this.PaymentOptionsID});
			this.lstPaymentPlans.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstPaymentPlans.FullRowSelect = true;
			this.lstPaymentPlans.Location = new System.Drawing.Point(3, 16);
			this.lstPaymentPlans.Name = "lstPaymentPlans";
			this.lstPaymentPlans.Size = new System.Drawing.Size(642, 165);
			this.lstPaymentPlans.TabIndex = 0;
			this.lstPaymentPlans.UseCompatibleStateImageBehavior = false;
			this.lstPaymentPlans.View = System.Windows.Forms.View.Details;
			this.lstPaymentPlans.SelectedIndexChanged += new System.EventHandler(this.lstPaymentPlans_SelectedIndexChanged);
			// 
			// colFirstPayment
			// 
			this.colFirstPayment.Text = "First Payment";
			this.colFirstPayment.Width = 75;
			// 
			// colLastPayment
			// 
			this.colLastPayment.Text = "Last Payment";
			this.colLastPayment.Width = 80;
			// 
			// colRecurring
			// 
			this.colRecurring.Text = "Recurring";
			this.colRecurring.Width = 70;
			// 
			// colPayments
			// 
			this.colPayments.Text = "Payments";
			this.colPayments.Width = 75;
			// 
			// colFrequency
			// 
			this.colFrequency.Text = "Frequency";
			this.colFrequency.Width = 75;
			// 
			// colTotalCost
			// 
			this.colTotalCost.Text = "Total Cost";
			this.colTotalCost.Width = 75;
			// 
			// colRenewalCost
			// 
			this.colRenewalCost.Text = "Renewal Cost";
			this.colRenewalCost.Width = 85;
			// 
			// colGuestPasses
			// 
			this.colGuestPasses.Text = "Guest Passes";
			this.colGuestPasses.Width = 80;
			// 
			// PaymentOptionsID
			// 
			this.PaymentOptionsID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.PaymentOptionsID.Width = 0;
			// 
			// grpPlanDuration
			// 
			this.grpPlanDuration.Controls.Add(this.txtInitiationFee);
			this.grpPlanDuration.Controls.Add(this.lblInitiationFee);
			this.grpPlanDuration.Controls.Add(this.txtPlanDuration);
			this.grpPlanDuration.Controls.Add(this.lblDuration);
			this.grpPlanDuration.Controls.Add(this.lblGuestUnitCostPerVisit);
			this.grpPlanDuration.Controls.Add(this.txtGuestFee);
			this.grpPlanDuration.Location = new System.Drawing.Point(18, 72);
			this.grpPlanDuration.Name = "grpPlanDuration";
			this.grpPlanDuration.Size = new System.Drawing.Size(286, 104);
			this.grpPlanDuration.TabIndex = 1;
			this.grpPlanDuration.TabStop = false;
			this.grpPlanDuration.Text = "PLAN DETAILS";
			// 
			// txtInitiationFee
			// 
			this.txtInitiationFee.BackColor = System.Drawing.SystemColors.Window;
			this.txtInitiationFee.Location = new System.Drawing.Point(170, 72);
			this.txtInitiationFee.Name = "txtInitiationFee";
			this.txtInitiationFee.ReadOnly = true;
			this.txtInitiationFee.Size = new System.Drawing.Size(100, 20);
			this.txtInitiationFee.TabIndex = 5;
			this.txtInitiationFee.Text = "0";
			this.txtInitiationFee.UnformattedString = "000";
			// 
			// lblInitiationFee
			// 
			this.lblInitiationFee.Location = new System.Drawing.Point(21, 75);
			this.lblInitiationFee.Name = "lblInitiationFee";
			this.lblInitiationFee.Size = new System.Drawing.Size(141, 15);
			this.lblInitiationFee.TabIndex = 4;
			this.lblInitiationFee.Text = "Initiation Fee";
			this.lblInitiationFee.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtPlanDuration
			// 
			this.txtPlanDuration.BackColor = System.Drawing.SystemColors.Window;
			this.txtPlanDuration.Location = new System.Drawing.Point(170, 18);
			this.txtPlanDuration.Name = "txtPlanDuration";
			this.txtPlanDuration.ReadOnly = true;
			this.txtPlanDuration.Size = new System.Drawing.Size(100, 20);
			this.txtPlanDuration.TabIndex = 3;
			this.txtPlanDuration.Text = "until cancelled";
			// 
			// lblDuration
			// 
			this.lblDuration.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblDuration.Location = new System.Drawing.Point(12, 18);
			this.lblDuration.Name = "lblDuration";
			this.lblDuration.Size = new System.Drawing.Size(140, 16);
			this.lblDuration.TabIndex = 0;
			this.lblDuration.Text = "Duration";
			this.lblDuration.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblGuestUnitCostPerVisit
			// 
			this.lblGuestUnitCostPerVisit.Location = new System.Drawing.Point(8, 44);
			this.lblGuestUnitCostPerVisit.Name = "lblGuestUnitCostPerVisit";
			this.lblGuestUnitCostPerVisit.Size = new System.Drawing.Size(154, 25);
			this.lblGuestUnitCostPerVisit.TabIndex = 2;
			this.lblGuestUnitCostPerVisit.Text = "Guest Unit Cost per Visit";
			this.lblGuestUnitCostPerVisit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtGuestFee
			// 
			this.txtGuestFee.BackColor = System.Drawing.SystemColors.Window;
			this.txtGuestFee.Location = new System.Drawing.Point(170, 45);
			this.txtGuestFee.Name = "txtGuestFee";
			this.txtGuestFee.ReadOnly = true;
			this.txtGuestFee.Size = new System.Drawing.Size(100, 20);
			this.txtGuestFee.TabIndex = 3;
			this.txtGuestFee.Text = "0";
			// 
			// grpMembershipPlan
			// 
			this.grpMembershipPlan.Controls.Add(this.txtMembershipType);
			this.grpMembershipPlan.Controls.Add(this.lblMembershipType);
			this.grpMembershipPlan.Controls.Add(this.txtMembershipName);
			this.grpMembershipPlan.Controls.Add(this.lblMembershipName);
			this.grpMembershipPlan.Location = new System.Drawing.Point(16, 8);
			this.grpMembershipPlan.Name = "grpMembershipPlan";
			this.grpMembershipPlan.Size = new System.Drawing.Size(648, 56);
			this.grpMembershipPlan.TabIndex = 0;
			this.grpMembershipPlan.TabStop = false;
			this.grpMembershipPlan.Text = "MEMBERSHIP PLAN";
			// 
			// txtMembershipType
			// 
			this.txtMembershipType.BackColor = System.Drawing.SystemColors.Window;
			this.txtMembershipType.Location = new System.Drawing.Point(480, 22);
			this.txtMembershipType.MaxLength = 64;
			this.txtMembershipType.Name = "txtMembershipType";
			this.txtMembershipType.ReadOnly = true;
			this.txtMembershipType.Size = new System.Drawing.Size(128, 20);
			this.txtMembershipType.TabIndex = 2;
			// 
			// lblMembershipType
			// 
			this.lblMembershipType.Location = new System.Drawing.Point(402, 26);
			this.lblMembershipType.Name = "lblMembershipType";
			this.lblMembershipType.Size = new System.Drawing.Size(68, 16);
			this.lblMembershipType.TabIndex = 2;
			this.lblMembershipType.Text = "Type";
			this.lblMembershipType.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtMembershipName
			// 
			this.txtMembershipName.BackColor = System.Drawing.SystemColors.Window;
			this.txtMembershipName.Location = new System.Drawing.Point(72, 22);
			this.txtMembershipName.MaxLength = 64;
			this.txtMembershipName.Name = "txtMembershipName";
			this.txtMembershipName.ReadOnly = true;
			this.txtMembershipName.Size = new System.Drawing.Size(296, 20);
			this.txtMembershipName.TabIndex = 1;
			// 
			// lblMembershipName
			// 
			this.lblMembershipName.Location = new System.Drawing.Point(8, 26);
			this.lblMembershipName.Name = "lblMembershipName";
			this.lblMembershipName.Size = new System.Drawing.Size(58, 16);
			this.lblMembershipName.TabIndex = 0;
			this.lblMembershipName.Text = "Name";
			this.lblMembershipName.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// MembershipsScreen
			// 
			this.Controls.Add(this.pnlMembershipsInfo);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.pnlMembershipsList);
			this.Name = "MembershipsScreen";
			this.Size = new System.Drawing.Size(1088, 560);
			this.pnlMembershipsList.ResumeLayout(false);
			this.pnlMembershipsInfo.ResumeLayout(false);
			this.grpDates.ResumeLayout(false);
			this.grpActions.ResumeLayout(false);
			this.grpPaymentPlans.ResumeLayout(false);
			this.grpPlanDuration.ResumeLayout(false);
			this.grpPlanDuration.PerformLayout();
			this.grpMembershipPlan.ResumeLayout(false);
			this.grpMembershipPlan.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// MultiSelect is off, so the loop runs at most once. When the event fires for a
		/// deselection the collection is empty and nothing changes.
		/// </summary>
		private void MembershipPlanListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ListView.SelectedListViewItemCollection items = this.MembershipPlanListView.SelectedItems;
			foreach(ListViewItem item in items)
			{
				m_MembershipName = item.SubItems[0].Text;
				txtMembershipName.Text = m_MembershipName;
				m_MembershipID = item.SubItems[1].Text;
				// The plan is queried again by ID, filtered only to thisClubID. A listed plan
				// whose ClubID is 99999 but not this club returns no rows, which leads to the
				// "None" branch below.
				string qry="Select * from MembershipPlan where PlanID = ";
				qry = qry + m_MembershipID +" AND ClubID = ";
				qry+=thisClubID.ToString();
				DataSet planSet = CSUtilities.GetDataSet("memberShipList", qry);
				int count = 0;
				foreach(DataRow row in planSet.Tables[0].Rows)
				{
					count++;
					m_MembershipName = row["Name"].ToString();
					m_Duration = row["Duration"].ToString();
					m_Multiplier = row["Multiplier"].ToString();
					m_Visits = row["Visits"].ToString();
					try
					{
						// The same fallback as in PopulateListControl: dates that can't be cast
						// become 0.
						m_StartDate = (int)row["StartDate"];
						m_EndDate = (int)row["EndDate"];
					}
					catch
					{
						m_StartDate = 0;
						m_EndDate = 0;
					}
					m_OfferExpires = row["OfferExpires"].ToString();
					m_GuestPasses = row["GuestPasses"].ToString();

					if( (CSGlobals.DBMS == (int)CSConstants.DBMSTypes.MSSQL) ||  
						(CSGlobals.DBMS == (int)CSConstants.DBMSTypes.MSSQL2K) ||
						(CSGlobals.DBMS == (int)CSConstants.DBMSTypes.OLEDB) ||
						(CSGlobals.DBMS == (int)CSConstants.DBMSTypes.MSSQL2005))
					{
						bool bFrozen = (bool)row["BillWhenFrozen"];
						m_BillWhenFrozen = (bFrozen == false)?0:1;
						bool bExtend = (bool)row["ExtendExpirationWhenFrozen"];
						m_ExtendExpirationWhenFrozen = (bExtend == false)?0:1;

					}
					else
					{
						// One try covers both conversions. If BillWhenFrozen fails to convert,
						// ExtendExpirationWhenFrozen is skipped and both keep their earlier
						// values.
						try
						{
							string temp = row["BillWhenFrozen"].ToString();
							m_BillWhenFrozen = Convert.ToInt32(temp);
							string tempEx = row["ExtendExpirationWhenFrozen"].ToString();
							m_ExtendExpirationWhenFrozen = Convert.ToInt32(tempEx);
						}
						catch(Exception){}
					}
					m_GuestFee = row["GuestFee"].ToString();
					m_InitiationFee = row["InitiationFee"].ToString();
					m_MemberTypeID = row["MemberTypeID"].ToString();
					m_TaxRateID = row["TaxRateID"].ToString();

					if( (CSGlobals.DBMS == (int)CSConstants.DBMSTypes.MSSQL) ||  
						(CSGlobals.DBMS == (int)CSConstants.DBMSTypes.MSSQL2K)||
						(CSGlobals.DBMS == (int)CSConstants.DBMSTypes.OLEDB) ||
						(CSGlobals.DBMS == (int)CSConstants.DBMSTypes.MSSQL2005))
					{
						bool bSale = (bool)row["IsForSale"];
						m_IsForSale = (bSale == false)?0:1;

					}
					else
					{
						try
						{
							string temp = row["IsForSale"].ToString();
							m_IsForSale = Convert.ToInt32(temp);
						}
						catch(Exception){}
					}
				}
				planSet.Dispose();
				planSet = null;
				// The Add Payment Plan button is enabled only when the plan row was found, so a
				// new option is always tied to a loaded m_MembershipID.
				if(count>0)
				{
					PopulateScreen();
					
					cmdAddPaymentPlan.Enabled = true;
					cmdAddPaymentPlan.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
				}
				else
				{
					txtMembershipName.Text = "None";
					cmdAddPaymentPlan.Enabled = false;
					cmdAddPaymentPlan.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;
				}

			}
				
		}

		private bool m_IsLifeTimeMembershipPlan = false;

		/// <summary>
		/// populates the screen
		/// </summary>
		private void PopulateScreen()
		{
			// This clears the flag before the date pickers are assigned below, so their
			// ValueChanged handlers don't show the "click edit" warning. The flag is set again
			// after the payment list is filled.
			showMessage=false;
			m_IsLifeTimeMembershipPlan = false;
			this.txtMembershipName.Text = m_MembershipName;
			// The member type text comes from the type row's Description, and the last row wins.
			// It shows "None" when there is no row or the query returns null.
			string qry = "Select * from MemberType where memberTypeID = ";
			qry += m_MemberTypeID;
			DataSet members = CSUtilities.GetDataSet("Type", qry);
			this.txtMembershipType.Text = "None";
			if(members!=null)
			{
				foreach(DataRow row in members.Tables[0].Rows)
				{
					txtMembershipType.Text = row["Description"].ToString();
				}
				members.Dispose();
			}
			members = null;
			// Both dates default to now. The start date stays now unless m_StartDate is above
			// 20040000.
			m_dtStartDate = DateTime.Now;
			m_dtEndDate = DateTime.Now;
			if(m_StartDate > 20040000)
			{
				m_dtStartDate = CSUtilities.MakeDateFromInt(m_StartDate);

			}
			m_DatePickerStart.Value = m_dtStartDate;

			// An end date above the threshold is converted. An end date of 0 is computed by
			// CalculateExpirationDate from today and the plan ID and written back to m_EndDate, so
			// later calls no longer see 0. Values from 1 up to the threshold leave the end date as
			// now.
			if(m_EndDate>20040000)
			{
				m_dtEndDate = CSUtilities.MakeDateFromInt(m_EndDate);
			}
			else if(m_EndDate==0)
			{
				int mID = Convert.ToInt32(m_MembershipID);
				m_EndDate = CSUtilities.CalculateExpirationDate(DateTime.Now, mID);
				m_dtEndDate = CSUtilities.MakeDateFromInt(m_EndDate);

			}
			m_DatePickerEnd.Value = m_dtEndDate;
			// Without a start date, the text comes from the code and the multiplier, for example
			// "W" with "3" gives "3 WEEKS". An unknown code leaves the previous text in place.
			if(m_StartDate==0)
			{
				
				if(m_Duration=="D")
				{
					if(m_Multiplier=="1")
					{
						txtPlanDuration.Text = "1 DAY";
					}
					else
					{
						txtPlanDuration.Text = m_Multiplier+" DAYS";
					}
				}
				else if(m_Duration=="W")
				{
					if(m_Multiplier=="1")
					{
						txtPlanDuration.Text = "1 WEEK";
					}
					else
					{
						txtPlanDuration.Text = m_Multiplier+" WEEKS";
					}
				}
				else if(m_Duration=="M")
				{
					if(m_Multiplier=="1")
					{
						txtPlanDuration.Text = "1 Month";
					}
					else
					{
						txtPlanDuration.Text = m_Multiplier+" MONTHS";
					}
				}
				else if(m_Duration=="A" || m_Duration=="Y")
				{
					if(m_Multiplier=="1")
					{
						txtPlanDuration.Text = "1 YEAR";
					}
					else
					{
						txtPlanDuration.Text = m_Multiplier+" YEARS";
					}
				}
				else if(m_Duration=="L")
				{
					txtPlanDuration.Text = "Until Cancelled";
					// This must be set before PopulatePaymentPlansList below, which reads it to
					// show "Until Cancelled" and "N/A" in place of counts and totals.
					m_IsLifeTimeMembershipPlan = true; 
				}
			}
			else
			{
				// With a start date, the text shows whole days between the two dates.
				// TimeSpan.Days truncates, so a gap of 45 days and 6 hours shows "45 days".
				TimeSpan ts = m_dtEndDate-m_dtStartDate;
				int days = ts.Days;
				txtPlanDuration.Text = days.ToString()+" days";
			}
			PopulatePaymentPlansList();
			showMessage=true;
			txtGuestFee.Text = m_GuestFee;
			// The initiation fee goes through CSUtilities.FormatCurrency, not this class's
			// FormatCurrency, and then through the currency box's own ValidateFormat.
			txtInitiationFee.Text = CSUtilities.FormatCurrency(m_InitiationFee);
			txtInitiationFee.ValidateFormat();
			
			if(m_IsForSale==0)
			{
				this.lblNotForSale.Visible = true;
			}
			else
			{
				this.lblNotForSale.Visible = false;
			}

		}

		private void cmdAddMembershipPlan_Click(object sender, System.EventArgs e)
		{
			// The action is allowed if the user has the AddEditPlans right or is in the admin
			// group. Otherwise a message is shown and nothing else happens.
			if ( CSSecurityMemberships.GetInstance().AddEditPlans == false && 
				CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP )
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}
			else
			{
				// Rows stored under MembershipPlanID 0 are removed before the dialog opens. The
				// edit button does the same.
				string qry="Delete FROM CheckinDuration WHERE MembershipPlanID = 0";
				CSUtilities.IssueNonQuery(qry);
				frmAddMembershipPlan newPlan = new frmAddMembershipPlan();
				newPlan.setMode(true, "0");
				DialogResult result = newPlan.ShowDialog(this);
				// ChangesMade is read from the dialog class itself after ShowDialog returns. The
				// plan list reloads only when it is set.
				if(frmAddMembershipPlan.ChangesMade)
				{
					PopulateListControl();
					
				}
				try
				{
					// The plan with the highest PlanID is then selected. This also runs when the
					// dialog added nothing, and any error here is ignored.
					string maxIdQry = "Select Max (PlanID) From MembershipPlan";
					DataSet maxIDSet = CSUtilities.GetDataSet("max plan id", maxIdQry);
					if(maxIDSet!=null && maxIDSet.Tables[0].Rows.Count>0)
					{
						string addedPlanID = maxIDSet.Tables[0].Rows[0][0].ToString();
						SelectThisPlan(addedPlanID);
						
					}
				}
				catch(Exception){}
			}
		}

		private void cmdEditMembershipPlan_Click(object sender, System.EventArgs e)
		{
			if ( CSSecurityMemberships.GetInstance().AddEditPlans == false && 
				CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP )
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}
			else
			{
				string qry="Delete FROM CheckinDuration WHERE MembershipPlanID = 0";
				CSUtilities.IssueNonQuery(qry);
				frmAddMembershipPlan editPlan = new frmAddMembershipPlan();
				// The ID is saved before the dialog because PopulateListControl resets
				// m_MembershipID to the first plan by name. SelectThisPlan uses the saved ID to
				// restore the user's selection.
				string currentPlanID = m_MembershipID;
				editPlan.setMode(false, this.m_MembershipID);
				DialogResult result = editPlan.ShowDialog(this);
				if(frmAddMembershipPlan.ChangesMade)
				{
					PopulateListControl();
				}
				this.SelectThisPlan(currentPlanID);
			}
		}

		private void cmdAddMembershipType_Click(object sender, System.EventArgs e)
		{
			// This needs the AddTypes right or the admin group. Nothing on the screen is refreshed
			// afterwards, so a new type's text appears only after a later PopulateScreen.
			if ( CSSecurityMemberships.GetInstance().AddTypes == false && 
				CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP )
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}
			else
			{
				frmAddMemberType newType = new frmAddMemberType();
				DialogResult result = newType.ShowDialog(this);
			}
		}

		/// <summary>
		/// populates the payment plan list
		/// </summary>
		private void PopulatePaymentPlansList()
		{
			this.lstPaymentPlans.Items.Clear();
			// The ID is reset before the list is refilled, so edit and remove need a selection
			// from the new rows, or the automatic selection of the first row below.
			this.m_CurrentPaymentOptionsID = "0";
			// Non-deleted options with LinkedToTable 3 whose LinkedTableID is the current plan,
			// for this club only.
			StringBuilder qry = new StringBuilder("Select * from PaymentOptions where Deleted = 0 AND LinkedToTable = ");
			qry.Append(3);
			qry.Append(" AND LinkedTableID = ");
			qry.Append(m_MembershipID);
			qry.Append(" AND Description <> 'System Added'"); //add to avoid error on adding a plan when deleting is not cleaning up this table
			qry.Append(" AND ClubID = ");
			qry.Append(thisClubID);
			DataSet membershipPlans = CSUtilities.GetDataSet("Payments", qry.ToString());
			int count = 0;
			string firstAmt = "0.00";
			if(membershipPlans!=null)
			{
				int t = membershipPlans.Tables.Count;
				if(t>0)
				{
					// Each row becomes one item with nine cells in header order. Amounts go
					// through the local FormatCurrency, and the hidden ninth cell holds
					// PaymentOptionsID.
					foreach(DataRow row in membershipPlans.Tables[0].Rows)
					{
						firstAmt = row["FirstPaymentAmount"].ToString();
						this.lstPaymentPlans.Items.Add(this.FormatCurrency(firstAmt));
						firstAmt = row["LastPaymentAmount"].ToString();
						this.lstPaymentPlans.Items[count].SubItems.Add(this.FormatCurrency(firstAmt));
						firstAmt = row["PaymentsAmount"].ToString();
						this.lstPaymentPlans.Items[count].SubItems.Add(this.FormatCurrency(firstAmt));
						if (m_IsLifeTimeMembershipPlan)
						{
							this.lstPaymentPlans.Items[count].SubItems.Add("Until Cancelled");
						}
						else
						{
							this.lstPaymentPlans.Items[count].SubItems.Add(row["NumberOFPayments"].ToString());
						}
						this.lstPaymentPlans.Items[count].SubItems.Add(this.GetFrequency(row["RecurringFrequency"].ToString().Trim()));
						if (m_IsLifeTimeMembershipPlan)
						{
							this.lstPaymentPlans.Items[count].SubItems.Add("N/A");
						}
						else
						{
							firstAmt = row["TotalCost"].ToString();
							this.lstPaymentPlans.Items[count].SubItems.Add(this.FormatCurrency(firstAmt));
						}
						firstAmt = row["RenewalFee"].ToString();
						this.lstPaymentPlans.Items[count].SubItems.Add(this.FormatCurrency(firstAmt));
						this.lstPaymentPlans.Items[count].SubItems.Add(row["FreeGuestPasses"].ToString());

						this.lstPaymentPlans.Items[count].SubItems.Add(row["PaymentOptionsID"].ToString());
						count++;
					}
					// Selecting the first row raises lstPaymentPlans_SelectedIndexChanged, which
					// sets m_CurrentPaymentOptionsID. With no rows the ID stays "0".
					if(this.lstPaymentPlans.Items.Count>0)
					{
						this.lstPaymentPlans.Items[0].Selected=true;
					}
				}
				else
				{
					// When the DataSet has no tables, a single placeholder item is added. It
					// counts as an item, so the edit button's empty-list check passes and its "0"
					// ID check stops the edit instead.
					this.lstPaymentPlans.Items.Add("No Payment plans");
				}
				membershipPlans.Dispose();
				membershipPlans = null;

			}
		}
		
		/// <summary>
		/// if the user has permissions adds a new payment plan
		/// </summary>
		private void cmdAddPaymentPlan_Click(object sender, System.EventArgs e)
		{
			if ( CSSecurityMemberships.GetInstance().AddEditPaymentPlans == false && 
				CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP )
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}
			else
			{
				// LifeTime is set on the dialog class before the dialog is built. "0" is passed as
				// the option ID, where the edit button passes the selected option's ID. The list
				// reloads whatever the dialog returns.
				if(m_Duration=="L")
				{
					frmAddPaymentOption.LifeTime = true;
				}
				else
				{
					frmAddPaymentOption.LifeTime = false;
				}
				frmAddPaymentOption newOption = new frmAddPaymentOption(m_MembershipID, "0");
				newOption.ShowDialog();
				PopulatePaymentPlansList();
			}
		}


		/// <summary>
		/// formats the currency
		/// </summary>
		/// <param name="StringIn"></param>
		/// <returns></returns>
		private string FormatCurrency(string StringIn)
		{
			// The input is read as an amount in cents and a point is put before the last two
			// characters. For example "12345" gives "123.45", "45" gives ".45", "5" gives ".05",
			// and an empty string gives "0.00".
			string inString = StringIn;
			string returnString = StringIn;
			if(inString.Length>2)
			{
				returnString = inString.Substring(0, inString.Length-2);
				returnString += ".";
				returnString += inString.Substring(inString.Length-2, 2);
			}
			else if(inString.Length==2)
			{
				returnString =  "."+inString;
			}
			else if(inString.Length==1)
			{
				returnString = ".0"+inString;
			}
			else
			{
				returnString = "0.00";
			}
			return returnString;
		}


		/// <summary>
		/// gets the frequency
		/// </summary>
		/// <param name="StringIn"></param>
		/// <returns></returns>
		private string GetFrequency(string StringIn)
		{
			// Maps one-letter frequency codes, already trimmed by the caller, to display text. Any
			// code not listed gives the monthly text. "S" gives "SEMI-ANNUAL" in both languages.
			string returnString="";
			if(CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				returnString = "MENSUAL";
				if(StringIn=="N")
				{
					returnString = "NINGUNA";
				}
				else if(StringIn=="D")
				{
					returnString = "DIARIA";
				}
				else if(StringIn=="W")
				{
					returnString = "SEMANAL";
				}
				else if(StringIn=="M")
				{
					returnString = "MENSUAL";
				}
				else if(StringIn=="S")
				{
					returnString = "SEMI-ANNUAL";
				}
				else if(StringIn=="Q")
				{
					returnString = "TRIMESTRAL";
				}
				else if(StringIn=="Y")
				{
					returnString = "ANUAL";
				}
			}
			else
			{
				returnString = "MONTHLY";
				if(StringIn=="N")
				{
					returnString = "NONE";
				}
				else if(StringIn=="D")
				{
					returnString = "DAILY";
				}
				else if(StringIn=="W")
				{
					returnString = "WEEKLY";
				}
				else if(StringIn=="M")
				{
					returnString = "MONTHLY";
				}
				else if(StringIn=="S")
				{
					returnString = "SEMI-ANNUAL";
				}
				else if(StringIn=="Q")
				{
					returnString = "QUARTERLY";
				}
				else if(StringIn=="Y")
				{
					returnString = "YEARLY";
				}
			}
			return returnString;
		}


		/// <summary>
		/// sets the payment selected plan
		/// </summary>
		private void lstPaymentPlans_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The ID is read from the hidden ninth cell. A deselection fires this event with no
			// selected items, and the previous ID is kept.
			System.Windows.Forms.ListView.SelectedListViewItemCollection items = this.lstPaymentPlans.SelectedItems;
			foreach(ListViewItem item in items)
			{
				this.m_CurrentPaymentOptionsID = item.SubItems[PAYMENT_OPTIONS_ID_COLUMN].Text;
			}

		}

		/// <summary>
		/// edits the payment plan
		/// </summary>
		private void cmdEditPaymentPlan_Click(object sender, System.EventArgs e)
		{
			// The empty-list check runs before the permission check. The "0" ID check below
			// catches the placeholder row and the case where nothing is selected.
			if(this.lstPaymentPlans.Items.Count==0)
			{
				MessageBox.Show("THERE ARE NO PAYMENT PLANS TO EDIT");
				return;
			}
			if ( CSSecurityMemberships.GetInstance().AddEditPaymentPlans == false && 
				CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP )
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}
			else
			{
				if(m_Duration=="L")
				{
					frmAddPaymentOption.LifeTime = true;
				}
				else
				{
					frmAddPaymentOption.LifeTime = false;
				}
	
				if(this.m_CurrentPaymentOptionsID== "0")
				{
					if( CSGlobals.ClubRegion == CSConstants.SPANISH )
					{
						MessageBox.Show(this, "Debe seleccionar una opción de pagos a editar", "Editar plan de pagos", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						MessageBox.Show(this, "You must select a payment option to edit", "Editing a payment plan", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return;
				}

				frmAddPaymentOption newOption = new frmAddPaymentOption(m_MembershipID, this.m_CurrentPaymentOptionsID);
				newOption.ShowDialog();
				PopulatePaymentPlansList();
			}
		}

		/// <summary>
		/// removes the payment plan
		/// </summary>
		private void cmdRemovePaymentPlan_Click(object sender, System.EventArgs e)
		{
			if ( CSSecurityMemberships.GetInstance().AddEditPaymentPlans == false && 
				CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP )
			{
				MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
				return;
			}
			else
			{
				// There is no empty-list check here, but the list reload resets the ID to "0", so
				// with no selectable option this message appears.
				if(this.m_CurrentPaymentOptionsID== "0")
				{
					if( CSGlobals.ClubRegion == CSConstants.SPANISH )
					{
						MessageBox.Show(this, "Debe seleccionar una opción de pagos a eliminar", "Eliminar plan de pagos", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						MessageBox.Show(this, "You must select a payment option to delete", "Deleting a payment plan", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return;
				}
				DialogResult result = DialogResult.Yes;
				if( CSGlobals.ClubRegion == CSConstants.SPANISH )
				{
					result = MessageBox.Show(this, "¿Está seguro que desea eliminar esta opción de pagos?", "Eliminar plan de pagos", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				}
				else
				{
					result = MessageBox.Show(this, "Are you sure you want to delete this payment plan?", "Deleting payment plan", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				}
				switch(result)
				{
					case DialogResult.Yes:
						// A soft delete: the row stays in the table, and PopulatePaymentPlansList
						// hides it through its Deleted = 0 filter.
						StringBuilder q = new StringBuilder( "Update PaymentOptions Set Deleted = 1 Where PaymentOptionsID = ");
						q.Append(this.m_CurrentPaymentOptionsID);
						CSUtilities.IssueNonQuery(q.ToString());
						//add to the activity log
						try
						{
							// The same builder is cleared and reused for the activity log insert.
							// Any error there is ignored, so the list below still refreshes after
							// a failed log write.
							q.Remove(0, q.Length);
							q.Append("Insert Into ActivityLog ");
							q.Append("(TableToLinkTo,LinkedTableId,LogDescription,LogEmployeeID,");
							q.Append("LogStationID,LogDate,LogTime,LogAction) Values(");
							q.Append(19);
							q.Append(",");
							q.Append(this.m_CurrentPaymentOptionsID);
							q.Append(",");
							q.Append("'Deleted payment schedule'");
							q.Append(",");
							q.Append(CSCurrentUser.GetInstance().EmployeeID);
							q.Append(",");
							q.Append(CSGlobals.StationID);
							q.Append(",");
							q.Append(CSUtilities.GetDate(DateTime.Today));
							q.Append(",");
							q.Append(CSUtilities.GetTime(DateTime.Now));
							q.Append(",");
							q.Append(1);
							q.Append(")");
							CSUtilities.IssueNonQuery(q.ToString());
						}
						catch(Exception){}
						PopulatePaymentPlansList();
						break;
					case DialogResult.No:
						break;
				}
			}
		}

		private void m_DatePickerEnd_ValueChanged(object sender, System.EventArgs e)
		{
			// The warning appears at most once, because the flag is cleared here and set again
			// only by PopulateScreen or the constructor. The picker keeps the user's value, and
			// nothing on this screen saves it.
			if(!this.showMessage)
			{
				return;
			}
			this.showMessage=false;
			
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				MessageBox.Show(this, 
				"Debe presionar el botón de edición para guardar los cambios hechos a la membresía\n" +
				"Los cambios no serán guardados", 
				"Presione el botón de edición", MessageBoxButtons.OK);
			}
			else
			{
				MessageBox.Show(this, 
					"You must click the edit button to make changes to this membership\n" +
					"Changes will not be saved", 
					"Click Edit Button", MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Shares the showMessage flag with the end picker, so changing either picker uses up the
		/// single warning for both.
		/// </summary>
		private void m_DatePickerStart_ValueChanged(object sender, System.EventArgs e)
		{
			if(!this.showMessage)
			{
				return;
			}
			this.showMessage=false;
			
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				MessageBox.Show(this, 
					"Debe presionar el botón de edición para guardar los cambios hechos a la membresía\n" +
					"Los cambios no serán guardados", 
					"Presione el botón de edición", MessageBoxButtons.OK);
			}
			else
			{
				MessageBox.Show(this, 
					"You must click the edit button to make changes to this membership\n" +
					"Changes will not be saved", 
					"Click Edit Button", MessageBoxButtons.OK);
			}
		}

		private void MembershipPlanListView_Resize(object sender, System.EventArgs e)
		{
			// The list has a single column, which is stretched to the full width of the control.
			MembershipPlanListView.Columns[0].Width = MembershipPlanListView.Width ;
		}


		/// <summary>
		/// Selects the plan that is matching to the PlanID
		/// </summary>
        /// <param name="planID"></param>
		private void SelectThisPlan(string planID)
		{
			// The plan's name is looked up by ID without a club filter, and the list is searched
			// by name. With duplicate names the first match wins.
			string qry="Select Name from MembershipPlan where planID = ";
			qry +=planID.ToString();
			DataSet selPlanSet = CSUtilities.GetDataSet("plan name", qry);
			if(selPlanSet!=null && selPlanSet.Tables[0].Rows.Count>0)
			{
				string selectedPlanName = selPlanSet.Tables[0].Rows[0]["Name"].ToString();

				int count = this.MembershipPlanListView.Items.Count;
				// If no item has that name, theIndex stays 0 and the first plan is selected. If
				// the name lookup returns no row, nothing changes.
				int theIndex = 0;
				try
				{
					for(int i =0; i<count;i++)
					{
						ListViewItem item = this.MembershipPlanListView.Items[i];
						if(item.SubItems[0].Text.CompareTo(selectedPlanName)==0)
						{
							theIndex = i;
							break;
						}
					}
					if(count==0)
					{
						this.lstPaymentPlans.Items.Clear();
						this.txtMembershipName.Text = "NONE";
					}
					else
					{
						// Selecting the item raises MembershipPlanListView_SelectedIndexChanged,
						// which loads that plan and enables Add Payment Plan.
						this.MembershipPlanListView.Items[theIndex].Selected = true;
					}
				}
				catch(Exception ex)
				{
					string msg = ex.Message;
					MessageBox.Show(msg);
				}

				
			}
		}






	}
}

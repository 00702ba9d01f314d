/*
 * Shows one member's memberships in a list and lets staff cancel, renew or edit the selected one,
 * or add family members to it. In selection mode it instead lets the user pick a membership and
 * hands its ID back to the caller. Setting MemberID fills the list through PopulateListView, which
 * runs two queries (memberships the member bought, and memberships that sponsor them) and turns
 * each row into an item via AddMembershipToList. Selecting an item loads its plan, expiration and
 * cancellation into form state (m_MembershipID, m_PlanID, the sponsor flags) and enables the
 * buttons that fit it, and the action handlers read that state. Renewals and add-ons post through
 * the shared SalesTransaction and CSSellMembership objects, which are reset with Init and
 * InitVariables around each sale.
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
	/// Summary description for frmViewMemberships.
	/// </summary>
	public class frmViewMemberships : System.Windows.Forms.Form
	{
		private ElreRia.GradientLabel label1;
		private System.Windows.Forms.ListView lstMemberships;
		private System.Windows.Forms.ColumnHeader colMembershipName;
		private System.Windows.Forms.ColumnHeader colDuration;
		private System.Windows.Forms.ColumnHeader colType;
		private System.Windows.Forms.ColumnHeader colJoinDate;
		private System.Windows.Forms.ColumnHeader colStartDate;
		private System.Windows.Forms.ColumnHeader colExpirationDate;
		private System.Windows.Forms.Button cmdRemove;
		private System.Windows.Forms.Button cmdDone;
		private System.Windows.Forms.Button cmdRenew;
		/// <summary>
		/// Plan of the selected membership, set when the list selection changes and by renewal;
		/// read by PlanID, SetAddOnCosts, IsFamilyMembership and the sale postings.
		/// </summary>
		private int m_PlanID = 0;
		/// <summary>
		/// ID of the selected membership, taken from the list item's Tag; 0 means nothing is
		/// selected, which the action handlers test before acting.
		/// </summary>
		private int m_MembershipID = 0;
		/// <summary>
		/// Stays -1 until the MemberID property is set; PopulateListView and the cancel, add-on and
		/// guest-pass queries use it.
		/// </summary>
		private int m_MemberID = -1;
		/// <summary>
		/// Set true after a completed renewal so the caller can tell that membership data changed.
		/// </summary>
		public bool DidRenew;
		/// <summary>
		/// Set true when a renewal also made the renewed membership the member's primary one.
		/// </summary>
		public bool ChangedPrimary;
		/// <summary>
		/// When true the form acts as a picker: the Remove button selects instead of cancelling,
		/// the selection handler stops before touching buttons, and RemoveThisMembership returns
		/// without cancelling anything.
		/// </summary>
		private bool m_IsSelectingMembership = false;

		/// <summary>
		/// Only the true case changes the form: both language branches relabel the Remove and Done
		/// buttons and disable Add and Edit; setting it to false leaves labels and button states as
		/// they are.
		/// </summary>
		public bool IsSelectingMembership
		{
			set{ m_IsSelectingMembership = value;if(m_IsSelectingMembership)
				{
					if(CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						cmdRemove.Text = "Seleccionar esta membresía";
						cmdDone.Text = "Aceptar / Cancelar";
						btnAddaMember.Enabled = false;
						btnEdit.Enabled = false;
					}else
					{
						cmdRemove.Text = "Select This Membership";
						cmdDone.Text = "Done / Cancel";
						btnAddaMember.Enabled = false;
						btnEdit.Enabled = false;
					}
				}
			}
		}
		
		/// <summary>
		/// Today's date as an integer from CSUtilities.GetDate, or 0; 0 drops the expiration filter
		/// from the first query so expired memberships are listed too.
		/// </summary>
		private int m_Today = 0;

		
		/// <summary>
		/// This property must be set before the form is shown  
		/// </summary>
		public int MemberID
		{
			// Order matters: the list is filled while isInitializing is still true, so
			// PopulateListView selects the first row and the guest-pass handler ignores the
			// checkbox changes that this selection triggers; only afterwards is isInitializing
			// cleared.
			set{m_MemberID = value;
				DateTime n = DateTime.Now;
				m_Today = CSUtilities.GetDate(n);
				PopulateListView();
				isInitializing = false;
			}
		}

		/// <summary>
		/// Read by the caller after the dialog closes in selection mode; 0 if nothing was chosen.
		/// </summary>
		public int MembershipID
		{
			get{return m_MembershipID;}
		}
		
		public int PlanID
		{
			get{return m_PlanID;}
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnShowExpiredMemberships;
		/// <summary>
		/// True from construction until MemberID has been set; guards the first-row auto-selection
		/// and the guest-pass database update.
		/// </summary>
		private bool isInitializing = true;
		private System.Windows.Forms.Button btnAddaMember;
		private System.Windows.Forms.ColumnHeader colVisitsRemaining;
		/// <summary>
		/// Parallel arrays for one add-on session: member ID, new-member flag and guest-pass flag
		/// are indexed by the order members were added, while the cost array is indexed by position
		/// on the plan. SetAddOnCosts clears them all, and a zero ID marks the end of the collected
		/// members.
		/// </summary>
		private int[] _MemberIDs = new int[999];
		private int[] _AddonCost = new int[999];
		/// <summary>
		/// Upper bound on sponsored members for the plan; SetAddOnCosts lowers it from the tier
		/// table and caps it at the array length of 999.
		/// </summary>
		private int _MaxAllowed = 999; //assume unlimited
		private bool[] _IsNewMember = new bool[999];
		private bool[] _CanUseGuestPasses = new bool[999];
		/// <summary>
		/// Set when a renewal finds sponsored family rows for this membership; decides whether the
		/// cancel and success paths touch SponsoredMembership rows whose MembershipID is 0.
		/// </summary>
		private bool _IsFamilyRenewal;
		/// <summary>
		/// Plan name last loaded by AddMembershipToList or IsFamilyMembership; used as the
		/// description of add-on sale and receipt lines.
		/// </summary>
		private string _MembershipPlanName;
		private System.Windows.Forms.CheckBox chbxCanUseGuestPasses;
		/// <summary>
		/// True when the selected membership was bought by this member; a sponsor cannot toggle the
		/// guest-pass checkbox, and only a sponsor's plan is checked for the family type.
		/// </summary>
		private bool _IsSponsorOfThisPlan;
		/// <summary>
		/// True when the selected membership was bought by someone else who added this member; it
		/// switches btnAddaMember from adding members to removing this member from the plan.
		/// </summary>
		private bool _IsSubMember;

		public frmViewMemberships()
		{

			isInitializing = true;
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Colours are applied after InitializeComponent because the buttons do not exist
			// before it runs.
			btnAddaMember.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnEdit.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			btnShowExpiredMemberships.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdDone.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdRemove.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			cmdRenew.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

			_IsSubMember = false;

			_IsFamilyRenewal = false;
			// Designer texts are English; the Spanish region overwrites the titles, button
			// captions and column headers here, while the Add a Member caption keeps its designer
			// text.
			if(CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				this.Text = "Ver membresías";
				label1.Text = "Ver membresías";
				cmdRemove.Text = "Cancelar esta membresía";
				cmdRenew.Text = "Renovar esta membresía";
				btnEdit.Text = "Editar esta membresía";
				cmdDone.Text = "Aceptar";
				btnShowExpiredMemberships.Text = "Mostrar membresías expiradas";
				colMembershipName.Text = "Nombre de la membresía";
				colType.Text = "Tipo";
				colDuration.Text = "Duración";
				colJoinDate.Text = "Fecha de suscripción";
				colStartDate.Text = "Fecha de inicio";
				colExpirationDate.Text = "Fecha de expiración";
			}

			// Column widths are recalculated from the list width, replacing the designer's fixed
			// widths.
			sizeListColumns();
			DidRenew = false;
			ChangedPrimary = false;
			// Add stays disabled and the guest-pass checkbox hidden until a selected item turns
			// out to be a family plan or a sponsored membership.
			btnAddaMember.Enabled = false;
			chbxCanUseGuestPasses.Visible = false;
			_IsSponsorOfThisPlan = true;
		}

		/// <summary>
		/// Rebuilds the list from scratch: it clears it, adds the member's own non-cancelled
		/// memberships (only unexpired ones unless m_Today is 0), then adds memberships in which
		/// the member is the sponsored party. On the first fill it also focuses the list and
		/// selects the first row, which fires the selection handler and loads that membership's
		/// state.
		/// </summary>
		private void PopulateListView()
		{
			if(lstMemberships.Items.Count != 0)
			{
				lstMemberships.Items.Clear();
			}
			// 200 is only the builder's starting capacity; the query grows past it as text is
			// appended.
			StringBuilder sb = new StringBuilder("SELECT JoinDate,ActivateDate,ExpirationDate,VisitsRemaining,MembershipID AS shipID,PlanID FROM Memberships WHERE MemberID = ",200);
			sb.Append(m_MemberID);
			// With m_Today at 0 the date filter is left out, which is how Show Expired Memberships
			// lists every non-cancelled membership.
			if(m_Today != 0)
			{
				sb.Append(" AND ExpirationDate >= ");
				sb.Append(m_Today);
			}
			sb.Append(" AND Cancelled = 0 ");
			// A null DataSet is reported as a retrieval error and the list stays empty.
			DataSet MembershipsDS = CSUtilities.GetDataSet("Memberships",sb.ToString());
			if(MembershipsDS == null)
			{
				if(CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					MessageBox.Show(this,"Ha ocurrido un error obteniendo la información de la membresía del miembro","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}else
				{
					MessageBox.Show(this,"Error retrieving member's memberships","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}
			}else
			{
				try
				{
					for(int row=0;row<MembershipsDS.Tables[0].Rows.Count;row++)
					{
						AddMembershipToList(MembershipsDS.Tables[0].Rows[row]);
					}
					//Now we will include those memberships that this member 
					//is sponsoring however we want to make sure that
					//this member is not a daughter
					sb.Remove(0,sb.Length);
					// This query matches SponsoredMembership.MemberID, the rows in which this
					// member was added to someone else's membership, and aliases the ID as shipID
					// so AddMembershipToList reads both result sets the same way. Its date filter
					// is appended in every case; with m_Today at 0 it matches any date.
					sb.Append("SELECT JoinDate,ActivateDate,ExpirationDate,VisitsRemaining,Memberships.MembershipID AS shipID,PlanID,CanUseGuestPasses FROM Memberships INNER JOIN SponsoredMembership ON Memberships.MembershipID = SponsoredMembership.MembershipID WHERE SponsoredMembership.MemberID = ");
					sb.Append(m_MemberID);
					sb.Append(" AND Cancelled = 0 ");
					sb.Append(" AND ExpirationDate >= ");
					sb.Append(m_Today);
					DataSet SponsoredDS = CSUtilities.GetDataSet("Memberships",sb.ToString());
					if(SponsoredDS != null && SponsoredDS.Tables[0].Rows.Count > 0)
					{
						for(int row=0;row<SponsoredDS.Tables[0].Rows.Count;row++)
						{
							AddMembershipToList(SponsoredDS.Tables[0].Rows[row]);
						}
					}
					// Selection is forced only on the first fill; later refreshes after cancel,
					// renew or edit leave the list unselected, so m_MembershipID keeps its
					// previous value until the user clicks again.
					int num = MembershipsDS.Tables[0].Rows.Count;
					num += SponsoredDS.Tables[0].Rows.Count;
					if(num > 0)
					{
						if(isInitializing)
						{
							lstMemberships.Select();
							lstMemberships.Items[0].Selected = true;
						}
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
					if(CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						MessageBox.Show(this,"Este miembro no tiene ninguna membresía","No se encontraron membresías",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}else {
						MessageBox.Show(this,"This member does not have any memberships","No memberships found",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				}
				finally
				{
					MembershipsDS.Dispose();
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose; the base form then
			// releases its controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstMemberships = new System.Windows.Forms.ListView();
			this.colMembershipName = new System.Windows.Forms.ColumnHeader();
			this.colType = new System.Windows.Forms.ColumnHeader();
			this.colDuration = new System.Windows.Forms.ColumnHeader();
			this.colJoinDate = new System.Windows.Forms.ColumnHeader();
			this.colStartDate = new System.Windows.Forms.ColumnHeader();
			this.colExpirationDate = new System.Windows.Forms.ColumnHeader();
			this.colVisitsRemaining = new System.Windows.Forms.ColumnHeader();
			this.cmdRemove = new System.Windows.Forms.Button();
			this.cmdDone = new System.Windows.Forms.Button();
			this.cmdRenew = new System.Windows.Forms.Button();
			this.label1 = new ElreRia.GradientLabel();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnShowExpiredMemberships = new System.Windows.Forms.Button();
			this.btnAddaMember = new System.Windows.Forms.Button();
			this.chbxCanUseGuestPasses = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// lstMemberships
			// 
			this.lstMemberships.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMembershipName,
            this.colType,
            this.colDuration,
            this.colJoinDate,
            this.colStartDate,
            this.colExpirationDate,
            this.colVisitsRemaining});
			this.lstMemberships.FullRowSelect = true;
			this.lstMemberships.GridLines = true;
			this.lstMemberships.Location = new System.Drawing.Point(53, 16);
			this.lstMemberships.MultiSelect = false;
			this.lstMemberships.Name = "lstMemberships";
			this.lstMemberships.Size = new System.Drawing.Size(739, 206);
			this.lstMemberships.TabIndex = 0;
			this.lstMemberships.UseCompatibleStateImageBehavior = false;
			this.lstMemberships.View = System.Windows.Forms.View.Details;
			this.lstMemberships.SelectedIndexChanged += new System.EventHandler(this.lstMemberships_SelectedIndexChanged);
			// 
			// colMembershipName
			// 
			this.colMembershipName.Text = "Membership Name";
			this.colMembershipName.Width = 240;
			// 
			// colType
			// 
			this.colType.Text = "Type";
			this.colType.Width = 140;
			// 
			// colDuration
			// 
			this.colDuration.Text = "Duration";
			this.colDuration.Width = 85;
			// 
			// colJoinDate
			// 
			this.colJoinDate.Text = "Join Date";
			this.colJoinDate.Width = 95;
			// 
			// colStartDate
			// 
			this.colStartDate.Text = "Start Date";
			this.colStartDate.Width = 95;
			// 
			// colExpirationDate
			// 
			this.colExpirationDate.Text = "Expiration Date";
			this.colExpirationDate.Width = 95;
			// 
			// colVisitsRemaining
			// 
			this.colVisitsRemaining.Text = "Remaining Visits";
			this.colVisitsRemaining.Width = 75;
			// 
			// cmdRemove
			// 
			this.cmdRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.cmdRemove.Location = new System.Drawing.Point(184, 244);
			this.cmdRemove.Name = "cmdRemove";
			this.cmdRemove.Size = new System.Drawing.Size(138, 58);
			this.cmdRemove.TabIndex = 1;
			this.cmdRemove.Text = "Cancel This Membership";
			this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
			// 
			// cmdDone
			// 
			this.cmdDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.cmdDone.Location = new System.Drawing.Point(552, 312);
			this.cmdDone.Name = "cmdDone";
			this.cmdDone.Size = new System.Drawing.Size(138, 58);
			this.cmdDone.TabIndex = 2;
			this.cmdDone.Text = "Done";
			this.cmdDone.Click += new System.EventHandler(this.cmdDone_Click);
			// 
			// cmdRenew
			// 
			this.cmdRenew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.cmdRenew.Location = new System.Drawing.Point(376, 244);
			this.cmdRenew.Name = "cmdRenew";
			this.cmdRenew.Size = new System.Drawing.Size(138, 58);
			this.cmdRenew.TabIndex = 3;
			this.cmdRenew.Text = "Renew This Membership";
			this.cmdRenew.Click += new System.EventHandler(this.cmdRenew_Click);
			// 
			// label1
			// 
			this.label1.BeginColor = System.Drawing.Color.Yellow;
			this.label1.Dock = System.Windows.Forms.DockStyle.Left;
			this.label1.DrawGradient = true;
			this.label1.EndColor = System.Drawing.Color.Black;
			this.label1.FlipLabel = true;
			this.label1.FlipText = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 419);
			this.label1.TabIndex = 4;
			this.label1.Text = "View Memberships";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnEdit
			// 
			this.btnEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.btnEdit.Location = new System.Drawing.Point(552, 244);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(138, 58);
			this.btnEdit.TabIndex = 5;
			this.btnEdit.Text = "Edit This Membership";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnShowExpiredMemberships
			// 
			this.btnShowExpiredMemberships.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.btnShowExpiredMemberships.Location = new System.Drawing.Point(376, 312);
			this.btnShowExpiredMemberships.Name = "btnShowExpiredMemberships";
			this.btnShowExpiredMemberships.Size = new System.Drawing.Size(138, 58);
			this.btnShowExpiredMemberships.TabIndex = 6;
			this.btnShowExpiredMemberships.Text = "Show Expired Memberships";
			this.btnShowExpiredMemberships.Click += new System.EventHandler(this.btnShowExpiredMemberships_Click);
			// 
			// btnAddaMember
			// 
			this.btnAddaMember.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.btnAddaMember.Location = new System.Drawing.Point(184, 312);
			this.btnAddaMember.Name = "btnAddaMember";
			this.btnAddaMember.Size = new System.Drawing.Size(138, 58);
			this.btnAddaMember.TabIndex = 7;
			this.btnAddaMember.Text = "Add a Member";
			this.btnAddaMember.Click += new System.EventHandler(this.btnAddaMember_Click);
			// 
			// chbxCanUseGuestPasses
			// 
			this.chbxCanUseGuestPasses.AutoSize = true;
			this.chbxCanUseGuestPasses.Location = new System.Drawing.Point(331, 389);
			this.chbxCanUseGuestPasses.Name = "chbxCanUseGuestPasses";
			this.chbxCanUseGuestPasses.Size = new System.Drawing.Size(165, 17);
			this.chbxCanUseGuestPasses.TabIndex = 8;
			this.chbxCanUseGuestPasses.Text = "Allowed to Use Guest Passes";
			this.chbxCanUseGuestPasses.UseVisualStyleBackColor = true;
			this.chbxCanUseGuestPasses.CheckedChanged += new System.EventHandler(this.chbxCanUseGuestPasses_CheckedChanged);
			// 
			// frmViewMemberships
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.CancelButton = this.cmdDone;
			this.ClientSize = new System.Drawing.Size(826, 419);
			this.ControlBox = false;
			this.Controls.Add(this.chbxCanUseGuestPasses);
			this.Controls.Add(this.btnAddaMember);
			this.Controls.Add(this.btnShowExpiredMemberships);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdRenew);
			this.Controls.Add(this.cmdDone);
			this.Controls.Add(this.cmdRemove);
			this.Controls.Add(this.lstMemberships);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmViewMemberships";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "View Memberships";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Cancels the selected membership as of a chosen date and logs it for multi-club sync. If
		/// it was the member's primary membership, it offers to demote the member and blocks
		/// check-in when the cancellation takes effect now. Every confirmed cancellation then
		/// issues the refund through CSSellMembership, resets the shared sale and refreshes the
		/// list.
		/// </summary>
		private void RemoveThisMembership()
		{
			if(m_MembershipID == 0)
			{
				MessageBox.Show(this,"You must select a membership first", "Select a membership", MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			// In selection mode cmdRemove_Click still reaches this method after hiding the form;
			// returning here keeps the pick from cancelling the membership.
			if(m_IsSelectingMembership)
			{
				return;
			}

			// When the custom customer ID matches this constant, only the admin group may cancel,
			// on top of the rights cmdRemove_Click already checked.
			if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_GALRANEX_NY)
			{
				if(CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
				{
					MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
					return;
				}
			}

			frmCSMessageBox msgBox = new frmCSMessageBox("Are you sure you want to cancel this membership?",1);
			DialogResult result = msgBox.ShowDialog();
			// Both Yes and OK count as confirmation; any other answer aborts before the database
			// is touched.
			if(result != DialogResult.Yes && result != DialogResult.OK)
			{
				return;
			}
			//see if this is a primary membership
			bool isPrimary = false;
			// The membership counts as primary when this member's Members row points its
			// PrimaryMembership at it; this is looked up before the cancel update so the later
			// demotion steps know.
			StringBuilder sb = new StringBuilder("Select MemberID From Members Where MemberID = ",250);
			sb.Append(m_MemberID);
			sb.Append(" AND PrimaryMembership = ");
			sb.Append(m_MembershipID);

			DataSet ds = CSUtilities.GetDataSet("primary",sb.ToString());
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				isPrimary = true;
			}
			frmChooseDate chooseDate = new frmChooseDate();
			chooseDate.SetDescription = "Choose a date that this membership will be cancelled";
			chooseDate.ShowDialog();
			int dateChosen = chooseDate.DateChosen;
			// A chosen date of 0 falls back to today, so the cancellation then takes effect
			// immediately.
			if(dateChosen == 0)
			{
				dateChosen = CSUtilities.GetDate(DateTime.Now);
			}
			
			sb.Remove(0,sb.Length);
			sb.Append("Update Memberships Set Cancelled = 1,DateCancelled = ");
			sb.Append(dateChosen);
			sb.Append(" WHERE MembershipID = ");
			sb.Append(m_MembershipID);
			// A return of -1 from IssueNonQuery is treated as failure, and nothing after it
			// (multi-club log, refund) runs.
			if(CSUtilities.IssueNonQuery(sb.ToString()) == -1)
			{
				MessageBox.Show(this,"Membership could not be removed","Error removing Membership",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}
			// Multi-club setups record the change as pending in MultiClubAlteredMemberships; the
			// same insert follows a renewal and an edit.
			if(CSGlobals.IsMultiClub)
			{
				StringBuilder mmc = new StringBuilder();
				mmc.Append("Insert Into MultiClubAlteredMemberships (ClubID,MemberID,MembershipID,CurrentStatus,Description) Values(");
				mmc.Append(CSGlobals.ClubID);
				mmc.Append(",");
				mmc.Append(m_MemberID);
				mmc.Append(",");
				mmc.Append(m_MembershipID);
				mmc.Append(",");
				mmc.Append("'P',");
				mmc.Append("'PENDING')");
				CSUtilities.IssueNonQuery(mmc.ToString());
			}
			if(isPrimary)
			{
				sb.Remove(0,sb.Length);
				DialogResult msgResult = DialogResult.Yes;
				string message = "You Have Cancelled This Member's Primary Membership\n";
				message += "Do you want to reset this member to a NON-Member\n";
				message += "This will cause this member to be charged another initiation fee\n";
				message += "next time they purchase a membership";
				frmCSMessageBox frm = new frmCSMessageBox(message,1);
				msgResult = frm.ShowDialog();

				// Setting Prospect to 1 turns the member back into a non-member, which the prompt
				// says leads to a new initiation fee on the next purchase.
				if(msgResult == DialogResult.Yes || msgResult == DialogResult.OK)
				{
					sb.Append("Update Members SET Prospect = 1 WHERE MemberID = ");
					sb.Append(m_MemberID);
					CSUtilities.IssueNonQuery(sb.ToString());
				}

				//Find out if this member has any other memberships
				sb.Remove(0,sb.Length);
				// Looks for other live memberships (DateCancelled 0, expiring after today) only to
				// remind staff to choose a new primary; nothing is reassigned here.
				sb.Append("Select * FROM Memberships WHERE MemberID = ");
				sb.Append(m_MemberID);
				sb.Append(" AND DateCancelled = 0 AND ExpirationDate > ");
				sb.Append(CSUtilities.GetDate(DateTime.Now));
				DataSet dsOthers = CSUtilities.GetDataSet("others",sb.ToString());
				if(dsOthers != null && dsOthers.Tables[0].Rows.Count > 0)
				{
					frmCSMessageBox fm = new frmCSMessageBox("This member has additional memberships available\nPlease make sure that you assign one of these memberships as the primary",3);
					fm.ShowDialog();
				}


				// Check-in result rows are written only when the cancellation date is today or
				// earlier; a future date writes none.
				if(dateChosen <= CSUtilities.GetDate(DateTime.Now))
				{
					StringBuilder sbCheckinResults = new StringBuilder("INSERT INTO CheckinResults (MemberID,CheckinStatusID,Active) VALUES (",100);
					sbCheckinResults.Append(m_MemberID);
					sbCheckinResults.Append(",12,1)");
					CSUtilities.IssueNonQuery(sbCheckinResults.ToString());
					//Now see if this member has any sub members
					sb.Remove(0,sb.Length);
					// Sub members are found by their own PrimaryMembership pointing at this
					// membership, and each gets the same check-in result row as the purchaser.
					sb.Append("Select * from Members Where PrimaryMembership = ");
					sb.Append(m_MembershipID);
					DataSet dsSubs = CSUtilities.GetDataSet("sub members",sb.ToString());
					if(dsSubs != null && dsSubs.Tables[0].Rows.Count > 0)
					{
						for(int count=0;count<dsSubs.Tables[0].Rows.Count;count++)
						{
							sbCheckinResults.Remove(0,sbCheckinResults.Length);
							sbCheckinResults.Append("INSERT INTO CheckinResults (MemberID,CheckinStatusID,Active) VALUES (");
							sbCheckinResults.Append(dsSubs.Tables[0].Rows[count]["MemberID"]);
							sbCheckinResults.Append(",12,1)");
							CSUtilities.IssueNonQuery(sbCheckinResults.ToString());
						}
					}

				}
			}
			// The refund and the sale reset run for every confirmed cancellation, primary or not.
			CSSellMembership giveFeeRefund = new CSSellMembership();
			giveFeeRefund.GiveRefund(m_MembershipID);
			SalesTransaction.GetInstance().Init();
			// The rebuilt list drops the cancelled row because both queries require Cancelled = 0.
			PopulateListView();

		}

		/// <summary>
		/// In normal mode it checks rights and cancels. In selection mode it records the pick by
		/// hiding the dialog, and the shared tail then calls RemoveThisMembership, which returns at
		/// once in that mode.
		/// </summary>
		private void cmdRemove_Click(object sender, System.EventArgs e)
		{
			if(!m_IsSelectingMembership)
			{
				// Lacking either of the two EditMemberships rights is enough to require
				// admin-group membership.
				if(!CSSecurityCheckin.GetInstance().EditMemberships || !CSSecurityMembers.GetInstance().EditMemberships)
				{
					if(CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
					{
						MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
						return;
					}
				}

				if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_GALRANEX_NY)
				{
					if(CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
					{
						MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
						return;
					}
				}
				
			}else
			{
				if(m_MembershipID == 0)
				{
					MessageBox.Show(this,"You must select a membership first", "Select a membership", MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Hide() answers a modal caller; Mono needs it said
				this.Hide();
			}
			// Reached in both modes; the normal-mode branch has not tested the selection yet, so
			// it is tested here.
			if(m_MembershipID == 0)
			{
				MessageBox.Show(this,"You must select a membership first", "Select a membership", MessageBoxButtons.OK,MessageBoxIcon.Information);
			}else
			{
				RemoveThisMembership();
				lstMemberships.Select();
			}
		}


		/// <summary>
		/// Renews the selected membership. It reads the stored dates and fees, computes the new
		/// expiration, lets staff choose a payment plan and which family members to keep, and takes
		/// payment. On success it writes the new dates, posts ledger, sales, transaction, tax and
		/// payment rows, resets visits, prints a receipt and offers to make the membership primary.
		/// Cancelling at checkout resets the shared sale state and restores the family rows.
		/// </summary>
		private void RenewThisMembership()
		{
			int transactionID = 0;

			ShowInformationMessage.Show(1);
			if(m_MembershipID == 0)
			{
				MessageBox.Show(this,"You must select a membership first", "Select a membership", MessageBoxButtons.OK,MessageBoxIcon.Information);
			}else
			{
				int expirationDate = 0;
				int joinDate = 0;
				int year=0,month=0,day=0;
				StringBuilder sb = new StringBuilder("Select * from Memberships where MembershipID = ",100);
				sb.Append(MembershipID);
				DataSet ds = CSUtilities.GetDataSet("Memberships",sb.ToString());
				if(ds == null)
				{
					MessageBox.Show(this,"Error getting Membership Information","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					return;
				}
				if(ds.Tables[0].Rows.Count == 0)
				{
					ds.Dispose();
					return;
				}
				// Row values are cast directly to int, so these columns must hold integers; dates
				// are stored as yyyymmdd-style integers and split below.
				expirationDate = (int)ds.Tables[0].Rows[0]["ExpirationDate"];
				joinDate = (int)ds.Tables[0].Rows[0]["ActivateDate"];
				m_PlanID = (int)ds.Tables[0].Rows[0]["PlanID"];
				int renewalFee = (int)ds.Tables[0].Rows[0]["RenewalFee"];
				int memberID = (int)ds.Tables[0].Rows[0]["MemberID"];//purchaser
				int visitsRemaining = (int)ds.Tables[0].Rows[0]["VisitsRemaining"];
				transactionID = (int)ds.Tables[0].Rows[0]["TransactionID"];
				ds.Dispose();
				ds = null;
				// Splits the integer date: the year is the value divided by 10000, the month the
				// next two digits and the day the last two.
				year = expirationDate/10000;
				month = (expirationDate/100)%100;
				day = expirationDate%100;
				DateTime chosenDate = new System.DateTime(year,month,day);
				bool isExpired = false;
				int newExpirationDate = 0;
				// An expired membership is renewed starting from today; a current one is extended
				// from its existing expiration date.
				if(chosenDate < System.DateTime.Now)
				{
					isExpired = true;
					newExpirationDate = CSUtilities.CalculateExpirationDate(System.DateTime.Now,m_PlanID);
				}else
				{
					newExpirationDate = CSUtilities.CalculateExpirationDate(chosenDate,m_PlanID);
				}
				// CSUtilities.StartDate and EndDate are read after CalculateExpirationDate. A
				// nonzero StartDate is handled as a plan with predefined dates, and renewing such
				// a plan must move the end date past the current expiration.
				if(CSUtilities.StartDate != 0)
				{
					if(CSUtilities.EndDate <= expirationDate)
					{
						MessageBox.Show(this,"You can not renew a membership that has predefined dates and has an expiration date less than or equal to the expiration date of the membership that is being renewed","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
						return;
					}
					// The difference of the two integer dates is compared with 1100. The message
					// describes this as a predefined plan shorter than one year, which may only be
					// renewed once it has expired.
					if(CSUtilities.EndDate-CSUtilities.StartDate < 1100 && !isExpired)
					{
						MessageBox.Show(this,"You can not renew a membership that has predefined dates and is less than one year in length and has not expired");
						return;
					}
					// For an unexpired renewal the existing ActivateDate is kept as the start date
					// written back later.
					if(!isExpired)
					{
						CSUtilities.StartDate = joinDate;
					}
				}
				
				// A return of -1 from CalculateExpirationDate signals failure; it is tested only
				// after the predefined-date rules.
				if(newExpirationDate == -1)
				{
					MessageBox.Show(this,"Error calculating the new expiration date","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					return;
				}
				string planDescription = "";
				int planType = 0;
				StringBuilder sbDesc = new StringBuilder("SELECT Name as PlanName,SpecialPlanType as PlanType FROM MembershipPlan WHERE PlanID = ",240);
				sbDesc.Append(m_PlanID);
				DataSet dsDesc = CSUtilities.GetDataSet("planDesc",sbDesc.ToString());
				// If the plan lookup returns null, the description stays empty and the type stays
				// 0.
				if(dsDesc != null)
				{
					planDescription = dsDesc.Tables[0].Rows[0]["PlanName"].ToString();
					planType = (int)dsDesc.Tables[0].Rows[0]["PlanType"];
				}
				// The static CSSellMembership state is cleared, then loaded with this renewal's
				// purchaser, plan, fee and original transaction.
				CSSellMembership.InitVariables();
				CSSellMembership.isRenewal = true;
				CSSellMembership.MemberID = memberID;
				CSSellMembership.MembershipPlanID = m_PlanID;
				CSSellMembership.RenewalFee = renewalFee;
				CSSellMembership.RenewalTransactionID = transactionID;
				//choose payment plan
				frmChoosePaymentPlan chooseThePlan = new frmChoosePaymentPlan();
				chooseThePlan.CurrentPlanID = m_PlanID;
				chooseThePlan.Description = planDescription;
				// The payment-plan dialog, the family step and the first-payment charge happen
				// only when the plan has payments; otherwise only the stored renewal fee is
				// charged.
				if(chooseThePlan.HasPayments)
				{
					if(chooseThePlan.ShowDialog() == DialogResult.Cancel)
					{
						MessageBox.Show("Renewal has been cancelled");
						return;
					}
					//Retrieve the sub members
					int goodMembers = 0;
					//before we renew how many of these family members will be renewed?
					//we need to see if there are any sub memberships that need renewal
					StringBuilder renewals = new StringBuilder();
					renewals.Append("Select * from SponsoredMembership Where SponsoredMemberID = ");
					renewals.Append(memberID);
					renewals.Append(" And MembershipID = ");
					renewals.Append(MembershipID);
					// Family rows are SponsoredMembership rows in which this purchaser sponsors
					// this membership; the family form reports how many were kept in
					// RenewedMembers.
					DataSet famMembers = CSUtilities.GetDataSet("family members",renewals.ToString());
					if(famMembers != null && famMembers.Tables[0].Rows.Count > 0)
					{
						_IsFamilyRenewal = true;
						frmRenewFamilyMembers renewFam = new frmRenewFamilyMembers(famMembers);
						renewFam.ShowDialog();
						goodMembers = renewFam.RenewedMembers;
					}
					// Add-on costs come from the first goodMembers positions filled by
					// SetAddOnCosts. Example: a renewal fee of 1000, a first payment of 200 and
					// two kept members costing 500 and 300 give 1000 + 200 + 500 + 300 = 2000.
					if(chooseThePlan.ChargeFirstPaymentOnRenewal)
					{
						renewalFee += chooseThePlan.FirstPayment;
						//add any add on costs
						SetAddOnCosts();
						for(int members=0;members<goodMembers;members++)
						{
							renewalFee += _AddonCost[members];
						}
						CSSellMembership.RenewalFee = renewalFee;
					}
				}//end if there were payments
				// The shared sale is reset and then loaded with this renewal; tax is computed from
				// the plan before checkout reads the totals.
				SalesTransaction trans = SalesTransaction.GetInstance();
				trans.Init();
				trans.RenewalFee = renewalFee;
				trans.FirstPayment = 0;
				trans.MemberID = memberID;
				trans.CalculateTaxOnMembershipSale(m_PlanID);//prepare to charge taxes
				frmPayMembership checkout = new frmPayMembership(memberID);
				DialogResult cResult = DialogResult.OK;
				
				if(checkout.TotalDue != 0)//call this in case they owe a lot - the dialog will be skipped and null will be returned
				{
					cResult = checkout.ShowDialog();
				}
				// Cancelling at checkout undoes the sale: SponsoredMembership rows at MembershipID
				// 0 are pointed back at this membership and both shared sale objects are reset,
				// while the membership row is left unchanged.
				if(cResult == DialogResult.Cancel)
				{
					if(_IsFamilyRenewal)
					{
						StringBuilder updFamilies = new StringBuilder();
						updFamilies.Append("Update SponsoredMembership Set MembershipID = ");
						updFamilies.Append(MembershipID);
						updFamilies.Append(" Where MembershipID = 0");
						CSUtilities.IssueNonQuery(updFamilies.ToString());
					}
					trans.Init();
					CSSellMembership.InitVariables();
					MessageBox.Show("Sale Has Been Cancelled");
				}else
				{
					//delete any removed sub memberships
					if(_IsFamilyRenewal)
					{
						// On success, members whose SponsoredMembership rows are at MembershipID 0
						// lose this membership as primary, and then those rows are deleted.
						StringBuilder updatePrim = new StringBuilder();
						DataSet removed = CSUtilities.GetDataSet("removed sub members","Select * from SponsoredMembership Where MembershipID = 0");
						if(removed != null && removed.Tables[0].Rows.Count > 0)
						{
							for(int mems=0;mems<removed.Tables[0].Rows.Count;mems++)
							{
								updatePrim.Remove(0,updatePrim.Length);
								updatePrim.Append("Update Members Set PrimaryMembership = 0 WHERE MemberID = ");
								updatePrim.Append(removed.Tables[0].Rows[mems]["MemberID"]);
								updatePrim.Append(" AND PrimaryMembership = ");
								updatePrim.Append(MembershipID);
								CSUtilities.IssueNonQuery(updatePrim.ToString());
							}
							CSUtilities.IssueNonQuery("Delete from SponsoredMembership Where MembershipID = 0");
						}
					}
					// sb is reused for the membership update; ActivateDate is written only for
					// predefined-date plans, using the StartDate set above.
					sb.Remove(0,sb.Length);
					sb.Append("Update Memberships Set ExpirationDate = ");
					sb.Append(newExpirationDate);
					if(CSUtilities.StartDate != 0)
					{
						sb.Append(", ActivateDate = ");
						sb.Append(CSUtilities.StartDate);
					}
					sb.Append(" WHERE MembershipID = ");
					sb.Append(MembershipID);
					if(CSUtilities.IssueNonQuery(sb.ToString())==-1)
					{
						MessageBox.Show(this,"Error updating database with new expiration date","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
						trans.Init();
						CSSellMembership.InitVariables();
					}else
					{
						// Guest passes included in the payment plan are credited and posted to the
						// ledger at amount 0 before the renewal fee itself.
						if(chooseThePlan.GuestPasses > 0)
						{
							CSUtilities.PostGuestPasses(memberID,chooseThePlan.GuestPasses);
							trans.Quantity = chooseThePlan.GuestPasses;
							trans.AmountToPost = 0;
							trans.TableToLinkTo = 3;
							trans.SaleID = m_PlanID;
							trans.TypeOfSale = 3;
							trans.PostToLedger();
						}
						// The fee is posted to the ledger, then to the sales summary, then as a
						// transaction line. The shared Quantity, AmountToPost and TypeOfSale
						// fields are reused by every post, so each block sets them first.
						trans.Quantity = 1;
						trans.AmountToPost = renewalFee;
						trans.TableToLinkTo = 3;
						trans.SaleID = m_PlanID;
						trans.TypeOfSale = 11;
						trans.PostToLedger();
						trans.PostToSalesTable();
						trans.ItemDescription = planDescription+" (renewal)";
						trans.QuantityOfThisItem = 1;
						trans.AmountOfThisItem = renewalFee;
						trans.PostTransaction();
						//Now handle the taxes
						if(trans.TaxAmount != 0)
						{
							trans.TypeOfSale = 14;//tax on membership
							trans.AmountToPost = trans.TaxAmount;
							trans.Quantity = 1;//house gets credited with 1 sale
							trans.PostToSalesTable();
							trans.PostToLedger();
							trans.QuantityOfThisItem = 1;//member gets charged for 1 item (in this case an amount of tax)
							trans.AmountOfThisItem = trans.TaxAmount;
							trans.ItemDescription = "Tax";
							trans.PostTransaction();
						}
						// Payment methods are posted for fee plus tax; for example, a fee of 2000
						// with 150 tax posts 2150.
						trans.Quantity = 1;
						trans.AmountToPost = trans.TaxAmount+renewalFee;
						trans.PostPaymentMethods();
						//at this point update the membership if need be
						if(CSSellMembership.QuantityOfPayments > 0)
						{
							CSSellMembership.PostMembershipPayments();
							StringBuilder su = new StringBuilder();
							su.Append("Update Memberships Set RecurringPayment = ");
							su.Append(CSSellMembership.PaymentAmount);
							su.Append(",RecurringFrequency = '");
							su.Append(CSSellMembership.FrequencyOfPayments);
							su.Append("' Where MembershipID = ");
							su.Append(MembershipID);
							CSUtilities.IssueNonQuery(su.ToString());
						}//end if quant of payments > 0
						//now handle any on account purchases
						if(trans.OnAccountAmount > 0)
						{
							trans.ItemDescription = planDescription+" (renewal)";
							//EACH membership plan has predetermined tax rates.  
							//to be sure we do not add extra taxes we will deduct these from the OnAccountAmount
							trans.OnAccountAmount = trans.OnAccountAmount-trans.TaxAmount;
							// Example: 500 on account with 50 tax leaves 450 on the invoice detail
							// line.
							trans.AmountOfThisItem = trans.OnAccountAmount;
							trans.PostToInvoiceDetails();
						}
						//now handle any membership allowing family members to come with
						StringBuilder restsql = new StringBuilder("Select * from MembershipPlanRestrictions WHERE MembershipPlanID = ",500);
						restsql.Append(m_PlanID.ToString());
						restsql.Append(" AND (TypeOfRestriction = ");
						restsql.Append((int)CSConstants.RestrictionTypes.FAMILY);
						restsql.Append(" OR TypeOfRestriction = ");
						restsql.Append((int)CSConstants.RestrictionTypes.DAILY);
						restsql.Append(" OR TypeOfRestriction = ");
						restsql.Append((int)CSConstants.RestrictionTypes.WEEKLY);
						restsql.Append(" OR TypeOfRestriction = ");
						restsql.Append((int)CSConstants.RestrictionTypes.MONTHLY);
						restsql.Append(" OR TypeOfRestriction = ");
						restsql.Append((int)CSConstants.RestrictionTypes.YEARLY);
						restsql.Append(" OR TypeOfRestriction = ");
						restsql.Append((int)CSConstants.RestrictionTypes.UNLIMITED);
						restsql.Append(")");
						DataSet restDataSet = CSUtilities.GetDataSet("family visits",restsql.ToString());
						if(restDataSet != null && restDataSet.Tables[0].Rows.Count > 0)
						{
							int quantity = 0;
							//get the number of family visits allowed
							string restrictedPlansSQL = "Select * From MembershipPlanRestrictions WHERE MembershipPlanID = "+m_PlanID;
							DataSet restrictedPlansDS = CSUtilities.GetDataSet("restrictedPlan",restrictedPlansSQL);
							if(restrictedPlansDS != null && restrictedPlansDS.Tables[0].Rows.Count>0)
							{
								quantity = (int)restrictedPlansDS.Tables[0].Rows[0]["Quantity"];
							}
							// Unused visits carry over only for an unexpired membership: a
							// quantity of 10 with 3 remaining gives 13, while an expired one is
							// reset to 10.
							if(!isExpired)
							{
								quantity += visitsRemaining;
							}
							string updateMembershipRestSql = "UPDATE Memberships Set VisitsRemaining = ";
							updateMembershipRestSql += quantity.ToString();
							updateMembershipRestSql += " WHERE MembershipID = ";
							updateMembershipRestSql += MembershipID.ToString();
							CSUtilities.IssueNonQuery(updateMembershipRestSql);
						}
						// Receipt lines use the current sale's TransactionID: one line for the
						// renewal, one for tax when there is any, and a text line describing the
						// instalments.
						CSReceipt receipt = new CSReceipt();
						receipt.MemberID = memberID;
						receipt.TransactionID = SalesTransaction.GetInstance().TransactionID;
						receipt.LineType = 1;
						receipt.Description = planDescription+" (renewal)";
						receipt.Amount = renewalFee;
						receipt.Quantity = 1;
						receipt.TotalAmount = renewalFee;
						receipt.InsertIntoReceiptsTable();
						//Now insert the tax (if any)
						if(SalesTransaction.GetInstance().TaxAmount > 0)
						{
							receipt.LineType = 3;//Tax
							receipt.Description = "Tax";
							receipt.Amount = SalesTransaction.GetInstance().TaxAmount;
							receipt.Quantity = 1;
							receipt.TotalAmount = SalesTransaction.GetInstance().TaxAmount;
							receipt.InsertIntoReceiptsTable();
						}
						if(CSSellMembership.QuantityOfPayments > 0)
						{
							//put up a payment line for the amount due
							string paymentLine = "There will be ";
							paymentLine += CSSellMembership.QuantityOfPayments.ToString();
							paymentLine += " payments of ";
							paymentLine += CSUtilities.FormatNumberToMoney(CSSellMembership.PaymentAmount,true);
							paymentLine += " each ";
							if(CSSellMembership.LastPayment > 0)
							{
								paymentLine += " and one last payment of ";
								paymentLine += CSUtilities.FormatNumberToMoney(CSSellMembership.LastPayment,true);
							}
							paymentLine += " remaining to pay for this membership";
							// For this custom customer ID the instalment text is replaced with a
							// fixed agreement sentence.
							if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_FENVITRA)
							{
								paymentLine = "I agree to pay monthly membership charges each month until I cancel my membership in accordance with the Summit Ridge membership form that I signed today";
							}
							receipt.LineType = 16;//Payment line
							receipt.Description = paymentLine;
							receipt.Amount = 0;
							receipt.Quantity = 0;
							receipt.TotalAmount = 0;
							receipt.InsertIntoReceiptsTable();
						}//end if there were monthly payments


						// The receipt form gets the TransactionID before the shared sale is reset,
						// is shown modelessly and then asks whether to print.
						frmPrintReceipt newFrmPrintReceipt = new frmPrintReceipt();	
						newFrmPrintReceipt.TransactionID = SalesTransaction.GetInstance().TransactionID;
						newFrmPrintReceipt.Show();
						newFrmPrintReceipt.AskToPrint();
						CSSellMembership.InitVariables();
						trans.Init();
						// The list refresh runs before the primary-membership prompt and does not
						// change m_MembershipID.
						PopulateListView();
						DidRenew = true;
						if(CSGlobals.IsMultiClub)
						{
							StringBuilder mum = new StringBuilder();
							mum.Append("Insert Into MultiClubAlteredMemberships (ClubID,MemberID,MembershipID,CurrentStatus,Description) Values(");
							mum.Append(CSGlobals.ClubID);
							mum.Append(",");
							mum.Append(memberID);
							mum.Append(",");
							mum.Append(MembershipID);
							mum.Append(",");
							mum.Append("'P',");
							mum.Append("'PENDING')");
							CSUtilities.IssueNonQuery(mum.ToString());
						}
						//Check to see if this is a primary membership
						//if it is not then make it the primary
						StringBuilder isPrim = new StringBuilder();
						isPrim.Append("Select * from Members Where MemberID = ");
						isPrim.Append(memberID);
						isPrim.Append(" AND PrimaryMembership = ");
						isPrim.Append(MembershipID);
						DataSet priSet = CSUtilities.GetDataSet("primary",isPrim.ToString());
						// Staff are asked only when the lookup succeeds and finds no Members row
						// already pointing at this membership; only DialogResult.OK saves the
						// change.
						if(priSet != null && priSet.Tables[0].Rows.Count <= 0)
						{
							frmCSMessageBox fm = new frmCSMessageBox("Would you like to make this membership the primary membership for this member?",1);
							if(fm.ShowDialog() == DialogResult.OK)
							{
								//now save this
								m_MembershipID = MembershipID;
								isPrim.Remove(0,isPrim.Length);
								isPrim.Append("Update Members Set PrimaryMembership = ");
								isPrim.Append(MembershipID);
								isPrim.Append(" Where MemberID = ");
								isPrim.Append(memberID);
								CSUtilities.IssueNonQuery(isPrim.ToString());
								ChangedPrimary = true;
							}
						}
						MessageBox.Show("Membership has been renewed");
					}
				}
			}
		}

		/// <summary>
		/// Admins skip both checks; other users need SellMemberships, and in selection mode they
		/// also need the check-in EditMemberships right.
		/// </summary>
		private void cmdRenew_Click(object sender, System.EventArgs e)
		{
			if(CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
			{
				if(m_IsSelectingMembership && !CSSecurityCheckin.GetInstance().EditMemberships)
				{
					MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
					return;
				}
				if(!CSSecurityMembers.GetInstance().SellMemberships)
				{
					MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
					return;
				}
			}
			if(m_MembershipID == 0)
			{
				MessageBox.Show(this,"You must select a membership first", "Select a membership", MessageBoxButtons.OK,MessageBoxIcon.Information);
			}else
			{
				RenewThisMembership();
				lstMemberships.Select();
			}
		}

		/// <summary>
		/// Uses the same rights rules as renew, opens the edit form for the selected membership,
		/// then refreshes the list and logs the change for multi-club sync. The selected
		/// membership's ID is passed through the edit form's PlanID property.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			if(CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
			{
				if(m_IsSelectingMembership && !CSSecurityCheckin.GetInstance().EditMemberships)
				{
					MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
					return;
				}
				if(!CSSecurityMembers.GetInstance().SellMemberships)
				{
					MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
					return;
				}
			}
			if(m_MembershipID == 0)
			{
				MessageBox.Show(this,"You must select a membership first", "Select a membership", MessageBoxButtons.OK,MessageBoxIcon.Information);
			}else
			{
				frmEditMembership editMship = new frmEditMembership();
				editMship.PlanID = MembershipID;
				editMship.ShowDialog();
				// The refresh and the multi-club log run whatever the edit form returned, since
				// its result is not read.
				PopulateListView();
				if(CSGlobals.IsMultiClub)
				{
					StringBuilder bcd = new StringBuilder();
					bcd.Append("Insert Into MultiClubAlteredMemberships (ClubID,MemberID,MembershipID,CurrentStatus,Description) Values(");
					bcd.Append(CSGlobals.ClubID);
					bcd.Append(",");
					bcd.Append(m_MemberID);
					bcd.Append(",");
					bcd.Append(MembershipID);
					bcd.Append(",");
					bcd.Append("'P',");
					bcd.Append("'PENDING')");
					CSUtilities.IssueNonQuery(bcd.ToString());
				}
			}
		}

		

		/// <summary>
		/// Clearing m_Today removes the expiration filter from the first query, and it stays
		/// cleared for later refreshes until MemberID is set again.
		/// </summary>
		private void btnShowExpiredMemberships_Click(object sender, System.EventArgs e)
		{
			m_Today = 0;
			PopulateListView();
		}

		/// <summary>
		/// Splits the list width into hundredths and gives each column a share. With the designer
		/// width of 739, piece is 7, so the name column gets 210, type and visits get 105 each, and
		/// the duration and three date columns get 84 each.
		/// </summary>
		private void sizeListColumns()
		{

			int width = lstMemberships.Width;
			int piece = width/100;
			colMembershipName.Width = piece*30;
			colType.Width = piece*15;
			colDuration.Width = piece*12;
			colJoinDate.Width = piece*12;
			colStartDate.Width = piece*12;
			colExpirationDate.Width = piece*12;
			colVisitsRemaining.Width = piece*15;
			
		}

		/// <summary>
		/// Has two modes, chosen by _IsSubMember. A sponsored member removes themselves from the
		/// selected plan. A sponsor adds people: repeated quick-add dialogs collect members up to
		/// _MaxAllowed, a nonzero add-on total is charged through checkout, and then each member is
		/// linked to the membership and charged on the transaction and receipt.
		/// </summary>
		private void btnAddaMember_Click(object sender, System.EventArgs e)
		{
			if(_IsSubMember)
			{
				if(m_MembershipID == 0)
				{
					MessageBox.Show(this,"You must select a membership first", "Select a membership", MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}else
				{
					StringBuilder sb = new StringBuilder();
					// The SponsoredMembership link is deleted, and the Members row loses this
					// membership as primary only if it was pointing at it.
					sb.Append("Delete From SponsoredMembership WHERE MembershipID = ");
					sb.Append(m_MembershipID);
					sb.Append(" AND MemberID = ");
					sb.Append(m_MemberID);
					CSUtilities.IssueNonQuery(sb.ToString());
					sb.Remove(0,sb.Length);
					sb.Append("Update Members Set PrimaryMembership = 0 WHERE MemberID = ");
					sb.Append(m_MemberID);
					sb.Append(" AND PrimaryMembership = ");
					sb.Append(m_MembershipID);
					CSUtilities.IssueNonQuery(sb.ToString());
					// Cleared because the member no longer belongs to this plan and the refreshed
					// list has no selection to set it again.
					_IsSubMember = false;
					PopulateListView();
				}
			}else
			{
				//adding to a membership
				SetAddOnCosts();
				//see how many are already on this plan
				string sqlQty = "Select Count(MemberID) from SponsoredMembership Where MembershipID = ";
				// The count of current sponsored members is the position of the next add-on, and
				// that position picks its tier cost.
				sqlQty += m_MembershipID.ToString();
				DataSet dSet = CSUtilities.GetDataSet("how many on plan",sqlQty);
				int alreadyOn = 0;
				if(dSet != null && dSet.Tables[0].Rows.Count > 0)
				{
					// The count is converted with Convert.ToInt32 because its column type depends
					// on the database.
					alreadyOn = Convert.ToInt32(dSet.Tables[0].Rows[0][0]);
				}
				if(alreadyOn >= _MaxAllowed)
				{
					MessageBox.Show("You have already reached the maximum members allowed to add to this plan");
					return;
				}
				int ids = 0;
				int totalCost = 0;

				// One quick-add form is reused for every member; ParentMemberID and
				// PopulateControls are set again before each showing.
				frmQuickAddMember qAddMember = new frmQuickAddMember();
				while(true)
				{
					qAddMember.ParentMemberID = m_MemberID;
					qAddMember.PopulateControls();
					if(qAddMember.ShowDialog() == DialogResult.OK)
					{	
						_MemberIDs[ids] = qAddMember.MemberID;
						_IsNewMember[ids] = qAddMember.IsNewMember;
						_CanUseGuestPasses[ids] = qAddMember.CanUseGuestPasses;
						// Example with ToOne 2, CostOne 500, ToTwo 4, CostTwo 300 and ToThree 0:
						// _MaxAllowed is 4 and the costs are 500, 500, 300, 300. With one member
						// already on, adding two charges _AddonCost[1] + _AddonCost[2] = 800, and
						// the loop stops once alreadyOn reaches 4.
						totalCost += _AddonCost[alreadyOn];
						alreadyOn++;
						ids++;
						if(alreadyOn >= _MaxAllowed)
						{
							MessageBox.Show("You can not add any more members to this membership");
							break;
						}
					}//end if qAddMembership - IF this is false then they clicked the cancel button
					else
					{
						// Cancelling the first dialog ends without a sale; cancelling after at
						// least one add keeps the members already collected.
						if(ids == 0)
						{
							return;
						}
						break;
					}
					if(MessageBox.Show("Would you like to add another member?","Add an additional member",MessageBoxButtons.YesNo)!=DialogResult.Yes)
					{
						break;
					}
				}//end while true
				// The shared sale is reset before the add-on sale is loaded into it.
				SalesTransaction trans = SalesTransaction.GetInstance();
				SalesTransaction.GetInstance().Init();
				trans.MemberID = m_MemberID;
				// Checkout runs only for a nonzero total; its static TotalDue, SubTotal, TaxDue
				// and TaxRateID are set before the instance is created. Tax is computed only when
				// the plan's TaxRateID row is found.
				if(totalCost > 0)
				{
					StringBuilder taxInstrc = new StringBuilder();
					taxInstrc.Append("Select TaxRateID FROM MembershipPlan WHERE PlanID = ");
					taxInstrc.Append(m_PlanID);
					DataSet taxRateDS = CSUtilities.GetDataSet("taxRate",taxInstrc.ToString());
					int taxRateID = 0;
					if(taxRateDS != null && taxRateDS.Tables[0].Rows.Count > 0)
					{ 
						taxRateID = (int)taxRateDS.Tables[0].Rows[0][0];
						trans.CalculateTaxOnSale(totalCost,taxRateID);
					}
					frmCheckout.TotalDue = totalCost+trans.TaxAmount;
					frmCheckout.SubTotal = totalCost;
					frmCheckout.TaxDue = trans.TaxAmount;
					frmCheckout.TaxRateID = taxRateID;
					frmCheckout frmCheckOut = new frmCheckout();
					frmCheckOut.MemberID = m_MemberID;
					frmCheckOut.SetAmountOnAccount();
					// Any result other than OK cancels; no member has been linked yet at this
					// point, so only the sale is reset.
					if(frmCheckOut.ShowDialog() != DialogResult.OK)
					{
						MessageBox.Show("Sale was cancelled");
						SalesTransaction.GetInstance().Init();
						return;
					}
				}else
				{
					string message = "No payment is due for these additions";
					message += "\n\n Thank you";
					MessageBox.Show(message,"No payment due",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				trans.TypeOfSale = 1;//membership add ons normally sell for cash
				trans.TableToLinkTo = 3;
				trans.SaleID = m_PlanID;
				trans.AmountToPost = totalCost;
				trans.Quantity = 1;//each item or use of plan counts as one sale					
				trans.PostToLedger();
				//Post the summary to sales summary table
				trans.PostToSalesTable();
				CSReceipt receipt = new CSReceipt();
				alreadyOn -= ids;//start again at the cost of the first added member
				try{
					// Walks the collected members until the first zero ID left by SetAddOnCosts.
					// Each member is made active on this membership, added to the member and
					// check-in screens if new, and linked in SponsoredMembership with their
					// guest-pass flag. Each is then charged their tier cost on the transaction and
					// the receipt.
					for(int ii=0;ii<999;ii++)
					{
						if(_MemberIDs[ii]==0)
						{
							break;
						}
						//Set the add on membership ID to hold the membershipID
						string addSql = "Update Members Set PrimaryMembership = ";
						addSql += m_MembershipID.ToString();
						addSql += ", Prospect = 0,CheckinStatus = 0 "; 
						addSql += " WHERE MemberID = ";
						addSql += _MemberIDs[ii].ToString();
						CSUtilities.IssueNonQuery(addSql);
						//now update the member screen if they are new member
						if(_IsNewMember[ii])
						{
							CSGlobals.MembersScreen.AddMemberToList(_MemberIDs[ii],false,true);
							CSGlobals.CheckInScreen.AddToMembersList(_MemberIDs[ii],false);
						}
						//now insert into sponsoredmembership
						string subSql = "INSERT Into SponsoredMembership (MemberID,SponsoredMemberID,MembershipID,CanUseGuestPasses) VALUES(";
						subSql += _MemberIDs[ii].ToString();
						subSql += ",";
						subSql += m_MemberID;
						subSql += ",";
						subSql += m_MembershipID;
						subSql += ",";
						if(_CanUseGuestPasses[ii])subSql += "1";else subSql += "0";
						subSql += ")";
						CSUtilities.IssueNonQuery(subSql);
						trans.QuantityOfThisItem = 1; 
						trans.ItemDescription = _MembershipPlanName+" ADD ON";
						// alreadyOn was rewound above, so each added member gets the same tier
						// cost that went into the total: in the example, 500 then 300.
						trans.AmountOfThisItem = _AddonCost[alreadyOn]; 
						trans.PostTransaction();
						receipt.MemberID = m_MemberID;
						receipt.TransactionID = trans.TransactionID;
						receipt.LineType = 1;//Membership line type
						receipt.Description = _MembershipPlanName+" ADD ON";
						receipt.Amount = trans.AmountOfThisItem;
						receipt.Quantity = 1;
						receipt.TotalAmount = trans.AmountOfThisItem;
						receipt.InsertIntoReceiptsTable();
						alreadyOn++;
					}
				}catch(Exception exc)
				{
					MessageBox.Show(exc.Message);
				}
				//Now handle the taxes
				if(trans.TaxAmount != 0)
				{
					try
					{
						trans.TypeOfSale = 14;//tax on membership
						trans.AmountToPost = trans.TaxAmount;
						trans.Quantity = 1;//house gets credited with 1 sale
						trans.PostToSalesTable();
						trans.PostToLedger();
						trans.QuantityOfThisItem = 1;//member gets charged for 1 item (in this case an amount of tax)
						trans.AmountOfThisItem = trans.TaxAmount;
						trans.ItemDescription = "Tax";
						trans.PostTransaction();
						receipt.LineType = 3;//Tax
						receipt.Description = "Tax";
						receipt.Amount = trans.TaxAmount;
						receipt.Quantity = 1;
						receipt.TotalAmount = trans.TaxAmount;
						receipt.InsertIntoReceiptsTable();
					}catch(Exception ex)
					{
						MessageBox.Show(ex.Message);
					}
				}
				// Payment methods receive the add-on total plus any tax.
				trans.AmountToPost = trans.TaxAmount+totalCost;
				trans.PostPaymentMethods();
				//now handle any on account purchases
				if(trans.OnAccountAmount > 0)
				{
					// The on-account part is posted to receivables with TaxIncluded and
					// PostedToLedger set; the ledger and tax rows for this sale were posted above.
					trans.TypeOfSale = 1;
					trans.TableToLinkTo = 3;
					trans.Quantity = 1;
					trans.AmountToPost = trans.OnAccountAmount;
					trans.TaxIncluded = true;
					trans.PostedToLedger = true;
					trans.PostToAccountReceivable(0);
				}
				frmPrintReceipt newFrmPrintReceipt = new frmPrintReceipt();	
				newFrmPrintReceipt.TransactionID = SalesTransaction.GetInstance().TransactionID;
				newFrmPrintReceipt.Show();
				newFrmPrintReceipt.AskToPrint();
				SalesTransaction.GetInstance().Init();
				
			}//end member is on a family plan
		}

		/// <summary>
		/// Answers whether the selected plan is a family plan, but only for its sponsor; as a side
		/// effect it stores the plan's name in _MembershipPlanName for add-on lines.
		/// </summary>
		private bool IsFamilyMembership()
		{
			if(!_IsSponsorOfThisPlan)return false;
			StringBuilder famSQL = new StringBuilder();
			famSQL.Append("Select * from MembershipPlan WHERE PlanID = ");
			famSQL.Append(m_PlanID);
			DataSet fdSet = CSUtilities.GetDataSet("family plan",famSQL.ToString());
			if(fdSet != null && fdSet.Tables[0].Rows.Count >= 1)
			{
				int spType = (int)fdSet.Tables[0].Rows[0]["SpecialPlanType"];
				_MembershipPlanName = fdSet.Tables[0].Rows[0]["Name"].ToString();
				if(spType == (int)CSConstants.SpecialPlanTypes.FAMILY)//include family types only
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Loads the chosen membership's plan, expiration and cancellation date and sets the button
		/// states. Ownership first decides between sub member and sponsor, the family check then
		/// sets Add and the guest-pass checkbox, and finally a cancelled or expired membership
		/// disables actions, overriding what came before.
		/// </summary>
		private void lstMemberships_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListView.SelectedListViewItemCollection c1 = lstMemberships.SelectedItems;
			if(c1 == null)
			{
				return;
			}
			// Deselecting, including when the list is cleared, arrives with an empty collection
			// and leaves the previous selection state untouched.
			if(c1.Count == 0)
			{
				return;
			}
			m_MembershipID = (int)c1[0].Tag;
			int expiration = 0;
			int dateCancelled = 0;
			string sqlPID = "Select * from Memberships where MembershipID = ";
			sqlPID += m_MembershipID.ToString();
			DataSet planDS = CSUtilities.GetDataSet("plan ID",sqlPID);
			if(planDS != null && planDS.Tables[0].Rows.Count > 0)
			{
				m_PlanID = (int)planDS.Tables[0].Rows[0]["PlanID"];
				expiration = (int)planDS.Tables[0].Rows[0]["ExpirationDate"];
				dateCancelled = (int)planDS.Tables[0].Rows[0]["DateCancelled"];
			}else
			{
				m_PlanID = 0;
			}
			// In selection mode only the IDs matter, so the button states set by
			// IsSelectingMembership are not overwritten.
			if(m_IsSelectingMembership)return;
			// The Memberships row's MemberID is the purchaser; a different value means this member
			// was added by a sponsor.
			if((int)planDS.Tables[0].Rows[0]["MemberID"] != m_MemberID)
			{
				//this member is a part of this membership however they did not purchase it
				_IsSponsorOfThisPlan = false;
				_IsSubMember = true;
				btnAddaMember.Text = "Remove This Plan";
				btnAddaMember.Enabled = true;
				btnEdit.Enabled = false;
				cmdRemove.Enabled = false;
				cmdRenew.Enabled = false;
				//Let them know if the member can use guest passes or not
				StringBuilder guestSQL = new StringBuilder("Select * From SponsoredMembership Where MembershipID = ");
				guestSQL.Append(m_MembershipID);
				guestSQL.Append(" AND MemberID = ");
				guestSQL.Append(m_MemberID);
				DataSet guestDS = CSUtilities.GetDataSet("sponsored",guestSQL.ToString());
				if(guestDS != null && guestDS.Tables[0].Rows.Count > 0)
				{
					// The stored flag is copied into the checkbox while _IsSponsorOfThisPlan is
					// already false, so after initialization this change also writes the same
					// value back through the checkbox handler.
					if((int)guestDS.Tables[0].Rows[0]["CanUseGuestPasses"] != 0)chbxCanUseGuestPasses.Checked = true;else chbxCanUseGuestPasses.Checked = false;
				}
			}else
			{
				//this member purchased this plan
				_IsSponsorOfThisPlan = true;
				_IsSubMember = false;
				btnEdit.Enabled = true;
				cmdRenew.Enabled = true;
				btnAddaMember.Enabled = true;
				btnAddaMember.Text = "Add a Member";
			}
			if(IsFamilyMembership() || _IsSubMember)
			{
				btnAddaMember.Enabled = true;
				if(_IsSponsorOfThisPlan)
				{
					// A sponsor's own guest-pass right is shown checked and locked.
					chbxCanUseGuestPasses.Checked = true;
					chbxCanUseGuestPasses.Enabled = false;
				}else
				{
					// Sponsored members see the checkbox with the value loaded above and may
					// toggle it, which saves through chbxCanUseGuestPasses_CheckedChanged.
					chbxCanUseGuestPasses.Visible = true;
				}
			}else
			{
				chbxCanUseGuestPasses.Visible = false;
				btnAddaMember.Enabled = false;
			}

			// Cancelled memberships allow nothing; expired ones disable Remove and Add but keep
			// Edit and Renew as set above; current ones re-enable the owner actions for sponsors
			// only.
			if(dateCancelled != 0)
			{
				btnEdit.Enabled = false;
				cmdRemove.Enabled = false;
				cmdRenew.Enabled = false;
				btnAddaMember.Enabled = false;
				btnAddaMember.Text = "N/A";
			}else if(expiration < CSUtilities.GetDate(DateTime.Now))
			{
				cmdRemove.Enabled = false;
				btnAddaMember.Enabled = false;
				btnAddaMember.Text = "N/A";
			}else if(!_IsSubMember)
			{
				btnEdit.Enabled = true;
				cmdRemove.Enabled = true;
				cmdRenew.Enabled = true;
			}
		}
		//----------------------------------------------------
		//Method: GetFirstPaymentFee
		//
		//Purpose: Return the amount associated with 
		//the first payment if the payment plan
		//if the payment plan calls for this first payment
		//to be charged on renewal then return this amount 
		//else return 0
		//-------------------------------------------------
		private int GetFirstPaymentFee(string paymentPlanID)
		{
			int returnValue = 0;
			int paymentOptionsID = 0;
			// A non-numeric ID parses to 0, which is then queried like any other ID.
			int.TryParse(paymentPlanID, out paymentOptionsID);
			string sql = "Select * from PaymentOptions where PaymentOptionsID = ";
			sql += paymentOptionsID.ToString();
			DataSet ds = CSUtilities.GetDataSet("payment plan",sql);
			if(ds != null && ds.Tables[0].Rows.Count > 0)
			{
				if((int)ds.Tables[0].Rows[0]["AddFirstPaymentToRenewal"] != 0)//0=false
				{
					returnValue = (int)ds.Tables[0].Rows[0]["FirstPaymentAmount"];
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Saves the sponsored member's guest-pass flag whenever the checkbox changes after
		/// initialization.
		/// </summary>
		private void chbxCanUseGuestPasses_CheckedChanged(object sender, System.EventArgs e)
		{
			if(isInitializing)return;
			//do not allow the sponsor to be able to 
			//change this field when they are the sponsor
			if(_IsSponsorOfThisPlan)return;
			StringBuilder sqLGuest = new StringBuilder();
			sqLGuest.Append("Update SponsoredMembership Set CanUseGuestPasses = ");
			if(chbxCanUseGuestPasses.Checked)sqLGuest.Append("1");else sqLGuest.Append("0");
			sqLGuest.Append(" Where MembershipID = ");
			sqLGuest.Append(m_MembershipID);
			sqLGuest.Append(" AND MemberID = ");
			sqLGuest.Append(m_MemberID);
			CSUtilities.IssueNonQuery(sqLGuest.ToString());
		}

		//------------------------------------------------
		//Method: SetAddOnCosts()
		//
		//Purpose: Used in situations where a membership is
		//purchased and then more people are added to the
		//membership after the purchase
		//--------------------------------------------------
		private void SetAddOnCosts()
		{
			// Uses only the first MembershipPlanAdditionalCost row of the plan.
			string addonSql = "Select * from MembershipPlanAdditionalCost where PlanID = "+m_PlanID;
			DataSet ds = CSUtilities.GetDataSet("per add on",addonSql);
			// Each call first resets all four session arrays, so the zero-ID end marker is in
			// place before any members are collected.
			for(int cc=0;cc<999;cc++)
			{
				_MemberIDs[cc] = 0;//set to 0
				_AddonCost[cc] = 0;//default to zero others will be reset accordingly
				_IsNewMember[cc] = true;//default to true
				_CanUseGuestPasses[cc] = false;
			}
			// Without a cost row every add-on costs 0 and _MaxAllowed keeps its value.
			if(ds != null && ds.Tables[0].Rows.Count >= 1)
			{
				int ua = (int)ds.Tables[0].Rows[0]["UnlimitedAllowed"];
				if(ua != 0)//false means not unlimited
				{
					// Unlimited plans charge the same cost at every position when that cost is
					// nonzero, and leave _MaxAllowed unchanged.
					int ucost = (int)ds.Tables[0].Rows[0]["CostUnlimitedAllowed"];
					if(ucost != 0)
					{
						for(int i=0;i<999;i++)
						{
							_AddonCost[i] = ucost;
						}
					}
				}else
				{
					int aa1 = (int)ds.Tables[0].Rows[0]["ToOne"];
					int aa2 = (int)ds.Tables[0].Rows[0]["CostOne"];
					int aa3 = (int)ds.Tables[0].Rows[0]["ToTwo"];
					int aa4 = (int)ds.Tables[0].Rows[0]["CostTwo"];
					int aa5 = (int)ds.Tables[0].Rows[0]["ToThree"];
					int aa6 = (int)ds.Tables[0].Rows[0]["CostThree"];
					// The highest nonzero tier bound becomes the limit: ToThree if set, else
					// ToTwo, else ToOne.
					if(aa5 > 0)_MaxAllowed = aa5;else if(aa3 > 0)_MaxAllowed = aa3;else _MaxAllowed = aa1;
					if(_MaxAllowed > 999)_MaxAllowed = 999;
					//Setup the Addoncost array
					for(int arr=0;arr<_MaxAllowed;arr++)
					{
						// The bounds are cumulative: positions below ToOne cost CostOne, those
						// below ToTwo cost CostTwo, and those below ToThree cost CostThree.
						if(arr < aa1)
						{
							_AddonCost[arr] = aa2; 
						}else if(arr < aa3)
						{
							_AddonCost[arr] = aa4;
						}else if(arr < aa5)
						{
							_AddonCost[arr] = aa6;
						}
					}//end set up
				}
			}
		}

		/// <summary>
		/// Holds one row's display values; GetListViewItem turns them into seven texts in the
		/// list's column order.
		/// </summary>
		private struct MembershipListItem
		{
			public string m_MembershipName;
			public string m_Type;
			public string m_Duration;
			public int m_JoinDate;
			public int m_StartDate;
			public int m_ExpirationDate;
			public int m_VisitsRemaining;
			
			public ListViewItem GetListViewItem()
			{
				string[] subvalues = new string[7];
				DateTime exDate = CSUtilities.MakeDateFromInt(m_ExpirationDate);
				string formattedJoin = CSUtilities.FormatDate(m_JoinDate.ToString());
				string formattedStart = CSUtilities.FormatDate(m_StartDate.ToString());
				string formattedExpiration = "NEVER";
				// A membership expiring on the global lifetime date is shown as never expiring, in
				// the region's language.
				if(exDate == CSGlobals.LifeTimeExpirationDate)
				{
					if(CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						formattedExpiration = "NUNCA";
					}else
					{
						formattedExpiration = "NEVER";
					}
				}else
				{
					formattedExpiration = CSUtilities.FormatDate(m_ExpirationDate.ToString());
				}
				string visits = "N/A";
				// Zero visits remaining is shown as N/A rather than 0.
				if(m_VisitsRemaining != 0)
				{
					visits = m_VisitsRemaining.ToString();
				}
				subvalues[0] = m_MembershipName;
				subvalues[1] = m_Type;
				subvalues[2] = m_Duration;
				subvalues[3] = formattedJoin;
				subvalues[4] = formattedStart;
				subvalues[5] = formattedExpiration;
				subvalues[6] = visits;
				ListViewItem item = new ListViewItem(subvalues);
				return item;
			}
		}

		//----------------------------------------------------
		//Method: AddMembershipToList
		//
		//Purpose: Adds the list viwm item to the listview
		//based on the Membership object
		//---------------------------------------------------
		private void AddMembershipToList(DataRow row)
		{
			// Builds a list item from a Memberships row, looking up plan name, member type and
			// duration, and tags it with the membership ID that selection reads later. A row is
			// not added if its plan lookup fails or is empty, or if its member-type lookup fails;
			// a member type that is not found shows as NONE.
			MembershipListItem MSListItem = new MembershipListItem();
			MSListItem.m_JoinDate = (int)row["JoinDate"];
			MSListItem.m_StartDate = (int)row["ActivateDate"];
			MSListItem.m_ExpirationDate = (int)row["ExpirationDate"];
			MSListItem.m_VisitsRemaining = (int)row["VisitsRemaining"];
			int msShipID = (int)row["shipID"];
			ListView.ListViewItemCollection lst = lstMemberships.Items;
			// The duplicate scan compares each existing item's Tag with this row's shipID, so a
			// membership found by both queries is not listed twice.
			if(lst != null && lst.Count > 1)
			{
				foreach(ListViewItem Item in lst)
				{
					if((int)Item.Tag == msShipID)return;
				}
			}
			int planID = (int)row["PlanID"];
			string sql = "Select * from MembershipPlan where PlanID = "+planID;
			DataSet MPDS = CSUtilities.GetDataSet("MembershipPlans",sql);
			if(MPDS == null)
			{
			}else if(MPDS.Tables[0].Rows.Count == 0)
			{
				MPDS.Dispose();
			}else
			{
				MSListItem.m_MembershipName = (string)MPDS.Tables[0].Rows[0]["Name"];
				// Also updates _MembershipPlanName, so after a fill it holds the name of the last
				// plan looked up.
				_MembershipPlanName = MSListItem.m_MembershipName;
				int MTypeID = (int)MPDS.Tables[0].Rows[0]["MemberTypeID"];
				string typeSQL = "Select * from MemberType WHERE MemberTypeID = "+MTypeID;
				DataSet memberTypeDataSet = CSUtilities.GetDataSet("MembershipType",typeSQL);
				if(memberTypeDataSet == null)
				{
					MPDS.Dispose();
				}else
				{
					if(memberTypeDataSet.Tables[0].Rows.Count == 0)
					{
						if(CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							MSListItem.m_Type = "NINGUNO";
						}else
						{
							MSListItem.m_Type = "NONE";
						}
					}else
					{
						MSListItem.m_Type = (string)memberTypeDataSet.Tables[0].Rows[0]["Description"];
					}
					short multiplier = 0;
					// For these DBMS codes the Multiplier column comes back as a short and is cast
					// directly; otherwise it is parsed from text, and a parse failure leaves 0.
					if(CSGlobals.DBMS == 1 || CSGlobals.DBMS == 3 || CSGlobals.DBMS == 5 || CSGlobals.DBMS == 4)
					{
						multiplier = (short)MPDS.Tables[0].Rows[0]["Multiplier"];
					}else
					{
						string temp = MPDS.Tables[0].Rows[0]["Multiplier"].ToString();
						try
						{
							multiplier = Convert.ToInt16(temp);
						}catch(Exception)
						{
							//do nothing
						}

					}
					string durationCode = (string)MPDS.Tables[0].Rows[0]["Duration"];
					// Duration codes map to unit labels in the region's language; any other code
					// leaves m_Duration unset.
					if(durationCode.CompareTo("M") == 0)
					{
						if(CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							MSListItem.m_Duration = multiplier.ToString()+" Mes(es)";
						}else
						{
							MSListItem.m_Duration = multiplier.ToString()+" Month(s)";
						}
					}else if(durationCode.CompareTo("Y") == 0)
					{
						if(CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							MSListItem.m_Duration = multiplier.ToString()+" Año(s)";
						}else
						{
							MSListItem.m_Duration = multiplier.ToString()+" Year(s)";
						}
					}else if(durationCode.CompareTo("D") == 0)
					{
						if(CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							MSListItem.m_Duration = multiplier.ToString()+" Día(s)";
						}else
						{
							MSListItem.m_Duration = multiplier.ToString()+" Day(s)";
						}
					}else if(durationCode.CompareTo("W") == 0)
					{
						if(CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							MSListItem.m_Duration = multiplier.ToString()+" Semana(s)";
						}else
						{
							MSListItem.m_Duration = multiplier.ToString()+" Week(s)";
						}
					}else if(durationCode.CompareTo("L") == 0)
					{
						if(CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							MSListItem.m_Duration = "Indefinido";
						}else
						{
							MSListItem.m_Duration = "until cancelled";
						}
					}
					ListViewItem item = MSListItem.GetListViewItem();
					// The Tag holds the membership ID as an int; the selection handler and the
					// duplicate scan both cast it back.
					item.Tag = msShipID;
					lstMemberships.Items.Add(item);
				}
			}
		}

		private void cmdDone_Click(object sender, System.EventArgs e)
		{
			// cmdDone carries DialogResult Cancel and is the form's CancelButton, so pressing
			// Escape closes the form the same way.
			this.Close();
		}
	}

}

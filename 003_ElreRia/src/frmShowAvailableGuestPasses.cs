/*
 * Lists a member's guest pass batches from the GuestPasses table and lets staff change a batch's
 * expiration, add free passes, show expired batches or remove units. The static MemberID must be
 * set before the form is built, because the constructor fills the list at once. Each action runs
 * its SQL through CSUtilities and then calls PopulateListView, which rebuilds the rows and the
 * remaining-units total. Every action works on the batch ID saved from the last list selection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;

namespace ElreRia	{
	public class frmShowAvailableGuestPasses : Form	{
		private GradientLabel labelG;
		private ListView listBoxGuestPasses;
		private System.Windows.Forms.ColumnHeader colOriginalQty;
		private System.Windows.Forms.ColumnHeader colRemainingQty;
		private System.Windows.Forms.ColumnHeader colExpirationDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtRemainingUnits;
		private CSButton btnDone;
		private CSButton buttonEditExpiration;
		private CSButton buttonEditQuantity;
		private CSButton buttonShowExpired;
		/// <summary>
		/// Once set by the Show Expired button, the expired filter is left out of each later reload
		/// for this form.
		/// </summary>
		private bool showExpired;
		private CSButton btnRemoveGuestPasses;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Sum of UnitsRemaining over unexpired rows only; it is reset on each reload.
		/// </summary>
		private int TotalUnits = 0;
		/// <summary>
		/// Key of the selected batch, taken from the item Tag; 0 means nothing has been selected
		/// yet.
		/// </summary>
		private int GuestPassID = 0;
		/// <summary>
		/// Static, so it is shared by every instance of the form and must be set through MemberID
		/// before construction.
		/// </summary>
		private static int m_MemberID;

		public static int MemberID	{
			set	{	m_MemberID = value;	}
		}
		public frmShowAvailableGuestPasses()	{

			InitializeComponent();

			showExpired = false;
			PopulateListView();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )	{
			if( disposing )	{
				if (components != null) 	{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()	{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShowAvailableGuestPasses));
			this.labelG = new GradientLabel();
			this.listBoxGuestPasses = new System.Windows.Forms.ListView();
			this.colOriginalQty = new System.Windows.Forms.ColumnHeader();
			this.colRemainingQty = new System.Windows.Forms.ColumnHeader();
			this.colExpirationDate = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.txtRemainingUnits = new System.Windows.Forms.TextBox();
			this.btnDone = new CSButton();
			this.buttonEditExpiration = new CSButton();
			this.buttonEditQuantity = new CSButton();
			this.buttonShowExpired = new CSButton();
			this.btnRemoveGuestPasses = new CSButton();
			this.SuspendLayout();
			// 
			// labelG
			// 
			this.labelG.BeginColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(247)), ((System.Byte)(82)));
			this.labelG.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelG.DrawGradient = true;
			this.labelG.EndColor = System.Drawing.Color.Black;
			this.labelG.FlipLabel = true;
			this.labelG.FlipText = true;
			this.labelG.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
			this.labelG.ForeColor = System.Drawing.Color.White;
			this.labelG.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.labelG.Image = null;
			this.labelG.ImageIndex = 0;
			this.labelG.Location = new System.Drawing.Point(0, 0);
			this.labelG.Name = "labelG";
			this.labelG.Size = new System.Drawing.Size(24, 341);
			this.labelG.TabIndex = 0;
			this.labelG.Text = "AVAILABLE PASSES";
			this.labelG.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// listBoxGuestPasses
			// 
            this.listBoxGuestPasses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colOriginalQty,
            this.colRemainingQty,
            this.colExpirationDate});
            this.listBoxGuestPasses.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.listBoxGuestPasses.FullRowSelect = true;
            this.listBoxGuestPasses.GridLines = true;
            this.listBoxGuestPasses.Location = new System.Drawing.Point(133, 24);
            this.listBoxGuestPasses.Name = "listBoxGuestPasses";
            this.listBoxGuestPasses.Size = new System.Drawing.Size(409, 173);
            this.listBoxGuestPasses.TabIndex = 0;
            this.listBoxGuestPasses.UseCompatibleStateImageBehavior = false;
            this.listBoxGuestPasses.View = System.Windows.Forms.View.Details;
            this.listBoxGuestPasses.SelectedIndexChanged += new System.EventHandler(this.listBoxGuestPasses_SelectedIndexChanged);
			// 
			// colOriginalQty
			// 
			this.colOriginalQty.Text = "Original Qty";
			this.colOriginalQty.Width = 125;
			// 
			// colRemainingQty
			// 
			this.colRemainingQty.Text = "Remaining Qty";
			this.colRemainingQty.Width = 125;
			// 
			// colExpirationDate
			// 
			this.colExpirationDate.Text = "Expiration";
			this.colExpirationDate.Width = 150;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(177, 211);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(233, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Total Guest Pass Units Remaining";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtRemainingUnits
			// 
			this.txtRemainingUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtRemainingUnits.Location = new System.Drawing.Point(417, 212);
			this.txtRemainingUnits.Name = "txtRemainingUnits";
			this.txtRemainingUnits.Size = new System.Drawing.Size(64, 22);
			this.txtRemainingUnits.TabIndex = 2;
			this.txtRemainingUnits.Text = "0";
			this.txtRemainingUnits.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDone.Location = new System.Drawing.Point(537, 264);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(116, 65);
			this.btnDone.TabIndex = 4;
			this.btnDone.Text = "Done";
			// 
			// buttonEditExpiration
			// 
			this.buttonEditExpiration.Location = new System.Drawing.Point(159, 264);
			this.buttonEditExpiration.Name = "buttonEditExpiration";
			this.buttonEditExpiration.Size = new System.Drawing.Size(116, 65);
			this.buttonEditExpiration.TabIndex = 1;
			this.buttonEditExpiration.Text = "Edit Expiration";
			this.buttonEditExpiration.Click += new System.EventHandler(this.buttonEditExpiration_Click);
			// 
			// buttonEditQuantity
			// 
			this.buttonEditQuantity.Location = new System.Drawing.Point(33, 264);
			this.buttonEditQuantity.Name = "buttonEditQuantity";
			this.buttonEditQuantity.Size = new System.Drawing.Size(116, 65);
			this.buttonEditQuantity.TabIndex = 0;
			this.buttonEditQuantity.Text = "Add Complimentary  Passes";
			this.buttonEditQuantity.Click += new System.EventHandler(this.buttonEditQuantity_Click);
			// 
			// buttonShowExpired
			// 
			this.buttonShowExpired.Location = new System.Drawing.Point(285, 264);
			this.buttonShowExpired.Name = "buttonShowExpired";
			this.buttonShowExpired.Size = new System.Drawing.Size(116, 65);
			this.buttonShowExpired.TabIndex = 2;
			this.buttonShowExpired.Text = "Show Expired Passes";
			this.buttonShowExpired.Click += new System.EventHandler(this.buttonShowExpired_Click);
			// 
			// btnRemoveGuestPasses
			// 
			this.btnRemoveGuestPasses.Location = new System.Drawing.Point(411, 264);
			this.btnRemoveGuestPasses.Name = "btnRemoveGuestPasses";
			this.btnRemoveGuestPasses.Size = new System.Drawing.Size(116, 65);
			this.btnRemoveGuestPasses.TabIndex = 3;
			this.btnRemoveGuestPasses.Text = "Remove Guest Passes";
			this.btnRemoveGuestPasses.Click += new System.EventHandler(this.btnRemoveGuestPasses_Click);
			// 
			// frmShowAvailableGuestPasses
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(674, 341);
			this.ControlBox = false;
			this.Controls.Add(this.btnRemoveGuestPasses);
			this.Controls.Add(this.buttonShowExpired);
			this.Controls.Add(this.buttonEditQuantity);
			this.Controls.Add(this.buttonEditExpiration);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.txtRemainingUnits);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelG);
			this.Controls.Add(this.listBoxGuestPasses);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmShowAvailableGuestPasses";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Available Guest Passes";
			this.ResumeLayout(false);
			this.PerformLayout();

		}


		/// <summary>
		/// Rebuilds the list from the database. For example, with unexpired rows of 5 and 3 units
		/// remaining plus one expired row, the total shown is 8, and the expired row shows its
		/// UnitsExpired count in red.
		/// </summary>
		private void PopulateListView()	{

			listBoxGuestPasses.Items.Clear();
			TotalUnits = 0;
			DateTime expDate = DateTime.Now; 
			DateTime now = System.DateTime.Now;
			int today = CSUtilities.GetDate(now);

			listBoxGuestPasses.Items.Clear();

			string SQL = "SELECT * from GuestPasses WHERE MemberID = ";
			SQL += m_MemberID.ToString();

			// By default only batches whose stored expiration is today or later are queried.
			if(!showExpired)	{
				SQL += " AND ExpirationDate >= ";
				SQL += today.ToString();
			}
			SQL += " ORDER BY ExpirationDate, UnitsRemaining";

			DataSet myGuestPassData = CSUtilities.GetDataSet("GP", SQL);

			if(myGuestPassData!=null)	{
				int maxrows = myGuestPassData.Tables[0].Rows.Count;
				string [] myGuestPassRow = new string[4];
				string tempDate = "";
				bool expired = false;
				int expirationDate = 0;

				for(int i=0;i<maxrows;i++)	{
					myGuestPassRow[0] = myGuestPassData.Tables[0].Rows[i]["OrigQtyUnits"].ToString();
					myGuestPassRow[1] = myGuestPassData.Tables[0].Rows[i]["UnitsRemaining"].ToString();
					expirationDate = (int)myGuestPassData.Tables[0].Rows[i]["ExpirationDate"];
					expDate = CSUtilities.MakeDateFromInt(expirationDate);

					// The lifetime sentinel date is shown as NEVER instead of a formatted date.
					if(expDate == ElreRia.CSGlobals.LifeTimeExpirationDate)
						tempDate = "NEVER";
					else
						tempDate = CSUtilities.FormatDate( expirationDate.ToString());
					
					myGuestPassRow[2] = tempDate;

					// A row counts as live when today is not past its expiration, so a pass that
					// expires today is still counted.
					if(today <= expirationDate)	{
						expired = false;
						TotalUnits +=  Convert.ToInt32(myGuestPassRow[1]);
					}
					else	{
						expired = true;
						// For expired rows the quantity column shows the expired units instead of
						// the remaining units.
						myGuestPassRow[1] = myGuestPassData.Tables[0].Rows[i]["UnitsExpired"].ToString();
					}
					ListViewItem myLVI = new ListViewItem(myGuestPassRow);
					if(expired)	{
						myLVI.ForeColor = Color.Red;
					}

					
					// The batch key is stored on the item so the selection handler can recover it.
					myLVI.Tag = (int)myGuestPassData.Tables[0].Rows[i]["GuestPassUnitID"];
					listBoxGuestPasses.Items.Add(myLVI);
				}
			}
			txtRemainingUnits.Text = TotalUnits.ToString();
		}

		/// <summary>
		/// Loads the batch's current expiration, lets the user pick a new one, writes it back and
		/// reloads the list.
		/// </summary>
		private void buttonEditExpiration_Click(object sender, System.EventArgs e)	{

			if(GuestPassID == 0)	{
				MessageBox.Show("You must select the guest passes to edit");
				return;
			}

			int ExpDate = 0;
			StringBuilder SQLBuilder = new StringBuilder("Select * from GuestPasses WHERE GuestPassUnitID = ", 250);
			SQLBuilder.Append(GuestPassID);

			DataSet guestPassDS = CSUtilities.GetDataSet("guest", SQLBuilder.ToString());

			if(guestPassDS!=null && guestPassDS.Tables[0].Rows.Count > 0)	{
				ExpDate = (int)guestPassDS.Tables[0].Rows[0]["ExpirationDate"];
			}
			else 	{
				MessageBox.Show("Error retrieving information");
				return;
			}

			DateTime myDate = CSUtilities.MakeDateFromInt(ExpDate);

			frmDatePicker edateForm = new frmDatePicker();
			edateForm.EnableFirstDate = false;
			// The new date may be earlier than the original, so a batch can be expired by hand.
			edateForm.SecondDateAllowedLessThanFirst = true;
			edateForm.FirstDateText = "Original Expiration";
			edateForm.SecondDateText = "New Expiration Date";
			edateForm.CheckInTime = myDate;
			edateForm.CheckOutTime = myDate;
			edateForm.ShowDialog();

			// The value of CheckOutTime is written back whatever the dialog returns.
			myDate = edateForm.CheckOutTime;

			SQLBuilder.Remove(0, SQLBuilder.Length);
			SQLBuilder.Append("Update GuestPasses SET ExpirationDate = ");
			SQLBuilder.Append(CSUtilities.GetDate(myDate));
			SQLBuilder.Append(" WHERE GuestPassUnitID = ");
			SQLBuilder.Append(GuestPassID);

			CSUtilities.IssueNonQuery(SQLBuilder.ToString());

			// Moving the expiration to now or later restores expired units on rows whose remaining
			// count is 0.
			if(edateForm.CheckOutTime >= System.DateTime.Now)	{
				// We have previously expired guest pass units here.  We need to reset the 
				// expired units back to the valid pass status
				SQLBuilder.Remove(0, SQLBuilder.Length);
				SQLBuilder.Append("UPDATE GuestPasses SET unitsRemaining = unitsExpired WHERE unitsRemaining = 0 AND GuestPassUnitID = ");
				SQLBuilder.Append(GuestPassID);

				CSUtilities.IssueNonQuery(SQLBuilder.ToString());
			}
			PopulateListView();
		}

		/// <summary>
		/// The sell form reads its member from its own static MemberID, so that is set before the
		/// form is built.
		/// </summary>
		private void buttonEditQuantity_Click(object sender, System.EventArgs e)	{

			frmSellGuestUnits.MemberID = m_MemberID;
			frmSellGuestUnits sellgus = new frmSellGuestUnits();
			sellgus.SetFreePasses();

			sellgus.ShowDialog();

			PopulateListView();
		}

		/// <summary>
		/// Sets the flag and reloads so expired rows appear in red.
		/// </summary>
		private void buttonShowExpired_Click(object sender, System.EventArgs e)	{
			showExpired = true;
			PopulateListView();
		}

		private void btnRemoveGuestPasses_Click(object sender, System.EventArgs e)	{
			frmSelectNumber myDialog;

			if(GuestPassID == 0)	{
				frmCSMessageBox msgBox = new frmCSMessageBox("You must select a guest passes to remove from", 3);
				msgBox.ShowDialog();
				return;
			}
			else	{
				myDialog = new frmSelectNumber();
				myDialog.LabelText = "Select number of guest passes to remove";
				// The upper limit is the units remaining on the selected pass.
				int passUnits = 0;
				DataSet passDS = CSUtilities.GetDataSet("GP", "SELECT UnitsRemaining from GuestPasses WHERE GuestPassUnitID = ?", GuestPassID);
				if(passDS!=null && passDS.Tables[0].Rows.Count > 0)
					passUnits = Convert.ToInt32(passDS.Tables[0].Rows[0]["UnitsRemaining"]);
				// Caps the removal at the selected batch's remaining units; if the lookup fails
				// the cap is 0.
				myDialog.MaxNumber = passUnits;

				// Only OK applies the deduction and the log entry; any other result shows a cancel
				// message.
				if(myDialog.ShowDialog() == DialogResult.OK)	{

					StringBuilder SQL = new StringBuilder();

					SQL.Append("Update GuestPasses Set UnitsRemaining = UnitsRemaining - ");
					SQL.Append(myDialog.NumberChosen);
					SQL.Append(" Where GuestPassUnitID = ");
					SQL.Append(GuestPassID);

					CSUtilities.IssueNonQuery(SQL.ToString());
					
					// Log a record of the removal
					SQL.Remove(0, SQL.Length);
					// Logs the removal as a GuestCheckin row with zero prospect, membership and
					// times, the LIFE_TIME_EXPIRATION constant as DateIn, and the removed count as
					// GuestPassesUsed.
					SQL.Append("Insert into GuestCheckin (ProspectID,MemberID,ClubID,MembershipID,DateIn,TimeIn,DateOut,TimeOut,GuestPassesUsed,StationID) Values(0,");
					SQL.Append(m_MemberID);
					SQL.Append(",");
					SQL.Append(CSGlobals.ClubID);
					SQL.Append(",0,");
					SQL.Append(CSConstants.LIFE_TIME_EXPIRATION);
					SQL.Append(",0,0,0,");
					SQL.Append(myDialog.NumberChosen);
					SQL.Append(",");
					SQL.Append(CSGlobals.StationID);
					SQL.Append(")");

					CSUtilities.IssueNonQuery(SQL.ToString());
					PopulateListView();
				}
				else	{
					frmCSMessageBox msgBox = new frmCSMessageBox("User cancelled", 3);
					msgBox.ShowDialog();
				}
			}
		}

		private void listBoxGuestPasses_SelectedIndexChanged(object sender, System.EventArgs e)	{

			ListView.SelectedListViewItemCollection selectedItems = listBoxGuestPasses.SelectedItems;

			// With full-row single picks this stores the last selected item's key; when the
			// selection is cleared the loop does not run and the old ID remains.
			foreach(ListViewItem item in selectedItems)	{
				GuestPassID = (int)item.Tag;
			}
		}
	}
}

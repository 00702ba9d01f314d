/*
 * Maintains the list of check-in durations, in minutes, for one membership plan, stored as
 * CheckinDuration rows keyed by MembershipPlanID. The static PlanID must be set before the form is
 * built, because the constructor fills the list box at once from that plan. Add and Edit work as
 * toggles: one click enters a mode with Save and the text box enabled, and a second click, with
 * the button now labelled Cancel, leaves it. Save checks the number and rejects a value the plan
 * already uses. It then inserts or updates, resets the controls and reloads the list. The list box
 * selection is mirrored in two fields, which Edit and Delete read.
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
	/// Summary description for frmChooseTimeDurations.
	/// </summary>
	public class frmChooseTimeDurations : System.Windows.Forms.Form
	{
		private CSButton buttonSave;
		private CSButton buttonEdit;
		private CSButton buttonDone;
		private CSButton buttonAdd;
		private System.Windows.Forms.Label lblDurationInMinutes;
		private System.Windows.Forms.TextBox txtMinutes;
		private System.Windows.Forms.ListBox listBoxDurations;

		/// <summary>
		/// One list box item per row. ToString supplies the text shown, so a duration of "30"
		/// appears as "30 minutes".
		/// </summary>
		struct DurationStruct
		{
			public string duration;
			public int durationID;

			public override string ToString()
			{
				return duration.ToString() + " minutes";
			}
		}

		/// <summary>
		/// The selected row's ID and text. An ID of 0 means nothing is selected, and Edit and
		/// Delete refuse to act on it.
		/// </summary>
		int m_SelectedDurationID;
		string m_SelectedDuration;

		/// <summary>
		/// Only one mode can be on at a time, because entering either one disables the other's
		/// button. SaveChanges inserts when m_IsAdding is true and updates otherwise.
		/// </summary>
		bool m_IsAdding;
		bool m_IsEditing;

		/// <summary>
		/// Static and shared by every instance. It is appended unchanged to the SQL text of the
		/// select, duplicate check and insert.
		/// </summary>
		private static string m_PlanID;

		private CSButton buttonDelete;
		
		public static string PlanID{set{m_PlanID = value;}}

		private System.ComponentModel.Container components = null;

		public frmChooseTimeDurations()
		{
			InitializeComponent();
			// Reads m_PlanID, so PlanID must already be set before the form is created.
			PopulateDurationList();

			m_SelectedDurationID = 0;
			m_SelectedDuration = "";

			// Save stays disabled until Add or Edit enters a mode.
			buttonSave.Enabled = false;

			m_IsAdding = false;
			m_IsEditing = false;
			txtMinutes.Enabled = false;  // not text input is enabled so nobody thinks they can type something.
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            this.buttonSave = new ElreRia.CSButton();
            this.buttonEdit = new ElreRia.CSButton();
            this.buttonDone = new ElreRia.CSButton();
            this.lblDurationInMinutes = new System.Windows.Forms.Label();
            this.txtMinutes = new System.Windows.Forms.TextBox();
            this.buttonAdd = new ElreRia.CSButton();
            this.listBoxDurations = new System.Windows.Forms.ListBox();
            this.buttonDelete = new ElreRia.CSButton();
            this.SuspendLayout();
            this.buttonSave.Location = new System.Drawing.Point(267, 161);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(100, 43);
            this.buttonSave.TabIndex = 10;
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.buttonEdit.Location = new System.Drawing.Point(267, 108);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(100, 42);
            this.buttonEdit.TabIndex = 9;
            this.buttonEdit.Text = "Edit Duration";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            this.buttonDone.Location = new System.Drawing.Point(267, 268);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(100, 41);
            this.buttonDone.TabIndex = 12;
            this.buttonDone.Text = "Done";
            this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
            this.lblDurationInMinutes.Location = new System.Drawing.Point(27, 14);
            this.lblDurationInMinutes.Name = "lblDurationInMinutes";
            this.lblDurationInMinutes.Size = new System.Drawing.Size(133, 22);
            this.lblDurationInMinutes.TabIndex = 11;
            this.lblDurationInMinutes.Text = "Duration (in minutes)";
            this.lblDurationInMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.txtMinutes.Location = new System.Drawing.Point(167, 14);
            this.txtMinutes.Name = "txtMinutes";
            this.txtMinutes.Size = new System.Drawing.Size(50, 20);
            this.txtMinutes.TabIndex = 7;
            this.buttonAdd.Location = new System.Drawing.Point(267, 55);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(100, 42);
            this.buttonAdd.TabIndex = 8;
            this.buttonAdd.Text = "Add New";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            this.listBoxDurations.Location = new System.Drawing.Point(40, 52);
            this.listBoxDurations.Name = "listBoxDurations";
            this.listBoxDurations.Size = new System.Drawing.Size(173, 251);
            this.listBoxDurations.TabIndex = 6;
            this.listBoxDurations.SelectedIndexChanged += new System.EventHandler(this.listBoxDurations_SelectedIndexChanged);
            this.buttonDelete.Location = new System.Drawing.Point(267, 215);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(100, 42);
            this.buttonDelete.TabIndex = 13;
            this.buttonDelete.Text = "Delete Duration";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(504, 408);
            this.ControlBox = false;
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonDone);
            this.Controls.Add(this.lblDurationInMinutes);
            this.Controls.Add(this.txtMinutes);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.listBoxDurations);
            this.Name = "frmChooseTimeDurations";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choose Time Durations";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

		private void PopulateDurationList()
		{
			// Clearing before the refill stops reloads after a save or delete from adding the same
			// entries twice.
			if (listBoxDurations.Items.Count != 0)
				listBoxDurations.Items.Clear();

			// populate the list with data from the duration table
			string query = "SELECT * FROM CheckinDuration WHERE MembershipPlanID = ";
			query += m_PlanID;
			// Sorted by the minute value, so the list reads upward, for example 15, 30, 60.
			query += " ORDER BY CheckinDuration";
		
				DataSet myDS = CSUtilities.GetDataSet("duration", query);
				if (myDS != null && myDS.Tables[0].Rows.Count > 0)
				{
					
					for (int i = 0; i < myDS.Tables[0].Rows.Count; i++)
					{
						string myDuration = myDS.Tables[0].Rows[i]["CheckinDuration"].ToString();
					
	 					DurationStruct durStruct;
						durStruct.duration = myDuration;
						// The cast needs the column to come back as an Int32. Any other boxed type
						// throws InvalidCastException.
						durStruct.durationID = (int) myDS.Tables[0].Rows[i]["CheckinDurationID"];
					
						listBoxDurations.Items.Add(durStruct);
					}
				}
			
	
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// The box is cleared both on entering and on leaving add mode.
			txtMinutes.Text = "";
			txtMinutes.Focus();

			if (m_IsAdding)
			{
				// user has clicked on [cancel] button
				m_IsAdding = false;
				buttonSave.Enabled = false;			
				buttonEdit.Enabled = true;
				buttonAdd.Text = "Add New";
				txtMinutes.Enabled = false;
			}
			else
			{
				m_IsAdding = true;
				buttonSave.Enabled = true;
				// Edit is disabled while adding, so both mode flags can't be true at once.
				buttonEdit.Enabled = false;
				buttonAdd.Text = "Cancel";
				txtMinutes.Enabled = true;
			}
		}

		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			if (m_IsEditing)
			{
				m_IsEditing = false;
				buttonSave.Enabled = false;
				buttonAdd.Enabled = true;
				buttonEdit.Text = "Edit Duration";
				txtMinutes.Text = "";
				txtMinutes.Enabled = false;
			}
			else
			{
				// 0 is what the selection handler stores when no item is selected.
				if (m_SelectedDurationID == 0)
				{
					MessageBox.Show("You must select a duration from the list");
				}
				else
				{
					m_IsEditing = true;
					buttonSave.Enabled = true;
					buttonAdd.Enabled = false;
					buttonEdit.Text = "Cancel";
					// Edit fills the box with the current value, for instance "30", to be changed.
					txtMinutes.Text = m_SelectedDuration;
					txtMinutes.Enabled = true;
					txtMinutes.Focus();
				}
			}
		}

		private void SaveChanges()
		{
			if (txtMinutes.Text.Length <= 0)
			{
				MessageBox.Show("You must enter a number of minutes to add or edit");
				return;
			}

			int minutes;
			// Rejects text that isn't a whole number or is outside the int range, for example
			// "1.5", "abc" or "99999999999".
			if (!int.TryParse(txtMinutes.Text, out minutes))
			{
				MessageBox.Show("You must enter a number of minutes to add or edit");
				return;
			}

			// check for duplicate duration
			StringBuilder query = new StringBuilder("Select * FROM CheckinDuration WHERE CheckinDuration = ");
			// The parsed int is appended, not the raw text, so " 30" becomes 30 in the SQL.
			query.Append(minutes);
			query.Append(" AND MembershipPlanID = ");
			query.Append(m_PlanID);

				DataSet myDS = CSUtilities.GetDataSet("dupDuration", query.ToString());
				if (myDS != null && myDS.Tables[0].Rows.Count > 0)
				{
					// uh oh, we have a duplicate
					MessageBox.Show("You have entered an amount of minutes that is already used, try again");
					return;
				}
			
			

			// update or insert
			if (m_IsAdding)
			{
				// insert the new record
				StringBuilder insert = new StringBuilder("INSERT INTO CheckinDuration (MembershipPlanID,CheckinDuration) VALUES(");
				insert.Append(m_PlanID);
				insert.Append(",");
				insert.Append(minutes);
				insert.Append(")");
				CSUtilities.IssueNonQuery(insert.ToString());
			}
			else
			{
				// update the existing record
				StringBuilder update = new StringBuilder("UPDATE CheckinDuration SET CheckinDuration = ");
				// The update is keyed only by the row ID taken from the list selection.
				update.Append(minutes);
				update.Append(" WHERE CheckinDurationID = ");
				update.Append(m_SelectedDurationID);

				CSUtilities.IssueNonQuery(update.ToString());
			}

			// back to original state
			m_IsEditing = false;
			m_IsAdding = false;
			buttonEdit.Text = "Edit Duration";
			buttonAdd.Text = "Add Duration";
			buttonEdit.Enabled = true;
			buttonAdd.Enabled = true;
			buttonSave.Enabled = false;
			txtMinutes.Text = "";
			txtMinutes.Focus();
			// The reload shows the newly written row in sorted order.
			PopulateDurationList();
			// The box is disabled again, so nothing can be typed until Add or Edit is clicked.
			txtMinutes.Enabled = false;
		}

		private void listBoxDurations_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A null item, for example after the list is cleared, puts back the no-selection
			// values of 0 and "".
			if (listBoxDurations.SelectedItem == null)
			{
				m_SelectedDurationID = 0;
				m_SelectedDuration = "";
				return;
			}

			// Unboxes a copy of the struct stored in the list box item.
			DurationStruct preselectedStr = (DurationStruct)listBoxDurations.SelectedItem;

 			m_SelectedDurationID = preselectedStr.durationID;
			m_SelectedDuration = preselectedStr.duration;
		}

		private void buttonDone_Click(object sender, System.EventArgs e)
		{
			if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Dispose() answers a modal caller; Mono needs it said
			this.Dispose();
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			SaveChanges();
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedDurationID == 0)
			{
				MessageBox.Show("You must select a duration from the list");
			}
			else
			{
				// The row is deleted by its ID, and the list is then reloaded from the database.
				string query = "Delete FROM CheckinDuration WHERE CheckinDurationID = ";	
				query += m_SelectedDurationID.ToString();
				CSUtilities.IssueNonQuery(query);
				PopulateDurationList();
			}
		}
	}
}

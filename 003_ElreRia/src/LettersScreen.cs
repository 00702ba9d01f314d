/*
 * Lets the user browse, edit, create, delete and send stored letters from the Letters table. The
 * list on the left is loaded from the table with each item's Tag holding its LetterID; selecting
 * an item loads that letter's Body into the rich text box. Edit and Create unlock the editor and
 * the field dropdown, and Insert appends a bracketed field name to the text. Save writes an INSERT
 * or an UPDATE depending on _IsAdding, then locks the editor again. Send hands the selected ID and
 * the current editor text to frmSendLetter, offering to save first while editing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace ElreRia
{
	public class LettersScreen : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panelLetter;
		private System.Windows.Forms.RichTextBox richTextLetter;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelListOfLetters;
		private System.Windows.Forms.ListView listViewLetters;
		private System.Windows.Forms.ComboBox comboBoxDBfields;
		private System.Windows.Forms.Button btnInsertField;
		private System.Windows.Forms.Button btnEditLetter;
		private System.Windows.Forms.Button btnNewLetter;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.Button btnSendLetter;
		private System.Windows.Forms.GroupBox grpDBfields;
		/// <summary>
		/// Bracketed name of the dropdown's chosen field; it stays null until the first selection,
		/// which the Insert button checks.
		/// </summary>
		private string m_DataBaseField;
		/// <summary>
		/// LetterID of the selected list item, taken from its Tag; 0 means no letter is selected,
		/// and it is set back to 0 after a delete.
		/// </summary>
		private int m_SelectedLetterID;
		private System.Windows.Forms.Button btnDeleteThisLetter;
		/// <summary>
		/// True only between Edit and Cancel or Save; selecting a list item clears it, and while it
		/// is true Send offers to save first.
		/// </summary>
		private bool _IsEditing;
		/// <summary>
		/// Set by Create New Letter and cleared by Save; it makes Save run an INSERT instead of an
		/// UPDATE.
		/// </summary>
		private bool _IsAdding;

		private System.ComponentModel.Container components = null;
  
		public LettersScreen()
		{
			InitializeComponent();

            btnDeleteThisLetter.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnEditLetter.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnInsertField.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnNewLetter.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnSave.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
            btnSendLetter.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

			// Both lists fill before the editor is locked, so the screen opens read-only with the
			// field choices already loaded.
			PopulateDBcombBox();
			PopulateLetterList();
			
			_IsEditing = false;
			richTextLetter.Enabled = false;
			comboBoxDBfields.Enabled = false;
			// Insert stays disabled and grey until a field is picked in the dropdown.
			btnInsertField.Enabled = false;
            btnInsertField.BackColor = CSGlobals.BUTTON_BACK_COLOR_INACTIVE;

			// Layout shrinks on small screens: at 800x600 the width is 400 and the height 450, so
			// the list panel gets 400/3 = 133 pixels, the group box 200, and the editor is 400 by
			// 450.
			int ResWidth = CSGlobals.ResolutionWidth;
			int ResHeight = CSGlobals.ResolutionHeight;
			int Width = 550;
			int Height = 500;
			if (ResWidth <= 800) Width = 400;
            if (ResHeight <= 600) Height = 450;

			panelListOfLetters.Width = Width/3;
			panelLetter.Width = Width;
			grpDBfields.Width = Width/2;
			richTextLetter.Width = Width;
			richTextLetter.Height = Height;
			// Placed after the editor is resized so the button group sits 10 pixels to its right.
			grpDBfields.Left = richTextLetter.Right + 10;
			SizeTheList();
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

		private void InitializeComponent()
		{
			this.panelLetter = new System.Windows.Forms.Panel();
			this.grpDBfields = new System.Windows.Forms.GroupBox();
			this.btnDeleteThisLetter = new System.Windows.Forms.Button();
			this.btnSendLetter = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnNewLetter = new System.Windows.Forms.Button();
			this.btnEditLetter = new System.Windows.Forms.Button();
			this.btnInsertField = new System.Windows.Forms.Button();
			this.comboBoxDBfields = new System.Windows.Forms.ComboBox();
			this.richTextLetter = new System.Windows.Forms.RichTextBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelListOfLetters = new System.Windows.Forms.Panel();
			this.listViewLetters = new System.Windows.Forms.ListView();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.panelLetter.SuspendLayout();
			this.grpDBfields.SuspendLayout();
			this.panelListOfLetters.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelLetter
			// 
			this.panelLetter.AutoScroll = true;
			this.panelLetter.Controls.Add(this.grpDBfields);
			this.panelLetter.Controls.Add(this.richTextLetter);
			this.panelLetter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelLetter.Location = new System.Drawing.Point(122, 0);
			this.panelLetter.Name = "panelLetter";
			this.panelLetter.Size = new System.Drawing.Size(1022, 776);
			this.panelLetter.TabIndex = 0;
			// 
			// grpDBfields
			// 
			this.grpDBfields.Controls.Add(this.btnDeleteThisLetter);
			this.grpDBfields.Controls.Add(this.btnSendLetter);
			this.grpDBfields.Controls.Add(this.btnSave);
			this.grpDBfields.Controls.Add(this.btnNewLetter);
			this.grpDBfields.Controls.Add(this.btnEditLetter);
			this.grpDBfields.Controls.Add(this.btnInsertField);
			this.grpDBfields.Controls.Add(this.comboBoxDBfields);
			this.grpDBfields.Location = new System.Drawing.Point(624, 32);
			this.grpDBfields.Name = "grpDBfields";
			this.grpDBfields.Size = new System.Drawing.Size(208, 523);
			this.grpDBfields.TabIndex = 8;
			this.grpDBfields.TabStop = false;
			this.grpDBfields.Text = "Database Fields";
			// 
			// btnDeleteThisLetter
			// 
			this.btnDeleteThisLetter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDeleteThisLetter.Location = new System.Drawing.Point(28, 356);
			this.btnDeleteThisLetter.Name = "btnDeleteThisLetter";
			this.btnDeleteThisLetter.Size = new System.Drawing.Size(160, 58);
			this.btnDeleteThisLetter.TabIndex = 8;
			this.btnDeleteThisLetter.Text = "Delete This  Letter";
			this.btnDeleteThisLetter.Click += new System.EventHandler(this.btnDeleteThisLetter_Click);
			// 
			// btnSendLetter
			// 
			this.btnSendLetter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSendLetter.Location = new System.Drawing.Point(28, 428);
			this.btnSendLetter.Name = "btnSendLetter";
			this.btnSendLetter.Size = new System.Drawing.Size(160, 58);
			this.btnSendLetter.TabIndex = 7;
			this.btnSendLetter.Text = "Send This  Letter ...";
			this.btnSendLetter.Click += new System.EventHandler(this.buttonSendLetter_Click);
			// 
			// btnSave
			// 
			this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSave.Location = new System.Drawing.Point(28, 284);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(160, 58);
			this.btnSave.TabIndex = 6;
			this.btnSave.Text = "Save This  Letter";
			this.btnSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// btnNewLetter
			// 
			this.btnNewLetter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnNewLetter.Location = new System.Drawing.Point(28, 212);
			this.btnNewLetter.Name = "btnNewLetter";
			this.btnNewLetter.Size = new System.Drawing.Size(160, 58);
			this.btnNewLetter.TabIndex = 5;
			this.btnNewLetter.Text = "Create New Letter";
			this.btnNewLetter.Click += new System.EventHandler(this.buttonNewLetter_Click);
			// 
			// btnEditLetter
			// 
			this.btnEditLetter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnEditLetter.Location = new System.Drawing.Point(28, 140);
			this.btnEditLetter.Name = "btnEditLetter";
			this.btnEditLetter.Size = new System.Drawing.Size(160, 58);
			this.btnEditLetter.TabIndex = 4;
			this.btnEditLetter.Text = "Edit This Letter";
			this.btnEditLetter.Click += new System.EventHandler(this.buttonEditLetter_Click);
			// 
			// btnInsertField
			// 
			this.btnInsertField.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnInsertField.Location = new System.Drawing.Point(28, 68);
			this.btnInsertField.Name = "btnInsertField";
			this.btnInsertField.Size = new System.Drawing.Size(160, 58);
			this.btnInsertField.TabIndex = 3;
			this.btnInsertField.Text = "Insert This Field";
			this.btnInsertField.Click += new System.EventHandler(this.buttonInsertField_Click);
			// 
			// comboBoxDBfields
			// 
			this.comboBoxDBfields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDBfields.Location = new System.Drawing.Point(12, 32);
			this.comboBoxDBfields.Name = "comboBoxDBfields";
			this.comboBoxDBfields.Size = new System.Drawing.Size(184, 21);
			this.comboBoxDBfields.TabIndex = 1;
			this.comboBoxDBfields.SelectedIndexChanged += new System.EventHandler(this.comboBoxDBfields_SelectedIndexChanged);
			// 
			// richTextLetter
			// 
			this.richTextLetter.Location = new System.Drawing.Point(16, 24);
			this.richTextLetter.Name = "richTextLetter";
			this.richTextLetter.Size = new System.Drawing.Size(576, 696);
			this.richTextLetter.TabIndex = 0;
			this.richTextLetter.Text = "";
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(108, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(14, 776);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// panelListOfLetters
			// 
			this.panelListOfLetters.AutoScroll = true;
			this.panelListOfLetters.Controls.Add(this.listViewLetters);
			this.panelListOfLetters.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelListOfLetters.Location = new System.Drawing.Point(0, 0);
			this.panelListOfLetters.Name = "panelListOfLetters";
			this.panelListOfLetters.Size = new System.Drawing.Size(108, 776);
			this.panelListOfLetters.TabIndex = 0;
			// 
			// listViewLetters
			// 
			this.listViewLetters.AutoArrange = false;
			this.listViewLetters.BackColor = System.Drawing.Color.White;
			this.listViewLetters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDescription});
			this.listViewLetters.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewLetters.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listViewLetters.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewLetters.HideSelection = false;
			this.listViewLetters.Location = new System.Drawing.Point(0, 0);
			this.listViewLetters.MultiSelect = false;
			this.listViewLetters.Name = "listViewLetters";
			this.listViewLetters.Size = new System.Drawing.Size(108, 776);
			this.listViewLetters.TabIndex = 0;
			this.listViewLetters.UseCompatibleStateImageBehavior = false;
			this.listViewLetters.View = System.Windows.Forms.View.Details;
			this.listViewLetters.SelectedIndexChanged += new System.EventHandler(this.listViewLetters_SelectedIndexChanged);
			this.listViewLetters.SizeChanged += new System.EventHandler(this.listViewLetters_SizeChanged);
			// 
			// colDescription
			// 
			this.colDescription.Text = "Letter";
			this.colDescription.Width = 200;
			// 
			// LettersScreen
			// 
			this.Controls.Add(this.panelLetter);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panelListOfLetters);
			this.Name = "LettersScreen";
			this.Size = new System.Drawing.Size(1144, 776);
			this.panelLetter.ResumeLayout(false);
			this.grpDBfields.ResumeLayout(false);
			this.panelListOfLetters.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Fills the dropdown from the field-name properties of a CSLetterCreator built with 0; the
		/// order of the Add calls sets the order of the dropdown.
		/// </summary>
		private void PopulateDBcombBox()
		{
			CSLetterCreator lc = new CSLetterCreator(0);     // Empty letter to get DB fields

			comboBoxDBfields.Items.Add(lc.MembersFirstName);
			comboBoxDBfields.Items.Add(lc.MembersLastName);
			comboBoxDBfields.Items.Add(lc.MembersAddressOne);
			comboBoxDBfields.Items.Add(lc.MembersAddressTwo);
			comboBoxDBfields.Items.Add(lc.MembersCity);
			comboBoxDBfields.Items.Add(lc.MembersState);
			comboBoxDBfields.Items.Add(lc.MembersZip);
			comboBoxDBfields.Items.Add(lc.MembersCardNumber);
			comboBoxDBfields.Items.Add(lc.MembershipExpiration);
			comboBoxDBfields.Items.Add(lc.GuestPassesRemaining);
			comboBoxDBfields.Items.Add(lc.VisitsRemaining);
			comboBoxDBfields.Items.Add(lc.MembersBirthday);
			comboBoxDBfields.Items.Add(lc.TodaysDate);
			comboBoxDBfields.Items.Add(lc.AmountOwed);
        }

		private void comboBoxDBfields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Wraps the chosen item in square brackets, so an item shown as X becomes "[X]" in the
			// letter.
			m_DataBaseField = "[" + comboBoxDBfields.SelectedItem.ToString() + "]";
			btnInsertField.Enabled = true;
			btnInsertField.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
		}

		private void buttonInsertField_Click(object sender, System.EventArgs e)
		{
			if (m_DataBaseField == null) MessageBox.Show("You must select a field to insert");
			else
			{
				richTextLetter.Focus();
				// AppendText always adds at the end of the text, not at the caret.
				richTextLetter.AppendText(m_DataBaseField);
			}
		}

		/// <summary>
		/// Reloads every row of Letters; the list is cleared first so item index i matches row i,
		/// and the Tag needs LetterID to be an int column.
		/// </summary>
		private void PopulateLetterList()
		{
			listViewLetters.Items.Clear();

			string sqlStatement = "Select * From Letters";
			DataSet ds = CSUtilities.GetDataSet("letters",sqlStatement);

			// A null DataSet or an empty table leaves the list empty.
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				for (int i=0;i<ds.Tables[0].Rows.Count;i++)
				{
					listViewLetters.Items.Add(ds.Tables[0].Rows[i]["Description"].ToString(),i);
					listViewLetters.Items[i].Tag = (int)ds.Tables[0].Rows[i]["LetterID"];
				}
			}
		}

		private void listViewLetters_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so the loop runs at most once; when the selection becomes empty
			// it runs zero times and m_SelectedLetterID keeps its old value.
			ListView.SelectedListViewItemCollection lvic = listViewLetters.SelectedItems;
			_IsEditing = false;
			foreach(ListViewItem lvi in lvic)
			{
				m_SelectedLetterID = (int)lvi.Tag;
				ShowThisLetter();
			}
		}

		private void ShowThisLetter()
		{
			// With no letter selected it returns without clearing the editor.
			if (m_SelectedLetterID == 0) return;
			richTextLetter.Clear();

			string sqlStatement = "Select Body From Letters Where LetterID = ";
			sqlStatement += m_SelectedLetterID.ToString();

			DataSet ds = CSUtilities.GetDataSet("letter", sqlStatement);

			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				richTextLetter.Text = ds.Tables[0].Rows[0]["Body"].ToString();
			}
		}

		private void buttonEditLetter_Click(object sender, System.EventArgs e)
		{
			// The action is allowed when the EditLetters permission is set or the user is in the
			// admin group; otherwise the refusal message is shown.
			if (!CSSecurityLetters.GetInstance().EditLetters)
			{
				if (CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
				{
					MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
					return;
				}
			}

			// A second click cancels: it locks the editor without reloading, so the text on screen
			// stays as typed.
			if (_IsEditing)
			{
				// Cancel Editing
				_IsEditing = false;
				btnEditLetter.Text = "EDIT THIS LETTER";
				richTextLetter.Enabled = false;
				comboBoxDBfields.Enabled = false;
				return;
			}

			// The caption changes even when no letter is selected; in that case _IsEditing stays
			// false and the editor stays locked.
			btnEditLetter.Text = "CANCEL EDITING";

			if (m_SelectedLetterID != 0)
			{
				_IsEditing = true;
				richTextLetter.Enabled = true;
				comboBoxDBfields.Enabled = true;
			}
		}

		private void buttonNewLetter_Click(object sender, System.EventArgs e)
		{
			if (!CSSecurityLetters.GetInstance().CreateLetters)
			{
				if (CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
				{
					MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
					return;
				}
			}

			// The selected ID is left as it was; only _IsAdding tells Save to insert a new row.
			richTextLetter.Enabled = true;
			comboBoxDBfields.Enabled = true;
			richTextLetter.Clear();
			_IsAdding = true;
			_IsEditing = false;
			richTextLetter.Focus();
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// Strings to hold the Letter Body and Description
			System.Text.StringBuilder sqlStatement = new System.Text.StringBuilder(1000);
			// Single quotes are doubled so the text fits inside a SQL string literal, e.g. Bob's
			// becomes Bob''s.
			string Body = richTextLetter.Text.Replace("'","''");

			if (_IsAdding)
			{
                frmEnterDescription frmEd = new frmEnterDescription();
                frmEd.setText = "Enter a name for this letter";
                frmEd.ShowDialog();
				// The description is read from the dialog after it closes, whatever button closed
				// it.
				string Description = frmEd.Description;
				Description = Description.Replace("'","''");

				// Create INSERT INTO SQL statement
				sqlStatement.Append("INSERT INTO Letters (Description,Body) VALUES ('");
				sqlStatement.Append(Description);
				sqlStatement.Append("','");
				sqlStatement.Append(Body);
				sqlStatement.Append("')");	

				// Run IssueNonQuery which will save the record
				CSUtilities.IssueNonQuery(sqlStatement.ToString());

				// Only the insert path reloads the list, because an update leaves Description
				// unchanged.
				PopulateLetterList();
			}
			else
			{
				// Create UPDATE SQL statement
				sqlStatement.Append("UPDATE Letters Set Body = '");
				sqlStatement.Append(Body);
				sqlStatement.Append("' WHERE LetterID = ");
				sqlStatement.Append(m_SelectedLetterID);

				// Run IssueNonQuery which will save the record
				CSUtilities.IssueNonQuery(sqlStatement.ToString());
			}
			// Whichever path ran, the screen returns to the locked, non-editing state.
			_IsEditing = false;
			_IsAdding = false;
			btnEditLetter.Text = "EDIT THIS LETTER";
			richTextLetter.Enabled = false;
			comboBoxDBfields.Enabled = false;
		}

		private void buttonSendLetter_Click(object sender, System.EventArgs e)
		{
			// Same check as Edit, but against the SendLetters permission.
			if (!CSSecurityLetters.GetInstance().SendLetters)
			{
				if (CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
				{
					MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
					return;
				}
			}

			if (m_SelectedLetterID == 0)
			{
				MessageBox.Show("You Must Select A Letter To Send");
			}
			else
			{
				// This writes the same UPDATE as Save but leaves _IsEditing set and the editor
				// unlocked.
				if (_IsEditing)
				{
					if (MessageBox.Show("You have made changes to this letter, do you want to save these changes?", 
						"SAVE CHANGES",MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						// Prepare the letter for UPDATE
						string Body = richTextLetter.Text.Replace("'","''");

						System.Text.StringBuilder sqlStatement = new System.Text.StringBuilder();
						sqlStatement.Append("UPDATE Letters Set Body = '");
						sqlStatement.Append(Body);
						sqlStatement.Append("' WHERE LetterID = ");
						sqlStatement.Append(m_SelectedLetterID);

						// Run IssueNonQuery which will save the record
						CSUtilities.IssueNonQuery(sqlStatement.ToString());
					}
				}

                frmSendLetter SendLetters = new frmSendLetter();
				SendLetters.LetterID = m_SelectedLetterID;
				// The editor text is passed as shown, so edits go to the send form even when the
				// user answered No.
				SendLetters.Letter = richTextLetter.Text;
                // The flag is set only when the selected item's text equals "Custom Member
                // Renewal" exactly.
                if (listViewLetters.SelectedItems.Count > 0 && listViewLetters.SelectedItems[0].Text.CompareTo("Custom Member Renewal") == 0) SendLetters.IsCustomMemberRenewal = true;
				SendLetters.ShowDialog();
			}
		}

		private void SizeTheList()
		{
			// The single column stays 3 pixels narrower than the list, e.g. a 133-pixel list gets
			// a 130-pixel column.
			listViewLetters.Columns[0].Width = listViewLetters.Width - 3;
		}

		private void listViewLetters_SizeChanged(object sender, System.EventArgs e)
		{
			SizeTheList();	
		}

		private void btnDeleteThisLetter_Click(object sender, System.EventArgs e)
		{
			// Deleting is gated by the EditLetters permission, the same one as editing.
			if (!CSSecurityLetters.GetInstance().EditLetters)
			{
				if (CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
				{
					MessageBox.Show(CSCurrentUser.GetInstance().NotPermittedToProceed);
					return;
				}
			}
			
			if (m_SelectedLetterID == 0)
			{
				MessageBox.Show("You must select a letter to delete");
				return;
			}

			// Build sqlStatement
			string sqlStatement = "Delete From Letters WHERE LetterID = ";
			sqlStatement += m_SelectedLetterID.ToString();
			CSUtilities.IssueNonQuery(sqlStatement);
			// Resetting the ID makes later Show, Send and Delete calls act as if nothing is
			// selected.
			m_SelectedLetterID = 0;

			richTextLetter.Clear();
			PopulateLetterList();
			MessageBox.Show("Letter has been deleted");
		}
	}
}

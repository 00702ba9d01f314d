/*
 * Shows the member types stored in the MemberType table and lets the user add a new description or
 * delete the selected one. The constructor builds the controls and then calls PopulateList.
 * PopulateList clears the list and the text box, disables both buttons, and reloads all rows
 * sorted by description, storing each row as a ListItemHelper that carries the ID with the shown
 * text. Typing non-blank text enables Add, and selecting an item enables Remove. Add inserts a row
 * through CSUtilities.IssueNonQuery and then reloads the whole list. Remove deletes by the stored
 * ID and drops only that one item from the list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;

namespace ElreRia
{
	public class frmAddMemberType : System.Windows.Forms.Form
	{
		/// <summary>
		/// Each list box item is one of these structs, so the database ID travels with the text.
		/// ToString supplies the text the ListBox draws. Because it is a struct, removing it from
		/// the list later matches an entry whose ID and description fields are equal.
		/// </summary>
		private struct ListItemHelper
		{
			public int m_MemberTypeID;
			public string m_Description;
			public override string ToString()
			{
				return m_Description;
			}
			
		}

		private System.Windows.Forms.ListBox listBoxMemberType;
		private System.Windows.Forms.Label MemberTypeLabel;

		private CSButton buttonAdd;
		private CSButton buttonRemove;
		private CSButton buttonDone;
		private GradientLabel label1;
		private System.Windows.Forms.TextBox txtNewMemberType;
		private System.ComponentModel.Container components = null;

		public frmAddMemberType()
		{
			InitializeComponent();
			// PopulateList must run after InitializeComponent because it uses the controls that
			// InitializeComponent creates.
			PopulateList();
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
            this.listBoxMemberType = new System.Windows.Forms.ListBox();
            this.MemberTypeLabel = new System.Windows.Forms.Label();
            this.txtNewMemberType = new System.Windows.Forms.TextBox();
            this.buttonAdd = new CSButton();
            this.buttonRemove = new CSButton();
            this.buttonDone = new CSButton();
            this.label1 = new GradientLabel();
            this.SuspendLayout();
            // 
            // listBoxMemberType
            // 
            this.listBoxMemberType.Location = new System.Drawing.Point(56, 24);
            this.listBoxMemberType.Name = "listBoxMemberType";
            this.listBoxMemberType.Size = new System.Drawing.Size(104, 303);
            this.listBoxMemberType.TabIndex = 5;
            this.listBoxMemberType.SelectedIndexChanged += new System.EventHandler(this.listBoxMemberType_SelectedIndexChanged);
            // 
            // MemberTypeLabel
            // 
            this.MemberTypeLabel.Location = new System.Drawing.Point(256, 16);
            this.MemberTypeLabel.Name = "MemberTypeLabel";
            this.MemberTypeLabel.Size = new System.Drawing.Size(168, 24);
            this.MemberTypeLabel.TabIndex = 1;
            this.MemberTypeLabel.Text = "Member Type To Add";
            // 
            // txtNewMemberType
            // 
            this.txtNewMemberType.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtNewMemberType.Location = new System.Drawing.Point(248, 56);
            this.txtNewMemberType.Name = "txtNewMemberType";
            this.txtNewMemberType.Size = new System.Drawing.Size(176, 20);
            this.txtNewMemberType.TabIndex = 1;
            this.txtNewMemberType.TextChanged += new System.EventHandler(this.txtNewMemberType_TextChanged);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(248, 104);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(176, 32);
            this.buttonAdd.TabIndex = 2;
            this.buttonAdd.Text = "&ADD";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(248, 160);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(176, 40);
            this.buttonRemove.TabIndex = 3;
            this.buttonRemove.Text = "&REMOVE";
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonDone
            // 
            this.buttonDone.Location = new System.Drawing.Point(248, 232);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(176, 40);
            this.buttonDone.TabIndex = 4;
            this.buttonDone.Text = "&DONE";
            this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
            // 
            // label1
            // 
            this.label1.BeginColor = System.Drawing.Color.FromArgb(255, 247, 82);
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
            this.label1.Size = new System.Drawing.Size(24, 342);
            this.label1.TabIndex = 14;
            this.label1.Text = "Add Member Types";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmAddMemberType
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(584, 342);
            this.ControlBox = false;
            this.Controls.Add(this.buttonDone);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.txtNewMemberType);
            this.Controls.Add(this.MemberTypeLabel);
            this.Controls.Add(this.listBoxMemberType);
            this.Controls.Add(this.label1);
            this.Name = "frmAddMemberType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Member Type";
            this.ResumeLayout(false);
            this.PerformLayout();

		}


        private void txtNewMemberType_TextChanged(object sender, System.EventArgs e)
        {
            // Trimming here means text that is only whitespace keeps Add disabled. This matches
            // the trimmed value that buttonAdd_Click stores.
            if (txtNewMemberType.Text.Trim().Length == 0)
                buttonAdd.Enabled = false;
            else
                buttonAdd.Enabled = true;
        }


		private void PopulateList()
		{
            
            listBoxMemberType.Items.Clear();
            // A reload drops any selection, so both buttons stay off until the user types or
            // selects again.
            buttonAdd.Enabled = false;
			buttonRemove.Enabled = false;
            // Clearing the text also raises TextChanged, which leaves Add disabled.
            txtNewMemberType.Text = "";
			//read the tables into dataTables
            DataSet dataSet = null;
            string longText = "";
            try
            {
                
                string sq = "Select * from MemberType ORDER BY Description ASC";
                
                dataSet = CSUtilities.GetDataSet("MTypes", sq);
                // A null DataSet is treated as a failed read, and the list is left empty.
                if (dataSet == null)
                {
                    MessageBox.Show(this, "Error retrieving Member types from database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    ListItemHelper helper = new ListItemHelper();
                    helper.m_MemberTypeID = (int)dataSet.Tables[0].Rows[i]["MemberTypeID"];
                    helper.m_Description = dataSet.Tables[0].Rows[i]["Description"].ToString();
                    listBoxMemberType.Items.Add(helper);
                    // This keeps the description with the most characters. For example, between
                    // "Gold" and "Associate" it keeps "Associate", and that text then sizes the
                    // horizontal scroll range.
                    if (longText.Length < helper.m_Description.Length)
                    {
                        longText = helper.m_Description;
                    }
                }

                listBoxMemberType.IntegralHeight = true;
                // With no rows there is nothing to measure, so the scrollbar setup is skipped.
                if (listBoxMemberType.Items.Count == 0)
                {
                    return ;
                }
                Graphics g;
                int horizExtent;
                if (listBoxMemberType.Items.Count > 0)
                {
                    g = listBoxMemberType.CreateGraphics();
                    listBoxMemberType.HorizontalScrollbar = true;
                    // The pixel width of the longest description, measured in the list's own font,
                    // becomes HorizontalExtent so the scrollbar can reach the end of that text.
                    horizExtent = (int)g.MeasureString(
                        longText, listBoxMemberType.Font).Width;
                    listBoxMemberType.HorizontalExtent = horizExtent;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
                
            }
            finally
            {
                // The finally block runs on every exit, including the early returns and the catch
                // block.
                if (dataSet != null)
                {
                    dataSet.Dispose();
                    dataSet = null;
                }
            }

		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			string NewType = txtNewMemberType.Text.Trim();
			// The 64-character limit applies after trimming. Text that is too long stays in the
			// box, and the box gets focus back for editing.
			if(NewType.Length > 64)
			{
				MessageBox.Show(this, "Member type must be 64 characters or less", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtNewMemberType.Focus();
			}
			else
			{
                StringBuilder builder = new StringBuilder("Insert into MemberType(Description,priority) VALUES ('", 100);
                // Single quotes are doubled so a description such as O'Neil becomes O''Neil inside
                // the SQL literal. Priority is always written as 0.
                builder.Append(NewType.Replace("'", "''"));
                builder.Append("',0)");
                try
                {
                    // A return of -1 is treated as failure. The list and the text box are left as
                    // they were so the user can retry.
                    if (CSUtilities.IssueNonQuery(builder.ToString()) == -1)
                    {
                        MessageBox.Show(this, "Error inserting new Member type into database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // The whole list is reloaded rather than one item added, because the new row's
                    // MemberTypeID is assigned by the database and the list must stay sorted by
                    // Description.
                    PopulateList();
                    txtNewMemberType.Text = "";
                    txtNewMemberType.Focus();
                }
                catch (Exception exp)
                {
                    MessageBox.Show(this, exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
				
			}
		}

		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			// Remove is only enabled while an item is selected, so SelectedItem holds a
			// ListItemHelper here.
			ListItemHelper helper = (ListItemHelper)listBoxMemberType.SelectedItem;
            StringBuilder builder = new StringBuilder("Delete from MemberType where MemberTypeID = ", 100);
            builder.Append(helper.m_MemberTypeID);
            if (CSUtilities.IssueNonQuery(builder.ToString()) == -1)
            { 
                MessageBox.Show(this, "Error removing Member type from database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                listBoxMemberType.Items.Remove(helper);
		}


		private void buttonDone_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void listBoxMemberType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listBoxMemberType.Items.Count == 0)
			{
				buttonRemove.Enabled = false;
			}
			else
			{
                if (listBoxMemberType.SelectedItems.Count == 0)
					buttonRemove.Enabled = false;
				else
					buttonRemove.Enabled = true;
				// After each selection, focus returns to the text box so the user can type a new
				// type straight away.
				txtNewMemberType.Focus();
			}

		}
	}
}

/*
 * Shows one member's messages from the Messages table and lets the user add, edit or delete them.
 * The constructor stores the member ID, switches captions to Spanish when CSGlobals.ClubRegion
 * says so, and loads the list. The FirstName and LastName setters rebuild the window title.
 * Selecting a row records its MessagesID. View/Edit copies that message into the text box and
 * enters edit mode, where Save updates the row and Clear, relabelled DELETE, deletes it. Every
 * save also inserts a CheckinResults row with the has-message status, then leaves edit mode and
 * reloads the list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;

namespace ElreRia
{
	public class frmAddMessage : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtMessage;
		private CSButton cmdSave;
		private CSButton cmdClear;
		private CSButton cmdExit;
		/// <summary>
		/// A value of 0 means no row is selected. It is set from the list selection and checked by
		/// View/Edit.
		/// </summary>
		private int _SelectedMessageID;
		private int m_MemberID;
		private string m_FirstName = "";
		private string m_LastName = "";
		private GradientLabel lblAddMessage;
		private System.Windows.Forms.ListView lstMessages;
		private System.Windows.Forms.ColumnHeader colDateEntered;
		private System.Windows.Forms.ColumnHeader colDateRead;
		private System.Windows.Forms.ColumnHeader colMessage;
		private CSButton btnViewMessage;
		/// <summary>
		/// This is true from View/Edit until the next save or delete. It decides between an update
		/// and an insert, and turns Clear into a delete.
		/// </summary>
		private bool _IsEditing;
		/// <summary>
		/// This ID is captured when View/Edit is pressed. Changing the list selection afterwards
		/// does not change which row is updated or deleted.
		/// </summary>
		private int _EditingMessageID;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The setter ignores null. The title always uses both stored names, so after both setters
		/// run it reads "Add a message for" followed by the first and last name.
		/// </summary>
		public string FirstName
		{
			set
			{
				if (value != null)
				{
					m_FirstName = value;
					if (CSGlobals.ClubRegion == CSConstants.SPANISH)
						this.Text = "Agregar mensaje para " + m_FirstName + " " + m_LastName;
					else
						this.Text = "Add a message for " + m_FirstName + " " + m_LastName;
				}
			}
		}
		public string LastName
		{
			set
			{
				if (value != null)
				{
					m_LastName = value;
					if (CSGlobals.ClubRegion == CSConstants.SPANISH)
						this.Text = "Agregar mensaje para " + m_FirstName + " " + m_LastName;
					else
						this.Text = "Add a message for " + m_FirstName + " " + m_LastName;
				}
			}
		}
		public frmAddMessage(int memberID)
		{
			InitializeComponent();
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
                lblAddMessage.Text = "Agregar mensaje";
				this.Text = "Agregar mensaje";
				cmdSave.Text = "Guardar";
				cmdClear.Text = "Blanquear";
				cmdExit.Text = "Salir";
				// This overwrites the caption set a few lines above. The name setters later
				// replace it again.
				this.Text = "Agregar mensaje para";
			}
			m_MemberID = memberID;
			_SelectedMessageID = 0;
			_IsEditing = false;
			PopulateMessages();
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
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.cmdSave = new CSButton();
            this.cmdClear = new CSButton();
            this.cmdExit = new CSButton();
            this.lblAddMessage = new GradientLabel();
            this.lstMessages = new System.Windows.Forms.ListView();
            this.colDateEntered = new System.Windows.Forms.ColumnHeader();
            this.colDateRead = new System.Windows.Forms.ColumnHeader();
            this.colMessage = new System.Windows.Forms.ColumnHeader();
            this.btnViewMessage = new CSButton();
            this.SuspendLayout();
            // 
            // txtMessage
            // 
            this.txtMessage.Location = new System.Drawing.Point(38, 9);
            this.txtMessage.MaxLength = 255;
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(501, 194);
            this.txtMessage.TabIndex = 0;
            this.txtMessage.TextChanged += new System.EventHandler(this.txtMessage_TextChanged);
            // 
            // cmdSave
            // 
            this.cmdSave.Enabled = false;
            this.cmdSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSave.Location = new System.Drawing.Point(48, 223);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(125, 65);
            this.cmdSave.TabIndex = 1;
            this.cmdSave.Text = "Save";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdClear
            // 
            this.cmdClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdClear.Location = new System.Drawing.Point(230, 222);
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.Size = new System.Drawing.Size(125, 65);
            this.cmdClear.TabIndex = 2;
            this.cmdClear.Text = "Clear";
            this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
            // 
            // cmdExit
            // 
            this.cmdExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdExit.Location = new System.Drawing.Point(403, 222);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(125, 65);
            this.cmdExit.TabIndex = 3;
            this.cmdExit.Text = "Exit";
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // lblAddMessage
            // 
            this.lblAddMessage.BeginColor = System.Drawing.Color.Yellow;
            this.lblAddMessage.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblAddMessage.DrawGradient = true;
            this.lblAddMessage.EndColor = System.Drawing.Color.Black;
            this.lblAddMessage.FlipLabel = true;
            this.lblAddMessage.FlipText = true;
            this.lblAddMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
            this.lblAddMessage.ForeColor = System.Drawing.Color.White;
            this.lblAddMessage.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.lblAddMessage.Location = new System.Drawing.Point(0, 0);
            this.lblAddMessage.Name = "lblAddMessage";
            this.lblAddMessage.Size = new System.Drawing.Size(29, 365);
            this.lblAddMessage.TabIndex = 4;
            this.lblAddMessage.Text = "Add Message";
            this.lblAddMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lstMessages
            // 
            this.lstMessages.BackColor = System.Drawing.Color.White;
            this.lstMessages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDateEntered,
            this.colDateRead,
            this.colMessage});
            this.lstMessages.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstMessages.FullRowSelect = true;
            this.lstMessages.GridLines = true;
            this.lstMessages.Location = new System.Drawing.Point(554, 12);
            this.lstMessages.Name = "lstMessages";
            this.lstMessages.Size = new System.Drawing.Size(444, 193);
            this.lstMessages.TabIndex = 5;
            this.lstMessages.UseCompatibleStateImageBehavior = false;
            this.lstMessages.View = System.Windows.Forms.View.Details;
            this.lstMessages.SelectedIndexChanged += new System.EventHandler(this.lstMessages_SelectedIndexChanged);
            // 
            // colDateEntered
            // 
            this.colDateEntered.Text = "Entered";
            this.colDateEntered.Width = 95;
            // 
            // colDateRead
            // 
            this.colDateRead.Text = "Read";
            this.colDateRead.Width = 105;
            // 
            // colMessage
            // 
            this.colMessage.Text = "Message";
            this.colMessage.Width = 240;
            // 
            // btnViewMessage
            // 
            this.btnViewMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewMessage.Location = new System.Drawing.Point(616, 222);
            this.btnViewMessage.Name = "btnViewMessage";
            this.btnViewMessage.Size = new System.Drawing.Size(284, 65);
            this.btnViewMessage.TabIndex = 6;
            this.btnViewMessage.Text = "View/Edit Selected Message";
            this.btnViewMessage.UseVisualStyleBackColor = true;
            this.btnViewMessage.Click += new System.EventHandler(this.btnViewMessage_Click);
            // 
            // frmAddMessage
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.cmdExit;
            this.ClientSize = new System.Drawing.Size(1010, 365);
            this.ControlBox = false;
            this.Controls.Add(this.btnViewMessage);
            this.Controls.Add(this.lstMessages);
            this.Controls.Add(this.lblAddMessage);
            this.Controls.Add(this.cmdExit);
            this.Controls.Add(this.cmdClear);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.txtMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddMessage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "View / Add messages for";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		private void PopulateMessages()
		{
			// The list is cleared first so a reload does not duplicate rows.
			lstMessages.Items.Clear();
			StringBuilder message = new StringBuilder();
			message.Append("Select * From Messages Where MemberID = ");
			message.Append(m_MemberID);
			// Newest messages come first, and time breaks ties between messages on the same day.
			message.Append(" ORDER BY DateEntered DESC,TimeEntered DESC");
			DataSet ds = CSUtilities.GetDataSet("get messages",message.ToString());
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				string[] listItems= new string[3];
				string bigMessage;
				string dt;
				for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
				{
					
					listItems[0] = CSUtilities.FormatDate(ds.Tables[0].Rows[i]["DateEntered"].ToString());
					dt = ds.Tables[0].Rows[i]["DateRead"].ToString();
					// A DateRead value of "0" is shown as NOT READ. Any other value is formatted
					// by CSUtilities.FormatDate.
					if (dt.CompareTo("0") == 0)
						dt = "NOT READ";
					else
						dt = CSUtilities.FormatDate(dt);
					listItems[1] = dt;
					bigMessage = ds.Tables[0].Rows[i]["Message"].ToString() ;
					// Long texts are cut for the list. For example, a 40-character message shows
					// its first 25 characters plus "...", 28 characters in all.
					if (bigMessage.Length > 25)
						bigMessage = bigMessage.Substring(0,25) + "...";
					listItems[2] = bigMessage;
					ListViewItem item = new ListViewItem(listItems);
					// The Tag holds the row's MessagesID, which lstMessages_SelectedIndexChanged
					// reads back as an int.
					item.Tag = (int)ds.Tables[0].Rows[i]["MessagesID"];
					lstMessages.Items.Add(item);
				}
			}

		}

		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			// This repeats the 255-character MaxLength check at save time. A 300-character text
			// shows the length in a notice and nothing is saved.
			if (txtMessage.Text.Length > 255)
			{
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				
					MessageBox.Show(this,"El mensaje debe contener un máximo de 255 caráctered.  La longitud de su mensaje es " +txtMessage.Text.Length, 
						"Mensaje demasiado largo", MessageBoxButtons.OK,MessageBoxIcon.Information);
				else
				
					MessageBox.Show(this,"A message must be 255 characters or less.  Your current message length is " +txtMessage.Text.Length, 
						"Message Too Long", MessageBoxButtons.OK,MessageBoxIcon.Information);
				
			}
			else
				SaveMessage();
		}

		private void cmdClear_Click(object sender, System.EventArgs e)
		{
			// In edit mode, Clear deletes the message being edited. It then leaves edit mode,
			// restores the caption to "Clear" and reloads the list.
			if (_IsEditing == true)
			{
				StringBuilder sb = new StringBuilder();
				sb.Append("Delete From Messages Where MessagesID = " );
				sb.Append(_EditingMessageID);
				CSUtilities.IssueNonQuery(sb.ToString());
				_IsEditing = false;
				_SelectedMessageID = 0;
				PopulateMessages();
                cmdClear.Text = "Clear";
			}
			
			// The text box is emptied in both cases, a plain clear or a delete.
			txtMessage.Text = "";
		}
		private void SaveMessage()
		{
			DateTime dt = DateTime.Now;
			StringBuilder sb = new StringBuilder();

			//If we are editing an existing message, all we need to do is update
			if (_IsEditing)
			{
				// An update changes only the message text. The entered date and time stay as they
				// were.
				sb.Append("Update Messages Set Message = '");
				sb.Append(txtMessage.Text.Replace("'","''"));
				sb.Append("' Where MessagesID = ");
				sb.Append(_EditingMessageID);
			}
			else
			{
				//We are adding a new message
				sb.Append("INSERT INTO Messages (MemberID,Message,DateEntered,TimeEntered) Values (");
				sb.Append(m_MemberID);
				sb.Append(",'");
				sb.Append(txtMessage.Text.Replace("'","''"));
				sb.Append("',");
				// The date and time both come from the single DateTime.Now value taken at the
				// start, formatted by CSUtilities and written without quotes.
				sb.Append(CSUtilities.GetDate(dt));
				sb.Append(",");
				sb.Append(CSUtilities.GetTime(dt));
				sb.Append(")");
				
			}
			CSUtilities.IssueNonQuery(sb.ToString());
			// The builder is emptied so it can be reused for the second statement.
			sb.Remove(0,sb.Length);
			//Add a checkin results record for messages
			sb.Append("INSERT INTO CheckinResults (MemberID,CheckinStatusID,Active) VALUES (");
			sb.Append(m_MemberID);
			sb.Append(",");
			sb.Append(CSConstants.CHECKIN_STATUS_HAS_MESSAGE);
			sb.Append(",1)");
			CSUtilities.IssueNonQuery(sb.ToString());

			// Resetting the state here means the next save inserts a new message rather than
			// updating the old one.
			_IsEditing = false;
			_SelectedMessageID = 0;
			txtMessage.Text = String.Empty;
			PopulateMessages();
		}


		private void txtMessage_TextChanged(object sender, System.EventArgs e)
		{
			// Text that is only whitespace keeps Save disabled.
			if (txtMessage.Text.Trim().Length == 0)
				cmdSave.Enabled = false;
			else
				cmdSave.Enabled = true;
		}

		private void btnViewMessage_Click(object sender, System.EventArgs e)
		{
			// When nothing is selected, the user sees a notice and the form stays out of edit
			// mode.
			if (_SelectedMessageID == 0)
			{
				frmCSMessageBox msg = new frmCSMessageBox("You must select a message to view",3);
				msg.ShowDialog();
				return;
			}
			StringBuilder sb = new StringBuilder();
			sb.Append("Select * from Messages Where MessagesID = ");
			sb.Append(_SelectedMessageID);
			DataSet ds = CSUtilities.GetDataSet("selected message", sb.ToString());
			// The text box is filled only when the row is found, but edit mode is entered either
			// way.
			if (ds != null && ds.Tables[0].Rows.Count > 0)
				txtMessage.Text = ds.Tables[0].Rows[0]["Message"].ToString();
			_IsEditing = true;
			cmdClear.Text = "DELETE";
			_EditingMessageID = _SelectedMessageID;
		}

		private void lstMessages_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// An empty selection resets the ID to 0, which View/Edit treats as nothing selected.
			if (lstMessages.SelectedItems.Count <= 0)
				_SelectedMessageID = 0;
			else
				_SelectedMessageID = (int)lstMessages.SelectedItems[0].Tag;
		}

		private void cmdExit_Click(object sender, System.EventArgs e)
		{
		
		
		}
	}
}

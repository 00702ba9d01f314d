/*
 * Shows the notes stored for one linked record in a list, and lets the user add, view or edit, and
 * delete them. A record is identified by a table kind and a record ID. A caller sets
 * LinkToTableID, TableID and the name properties, then calls Initialize, which runs
 * LoadNotesFromDB. Each change is written straight to the Notes table through CSUtilities, and the
 * list is then reloaded or updated. Each list item is a ListEntry whose ToString gives the row
 * text, and CheckNotesListAndEnableButtons keeps View or Edit and Delete disabled while the list
 * is empty.
 */
namespace ElreRia
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.SqlClient;
	using System.Data;

	/// <summary>
	///		Summary description for frmNotes.
	/// </summary>
	public class frmNotes : System.Windows.Forms.Form
	{
		/// <summary>
		/// One Notes row as held in the ListBox; the ListBox shows it through ToString, and the
		/// handlers cast SelectedItem back to read its NoteID, body and check-in flag.
		/// </summary>
		private struct ListEntry
		{
			public int m_NoteID;
			public string m_Body;
			public int m_DateEntered;
			public int m_DisplayAtCheckin;
			
			/// <summary>
			/// Builds the row text: the entered date in the current culture's short date format,
			/// then " --- ", then the body. A body with a line break is cut at the first break and
			/// ends in "...", so "Paid\r\nLate fee" shows as the date followed by " --- Paid...".
			/// </summary>
			public override string ToString()
			{
				const string NEW_LINE = "\r\n";
				
				// The stored date is an integer; CSUtilities turns it back into a DateTime.
				DateTime t = CSUtilities.MakeDateFromInt(this.m_DateEntered);
				string s = string.Format("{0:d}", t);	
				System.Text.StringBuilder Returned = new System.Text.StringBuilder("",300);
				Returned.Append(s);
				Returned.Append(" --- ");
				if (this.m_Body.IndexOf(NEW_LINE) != -1 && this.m_Body.Length > 0)
				{
					// Splitting on the character array breaks at either '\r' or '\n', so Splits[0]
					// is the text before the first break.
					string [] Splits = this.m_Body.Split(NEW_LINE.ToCharArray());
					Returned.Append(Splits[0]);
					Returned.Append("...");
				}
				else
				{
					Returned.Append(this.m_Body);	
				}
				return Returned.ToString();
			}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		#region Controls 
		private System.Windows.Forms.GroupBox grpNotes;
		private System.Windows.Forms.ListBox lstNotesList;
		private CSButton cmdNew;
		private CSButton cmdViewOrEdit;
		private CSButton cmdDelete;
		private CSButton cmdDone;
		private GradientLabel lblNotes;
		private Label lblPreviousNotes;
		#endregion 

		/// <summary>
		/// Value written to and matched against the LinkedToTable column; the constructor sets it
		/// to 1, and setting LinkToTableID afterwards replaces that.
		/// </summary>
		private int m_LinkToTableID;

		public int LinkToTableID
		{
			set 
			{
				this.m_LinkToTableID = value;
			}
		}

		private string m_FirstName = "";
		/// <summary>
		/// A null value is ignored. The title is rebuilt from both name fields, so setting
		/// FirstName and LastName in either order gives the same final title.
		/// </summary>
		public string FirstName 
		{
			set
			{
				if (value != null)
				{
					m_FirstName = value;	
					if(CSGlobals.ClubRegion == CSConstants.SPANISH) 
					{
						this.Text = "Notas para " + m_FirstName + " " + m_LastName;
					}
					else
					{
						this.Text = "Notes For " + m_FirstName + " " + m_LastName;
					}
				}
			}
		}

		private string m_LastName = "";
		public string LastName
		{
			set
			{
				if(value != null)
				{
					m_LastName = value;
					if(CSGlobals.ClubRegion == CSConstants.SPANISH) 
					{
						this.Text = "Notas para " + m_FirstName + " " + m_LastName;
					}
					else
					{
						this.Text = "Notes For " + m_FirstName + " " + m_LastName;
					}
				}
			}
		}

		/// <summary>
		/// Record ID matched against the LinkID column; it stays -1 unless TableID is set before
		/// Initialize, and then both loading and inserting use LinkID -1.
		/// </summary>
		private int m_TableID = -1; 
		public int TableID
		{
			set {m_TableID = value;}
		}
		
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Spanish text replaces the designer's English captions; the constructor does not load any
		/// notes.
		/// </summary>
		public frmNotes()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//THIS IS WHERE WE WILL SET THE TEXT TO DIFFERENT LANGUAGE IF THE CLUB REGION IS SPANISH
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				this.Text = "Notas";
				lblNotes.Text = "Notas";
				grpNotes.Text = "Notas";
				lblPreviousNotes.Text = "Notas anteriores";
				cmdNew.Text = "Nuevo";
				cmdViewOrEdit.Text = "Ver o Editar";
				cmdDelete.Text = "Eliminar";
				cmdDone.Text = "Aceptar";
			}
			
			this.m_LinkToTableID = 1; 
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when called from Dispose(); the base class
			// handles the rest.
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
			this.grpNotes = new System.Windows.Forms.GroupBox();
			this.cmdDone = new CSButton();
			this.cmdDelete = new CSButton();
			this.cmdViewOrEdit = new CSButton();
			this.cmdNew = new CSButton();
			this.lblPreviousNotes = new System.Windows.Forms.Label();
			this.lstNotesList = new System.Windows.Forms.ListBox();
			this.lblNotes = new GradientLabel();
			this.grpNotes.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpNotes
			// 
			this.grpNotes.Controls.Add(this.cmdDone);
			this.grpNotes.Controls.Add(this.cmdDelete);
			this.grpNotes.Controls.Add(this.cmdViewOrEdit);
			this.grpNotes.Controls.Add(this.cmdNew);
			this.grpNotes.Controls.Add(this.lblPreviousNotes);
			this.grpNotes.Controls.Add(this.lstNotesList);
			this.grpNotes.Location = new System.Drawing.Point(29, 0);
			this.grpNotes.Name = "grpNotes";
			this.grpNotes.Size = new System.Drawing.Size(720, 415);
			this.grpNotes.TabIndex = 0;
			this.grpNotes.TabStop = false;
			this.grpNotes.Text = "Notes";
			// 
			// cmdDone
			// 
			this.cmdDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdDone.Location = new System.Drawing.Point(593, 369);
			this.cmdDone.Name = "cmdDone";
			this.cmdDone.Size = new System.Drawing.Size(115, 37);
			this.cmdDone.TabIndex = 5;
			this.cmdDone.Text = "Done";
			// 
			// cmdDelete
			// 
			this.cmdDelete.Location = new System.Drawing.Point(398, 369);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new System.Drawing.Size(116, 37);
			this.cmdDelete.TabIndex = 4;
			this.cmdDelete.Text = "Delete";
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			// 
			// cmdViewOrEdit
			// 
			this.cmdViewOrEdit.Location = new System.Drawing.Point(204, 369);
			this.cmdViewOrEdit.Name = "cmdViewOrEdit";
			this.cmdViewOrEdit.Size = new System.Drawing.Size(115, 37);
			this.cmdViewOrEdit.TabIndex = 3;
			this.cmdViewOrEdit.Text = "View or Edit";
			this.cmdViewOrEdit.Click += new System.EventHandler(this.cmdViewOrEdit_Click);
			// 
			// cmdNew
			// 
			this.cmdNew.Location = new System.Drawing.Point(10, 369);
			this.cmdNew.Name = "cmdNew";
			this.cmdNew.Size = new System.Drawing.Size(115, 37);
			this.cmdNew.TabIndex = 2;
			this.cmdNew.Text = "New";
			this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
			// 
			// lblPreviousNotes
			// 
			this.lblPreviousNotes.Location = new System.Drawing.Point(10, 18);
			this.lblPreviousNotes.Name = "lblPreviousNotes";
			this.lblPreviousNotes.Size = new System.Drawing.Size(249, 19);
			this.lblPreviousNotes.TabIndex = 1;
			this.lblPreviousNotes.Text = "Previous Notes";
			// 
			// lstNotesList
			// 
			this.lstNotesList.ItemHeight = 16;
			this.lstNotesList.Location = new System.Drawing.Point(10, 46);
			this.lstNotesList.Name = "lstNotesList";
			this.lstNotesList.Size = new System.Drawing.Size(700, 292);
			this.lstNotesList.TabIndex = 0;
			this.lstNotesList.DoubleClick += new System.EventHandler(this.lstNotesList_DoubleClick);
			// 
			// lblNotes
			// 
			this.lblNotes.BeginColor = System.Drawing.Color.Yellow;
			this.lblNotes.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblNotes.DrawGradient = true;
			this.lblNotes.EndColor = System.Drawing.Color.Black;
			this.lblNotes.FlipLabel = true;
			this.lblNotes.FlipText = true;
			this.lblNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNotes.ForeColor = System.Drawing.Color.White;
			this.lblNotes.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.lblNotes.Location = new System.Drawing.Point(0, 0);
			this.lblNotes.Name = "lblNotes";
			this.lblNotes.Size = new System.Drawing.Size(29, 469);
			this.lblNotes.TabIndex = 1;
			this.lblNotes.Text = "Notes";
			this.lblNotes.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// frmNotes
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.cmdDone;
			this.ClientSize = new System.Drawing.Size(785, 469);
			this.ControlBox = false;
			this.Controls.Add(this.lblNotes);
			this.Controls.Add(this.grpNotes);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNotes";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmNotes";
			this.grpNotes.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Must be called after LinkToTableID and TableID are set, because the query reads both
		/// fields.
		/// </summary>
		public void Initialize()
		{
			LoadNotesFromDB();
		}

		private void LoadNotesFromDB()
		{
			// Soft-deleted rows are left out, and rows come back in NoteID order.
			System.Text.StringBuilder strBuilder = new System.Text.StringBuilder("Select * FROM Notes WHERE LinkedToTable = ",100);
			strBuilder.Append((int)this.m_LinkToTableID);
			strBuilder.Append(" AND LinkID = ");
			strBuilder.Append(this.m_TableID);
			strBuilder.Append(" AND Deleted = 0 Order By NoteID");
			
			DataSet notesList = CSUtilities.GetDataSet("Notes",strBuilder.ToString());			
			// A null DataSet means the load failed; the list keeps its previous contents and the
			// buttons are left as they were.
			if(notesList == null)
			{
				if(CSGlobals.ClubRegion == CSConstants.SPANISH) 
				{
					System.Windows.Forms.MessageBox.Show(this,"Error obteniendo las notas de la base de datos para el ID " + this.m_TableID,"Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}
				else 
				{
					System.Windows.Forms.MessageBox.Show(this,"Error retrieving notes from the database for ID " + this.m_TableID,"Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}
			}
			else
			{
				// The list is cleared before filling, so a reload replaces the items rather than
				// adding to them.
				if (this.lstNotesList.Items.Count != 0)
					this.lstNotesList.Items.Clear();
				
				for (int i = 0; i < notesList.Tables[0].Rows.Count; i++)
				{
					ListEntry tempDisplayItem = new ListEntry();
					// Direct casts require each column to hold a non-null value of that type; a
					// DBNull would raise InvalidCastException.
					tempDisplayItem.m_Body = (string)notesList.Tables[0].Rows[i]["Body"];
					tempDisplayItem.m_DateEntered = (int) notesList.Tables[0].Rows[i]["DateEntered"];
					tempDisplayItem.m_NoteID = (int) notesList.Tables[0].Rows[i]["NoteID"];
					tempDisplayItem.m_DisplayAtCheckin = (int) notesList.Tables[0].Rows[i]["DisplayAtCheckin"];
					
					lstNotesList.Items.Add(tempDisplayItem);
				}
				notesList.Dispose();
				//Check if we have anything to delete or edit
				CheckNotesListAndEnableButtons();
			}
		}
		
		/// <summary>
		/// Deleting only sets the Deleted flag, so the row stays in the table but LoadNotesFromDB
		/// no longer returns it.
		/// </summary>
		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			int iResult;
			
			//Check if they have a note selected
			if (lstNotesList.SelectedIndex == -1)
			{
				if(CSGlobals.ClubRegion == CSConstants.SPANISH) 
				{
					System.Windows.Forms.MessageBox.Show(this,"Debe seleccionar una nota a remover", "Seleccione una nota", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(this,"You must first select a note to delete", "Select a note", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				//Remove it from the database
				ListEntry tempDisplayItem = (ListEntry) (lstNotesList.SelectedItem);
				string strQuery = "UPDATE Notes SET Deleted = 1 WHERE NoteID  = " + tempDisplayItem.m_NoteID;
				iResult = CSUtilities.IssueNonQuery(strQuery);
				
				// IssueNonQuery returning -1 is treated as failure, and the list is left
				// unchanged.
				if (iResult == -1)
				{
					if(CSGlobals.ClubRegion == CSConstants.SPANISH) 
					{
						System.Windows.Forms.MessageBox.Show(this,"Ha ocurrido un error removiendo la nota con ID " + tempDisplayItem.m_NoteID, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(this,"There was an error deleting Note with NoteID " + tempDisplayItem.m_NoteID, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
				}
				else
				{
					//Remove it from the listview
					lstNotesList.Items.Remove(tempDisplayItem);
					//Check if we have anything to delete or edit
					CheckNotesListAndEnableButtons();
				}
			}
		}
		
		/// <summary>
		/// Opens the selected note through ShowNote, then refreshes the button states.
		/// </summary>
		private void cmdViewOrEdit_Click(object sender, System.EventArgs e)
		{
			if (lstNotesList.SelectedIndex == -1)
			{
				if(CSGlobals.ClubRegion == CSConstants.SPANISH) 
				{
					System.Windows.Forms.MessageBox.Show(this,"Debe seleccionar una nota a remover", "Seleccione una nota", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(this,"You must first select a note to delete", "Select a note", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				ShowNote();
				CheckNotesListAndEnableButtons();
			}
		}
		
		/// <summary>
		/// Shared by the View or Edit button and the list double-click; it does nothing when no row
		/// is selected.
		/// </summary>
		private void ShowNote()
		{
			int iResult;
			
			if (lstNotesList.SelectedIndex == -1)
				return;
			
			//Display the viewer
			ListEntry tempDisplayItem = (ListEntry) (lstNotesList.SelectedItem);
						
			frmViewNotes frmTempView = new frmViewNotes();
			frmTempView.NoteToDisplay = tempDisplayItem.m_Body;
			// A nonzero stored flag shows as checked in the viewer.
			frmTempView.CheckShowAtCheckin = !(tempDisplayItem.m_DisplayAtCheckin == 0);
			
			//See what they selected
			if (frmTempView.ShowDialog(this) == System.Windows.Forms.DialogResult.OK )
			{
				//Save changes to the database
				string strSQL = "UPDATE Notes SET BODY = '" + (frmTempView.NewNote ?? "").Replace("'","''") + "',DisplayAtCheckin = ";
				// The edited text is already in strSQL, with null treated as empty and each single
				// quote doubled to stay inside the SQL literal. The check-in flag follows as 1 or
				// 0.
				if (frmTempView.DisplayAtCheckin == true) 
					strSQL += "1";
				else 
					strSQL += "0";

				strSQL += " Where NoteID = " + tempDisplayItem.m_NoteID;
					
				// On success the whole list is reloaded so the new first line shows; the reload
				// clears the current selection.
				iResult = CSUtilities.IssueNonQuery(strSQL);
				if (iResult == -1)
				{
					if(CSGlobals.ClubRegion == CSConstants.SPANISH) 
					{
						System.Windows.Forms.MessageBox.Show(this,"Ha ocurrido un error editando la nota con ID  " + tempDisplayItem.m_NoteID, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(this,"Error updating note with NoteID " + tempDisplayItem.m_NoteID, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
				}
				else
					LoadNotesFromDB();
			}
		}
		
		/// <summary>
		/// View or Edit and Delete are enabled only while the list has at least one item.
		/// </summary>
		private void CheckNotesListAndEnableButtons()
		{
			if (lstNotesList.Items.Count == 0)
			{
				cmdViewOrEdit.Enabled = false;
				cmdDelete.Enabled = false;
			}
			else
			{
				cmdViewOrEdit.Enabled = true;
				cmdDelete.Enabled = true;
			}
		}
		
		/// <summary>
		/// Opens the add dialog, checks the text, inserts a new Notes row for this record and
		/// reloads the list.
		/// </summary>
		private void cmdNew_Click(object sender, System.EventArgs e)
		{
			frmAddNewNote frmTempAdd = new frmAddNewNote();
			
			//See what they selected
			DialogResult testing = frmTempAdd.ShowDialog(this);

			// Only Cancel stops here; any other dialog result goes on to the checks below.
			if (testing == DialogResult.Cancel) return;
			// A 251-character note is rejected with a message and the typed text is discarded; an
			// empty note is skipped below without a message.
			if(frmTempAdd.Note.Length > 250)
			{
				if(CSGlobals.ClubRegion == CSConstants.SPANISH) 
				{
					System.Windows.Forms.MessageBox.Show(this,"Las notas no pueden exceder 250 caracteres", "Nota excede tamaño máximo permitido", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(this,"Notes can not exceed 250 characters", "Note too long", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				return;
			}

			//Otherwise, process the result
			if (frmTempAdd.Note.Length > 0)
			{
				//Add it to the Database
				string strNote = frmTempAdd.Note.Replace("'","''");
				// The date is stored as an integer from CSUtilities.GetDate, the same form
				// ListEntry converts back with MakeDateFromInt.
				int intDateInserted = CSUtilities.GetDate(DateTime.Now);
				System.Text.StringBuilder strSQLStatement = new System.Text.StringBuilder("INSERT INTO Notes (LinkedToTable,LinkID,Subject,Body,DateEntered,Deleted,DisplayAtCheckin) Values (",400);
				strSQLStatement.Append(this.m_LinkToTableID.ToString());
				strSQLStatement.Append(",");
				strSQLStatement.Append(this.m_TableID);
				strSQLStatement.Append(",");
				// Subject is always the literal 'subject'; Deleted starts at 0.
				strSQLStatement.Append("'subject','");
				strSQLStatement.Append(strNote);
				strSQLStatement.Append("',");
				strSQLStatement.Append(intDateInserted.ToString());
				strSQLStatement.Append(",0,");
				strSQLStatement.Append(frmTempAdd.DisplayAtCheckin);
				strSQLStatement.Append(")");
				
				int iResult = CSUtilities.IssueNonQuery(strSQLStatement.ToString());
				if (iResult == -1)
				{
					if(CSGlobals.ClubRegion == CSConstants.SPANISH) 
					{
						System.Windows.Forms.MessageBox.Show(this,"Ha ocurrido un error insertando una nota en la base de datos", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(this,"Error inserting new note into the database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
					return;
				}
			
				// The list is reloaded before the multi-club step, so the new note shows even if
				// that step fails.
				LoadNotesFromDB();
				
				// For multi-club setups, the row with the highest NoteID for this LinkID is taken
				// as the new note. A pending MultiClubAddedNote row is then recorded for it with
				// this club's ID, and the result of that insert is not checked.
				if (CSGlobals.IsMultiClub)
				{
					// The builder is emptied so it can be reused for the lookup query.
					strSQLStatement.Remove(0,strSQLStatement.Length);
					strSQLStatement.Append("Select * from Notes Where LinkID = ");
					strSQLStatement.Append(this.m_TableID);
					strSQLStatement.Append(" order by NoteID DESC");					
					DataSet newNote = CSUtilities.GetDataSet("new note id",strSQLStatement.ToString());
					if (newNote != null)
					{
						if (newNote.Tables[0].Rows.Count > 0)
						{
							System.Text.StringBuilder SQLStatement = new System.Text.StringBuilder();
							SQLStatement.Append("Insert Into MultiClubAddedNote (ClubID,NoteID,CurrentStatus,Description) Values(");
							SQLStatement.Append(CSGlobals.ClubID);
							SQLStatement.Append(",");	
							SQLStatement.Append(newNote.Tables[0].Rows[0]["NoteID"]);
							SQLStatement.Append(",'P','PENDING')");
							CSUtilities.IssueNonQuery(SQLStatement.ToString());
						}
					}
				}
			}
			//Check if we have anything to delete or edit
			CheckNotesListAndEnableButtons();
		}
		
		/// <summary>
		/// Double-click on an empty list returns at once; otherwise ShowNote still checks that a
		/// row is selected.
		/// </summary>
		private void lstNotesList_DoubleClick(object sender, System.EventArgs e)
		{
			if (lstNotesList.Items.Count == 0)
				return;
			
			ShowNote();
		}
	}
}

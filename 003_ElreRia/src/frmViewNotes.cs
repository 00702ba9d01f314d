/*
 * Callers push the note text and check-in flag in through the write-only properties before showing
 * the dialog, and read the edited values back through the read-only pair. Save and Close only set
 * the dialog result, so nothing is stored here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Shows one stored note for reading or editing. frmNotes writes NewNote and DisplayAtCheckin
	/// back to the row when the dialog returns OK.
	/// </summary>
	public class frmViewNotes : System.Windows.Forms.Form
	{
		private GradientLabel lblViewNote;
		private System.Windows.Forms.TextBox txtNote;
		private System.Windows.Forms.CheckBox chbxDisplayAtCheckin;
		private CSButton cmdSave;
		private CSButton cmdCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// These are setters only; the matching getters are NewNote and DisplayAtCheckin below.
		/// </summary>
		public string NoteToDisplay { set { txtNote.Text = value; } }
		public bool CheckShowAtCheckin { set { chbxDisplayAtCheckin.Checked = value; } }
		public string NewNote { get { return txtNote.Text; } }
		public bool DisplayAtCheckin { get { return chbxDisplayAtCheckin.Checked; } }

		public frmViewNotes()
		{
			InitializeComponent();
			// The captions are swapped after InitializeComponent so that the Spanish text replaces
			// the designer's English text.
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				this.Text = "Ver nota";
				lblViewNote.Text = "Ver o editar nota";
				chbxDisplayAtCheckin.Text = "Mostrar al registrar entrada";
				cmdSave.Text = "Guardar";
				cmdCancel.Text = "Cancelar";
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblViewNote = new GradientLabel();
			this.txtNote = new System.Windows.Forms.TextBox();
			this.chbxDisplayAtCheckin = new System.Windows.Forms.CheckBox();
			this.cmdSave = new CSButton();
			this.cmdCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblViewNote
			// 
			this.lblViewNote.Location = new System.Drawing.Point(0, 0);
			this.lblViewNote.Name = "lblViewNote";
			this.lblViewNote.Size = new System.Drawing.Size(456, 32);
			this.lblViewNote.TabIndex = 0;
			this.lblViewNote.Text = "View or Edit Note";
			this.lblViewNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtNote
			// 
			this.txtNote.Location = new System.Drawing.Point(16, 44);
			this.txtNote.MaxLength = 250;
			this.txtNote.Multiline = true;
			this.txtNote.Name = "txtNote";
			this.txtNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtNote.Size = new System.Drawing.Size(424, 140);
			this.txtNote.TabIndex = 1;
			// 
			// chbxDisplayAtCheckin
			// 
			this.chbxDisplayAtCheckin.Location = new System.Drawing.Point(16, 192);
			this.chbxDisplayAtCheckin.Name = "chbxDisplayAtCheckin";
			this.chbxDisplayAtCheckin.Size = new System.Drawing.Size(300, 24);
			this.chbxDisplayAtCheckin.TabIndex = 2;
			this.chbxDisplayAtCheckin.Text = "Display at check in";
			// 
			// cmdSave
			// 
			this.cmdSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdSave.Location = new System.Drawing.Point(88, 228);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(125, 46);
			this.cmdSave.TabIndex = 3;
			this.cmdSave.Text = "Save Changes";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(240, 228);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(125, 46);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "Close";
			// 
			// frmViewNotes
			// 
			this.CancelButton = this.cmdCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(456, 290);
			this.ControlBox = false;
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdSave);
			this.Controls.Add(this.chbxDisplayAtCheckin);
			this.Controls.Add(this.txtNote);
			this.Controls.Add(this.lblViewNote);
			this.Name = "frmViewNotes";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "View Note";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

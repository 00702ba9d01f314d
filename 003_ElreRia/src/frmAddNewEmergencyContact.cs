/*
 * A dialog that collects one emergency contact's names, phones, extension, relationship and code
 * word in eight text boxes. Each value is exposed as a string property that reads or writes its
 * box directly, so a caller can fill the boxes before showing the dialog and read them back after
 * it returns. Save (or Enter) closes with OK, and Cancel (or Escape) closes with Cancel. The form
 * itself stores nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Collects one emergency contact. FrmEmergencyContacts fills the fields for an edit, shows
	/// the dialog and writes the row itself when it returns OK.
	/// </summary>
	public class frmAddNewEmergencyContact : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblFirstName;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.Label lblLastName;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.Label lblHomePhone;
		private System.Windows.Forms.TextBox txtHomePhone;
		private System.Windows.Forms.Label lblWorkPhone;
		private System.Windows.Forms.TextBox txtWorkPhone;
		private System.Windows.Forms.Label lblExtension;
		private System.Windows.Forms.TextBox txtExtension;
		private System.Windows.Forms.Label lblCellPhone;
		private System.Windows.Forms.TextBox txtCellPhone;
		private System.Windows.Forms.Label lblRelationship;
		private System.Windows.Forms.TextBox txtRelationship;
		private System.Windows.Forms.Label lblCodeword;
		private System.Windows.Forms.TextBox txtCodeword;
		private CSButton btnSave;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The property can only be set, and it replaces the default caption "Add Emergency
		/// Contact", so an edit can show its own title.
		/// </summary>
		public string DialogTitle { set { this.Text = value; } }
		/// <summary>
		/// Each property passes straight through to its box with no trimming or checks, so a blank
		/// box reads back as an empty string.
		/// </summary>
		public string FirstName { get { return txtFirstName.Text; } set { txtFirstName.Text = value; } }
		public string LastName { get { return txtLastName.Text; } set { txtLastName.Text = value; } }
		public string HomePhone { get { return txtHomePhone.Text; } set { txtHomePhone.Text = value; } }
		public string WorkPhone { get { return txtWorkPhone.Text; } set { txtWorkPhone.Text = value; } }
		public string Extension { get { return txtExtension.Text; } set { txtExtension.Text = value; } }
		public string CellPhone { get { return txtCellPhone.Text; } set { txtCellPhone.Text = value; } }
		public string Relationship { get { return txtRelationship.Text; } set { txtRelationship.Text = value; } }
		public string Codeword { get { return txtCodeword.Text; } set { txtCodeword.Text = value; } }

		public frmAddNewEmergencyContact()
		{
			InitializeComponent();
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
		/// <summary>
		/// The loop places row i at y = 16 + 32i and gives its label tab index 2i and its box 2i+1.
		/// For example, Code Word is i = 7, so it sits at y = 240 with tab 15, just before Save at
		/// 16. The Extension box is narrowed to 80 after the loop, overriding the loop's width.
		/// With ControlBox off, the dialog closes only through its buttons or Escape.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblFirstName = new System.Windows.Forms.Label();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.lblLastName = new System.Windows.Forms.Label();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.lblHomePhone = new System.Windows.Forms.Label();
			this.txtHomePhone = new System.Windows.Forms.TextBox();
			this.lblWorkPhone = new System.Windows.Forms.Label();
			this.txtWorkPhone = new System.Windows.Forms.TextBox();
			this.lblExtension = new System.Windows.Forms.Label();
			this.txtExtension = new System.Windows.Forms.TextBox();
			this.lblCellPhone = new System.Windows.Forms.Label();
			this.txtCellPhone = new System.Windows.Forms.TextBox();
			this.lblRelationship = new System.Windows.Forms.Label();
			this.txtRelationship = new System.Windows.Forms.TextBox();
			this.lblCodeword = new System.Windows.Forms.Label();
			this.txtCodeword = new System.Windows.Forms.TextBox();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// labels and text boxes, one row each
			// 
			Label[] labels = { lblFirstName, lblLastName, lblHomePhone, lblWorkPhone, lblExtension, lblCellPhone, lblRelationship, lblCodeword };
			TextBox[] boxes = { txtFirstName, txtLastName, txtHomePhone, txtWorkPhone, txtExtension, txtCellPhone, txtRelationship, txtCodeword };
			string[] captions = { "First Name", "Last Name", "Home Phone", "Work Phone", "Extension", "Cell Phone", "Relationship", "Code Word" };
			for (int i = 0; i < labels.Length; i++)
			{
				labels[i].Location = new System.Drawing.Point(16, 16 + i * 32);
				labels[i].Size = new System.Drawing.Size(120, 20);
				labels[i].TabIndex = i * 2;
				labels[i].Text = captions[i];
				labels[i].TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				boxes[i].Location = new System.Drawing.Point(144, 16 + i * 32);
				boxes[i].Size = new System.Drawing.Size(220, 20);
				boxes[i].TabIndex = i * 2 + 1;
				this.Controls.Add(labels[i]);
				this.Controls.Add(boxes[i]);
			}
			this.txtExtension.Size = new System.Drawing.Size(80, 20);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(56, 282);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(125, 46);
			this.btnSave.TabIndex = 16;
			this.btnSave.Text = "Save && Exit";
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(208, 282);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 17;
			this.btnCancel.Text = "Cancel";
			// 
			// frmAddNewEmergencyContact
			// 
			this.AcceptButton = this.btnSave;
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 344);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Name = "frmAddNewEmergencyContact";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add Emergency Contact";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

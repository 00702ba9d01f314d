/*
 * The constructor loads the current club's stored body into the text box. Save and Cancel only
 * close the dialog with OK or Cancel; nothing in this form writes to the database.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Edits the body of the e-mail that goes to members with their invoices. It opens on the
	/// stored body (EmailSettings, UsedFor = 1); the billing settings screen saves BodyText on OK.
	/// </summary>
	public class frmLetterToMember : System.Windows.Forms.Form
	{
		private GradientLabel lblLetter;
		private System.Windows.Forms.TextBox txtBody;
		private CSButton btnSave;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;

		public string BodyText { get { return txtBody.Text; } }

		public frmLetterToMember()
		{
			InitializeComponent();
			DataSet ds = CSUtilities.GetDataSet("email body", "Select Body From EmailSettings Where ClubID = ? AND UsedFor = 1", CSGlobals.ClubID);
			// With a null data set or no row the box stays empty, so the editor opens blank for a
			// club without a stored body.
			if (ds != null && ds.Tables[0].Rows.Count > 0)
				txtBody.Text = ds.Tables[0].Rows[0]["Body"].ToString();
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
			this.lblLetter = new GradientLabel();
			this.txtBody = new System.Windows.Forms.TextBox();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblLetter
			// 
			this.lblLetter.Location = new System.Drawing.Point(0, 0);
			this.lblLetter.Name = "lblLetter";
			this.lblLetter.Size = new System.Drawing.Size(560, 32);
			this.lblLetter.TabIndex = 0;
			this.lblLetter.Text = "Letter To Member";
			this.lblLetter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtBody
			// 
			this.txtBody.AcceptsReturn = true;
			this.txtBody.Location = new System.Drawing.Point(16, 44);
			this.txtBody.Multiline = true;
			this.txtBody.Name = "txtBody";
			this.txtBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtBody.Size = new System.Drawing.Size(528, 280);
			this.txtBody.TabIndex = 1;
			// 
			// btnSave
			// 
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Location = new System.Drawing.Point(136, 336);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(125, 46);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "Save";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(299, 336);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmLetterToMember
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(560, 396);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.txtBody);
			this.Controls.Add(this.lblLetter);
			this.Name = "frmLetterToMember";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Letter To Member";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

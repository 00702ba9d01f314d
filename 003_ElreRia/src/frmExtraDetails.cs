/*
 * Menu dialog whose two buttons each open a modal editor owned by this form; control returns to
 * the menu when that editor closes. Done is also the Esc button and closes with OK, since the form
 * has no control box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Set-up menu for the extra member details: opens the detail group and detail item editors.
	/// </summary>
	public class frmExtraDetails : System.Windows.Forms.Form
	{
		private GradientLabel lblExtraDetails;
		private CSButton btnDetailGroups;
		private CSButton btnDetailItems;
		private CSButton btnDone;
		private System.ComponentModel.Container components = null;

		public frmExtraDetails()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer container only when called through Dispose(); components is never
		/// assigned here, so the null check covers that case.
		/// </summary>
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
			this.lblExtraDetails = new GradientLabel();
			this.btnDetailGroups = new CSButton();
			this.btnDetailItems = new CSButton();
			this.btnDone = new CSButton();
			this.SuspendLayout();
			// 
			// lblExtraDetails
			// 
			this.lblExtraDetails.Location = new System.Drawing.Point(0, 0);
			this.lblExtraDetails.Name = "lblExtraDetails";
			this.lblExtraDetails.Size = new System.Drawing.Size(320, 32);
			this.lblExtraDetails.TabIndex = 0;
			this.lblExtraDetails.Text = "Extra Details Set Up";
			this.lblExtraDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnDetailGroups
			// 
			this.btnDetailGroups.Location = new System.Drawing.Point(48, 48);
			this.btnDetailGroups.Name = "btnDetailGroups";
			this.btnDetailGroups.Size = new System.Drawing.Size(224, 46);
			this.btnDetailGroups.TabIndex = 1;
			this.btnDetailGroups.Text = "Detail Groups";
			this.btnDetailGroups.Click += new System.EventHandler(this.btnDetailGroups_Click);
			// 
			// btnDetailItems
			// 
			this.btnDetailItems.Location = new System.Drawing.Point(48, 104);
			this.btnDetailItems.Name = "btnDetailItems";
			this.btnDetailItems.Size = new System.Drawing.Size(224, 46);
			this.btnDetailItems.TabIndex = 2;
			this.btnDetailItems.Text = "Detail Items";
			this.btnDetailItems.Click += new System.EventHandler(this.btnDetailItems_Click);
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnDone.Location = new System.Drawing.Point(98, 168);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(125, 46);
			this.btnDone.TabIndex = 3;
			this.btnDone.Text = "Done";
			// 
			// frmExtraDetails
			// 
			this.CancelButton = this.btnDone;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 228);
			this.ControlBox = false;
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.btnDetailItems);
			this.Controls.Add(this.btnDetailGroups);
			this.Controls.Add(this.lblExtraDetails);
			this.Name = "frmExtraDetails";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Extra Details";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnDetailGroups_Click(object sender, System.EventArgs e)
		{
			frmAddDetailGroup frm = new frmAddDetailGroup();
			frm.ShowDialog(this);
		}

		private void btnDetailItems_Click(object sender, System.EventArgs e)
		{
			frmDetailItem frm = new frmDetailItem();
			frm.ShowDialog(this);
		}
	}
}

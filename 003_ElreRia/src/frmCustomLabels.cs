/*
 * Presents a small menu dialog without a control box, where the Screen Names button opens a second
 * dialog on top of it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;


namespace ElreRia
{
	public class frmCustomLabels : System.Windows.Forms.Form
	{
		private CSButton btnScreenNames;
		private CSButton btnDone;
		private Label label1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmCustomLabels()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only release the owned components on an explicit Dispose, not from the finalizer.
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
			btnScreenNames = new CSButton();
			btnDone = new CSButton();
			label1 = new System.Windows.Forms.Label();
			SuspendLayout();
			//
			// btnScreenNames
			//
			btnScreenNames.Location = new System.Drawing.Point(116, 28);
			btnScreenNames.Name = "btnScreenNames";
			btnScreenNames.Size = new System.Drawing.Size(112, 44);
			btnScreenNames.TabIndex = 0;
			btnScreenNames.Text = "Screen Names";
			btnScreenNames.Click += new System.EventHandler(btnScreenNames_Click);
			//
			// btnDone
			//
			btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnDone.Location = new System.Drawing.Point(116, 168);
			btnDone.Name = "btnDone";
			btnDone.Size = new System.Drawing.Size(112, 44);
			btnDone.TabIndex = 1;
			btnDone.Text = "Done";
			//
			// label1
			//
			label1.Location = new System.Drawing.Point(30, 111);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(285, 31);
			label1.TabIndex = 2;
			label1.Text = "Look for more customization in future upgrades";
			label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// frmCustomLabels
			//
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(344, 248);
			ControlBox = false;
			Controls.Add(label1);
			Controls.Add(btnDone);
			Controls.Add(btnScreenNames);
			Name = "frmCustomLabels";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Custom Labels";
			ResumeLayout(false);
		}

		private void btnScreenNames_Click(object sender, System.EventArgs e)
		{
			// Opened modally, so this handler waits until the second dialog closes; its result is
			// ignored.
			frmCustomLabelsMainForm f = new frmCustomLabelsMainForm();
			f.ShowDialog();
		}
	}
}

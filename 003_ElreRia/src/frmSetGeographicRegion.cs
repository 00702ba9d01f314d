/*
 * Sets the region code stored for this club and station. The constructor checks the button that
 * matches CSGlobals.ClubRegion. On Save, the chosen code is written to the Settings row, a restart
 * notice appears in the chosen language, and the dialog closes with OK. If the update returns a
 * negative result, nothing is shown and the dialog stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Chooses the region of this station (Settings.RegionalSettings): United States, United
	/// Kingdom or Spanish. It is read at startup, so the change takes effect after a restart.
	/// </summary>
	public class frmSetGeographicRegion : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grpRegion;
		private System.Windows.Forms.RadioButton rbUnitedStates;
		private System.Windows.Forms.RadioButton rbUnitedKingdom;
		private System.Windows.Forms.RadioButton rbSpanish;
		private CSButton btnSave;
		private CSButton btnCancel;

		public frmSetGeographicRegion()
		{
			InitializeComponent();
			rbUnitedKingdom.Checked = CSGlobals.ClubRegion == CSConstants.UNITED_KINGDOM;
			rbSpanish.Checked = CSGlobals.ClubRegion == CSConstants.SPANISH;
			// Any region other than United Kingdom or Spanish selects United States, so exactly
			// one button starts checked.
			rbUnitedStates.Checked = !rbUnitedKingdom.Checked && !rbSpanish.Checked;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			int region = CSConstants.UNITED_STATES;
			if (rbUnitedKingdom.Checked)
				region = CSConstants.UNITED_KINGDOM;
			else if (rbSpanish.Checked)
				region = CSConstants.SPANISH;
			// Only a negative return counts as failure; an update that touches no row still
			// reaches the message.
			if (CSUtilities.IssueNonQuery("UPDATE Settings SET RegionalSettings = ? WHERE ClubID = ? AND StationID = ?",
				region, CSGlobals.ClubID, CSGlobals.StationID) < 0)
				return;
			// The notice follows the region just saved, not the one the program is running under.
			if (region == CSConstants.SPANISH)
				MessageBox.Show(this, "Debe reiniciar la aplicación para que los cambios sean activados");
			else
				MessageBox.Show(this, "You must restart this software to accept these changes");
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.grpRegion = new System.Windows.Forms.GroupBox();
			this.rbUnitedStates = new System.Windows.Forms.RadioButton();
			this.rbUnitedKingdom = new System.Windows.Forms.RadioButton();
			this.rbSpanish = new System.Windows.Forms.RadioButton();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.grpRegion.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpRegion
			// 
			this.grpRegion.Controls.Add(this.rbUnitedStates);
			this.grpRegion.Controls.Add(this.rbUnitedKingdom);
			this.grpRegion.Controls.Add(this.rbSpanish);
			this.grpRegion.Location = new System.Drawing.Point(12, 12);
			this.grpRegion.Name = "grpRegion";
			this.grpRegion.Size = new System.Drawing.Size(260, 112);
			this.grpRegion.Text = "Geographic Region";
			// 
			// rbUnitedStates
			// 
			this.rbUnitedStates.Location = new System.Drawing.Point(20, 24);
			this.rbUnitedStates.Name = "rbUnitedStates";
			this.rbUnitedStates.Size = new System.Drawing.Size(220, 24);
			this.rbUnitedStates.TabIndex = 0;
			this.rbUnitedStates.Text = "United States";
			// 
			// rbUnitedKingdom
			// 
			this.rbUnitedKingdom.Location = new System.Drawing.Point(20, 52);
			this.rbUnitedKingdom.Name = "rbUnitedKingdom";
			this.rbUnitedKingdom.Size = new System.Drawing.Size(220, 24);
			this.rbUnitedKingdom.TabIndex = 1;
			this.rbUnitedKingdom.Text = "United Kingdom";
			// 
			// rbSpanish
			// 
			this.rbSpanish.Location = new System.Drawing.Point(20, 80);
			this.rbSpanish.Name = "rbSpanish";
			this.rbSpanish.Size = new System.Drawing.Size(220, 24);
			this.rbSpanish.TabIndex = 2;
			this.rbSpanish.Text = "Español";
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(30, 138);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 36);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(154, 138);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 36);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// frmSetGeographicRegion
			// 
			this.AcceptButton = this.btnSave;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 190);
			this.Controls.Add(this.grpRegion);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSetGeographicRegion";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Set Geographic Region";
			this.grpRegion.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

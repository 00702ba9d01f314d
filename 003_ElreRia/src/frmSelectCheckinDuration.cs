/*
 * Shows the supplied durations in a list and returns the picked one as text; Cancel leaves
 * SelectedDuration at "0".
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Lets the front desk pick how many minutes a timed check-in uses, from the plan's
	/// CheckinDuration rows handed in by the check-in screen. SelectedDuration is the minutes as
	/// text.
	/// </summary>
	public class frmSelectCheckinDuration : System.Windows.Forms.Form
	{
		private GradientLabel lblChooseDuration;
		private System.Windows.Forms.ListBox lstDurations;
		private CSButton btnSelect;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;
		private string _SelectedDuration = "0";

		public string SelectedDuration { get { return _SelectedDuration; } }

		public frmSelectCheckinDuration(DataSet durations)
		{
			InitializeComponent();
			// Reads only the first table's CheckinDuration column; preselecting the first entry
			// lets Select work without a click.
			foreach (DataRow row in durations.Tables[0].Rows)
			{
				lstDurations.Items.Add(row["CheckinDuration"].ToString());
			}
			if (lstDurations.Items.Count > 0)
				lstDurations.SelectedIndex = 0;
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
			this.lblChooseDuration = new GradientLabel();
			this.lstDurations = new System.Windows.Forms.ListBox();
			this.btnSelect = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblChooseDuration
			// 
			this.lblChooseDuration.Location = new System.Drawing.Point(0, 0);
			this.lblChooseDuration.Name = "lblChooseDuration";
			this.lblChooseDuration.Size = new System.Drawing.Size(320, 32);
			this.lblChooseDuration.TabIndex = 0;
			this.lblChooseDuration.Text = "Choose the minutes for this visit";
			this.lblChooseDuration.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstDurations
			// 
			this.lstDurations.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
			this.lstDurations.Location = new System.Drawing.Point(16, 44);
			this.lstDurations.Name = "lstDurations";
			this.lstDurations.Size = new System.Drawing.Size(288, 196);
			this.lstDurations.TabIndex = 1;
			this.lstDurations.DoubleClick += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnSelect
			// 
			this.btnSelect.Location = new System.Drawing.Point(16, 252);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(125, 46);
			this.btnSelect.TabIndex = 2;
			this.btnSelect.Text = "Select";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(179, 252);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// frmSelectCheckinDuration
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 312);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.lstDurations);
			this.Controls.Add(this.lblChooseDuration);
			this.Name = "frmSelectCheckinDuration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Check In Duration";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			// With an empty list nothing is selected, so Select and double-click do nothing and
			// only Cancel closes the dialog.
			if (lstDurations.SelectedItem == null)
				return;
			_SelectedDuration = lstDurations.SelectedItem.ToString();
			this.DialogResult = DialogResult.OK;
		}
	}
}

/*
 * Builds the reading boxes at construction from MeasuresDescription. On Save it walks the panel
 * and inserts one MeasuresTaken row per box that parses as a number, all with the picker's date.
 * MemberID should be set before Save; until then _MemberID is 0 and readings go in under that.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Records one set of readings for a member: one box per active MeasuresDescription row. Each
	/// reading that is filled in becomes a MeasuresTaken row, stored in thousandths of a unit as
	/// the history screens read it back.
	/// </summary>
	public class frmRecordWeightsAndMeasures : System.Windows.Forms.Form
	{
		private GradientLabel lblRecord;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.DateTimePicker dtpMeasureDate;
		private System.Windows.Forms.Panel pnlMeasures;
		private CSButton btnSave;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;
		private int _MemberID;

		/// <summary>
		/// Write-only: besides keeping the ID for btnSave_Click, it puts the member's name in the
		/// heading.
		/// </summary>
		public int MemberID
		{
			set
			{
				_MemberID = value;
				lblRecord.Text = "Weights and Measures for " + CSUtilities.GetMembersName(value);
			}
		}

		public frmRecordWeightsAndMeasures()
		{
			InitializeComponent();
			PopulateMeasures();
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
			this.lblRecord = new GradientLabel();
			this.lblDate = new System.Windows.Forms.Label();
			this.dtpMeasureDate = new System.Windows.Forms.DateTimePicker();
			this.pnlMeasures = new System.Windows.Forms.Panel();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblRecord
			// 
			this.lblRecord.Location = new System.Drawing.Point(0, 0);
			this.lblRecord.Name = "lblRecord";
			this.lblRecord.Size = new System.Drawing.Size(400, 32);
			this.lblRecord.TabIndex = 0;
			this.lblRecord.Text = "Weights and Measures";
			this.lblRecord.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblDate
			// 
			this.lblDate.Location = new System.Drawing.Point(16, 44);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(144, 20);
			this.lblDate.TabIndex = 1;
			this.lblDate.Text = "Date Measured";
			this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtpMeasureDate
			// 
			this.dtpMeasureDate.Location = new System.Drawing.Point(168, 44);
			this.dtpMeasureDate.Name = "dtpMeasureDate";
			this.dtpMeasureDate.Size = new System.Drawing.Size(208, 20);
			this.dtpMeasureDate.TabIndex = 2;
			// 
			// pnlMeasures
			// 
			this.pnlMeasures.AutoScroll = true;
			this.pnlMeasures.Location = new System.Drawing.Point(0, 76);
			this.pnlMeasures.Name = "pnlMeasures";
			this.pnlMeasures.Size = new System.Drawing.Size(400, 320);
			this.pnlMeasures.TabIndex = 3;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(56, 408);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(125, 46);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(219, 408);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// frmRecordWeightsAndMeasures
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 468);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.pnlMeasures);
			this.Controls.Add(this.dtpMeasureDate);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.lblRecord);
			this.Name = "frmRecordWeightsAndMeasures";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Record Weights And Measures";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// One label and text box per active measure; the box's Tag holds its MeasuresID.
		/// </summary>
		private void PopulateMeasures()
		{
			// Inactive measures get no box, so they can't be recorded here; a null DataSet leaves
			// the panel empty.
			DataSet ds = CSUtilities.GetDataSet("measures", "Select MeasuresID,Description from MeasuresDescription Where Active <> 0 ORDER BY MeasuresID");
			if (ds == null)
				return;
			for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
			{
				Label lbl = new Label();
				lbl.Location = new System.Drawing.Point(16, 8 + i * 30);
				lbl.Size = new System.Drawing.Size(144, 20);
				lbl.Text = ds.Tables[0].Rows[i]["Description"].ToString();
				lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				TextBox txt = new TextBox();
				txt.Location = new System.Drawing.Point(168, 8 + i * 30);
				txt.Size = new System.Drawing.Size(96, 20);
				txt.TabIndex = i;
				// btnSave_Click reads this tag back as the MeasureID of the row it inserts.
				txt.Tag = (int)ds.Tables[0].Rows[i]["MeasuresID"];
				pnlMeasures.Controls.Add(lbl);
				pnlMeasures.Controls.Add(txt);
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			int measureDate = CSUtilities.GetDate(dtpMeasureDate.Value);
			// The panel also holds the labels, which the TextBox check skips; boxes left blank or
			// holding text that isn't a number are skipped too.
			foreach (Control c in pnlMeasures.Controls)
			{
				double reading;
				if (!(c is TextBox) || !double.TryParse(c.Text, out reading))
					continue;
				// A reading of 72.25 is stored as 72250; rounding the product rather than
				// truncating it keeps binary fractions from dropping a thousandth.
				CSUtilities.IssueNonQuery("Insert into MeasuresTaken (MemberID,MeasureID,Measure,MeasureDate) VALUES (?,?,?,?)",
					_MemberID, (int)c.Tag, (int)Math.Round(reading * 1000), measureDate);
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}

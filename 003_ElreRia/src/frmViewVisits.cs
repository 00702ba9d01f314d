/*
 * The constructor stores the member ID, titles the header with the member's name, and fills the
 * list once through PopulateListView. That method queries the member's check-ins and turns each
 * row into four formatted columns. Nothing refreshes the list afterwards.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Lists one member's check-ins from the Checkin table, newest first. Read only.
	/// </summary>
	public class frmViewVisits : System.Windows.Forms.Form
	{
		private GradientLabel lblVisits;
		private System.Windows.Forms.ListView lstVisits;
		private System.Windows.Forms.ColumnHeader colDateIn;
		private System.Windows.Forms.ColumnHeader colTimeIn;
		private System.Windows.Forms.ColumnHeader colDateOut;
		private System.Windows.Forms.ColumnHeader colTimeOut;
		private System.Windows.Forms.Label lblTotal;
		private CSButton cmdDone;
		private System.ComponentModel.Container components = null;
		private int _MemberID;

		public frmViewVisits(int memberID)
		{
			InitializeComponent();
			_MemberID = memberID;
			lblVisits.Text = "Visits for " + CSUtilities.GetMembersName(memberID);
			PopulateListView();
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
			this.lblVisits = new GradientLabel();
			this.lstVisits = new System.Windows.Forms.ListView();
			this.colDateIn = new System.Windows.Forms.ColumnHeader();
			this.colTimeIn = new System.Windows.Forms.ColumnHeader();
			this.colDateOut = new System.Windows.Forms.ColumnHeader();
			this.colTimeOut = new System.Windows.Forms.ColumnHeader();
			this.lblTotal = new System.Windows.Forms.Label();
			this.cmdDone = new CSButton();
			this.SuspendLayout();
			// 
			// lblVisits
			// 
			this.lblVisits.Location = new System.Drawing.Point(0, 0);
			this.lblVisits.Name = "lblVisits";
			this.lblVisits.Size = new System.Drawing.Size(520, 32);
			this.lblVisits.TabIndex = 0;
			this.lblVisits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstVisits
			// 
			this.lstVisits.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colDateIn, this.colTimeIn, this.colDateOut, this.colTimeOut });
			this.lstVisits.FullRowSelect = true;
			this.lstVisits.Location = new System.Drawing.Point(16, 44);
			this.lstVisits.Name = "lstVisits";
			this.lstVisits.Size = new System.Drawing.Size(488, 300);
			this.lstVisits.TabIndex = 1;
			this.lstVisits.View = System.Windows.Forms.View.Details;
			this.colDateIn.Text = "Date In";
			this.colDateIn.Width = 120;
			this.colTimeIn.Text = "Time In";
			this.colTimeIn.Width = 110;
			this.colDateOut.Text = "Date Out";
			this.colDateOut.Width = 120;
			this.colTimeOut.Text = "Time Out";
			this.colTimeOut.Width = 110;
			// 
			// lblTotal
			// 
			this.lblTotal.Location = new System.Drawing.Point(16, 356);
			this.lblTotal.Name = "lblTotal";
			this.lblTotal.Size = new System.Drawing.Size(300, 24);
			this.lblTotal.TabIndex = 2;
			// 
			// cmdDone
			// 
			this.cmdDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdDone.Location = new System.Drawing.Point(379, 352);
			this.cmdDone.Name = "cmdDone";
			this.cmdDone.Size = new System.Drawing.Size(125, 46);
			this.cmdDone.TabIndex = 3;
			this.cmdDone.Text = "Done";
			// 
			// frmViewVisits
			// 
			this.CancelButton = this.cmdDone;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(520, 412);
			this.ControlBox = false;
			this.Controls.Add(this.cmdDone);
			this.Controls.Add(this.lblTotal);
			this.Controls.Add(this.lstVisits);
			this.Controls.Add(this.lblVisits);
			this.Name = "frmViewVisits";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "View Visits";
			this.ResumeLayout(false);
		}
		#endregion

		private void PopulateListView()
		{
			// Clearing first lets the method run again without duplicating rows.
			lstVisits.Items.Clear();
			DataSet ds = CSUtilities.GetDataSet("visits", "Select DateIn,TimeIn,DateOut,TimeOut from Checkin Where MemberID = ? ORDER BY DateIn DESC, TimeIn DESC", _MemberID);
			// With no data set, the method returns before lblTotal is set, so the total stays
			// blank.
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				// A DateOut of 0 is a visit that is still open.
				string dateOut = row["DateOut"].ToString();
				// Both out columns test DateOut, so an open visit shows blanks there even if
				// TimeOut holds a value.
				ListViewItem item = new ListViewItem(new string[] {
					CSUtilities.FormatDate(row["DateIn"].ToString()),
					CSUtilities.FormatTime(row["TimeIn"].ToString()),
					dateOut == "0" ? "" : CSUtilities.FormatDate(dateOut),
					dateOut == "0" ? "" : CSUtilities.FormatTime(row["TimeOut"].ToString()) });
				lstVisits.Items.Add(item);
			}
			// The count covers every row returned, open visits included.
			lblTotal.Text = "Total visits: " + ds.Tables[0].Rows.Count.ToString();
		}
	}
}

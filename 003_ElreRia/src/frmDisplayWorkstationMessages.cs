/*
 * Reads one WorkstationMessages row, with its sender's station description, when constructed and
 * writes DateRead when OK is clicked. The form has no close box and no Cancel button, so OK, which
 * is also the Accept button, is the only button that closes it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Shows one message sent from another workstation and marks it read (DateRead) when closed
	/// with OK, so the message timer does not show it again.
	/// </summary>
	public class frmDisplayWorkstationMessages : System.Windows.Forms.Form
	{
		private string _MessageID;

		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.TextBox txtMessage;
		private CSButton btnOK;

		public frmDisplayWorkstationMessages(string messageID)
		{
			InitializeComponent();
			_MessageID = messageID;
			DataSet ds = CSUtilities.GetDataSet("workstation message", "SELECT WorkstationMessages.*, Stations.Description FROM WorkstationMessages " +
				"LEFT JOIN Stations ON WorkstationMessages.FromStationID = Stations.StationID WHERE MessageID = ?", messageID);
			// If the message is not found, the caption and text stay blank.
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				DataRow row = ds.Tables[0].Rows[0];
				lblFrom.Text = "From " + row["FromStationID"].ToString() + "  " + row["Description"].ToString() + "   " +
					CSUtilities.FormatDate(row["DateSent"].ToString()) + "  " + CSUtilities.FormatTime(row["TimeSent"].ToString());
				txtMessage.Text = row["Message"].ToString();
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			CSUtilities.IssueNonQuery("UPDATE WorkstationMessages SET DateRead = ? WHERE MessageID = ?",
				CSUtilities.GetDate(DateTime.Now), _MessageID);
		}

		private void InitializeComponent()
		{
			this.lblFrom = new System.Windows.Forms.Label();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.btnOK = new CSButton();
			this.SuspendLayout();
			// 
			// lblFrom
			// 
			this.lblFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.lblFrom.Location = new System.Drawing.Point(12, 12);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(384, 21);
			this.lblFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMessage
			// 
			this.txtMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
			this.txtMessage.Location = new System.Drawing.Point(12, 40);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ReadOnly = true;
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(384, 120);
			this.txtMessage.TabStop = false;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(154, 172);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 36);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmDisplayWorkstationMessages
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(408, 220);
			this.ControlBox = false;
			this.Controls.Add(this.lblFrom);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDisplayWorkstationMessages";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Workstation Message";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

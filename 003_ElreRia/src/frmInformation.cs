/*
 * The caller fills the three texts through the setters and puts the message's ID in
 * CurrentMessageID before showing. On OK the form writes the don't-show flag for that ID and
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Shows one InformationMessages row (title, top and bottom text). Ticking the box marks the
	/// message DontShow, so ShowInformationMessage does not show it again.
	/// </summary>
	public class frmInformation : Form
	{
		/// <summary>The MessageID of the message on screen, set by ShowInformationMessage.</summary>
		public static int CurrentMessageID = 0;

		private Label lblTop;
		private Label lblBottom;
		private CheckBox chkDontShow;
		private CSButton btnOK;

		public frmInformation()
		{
			InitializeComponent();
		}

		public void SetTopText(string text)
		{
			lblTop.Text = text;
		}

		public void SetBottomText(string text)
		{
			lblBottom.Text = text;
		}

		public void SetTitle(string title)
		{
			Text = title;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// An unticked box writes nothing, so a message already marked stays marked. The update
			// uses the static ID, so it must match the message on screen.
			if (chkDontShow.Checked)
				CSUtilities.IssueNonQuery("UPDATE InformationMessages SET DontShow = 1 WHERE MessageID = ?", CurrentMessageID);
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lblTop = new Label();
			this.lblBottom = new Label();
			this.chkDontShow = new CheckBox();
			this.btnOK = new CSButton();
			this.SuspendLayout();
			// 
			// lblTop
			// 
			this.lblTop.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
			this.lblTop.Location = new Point(12, 12);
			this.lblTop.Name = "lblTop";
			this.lblTop.Size = new Size(456, 120);
			// 
			// lblBottom
			// 
			this.lblBottom.Font = new Font("Microsoft Sans Serif", 9.75F);
			this.lblBottom.Location = new Point(12, 140);
			this.lblBottom.Name = "lblBottom";
			this.lblBottom.Size = new Size(456, 120);
			// 
			// chkDontShow
			// 
			this.chkDontShow.Location = new Point(12, 276);
			this.chkDontShow.Name = "chkDontShow";
			this.chkDontShow.Size = new Size(300, 24);
			this.chkDontShow.TabIndex = 1;
			this.chkDontShow.Text = "Do not show this message again";
			// 
			// btnOK
			// 
			this.btnOK.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
			this.btnOK.Location = new Point(368, 270);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(100, 36);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// frmInformation
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new Size(480, 318);
			this.Controls.Add(this.lblTop);
			this.Controls.Add(this.lblBottom);
			this.Controls.Add(this.chkDontShow);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInformation";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
	}
}

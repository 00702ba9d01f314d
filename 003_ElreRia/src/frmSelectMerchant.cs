/*
 * A menu of four buttons, built by NewButton and stacked one per row, that all share one click
 * handler. The handler opens the matching settings form modally and disposes it when it closes.
 * Done closes the menu with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Chooses which merchant settings to edit: the general merchant information (processors,
	/// NACHA) or the OpenEdge, Paragon or TSYS settings, each in its own form.
	/// </summary>
	public class frmSelectMerchant : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblSelect;
		private CSButton btnMerchantInfo;
		private CSButton btnOpenEdge;
		private CSButton btnParagon;
		private CSButton btnTSYS;
		private CSButton btnDone;

		public frmSelectMerchant()
		{
			InitializeComponent();
		}

		private void btnMerchant_Click(object sender, System.EventArgs e)
		{
			Form form;
			// The handler compares sender with the button fields, and any sender not matched falls
			// through to frmMerchantInfo.
			if (sender == btnOpenEdge)
				form = new frmMerchantSettingsOpenEdge();
			else if (sender == btnParagon)
				form = new frmMerchantSettingsParagon();
			else if (sender == btnTSYS)
				form = new frmMerchantSettingsTSYS();
			else
				form = new frmMerchantInfo();
			form.ShowDialog(this);
			// A form shown with ShowDialog is not disposed when it closes, so Dispose is called
			// here.
			form.Dispose();
		}

		private CSButton NewButton(string name, string text, int row)
		{
			CSButton button = new CSButton();
			// Rows are 52 pixels apart: row 0 is at y 48 and row 3 at y 204, and the 42-pixel
			// height leaves a 10-pixel gap above Done at y 264.
			button.Location = new System.Drawing.Point(60, 48 + row * 52);
			button.Name = name;
			button.Size = new System.Drawing.Size(220, 42);
			button.TabIndex = row;
			button.Text = text;
			button.Click += new System.EventHandler(this.btnMerchant_Click);
			// NewButton adds the button to Controls itself, so InitializeComponent does not add
			// these buttons again.
			this.Controls.Add(button);
			return button;
		}

		private void InitializeComponent()
		{
			this.lblSelect = new System.Windows.Forms.Label();
			this.btnDone = new CSButton();
			this.SuspendLayout();
			// 
			// lblSelect
			// 
			this.lblSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.lblSelect.Location = new System.Drawing.Point(12, 12);
			this.lblSelect.Name = "lblSelect";
			this.lblSelect.Size = new System.Drawing.Size(316, 24);
			this.lblSelect.Text = "Which merchant settings?";
			this.lblSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// merchant buttons
			// 
			this.btnMerchantInfo = NewButton("btnMerchantInfo", "Merchant Information", 0);
			this.btnOpenEdge = NewButton("btnOpenEdge", "OpenEdge", 1);
			this.btnParagon = NewButton("btnParagon", "Paragon", 2);
			this.btnTSYS = NewButton("btnTSYS", "TSYS", 3);
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDone.Location = new System.Drawing.Point(110, 264);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(120, 38);
			this.btnDone.TabIndex = 4;
			this.btnDone.Text = "Done";
			// 
			// frmSelectMerchant
			// 
			this.CancelButton = this.btnDone;
			this.ClientSize = new System.Drawing.Size(340, 316);
			this.Controls.Add(this.lblSelect);
			this.Controls.Add(this.btnDone);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectMerchant";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Merchant Settings";
			this.ResumeLayout(false);
		}
	}
}

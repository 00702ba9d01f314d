/*
 * Shows a dialog that lists IDTypes rows by description and exposes the chosen row's IdType
 * through SelectedCustomTextID. PopulateCustomText fills the combo box during construction, after
 * InitializeComponent has attached the selection handler, so selecting the first index stores that
 * row's ID at once. Later selection changes update the ID, and Continue only closes the dialog
 * with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace ObdaVel
{
	/// <summary>
	/// Summary description for frmChooseCustomText.
	/// </summary>
	public class frmChooseCustomText : System.Windows.Forms.Form
	{
		private int _SelectedCustomTextID;
		public int SelectedCustomTextID
		{
			get{return _SelectedCustomTextID;}
		}

		private System.Windows.Forms.Label lblChooseCustomTex;
		private System.Windows.Forms.ComboBox cbxCustomText;
		private System.Windows.Forms.Button btnContinue;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmChooseCustomText()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Set before PopulateCustomText so it stays 0 when the table is empty or the query
			// returns null.
			_SelectedCustomTextID = 0;
			PopulateCustomText();
		}

		private void PopulateCustomText()
		{
			DataSet _CustomTextDS = CSDatabase.GetDataSet("custom text", "Select * from IDTypes");
			if(_CustomTextDS != null && _CustomTextDS.Tables[0].Rows.Count > 0)
			{
				// A struct, so each Items.Add stores a boxed copy and reusing this variable leaves
				// earlier entries unchanged.
				_CustomText _currentTexts;
				for(int i = 0; i < _CustomTextDS.Tables[0].Rows.Count; i++)
				{
					_currentTexts.customTextID = (int)_CustomTextDS.Tables[0].Rows[i]["IdType"];
					_currentTexts.customTextDescription = _CustomTextDS.Tables[0].Rows[i]["Description"].ToString();
					cbxCustomText.Items.Add(_currentTexts);
				}
				cbxCustomText.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Combo box item; ToString supplies the description text the combo box displays.
		/// </summary>
		public struct _CustomText
		{
			public int customTextID;
			public string customTextDescription;
			public override string ToString()
			{
				return customTextDescription;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChooseCustomText));
            this.lblChooseCustomTex = new System.Windows.Forms.Label();
            this.cbxCustomText = new System.Windows.Forms.ComboBox();
            this.btnContinue = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblChooseCustomTex
            // 
            this.lblChooseCustomTex.AutoSize = true;
            this.lblChooseCustomTex.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChooseCustomTex.Location = new System.Drawing.Point(110, 29);
            this.lblChooseCustomTex.Name = "lblChooseCustomTex";
            this.lblChooseCustomTex.Size = new System.Drawing.Size(150, 16);
            this.lblChooseCustomTex.TabIndex = 0;
            this.lblChooseCustomTex.Text = "Choose Custom Text";
            // 
            // cbxCustomText
            // 
            this.cbxCustomText.FormattingEnabled = true;
            this.cbxCustomText.Location = new System.Drawing.Point(48, 67);
            this.cbxCustomText.Name = "cbxCustomText";
            this.cbxCustomText.Size = new System.Drawing.Size(271, 21);
            this.cbxCustomText.TabIndex = 1;
            this.cbxCustomText.SelectedIndexChanged += new System.EventHandler(this.cbxCustomText_SelectedIndexChanged);
            // 
            // btnContinue
            // 
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnContinue.Location = new System.Drawing.Point(93, 103);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(200, 33);
            this.btnContinue.TabIndex = 2;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // frmChooseCustomText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 163);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.cbxCustomText);
            this.Controls.Add(this.lblChooseCustomTex);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmChooseCustomText";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choose Custom Text";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void btnContinue_Click(object sender, System.EventArgs e)
		{

		}

		private void cbxCustomText_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cbxCustomText.SelectedItem == null)
				return;

			// Unboxes a copy of the stored struct; only _CustomText values are added to the list,
			// so the cast holds.
			_CustomText ct = (_CustomText) cbxCustomText.SelectedItem;
			_SelectedCustomTextID = ct.customTextID;
		}
	}
}

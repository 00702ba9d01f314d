/*
 * Lets the user pick a mailing-label report file name, which the caller reads from AveryTemplate
 * after the dialog closes. The two checkbox handlers write _AveryTemplate, the constructor's check
 * of the 8160 box sets the starting value, and the OK handler may swap in a variant before the OK
 * button's DialogResult closes the form. Cancel leaves whatever the checkboxes last set, so
 * callers need to check the dialog result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmChooseAveryMailingLabel.
	/// </summary>
	public class frmChooseAveryMailingLabel : System.Windows.Forms.Form
	{
		/// <summary>
		/// Both boxes can be checked or cleared independently; the template follows whichever box
		/// changed last. OK then keeps that template.
		/// </summary>
		private System.Windows.Forms.CheckBox cbxAvery8160;
        private System.Windows.Forms.CheckBox cbxAvery5351;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;

        /// <summary>
        /// Holds one of four report file names. It is null only until the constructor checks the
        /// 8160 box.
        /// </summary>
        private string _AveryTemplate;
        public string AveryTemplate
        {
            get { return _AveryTemplate; }
        }

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmChooseAveryMailingLabel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Checked starts false, so setting it to true raises CheckedChanged, and the template
			// is "MailingLabels8160.rpt" before the form is shown.
			cbxAvery8160.Checked = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            this.cbxAvery8160 = new System.Windows.Forms.CheckBox();
            this.cbxAvery5351 = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbxAvery8160
            // 
            this.cbxAvery8160.Location = new System.Drawing.Point(106, 18);
            this.cbxAvery8160.Name = "cbxAvery8160";
            this.cbxAvery8160.Size = new System.Drawing.Size(211, 28);
            this.cbxAvery8160.TabIndex = 0;
            this.cbxAvery8160.Text = "Avery 8160";
            this.cbxAvery8160.CheckedChanged += new System.EventHandler(this.cbxAvery8160_CheckedChanged);
            // 
            // cbxAvery5351
            // 
            this.cbxAvery5351.Location = new System.Drawing.Point(106, 65);
            this.cbxAvery5351.Name = "cbxAvery5351";
            this.cbxAvery5351.Size = new System.Drawing.Size(211, 27);
            this.cbxAvery5351.TabIndex = 1;
            this.cbxAvery5351.Text = "Avery 5351";
            this.cbxAvery5351.CheckedChanged += new System.EventHandler(this.cbxAvery5351_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(38, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(144, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(211, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(144, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmChooseAveryMailingLabel
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(422, 203);
            this.ControlBox = false;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cbxAvery5351);
            this.Controls.Add(this.cbxAvery8160);
            this.Name = "frmChooseAveryMailingLabel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choose Avery Mailing Label";
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Clearing this box selects the 5351 template even when that box is clear too, so the
        /// value never returns to null.
        /// </summary>
        private void cbxAvery8160_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbxAvery8160.Checked)
            {
                _AveryTemplate = "MailingLabels8160.rpt";
            }
            else
            {
                _AveryTemplate = "MailingLabels5351.rpt";
            }
        }

        private void cbxAvery5351_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbxAvery5351.Checked)
            {
                _AveryTemplate = "MailingLabels5351.rpt";
            }
            else
            {
                _AveryTemplate = "MailingLabels8160.rpt";
            }

        }

        /// <summary>
        /// Answering Yes switches to the "WE" variant of the template set by the last checkbox change.
        /// Answering No keeps the template set by the last checkbox change.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Do you want to print the expiration date on the labels?", "Print Expiration?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                
                // Any value other than the 8160 name, which here can only be the 5351 name, maps
                // to the 5351 "WE" file.
                if (_AveryTemplate == "MailingLabels8160.rpt")
                    _AveryTemplate = "MailingLabels8160WE.rpt";
                else
                    _AveryTemplate = "MailingLabels5351WE.rpt";
            }
        }



	}
}

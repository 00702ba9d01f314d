/*
 * Lays out a dialog with a member name box, a billing day-of-month list and three checkboxes that
 * do not depend on each other. It defines no event handlers, properties or loading code, so
 * building the layout is all it does.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace  ElreRia
{
	/// <summary>
	/// Summary description for ChooseBillingDOM.
	/// </summary>
	public class frmChooseBillingDOM : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label lblMember;
		private System.Windows.Forms.TextBox txtMembersName;
        private System.Windows.Forms.Label lblBillingDOM;
		/// <summary>
		/// DropDownList allows only items in the list to be chosen, and none are added here, so the
		/// list starts empty.
		/// </summary>
		private System.Windows.Forms.ComboBox cbxBillingDOM;
		private System.Windows.Forms.CheckBox chbxUseCurrentBillingDOM;
		private System.Windows.Forms.CheckBox chbxUsePaymentDay;
		private System.Windows.Forms.CheckBox chbxChangeCurrentBillingDay;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmChooseBillingDOM()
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
            this.lblMember = new System.Windows.Forms.Label();
            this.txtMembersName = new System.Windows.Forms.TextBox();
            this.lblBillingDOM = new System.Windows.Forms.Label();
            this.cbxBillingDOM = new System.Windows.Forms.ComboBox();
            this.chbxUseCurrentBillingDOM = new System.Windows.Forms.CheckBox();
            this.chbxUsePaymentDay = new System.Windows.Forms.CheckBox();
            this.chbxChangeCurrentBillingDay = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblMember
            // 
            this.lblMember.Location = new System.Drawing.Point(16, 16);
            this.lblMember.Name = "lblMember";
            this.lblMember.Size = new System.Drawing.Size(80, 16);
            this.lblMember.TabIndex = 0;
            this.lblMember.Text = "Member";
            this.lblMember.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMembersName
            // 
            this.txtMembersName.Location = new System.Drawing.Point(104, 16);
            this.txtMembersName.Name = "txtMembersName";
            this.txtMembersName.Size = new System.Drawing.Size(352, 20);
            this.txtMembersName.TabIndex = 1;
            // 
            // lblBillingDOM
            // 
            this.lblBillingDOM.Location = new System.Drawing.Point(24, 56);
            this.lblBillingDOM.Name = "lblBillingDOM";
            this.lblBillingDOM.Size = new System.Drawing.Size(160, 24);
            this.lblBillingDOM.TabIndex = 2;
            this.lblBillingDOM.Text = "Billing Day Of Month";
            // 
            // cbxBillingDOM
            // 
            this.cbxBillingDOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBillingDOM.Location = new System.Drawing.Point(200, 48);
            this.cbxBillingDOM.Name = "cbxBillingDOM";
            this.cbxBillingDOM.Size = new System.Drawing.Size(56, 21);
            this.cbxBillingDOM.TabIndex = 3;
            // 
            // chbxUseCurrentBillingDOM
            // 
            this.chbxUseCurrentBillingDOM.Location = new System.Drawing.Point(56, 104);
            this.chbxUseCurrentBillingDOM.Name = "chbxUseCurrentBillingDOM";
            this.chbxUseCurrentBillingDOM.Size = new System.Drawing.Size(448, 24);
            this.chbxUseCurrentBillingDOM.TabIndex = 4;
            this.chbxUseCurrentBillingDOM.Text = "Use Current Billing Day of Month";
            // 
            // chbxUsePaymentDay
            // 
            this.chbxUsePaymentDay.Location = new System.Drawing.Point(56, 136);
            this.chbxUsePaymentDay.Name = "chbxUsePaymentDay";
            this.chbxUsePaymentDay.Size = new System.Drawing.Size(448, 24);
            this.chbxUsePaymentDay.TabIndex = 5;
            this.chbxUsePaymentDay.Text = "Change Current Billing Day to Same Day as Payments";
            // 
            // chbxChangeCurrentBillingDay
            // 
            this.chbxChangeCurrentBillingDay.Location = new System.Drawing.Point(56, 168);
            this.chbxChangeCurrentBillingDay.Name = "chbxChangeCurrentBillingDay";
            this.chbxChangeCurrentBillingDay.Size = new System.Drawing.Size(448, 24);
            this.chbxChangeCurrentBillingDay.TabIndex = 6;
            this.chbxChangeCurrentBillingDay.Text = "Change the Current Billing Day";
            // 
            // frmChooseBillingDOM
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(616, 376);
            this.ControlBox = false;
            this.Controls.Add(this.chbxChangeCurrentBillingDay);
            this.Controls.Add(this.chbxUsePaymentDay);
            this.Controls.Add(this.chbxUseCurrentBillingDOM);
            this.Controls.Add(this.cbxBillingDOM);
            this.Controls.Add(this.lblBillingDOM);
            this.Controls.Add(this.txtMembersName);
            this.Controls.Add(this.lblMember);
            this.Name = "frmChooseBillingDOM";
            this.Text = "Choose Billing Day Of Month";
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}

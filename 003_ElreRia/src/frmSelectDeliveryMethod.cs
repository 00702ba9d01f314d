/*
 * Collects five yes/no choices of invoice delivery method. Each public flag reads its check box
 * directly, so the answer is whatever is ticked when the caller asks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Picks which invoice delivery methods an invoice run takes in. The callers read the five
	/// flags after anything other than Cancel.
	/// </summary>
	public class frmSelectDeliveryMethod : System.Windows.Forms.Form
	{
		private GradientLabel lblDeliveryMethod;
		private System.Windows.Forms.CheckBox chbxCreditCard;
		private System.Windows.Forms.CheckBox chbxEMail;
		private System.Windows.Forms.CheckBox chbxPostal;
		private System.Windows.Forms.CheckBox chbxPayInPerson;
		private System.Windows.Forms.CheckBox chbxCheckingSavings;
		private CSButton btnContinue;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// No rule forces a box to be ticked: Continue returns OK even with all five flags false.
		/// </summary>
		public bool DeliveryCreditCard { get { return chbxCreditCard.Checked; } }
		public bool DeliveryEMail { get { return chbxEMail.Checked; } }
		public bool DeliveryPostal { get { return chbxPostal.Checked; } }
		public bool DeliveryPayInPerson { get { return chbxPayInPerson.Checked; } }
		public bool DeliveryCheckingSavings { get { return chbxCheckingSavings.Checked; } }

		public frmSelectDeliveryMethod()
		{
			InitializeComponent();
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
		/// <summary>
		/// The loop lays the boxes out 32 pixels apart from y = 48 (the fifth lands at 176), with
		/// tab indexes 1 to 5 ahead of the buttons at 6 and 7.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblDeliveryMethod = new GradientLabel();
			this.chbxCreditCard = new System.Windows.Forms.CheckBox();
			this.chbxEMail = new System.Windows.Forms.CheckBox();
			this.chbxPostal = new System.Windows.Forms.CheckBox();
			this.chbxPayInPerson = new System.Windows.Forms.CheckBox();
			this.chbxCheckingSavings = new System.Windows.Forms.CheckBox();
			this.btnContinue = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblDeliveryMethod
			// 
			this.lblDeliveryMethod.Location = new System.Drawing.Point(0, 0);
			this.lblDeliveryMethod.Name = "lblDeliveryMethod";
			this.lblDeliveryMethod.Size = new System.Drawing.Size(320, 32);
			this.lblDeliveryMethod.TabIndex = 0;
			this.lblDeliveryMethod.Text = "Select Delivery Methods";
			this.lblDeliveryMethod.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// check boxes
			// 
			CheckBox[] boxes = { chbxCreditCard, chbxEMail, chbxPostal, chbxPayInPerson, chbxCheckingSavings };
			string[] captions = { "Credit Card", "E-Mail", "Postal Mail", "Pay In Person", "Checking / Savings" };
			for (int i = 0; i < boxes.Length; i++)
			{
				boxes[i].Location = new System.Drawing.Point(48, 48 + i * 32);
				boxes[i].Size = new System.Drawing.Size(224, 24);
				boxes[i].TabIndex = i + 1;
				boxes[i].Text = captions[i];
				this.Controls.Add(boxes[i]);
			}
			// 
			// btnContinue
			// 
			this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnContinue.Location = new System.Drawing.Point(24, 220);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(125, 46);
			this.btnContinue.TabIndex = 6;
			this.btnContinue.Text = "Continue";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(171, 220);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(125, 46);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			// 
			// frmSelectDeliveryMethod
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 280);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnContinue);
			this.Controls.Add(this.lblDeliveryMethod);
			this.Name = "frmSelectDeliveryMethod";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Delivery Method";
			this.ResumeLayout(false);
		}
		#endregion
	}
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Text;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmAddFee.
	/// </summary>
	public class frmAddFee : System.Windows.Forms.Form
	{
		// added for ticket #517: Edit Profit Centers Feature
		public bool IsEditing
		{
			// Set before the form is shown. When it is true, Save updates the fee named by FeeID
			// instead of inserting a new one.
			set
			{
				m_IsEditing = value;
			}
		}
		// added for ticket #517: Edit Profit Centers Feature
		public string Description
		{
			set
			{
				this.txtDescription.Text = value;
			}
		}
		// added for ticket #517: Edit Profit Centers Feature
		public string GradientText
		{
			set
			{
				this.labelG.Text = value;
			}
		}
		// added for ticket #517: Edit Profit Centers Feature
		public string FormTitle
		{
			set
			{
				this.Text = value;
			}
		}
		// added for ticket #527: Edit Dept Fees
		public string Amount
		{
			set
			{
				this.txtAmount.Text = value;
			}
		}
		// added for ticket #527: Edit Dept Fees
		public string FeeID
		{
			set
			{
				m_FeeID = value;
			}
		}


		private GradientLabel labelG;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private ElreRia.CSButton buttonAdd;
		private ElreRia.CSButton buttonDone;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.TextBox txtAmount;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		// added for ticket #527: Edit Dept Fees
		private bool m_IsEditing = false;
		// added for ticket #527: Edit Dept Fees
		private string m_FeeID = "0";


		public frmAddFee()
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtAmount = new System.Windows.Forms.TextBox();
			this.buttonAdd = new ElreRia.CSButton();
			this.buttonDone = new ElreRia.CSButton();
			this.labelG = new GradientLabel();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(36, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Description";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(40, 48);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(128, 20);
			this.txtDescription.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(220, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Amount";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// txtAmount
			// 
			this.txtAmount.Location = new System.Drawing.Point(224, 48);
			this.txtAmount.Name = "txtAmount";
			this.txtAmount.Size = new System.Drawing.Size(128, 20);
			this.txtAmount.TabIndex = 3;
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(60, 88);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(104, 40);
			this.buttonAdd.TabIndex = 4;
			this.buttonAdd.Text = "Save";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonDone
			// 
			this.buttonDone.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonDone.Location = new System.Drawing.Point(228, 88);
			this.buttonDone.Name = "buttonDone";
			this.buttonDone.Size = new System.Drawing.Size(104, 40);
			this.buttonDone.TabIndex = 5;
			this.buttonDone.Text = "Done";
			// 
			// labelG
			// 
			this.labelG.BeginColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(247)), ((System.Byte)(82)));
			this.labelG.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelG.DrawGradient = true;
			this.labelG.EndColor = System.Drawing.Color.Black;
			this.labelG.FlipLabel = true;
			this.labelG.FlipText = true;
			this.labelG.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelG.ForeColor = System.Drawing.Color.White;
			this.labelG.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.labelG.Location = new System.Drawing.Point(0, 0);
			this.labelG.Name = "labelG";
			this.labelG.Size = new System.Drawing.Size(24, 150);
			this.labelG.TabIndex = 0;
			this.labelG.Text = "ADD A FEE";
			this.labelG.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// frmAddFee
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 150);
			this.ControlBox = false;
			this.Controls.Add(this.buttonDone);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.txtAmount);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.labelG);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "frmAddFee";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add Fee";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{				
			StringBuilder queryString = new StringBuilder(120);
			queryString.Remove(0,queryString.Length);

			// The amount text is normalized first, and the integer RemoveFormatting returns is
			// what gets stored.
			String formattedText = CSUtilities.fixDecimalsText(txtAmount.Text);
			int price = 0;
			price = CSUtilities.RemoveFormatting(formattedText);

			// added for ticket #517: Edit Profit Centers Feature
			if (m_IsEditing)
			{
				int feeID = 0;
				// A FeeID that does not parse leaves feeID at 0, and the UPDATE then targets FeeID
				// 0.
				int.TryParse(m_FeeID, out feeID);

				queryString.Append("UPDATE Fees SET Description = '");
				queryString.Append(this.txtDescription.Text.Replace("'", "''"));
				queryString.Append("',Amount = ");
				queryString.Append(price);
				// added for ticket #527: Edit Dept Fees
				queryString.Append(" WHERE FeeID = ");
				queryString.Append(feeID);

				CSUtilities.IssueNonQuery(queryString.ToString());
				if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Dispose() answers a modal caller; Mono needs it said
				this.Dispose();
			}
			else
			{
				// A zero amount is refused only on the add path.
				if (price == 0)
				{
					MessageBox.Show(this,"You must enter an amount other than zero");
				}
				else
				{
					// added for ticket #517: Edit Profit Center Feature
					queryString.Append("INSERT INTO Fees (Amount,Department,Description,ClubID)"); 
					queryString.Append(" VALUES (");
					queryString.Append(price);
					// Fees added here always get Department 0 and the current CSGlobals.ClubID.
					queryString.Append(",0");
					queryString.Append(",'");
					queryString.Append(this.txtDescription.Text.Replace("'", "''"));
					queryString.Append("',");
					queryString.Append(CSGlobals.ClubID);
					queryString.Append(")");
        							
					CSUtilities.IssueNonQuery(queryString.ToString());

					DialogResult response = DialogResult.No;
					// added for ticket #517: Edit Profit Center Feature
					response = MessageBox.Show(this, "Would you like to add another fee?", "Add another fee?", MessageBoxButtons.YesNo);
				
					// Yes clears both boxes so another fee can be entered in the same form. No
					// closes it.
					if (response == DialogResult.Yes)
					{
						this.txtDescription.Text="";
						this.txtAmount.Text="";
					}
					else
					{
						if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Dispose() answers a modal caller; Mono needs it said
						this.Dispose();
					}
				}
			}
		}
	}
}

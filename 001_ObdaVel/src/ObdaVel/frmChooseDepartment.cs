/*
 * Shows a dialog that lists an ALL entry and then the Departments rows sorted by description, and
 * exposes the chosen department's ID through SelectedDepartment. The ID is read from the combo box
 * only when Continue is clicked, which also closes the dialog with OK. Closing any other way
 * leaves 0, the same value that ALL carries.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace ObdaVel
{
	/// <summary>
	/// Summary description for frmChooseDepartment.
	/// </summary>
	public class frmChooseDepartment : System.Windows.Forms.Form
	{
		private int _SelectedDepartment;
		public int SelectedDepartment
		{
			get{return _SelectedDepartment;}
		}
		private System.Windows.Forms.Label lblChooseDepartment;
		private System.Windows.Forms.ComboBox cmbxDepartment;
		private System.Windows.Forms.Button btnContinue;

		private struct Department
		{
			public int departmentID;
			public string department;
			public override string ToString()
			{
				return department;
			}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmChooseDepartment()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_SelectedDepartment = 0;
			PopulateDepartments();
		}

		private void PopulateDepartments()
		{
			// ALL with ID 0 is added first so index 0 exists even when the query returns nothing,
			// and 0 stands for every department.
			Department allDepartments;
			allDepartments.departmentID = 0;
			allDepartments.department = "ALL";
			cmbxDepartment.Items.Add(allDepartments);

			DataSet departments = CSDatabase.GetDataSet("departments", "Select * From Departments Order By Description");
			if(departments != null && departments.Tables[0].Rows.Count > 0)
			{
				// Struct values are boxed on Add, so reusing one variable gives each entry its own
				// copy.
				Department newDepartment;
				for(int i = 0; i < departments.Tables[0].Rows.Count; i++)
				{
					// Unboxing cast: DepartmentID must hold an int, or building the form throws.
					newDepartment.departmentID = (int) departments.Tables[0].Rows[i]["DepartmentID"];
					newDepartment.department = departments.Tables[0].Rows[i]["Description"].ToString();
					cmbxDepartment.Items.Add(newDepartment);
				}
			}
			cmbxDepartment.SelectedIndex = 0;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChooseDepartment));
            this.lblChooseDepartment = new System.Windows.Forms.Label();
            this.cmbxDepartment = new System.Windows.Forms.ComboBox();
            this.btnContinue = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblChooseDepartment
            // 
            this.lblChooseDepartment.AutoSize = true;
            this.lblChooseDepartment.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChooseDepartment.Location = new System.Drawing.Point(126, 26);
            this.lblChooseDepartment.Name = "lblChooseDepartment";
            this.lblChooseDepartment.Size = new System.Drawing.Size(187, 20);
            this.lblChooseDepartment.TabIndex = 0;
            this.lblChooseDepartment.Text = "Choose A Department";
            // 
            // cmbxDepartment
            // 
            this.cmbxDepartment.FormattingEnabled = true;
            this.cmbxDepartment.Location = new System.Drawing.Point(56, 58);
            this.cmbxDepartment.Name = "cmbxDepartment";
            this.cmbxDepartment.Size = new System.Drawing.Size(326, 24);
            this.cmbxDepartment.TabIndex = 1;
            // 
            // btnContinue
            // 
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnContinue.Location = new System.Drawing.Point(127, 101);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(185, 37);
            this.btnContinue.TabIndex = 2;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // frmChooseDepartment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(438, 155);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.cmbxDepartment);
            this.Controls.Add(this.lblChooseDepartment);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmChooseDepartment";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choose Department";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			if(cmbxDepartment.SelectedItem != null)
			{
				Department d = (Department) cmbxDepartment.SelectedItem;
				_SelectedDepartment = d.departmentID;
			}
		}
	}
}

/*
 * Lets the user maintain the current club's department list: departments with Deleted = 0 for
 * CSGlobals.ClubID are loaded into a list box, and a text box plus Add, Edit, Save and Delete
 * buttons change them with SQL run through CSUtilities. Selecting a list entry records its ID and
 * description in fields that Edit, Save and Delete read. Add and Edit each toggle a mode flag,
 * relabel themselves as Cancel and disable the other button, so only one mode is active at a time.
 * Save then inserts or updates according to the flag, returns the buttons to the idle layout and
 * reloads the list. Delete flags a row as deleted instead of removing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using SourceGrid2;
using SourceGrid2.Cells.Real;
using System.Text;



namespace ElreRia
{
	/// <summary>
	/// Summary description for frmAddDepartment.
	/// </summary>
	public class frmAddDepartment : System.Windows.Forms.Form
	{
		private GradientLabel label1;
		private System.Windows.Forms.TextBox txtDepartment;
		private CSButton btnDone;
		private CSButton buttonEdit;
		private CSButton buttonSave;
		private System.Windows.Forms.ListBox listBoxDepartments;
        /// <summary>
        /// ID of the department picked in the list, or 0 when nothing is selected; Edit and Delete
        /// refuse to run while it is 0.
        /// </summary>
        private int m_SelectedDepartmentID;
        /// <summary>
        /// List entry pairing a department ID with its description; ToString returns the
        /// description, so the list box shows the name while the selected item still carries the
        /// ID.
        /// </summary>
        private struct DepartmentStruct
        {
            public int DepartmentID;
            public string Department;
            public override string ToString()
            {
                return Department.ToString();
            }              
        }
        /// <summary>
        /// Description of the selected department, copied into the text box when edit mode starts.
        /// </summary>
        private string m_SelectedDepartmentDescription;
        /// <summary>
        /// True between pressing Add and saving or cancelling; while set, SaveChanges inserts a new
        /// row instead of updating one.
        /// </summary>
        private bool m_IsAdding;
        private CSButton buttonAdd;
		private System.Windows.Forms.Label lblDepartment;
        private CSButton btnDelete;
        /// <summary>
        /// True between pressing Edit and saving or cancelling; while set, picking another list
        /// entry reloads the text box with that entry's description.
        /// </summary>
        private bool m_IsEditing;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmAddDepartment()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Spanish labels replace the designer's English text when the club region is Spanish.
            if (CSGlobals.ClubRegion == CSConstants.SPANISH)
            {
                Text = "Agregar departamento";
                label1.Text = "Agregar departamento";
                lblDepartment.Text = "Departamento";
                buttonAdd.Text = "Agregar";
                buttonEdit.Text = "Editar";
                buttonSave.Text = "Guardar";
                btnDone.Text = "Aceptar";
            }
            // Starts idle: nothing selected, no mode active, and Save and the text box disabled
            // until Add or Edit is pressed.
            PopulateDepartmentList();
            m_SelectedDepartmentID = 0;
            m_SelectedDepartmentDescription = "";
            buttonSave.Enabled = false;
            m_IsAdding = false;
            m_IsEditing = false;
            txtDepartment.Enabled = false;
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
			this.label1 = new GradientLabel();
			this.txtDepartment = new System.Windows.Forms.TextBox();
			this.buttonAdd = new CSButton();
			this.btnDone = new CSButton();
			this.lblDepartment = new System.Windows.Forms.Label();
			this.buttonEdit = new CSButton();
			this.buttonSave = new CSButton();
			this.listBoxDepartments = new System.Windows.Forms.ListBox();
			this.btnDelete = new CSButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BeginColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(247)), ((System.Byte)(82)));
			this.label1.Dock = System.Windows.Forms.DockStyle.Left;
			this.label1.DrawGradient = true;
			this.label1.EndColor = System.Drawing.Color.Black;
			this.label1.FlipLabel = true;
			this.label1.FlipText = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 350);
			this.label1.TabIndex = 4;
			this.label1.Text = "ADD DEPARTMENT";
			// 
			// txtDepartment
			// 
			this.txtDepartment.Location = new System.Drawing.Point(264, 56);
			this.txtDepartment.Name = "txtDepartment";
			this.txtDepartment.Size = new System.Drawing.Size(184, 20);
			this.txtDepartment.TabIndex = 0;
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(296, 86);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(120, 40);
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Text = "Add New";
			this.buttonAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDone
			// 
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDone.Location = new System.Drawing.Point(296, 270);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(120, 40);
			this.btnDone.TabIndex = 5;
			this.btnDone.Text = "Done";
			// 
			// lblDepartment
			// 
			this.lblDepartment.Location = new System.Drawing.Point(272, 24);
			this.lblDepartment.Name = "lblDepartment";
			this.lblDepartment.Size = new System.Drawing.Size(168, 20);
			this.lblDepartment.TabIndex = 5;
			this.lblDepartment.Text = "Department";
			this.lblDepartment.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// buttonEdit
			// 
			this.buttonEdit.Location = new System.Drawing.Point(296, 132);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(120, 40);
			this.buttonEdit.TabIndex = 2;
			this.buttonEdit.Text = "Edit Department";
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(296, 178);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(120, 40);
			this.buttonSave.TabIndex = 3;
			this.buttonSave.Text = "Save";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// listBoxDepartments
			// 
			this.listBoxDepartments.Location = new System.Drawing.Point(48, 24);
			this.listBoxDepartments.Name = "listBoxDepartments";
			this.listBoxDepartments.Size = new System.Drawing.Size(192, 303);
			this.listBoxDepartments.TabIndex = 6;
			this.listBoxDepartments.SelectedIndexChanged += new System.EventHandler(this.listBoxDepartments_SelectedIndexChanged);
            // 
            // btnDelete
            // 
            btnDelete.Location = new System.Drawing.Point(296, 224);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(120, 40);
            btnDelete.TabIndex = 4;
            btnDelete.Text = "Delete";
            btnDelete.Click += new System.EventHandler(btnDelete_Click);
			// 
			// frmAddDepartment
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(480, 350);
			this.Controls.Add(btnDelete);
			this.Controls.Add(this.listBoxDepartments);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.lblDepartment);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.txtDepartment);
			this.Controls.Add(this.label1);
			this.ControlBox = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddDepartment";
			this.Text = "Add Department";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Rebuilds the list from the database, keeping only rows not flagged deleted for the
        /// current club; called at startup and after each save or delete so the list matches the
        /// table.
        /// </summary>
        private void PopulateDepartmentList()
        {
            if (listBoxDepartments.Items.Count > 0)
            {
                listBoxDepartments.Items.Clear();
            }
            StringBuilder strSQL = new StringBuilder("SELECT * FROM Departments WHERE Deleted = 0 AND ClubID = ");
            strSQL.Append(CSGlobals.ClubID.ToString());
            DataSet ds = CSUtilities.GetDataSet("departments",strSQL.ToString());
            // A null data set or a result with no rows leaves the list empty.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    string strDepartment = ds.Tables[0].Rows[i]["Description"].ToString();
                    DepartmentStruct dpStruct = new DepartmentStruct();
                    dpStruct.Department = strDepartment;
                    // The cast requires DepartmentID to come back from the query as an int.
                    dpStruct.DepartmentID = (int) ds.Tables[0].Rows[i]["DepartmentID"];
                    listBoxDepartments.Items.Add(dpStruct);
                }
            }
        }

        /// <summary>
        /// Toggles add mode: the first press enables the text box and Save and disables Edit, and a
        /// second press cancels and restores them. The text box is cleared either way.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            txtDepartment.Text = "";
            if (m_IsAdding)
            {
                m_IsAdding = false;
                buttonSave.Enabled = false;
                buttonEdit.Enabled = true;
                buttonAdd.Text = "Add New";
                txtDepartment.Enabled = false;
            }
            else
            {
                m_IsAdding = true;
                buttonSave.Enabled = true;
                buttonEdit.Enabled = false;
                buttonAdd.Text = "Cancel";
                txtDepartment.Enabled = true;
                txtDepartment.Focus();
            }

        }

        /// <summary>
        /// Toggles edit mode the same way Add does, but entering it needs a selected department,
        /// whose description is preloaded into the text box for changing.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (m_IsEditing)
            {
                m_IsEditing = false;
                buttonSave.Enabled = false;
                buttonAdd.Enabled = true;
                buttonEdit.Text = "Edit Department";
                txtDepartment.Text = "";
                txtDepartment.Enabled = false;
            }
            else
            {
                if (m_SelectedDepartmentID == 0)
                {
                    if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                    {
                        MessageBox.Show("Debe seleccionar un departamento de la lista");
                    }
                    else
                    {
                        MessageBox.Show("You must select a department from the list");
                    }
                }
                else
                {
                    m_IsEditing = true;
                    buttonSave.Enabled = true;
                    buttonAdd.Enabled = false;
                    buttonEdit.Text = "Cancel";
                    txtDepartment.Text = m_SelectedDepartmentDescription;
                    txtDepartment.Enabled = true;
                    txtDepartment.Focus();


                }
            }

        }

        /// <summary>
        /// Save is enabled only while add or edit mode is active, so SaveChanges runs with one of
        /// the two flags set.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveChanges();

        }

        /// <summary>
        /// Keeps the selection fields in step with the list; a null selection resets the ID to 0,
        /// so Edit and Delete ask for a choice again.
        /// </summary>
        private void listBoxDepartments_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxDepartments.SelectedItem == null)
            {
                m_SelectedDepartmentID = 0;
                m_SelectedDepartmentDescription = "";
                return;
            }
            DepartmentStruct dpStruct = (DepartmentStruct) listBoxDepartments.SelectedItem;
            m_SelectedDepartmentID = dpStruct.DepartmentID;
            m_SelectedDepartmentDescription = dpStruct.Department;
            if (m_IsEditing)
            {
                txtDepartment.Text = m_SelectedDepartmentDescription;
            }
        }

        /// <summary>
        /// Validates the text, rejects a name already used by another live department of the club,
        /// then inserts or updates and returns the form to idle.
        /// </summary>
        private void SaveChanges()
        {
            if (txtDepartment.Text.Length <= 0)
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    MessageBox.Show("Debe ingresar un departamento a agregar o editar");
                }
                else
                {
                    MessageBox.Show("You must enter a department to add or edit");
                }
                return;
            }
            string strDep = txtDepartment.Text;
            // Single quotes are doubled so the text stays inside the quoted SQL literal, e.g.
            // O'Neil becomes O''Neil.
            strDep = strDep.Replace("'", "''");
            StringBuilder strCheck = new StringBuilder("Select * FROM Departments WHERE Deleted = 0 AND Description = '");
            strCheck.Append(strDep);
            strCheck.Append("' AND ClubID = ");
            strCheck.Append(CSGlobals.ClubID);
            // Excluding the row's own ID lets an edit keep its current name: editing ID 7 from Bar
            // to Bar finds only row 7, which this filter removes, so no duplicate is reported.
            // When adding, the value is 0.
            strCheck.Append(" AND DepartmentID <> ");
            strCheck.Append(m_IsAdding ? 0 : m_SelectedDepartmentID);
            DataSet ds = CSUtilities.GetDataSet("dupDept", strCheck.ToString());
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    MessageBox.Show("El departamento ingresado está siendo utilizado actualmente, por favor intente nuevamente");
                }
                else
                {
                    MessageBox.Show("You have entered a department that is already used, try again");
                }
                return;
            }
            // With add mode off, this branch renames the department chosen when edit mode started,
            // or the one reselected in the list since then.
            if (m_IsAdding)
            {
                StringBuilder strInsert = new StringBuilder("INSERT INTO Departments (Description,ClubID,Deleted) VALUES('");
                strInsert.Append(strDep);
                strInsert.Append("',");
                strInsert.Append(CSGlobals.ClubID);
                strInsert.Append(",0)");
                CSUtilities.IssueNonQuery(strInsert.ToString());
            }
            else
            {
                StringBuilder strUpdate = new StringBuilder("UPDATE Departments SET Description = '");
                strUpdate.Append(strDep);
                strUpdate.Append("' WHERE DepartmentID = ");
                strUpdate.Append(m_SelectedDepartmentID);
                CSUtilities.IssueNonQuery(strUpdate.ToString());
            }
            // Both modes end and the buttons return to the idle layout before the list is reloaded
            // to show the new or renamed entry.
            m_IsEditing = false;
            m_IsAdding = false;
            buttonEdit.Text = "Edit Department";
            buttonAdd.Text = "Add Department";
            buttonEdit.Enabled = true;
            buttonAdd.Enabled = true;
            buttonSave.Enabled = false;
            txtDepartment.Text = "";
            txtDepartment.Focus();
            PopulateDepartmentList();
            txtDepartment.Enabled = false;
        }

        /// <summary>
        /// Deletion needs a selection and no live inventory items pointing at the department; it
        /// then sets Deleted = 1, which hides the row from the reloaded list.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (m_SelectedDepartmentID == 0)
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    MessageBox.Show("Debe seleccionar un departamento de la lista");
                }
                else
                {
                    MessageBox.Show("You must select a department from the list");
                }
                return;
            }
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("Select * from InventoryItems Where DepartmentID = ");
            strSQL.Append(m_SelectedDepartmentID);
            strSQL.Append(" AND deleted = 0");
            DataSet ds = CSUtilities.GetDataSet("deleted department", strSQL.ToString());
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                 MessageBox.Show("There are inventory items associated with this department, you must remove them first");
                return;
            }
            // Empties the builder so it can be reused for the update statement.
            strSQL.Remove(0, strSQL.Length);
            strSQL.Append("Update Departments Set Deleted = 1 WHERE DepartmentID = ");
            strSQL.Append(m_SelectedDepartmentID);
            CSUtilities.IssueNonQuery(strSQL.ToString());
            PopulateDepartmentList();
            MessageBox.Show("Department has been deleted");

        }
	}
}

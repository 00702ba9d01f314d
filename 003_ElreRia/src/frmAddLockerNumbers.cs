/*
 * Edits the locker numbers belonging to one locker type, chosen through the static LockerTypeID.
 * LockerTypeID must be set before the form is constructed, because the constructor queries
 * LockerNumber rows with it. The list box holds LockerNumberStruct values, and the selection
 * handler copies the chosen row's ID and text into m_SelectedLockerNumberID and
 * m_SelectedLockerDescription. Add and Edit each switch the form into a mode, with the button
 * becoming Cancel. Save then calls SaveChanges, which inserts when adding and otherwise updates
 * the selected row. Delete removes the selected row outright, and every write is followed by a
 * reload. When CSGlobals.CustomCustomerID matches CUSTOMIZED_BASIL_MUGS, the captions and messages
 * say mug instead of locker.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmAddLockerNumbers.
	/// </summary>
	public class frmAddLockerNumbers : System.Windows.Forms.Form
	{
		
		private CSButton buttonSave;
		private CSButton buttonEdit;
		private CSButton buttonDone;
		private System.Windows.Forms.Label lblLockerNumber;
		private System.Windows.Forms.TextBox txtLockerNumber;
		private CSButton buttonAdd;
		private System.Windows.Forms.ListBox listBoxLockerNumbers;

        /// <summary>
        /// Zero means no selection; Edit and Delete refuse to act while it is zero.
        /// </summary>
        private int m_SelectedLockerNumberID;
        private string m_SelectedLockerDescription;
        /// <summary>
        /// SaveChanges checks only this flag, so any save not in add mode becomes an UPDATE of
        /// m_SelectedLockerNumberID.
        /// </summary>
        private bool m_IsAdding;
        private bool m_IsEditing;

        /// <summary>
        /// List entry; ToString supplies the visible text, and lockerNumberID keys the UPDATE and
        /// DELETE statements.
        /// </summary>
        private struct LockerNumberStruct
        {
            public string lockerNumber;
            public int lockerNumberID;
            public int lockerAvailable;

            public override string ToString()
            {
                return lockerNumber.ToString();
            }
        }//end of struct LockerNumberStruct

        /// <summary>
        /// Static, so every instance shares the last value set; the property has only a setter.
        /// </summary>
        private static int m_LockerTypeID;
        /// <summary>
        /// Description for LockerTypeID.
        /// </summary>
        public static int LockerTypeID
        {
            set
            {
                m_LockerTypeID = value;
            }
        }//end of LockerTypeID

        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private CSButton btnDelete;

		public frmAddLockerNumbers()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Loads before the selection fields are reset, so they start at zero and empty.
			PopulateLockerList();

            m_SelectedLockerNumberID = 0;
            m_SelectedLockerDescription = "";
            buttonSave.Enabled = false;

            m_IsAdding = false;
            m_IsEditing = false;
            // The text box stays disabled until Add or Edit switches the form into a mode.
            txtLockerNumber.Enabled = false;
		    if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BASIL_MUGS)
		    {
                this.Text = "Add MUG Numbers";
                buttonAdd.Text = "Add New";
                buttonEdit.Text = "Edit Mug Number";
                btnDelete.Text = "Delete Selected Mug";
                lblLockerNumber.Text = "Mug Number";
		    }
		}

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
            this.buttonSave = new ElreRia.CSButton();
            this.buttonEdit = new ElreRia.CSButton();
            this.buttonDone = new ElreRia.CSButton();
            this.lblLockerNumber = new System.Windows.Forms.Label();
            this.txtLockerNumber = new System.Windows.Forms.TextBox();
            this.buttonAdd = new ElreRia.CSButton();
            this.listBoxLockerNumbers = new System.Windows.Forms.ListBox();
            this.btnDelete = new ElreRia.CSButton();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSave.Location = new System.Drawing.Point(251, 208);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(147, 52);
            this.buttonSave.TabIndex = 10;
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEdit.Location = new System.Drawing.Point(251, 146);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(147, 52);
            this.buttonEdit.TabIndex = 9;
            this.buttonEdit.Text = "Edit Locker Number";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDone
            // 
            this.buttonDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDone.Location = new System.Drawing.Point(251, 334);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(147, 52);
            this.buttonDone.TabIndex = 12;
            this.buttonDone.Text = "Done";
            this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
            // 
            // lblLockerNumber
            // 
            this.lblLockerNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLockerNumber.Location = new System.Drawing.Point(252, 17);
            this.lblLockerNumber.Name = "lblLockerNumber";
            this.lblLockerNumber.Size = new System.Drawing.Size(144, 23);
            this.lblLockerNumber.TabIndex = 11;
            this.lblLockerNumber.Text = "Locker Number";
            this.lblLockerNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtLockerNumber
            // 
            this.txtLockerNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLockerNumber.Location = new System.Drawing.Point(239, 50);
            this.txtLockerNumber.Name = "txtLockerNumber";
            this.txtLockerNumber.Size = new System.Drawing.Size(168, 22);
            this.txtLockerNumber.TabIndex = 7;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdd.Location = new System.Drawing.Point(251, 84);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(147, 52);
            this.buttonAdd.TabIndex = 8;
            this.buttonAdd.Text = "Add New";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // listBoxLockerNumbers
            // 
            this.listBoxLockerNumbers.Dock = System.Windows.Forms.DockStyle.Left;
            this.listBoxLockerNumbers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxLockerNumbers.ItemHeight = 15;
            this.listBoxLockerNumbers.Location = new System.Drawing.Point(0, 0);
            this.listBoxLockerNumbers.Name = "listBoxLockerNumbers";
            this.listBoxLockerNumbers.Size = new System.Drawing.Size(199, 439);
            this.listBoxLockerNumbers.TabIndex = 6;
            this.listBoxLockerNumbers.SelectedIndexChanged += new System.EventHandler(this.listBoxLockerNumbers_SelectedIndexChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.Location = new System.Drawing.Point(251, 270);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(147, 52);
            this.btnDelete.TabIndex = 13;
            this.btnDelete.Text = "Delete Selected Locker";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // frmAddLockerNumbers
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(480, 443);
            this.ControlBox = false;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonDone);
            this.Controls.Add(this.lblLockerNumber);
            this.Controls.Add(this.txtLockerNumber);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.listBoxLockerNumbers);
            this.Name = "frmAddLockerNumbers";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Locker Numbers";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        private void PopulateLockerList()
        {
            // Delete is enabled only when the query returns rows.
            btnDelete.Enabled = false;
            // A single struct is reused for all rows; Items.Add boxes a copy each time, so later
            // assignments do not change items already added.
            LockerNumberStruct thisLockerNumber = new LockerNumberStruct();
            StringBuilder szQuery = new StringBuilder("Select * from LockerNumber WHERE LockerTypeID = ");
            szQuery.Append(m_LockerTypeID);

            DataSet dstLockerNumbers = CSUtilities.GetDataSet("Error 1233", szQuery.ToString());
            // If the query returns null, the current items stay in the list.
            if (dstLockerNumbers != null)
            {
                listBoxLockerNumbers.Items.Clear();
            }
            if (dstLockerNumbers != null && dstLockerNumbers.Tables[0].Rows.Count > 0)
            {
                btnDelete.Enabled = true;
                for (int i = 0; i < dstLockerNumbers.Tables[0].Rows.Count; i++)
                {
                    // The casts require LockerNumberID and Available to come back as ints.
                    thisLockerNumber.lockerNumberID = (int)dstLockerNumbers.Tables[0].Rows[i]["LockerNumberID"];
                    thisLockerNumber.lockerNumber = dstLockerNumbers.Tables[0].Rows[i]["LockerNumber"].ToString();
                    thisLockerNumber.lockerAvailable = (int)dstLockerNumbers.Tables[0].Rows[i]["Available"];
                    listBoxLockerNumbers.Items.Add(thisLockerNumber);
                }
            }//end of dataset null check
        }//end of PopulateLockerList

        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            // Runs in both directions, so entering or cancelling add mode always starts with an
            // empty box.
            txtLockerNumber.Text = "";
            txtLockerNumber.Focus();
            // In add mode Edit is disabled, and this second click restores the normal state.
            if (m_IsAdding)
            {
                m_IsAdding = false;
                buttonSave.Enabled = false;
                buttonEdit.Enabled = true;
                buttonAdd.Text = "Add New";
                txtLockerNumber.Enabled = false;
            }
            else
            {
                m_IsAdding = true;
                buttonSave.Enabled = true;
                buttonEdit.Enabled = false;
                buttonAdd.Text = "Cancel";
                txtLockerNumber.Enabled = true;
                txtLockerNumber.Focus();
            }
        }

        private void buttonEdit_Click(object sender, System.EventArgs e)
        {
            if (m_IsEditing)
            {
                m_IsEditing = false;
                buttonSave.Enabled = false;
                buttonAdd.Enabled = true;
                if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BASIL_MUGS)
                {
                    buttonEdit.Text = "Edit Mug Number";
                }
                else
                {
                    buttonEdit.Text = "Edit Locker Number";
                }
                txtLockerNumber.Text = "";
                txtLockerNumber.Enabled = false;
            }
            else
            {
                // Edit mode can be entered only after a list selection has set a nonzero ID.
                if (m_SelectedLockerNumberID == 0)
                {
                    if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BASIL_MUGS)
                    {
                        MessageBox.Show("You Must Select a Mug Number From The List");
                    }
                    else
                    {
                        MessageBox.Show("You must select a locker number from the list");
                    }
                }
                else
                {
                    m_IsEditing = true;
                    buttonSave.Enabled = true;
                    buttonAdd.Enabled = false;
                    buttonEdit.Text = "Cancel";
                    // The box starts with the selected text; the save will overwrite that row by
                    // ID.
                    txtLockerNumber.Text = m_SelectedLockerDescription;
                    txtLockerNumber.Enabled = true;
                    txtLockerNumber.Focus();
                }
            }
        }

        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            SaveChanges();
        }

        private void listBoxLockerNumbers_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (listBoxLockerNumbers.SelectedItem == null)
            {
                m_SelectedLockerNumberID = 0;
                m_SelectedLockerDescription = "";
                return;
            }
            LockerNumberStruct lockerStruct = (LockerNumberStruct)listBoxLockerNumbers.SelectedItem;
            m_SelectedLockerNumberID = lockerStruct.lockerNumberID;
            m_SelectedLockerDescription = lockerStruct.lockerNumber;
            // Changing the selection during an edit swaps the box to the new row's text, and Save
            // then targets the new row.
            if (m_IsEditing)
            {
                txtLockerNumber.Text = m_SelectedLockerDescription;
            }
        }

        private void SaveChanges()
        {
            // Quotes are doubled for the SQL literal, while the empty check below tests the raw
            // text, so whitespace-only input passes.
            string lockerNumber = txtLockerNumber.Text.Replace("'","''");
            if (txtLockerNumber.Text.Length <= 0)
            {
                MessageBox.Show("You must enter a locker number to add or edit");
            }
            else
            {
                if (m_IsAdding)
                {
                    // Duplicates are checked only within the current locker type; the same number
                    // under another type is allowed.
                    StringBuilder szLockerCheck = new StringBuilder("Select * FROM LockerNumber WHERE LockerNumber = '");
                    szLockerCheck.Append(lockerNumber);
                    szLockerCheck.Append("' AND LockerTypeID = ");
                    szLockerCheck.Append(m_LockerTypeID);
                    DataSet dstLocker = CSUtilities.GetDataSet("Error 1232", szLockerCheck.ToString());
                    // A null result skips the duplicate check and the insert goes ahead.
                    if (dstLocker != null && dstLocker.Tables[0].Rows.Count > 0)
                    {
                        MessageBox.Show("You have entered a locker number that is already used, try again");
                        return;
                    }
                    StringBuilder szInsertLocker = new StringBuilder("INSERT INTO LockerNumber (LockerTypeID,LockerNumber,Available) VALUES(");
                    szInsertLocker.Append(m_LockerTypeID);
                    szInsertLocker.Append(",'");
                    szInsertLocker.Append(lockerNumber);
                    szInsertLocker.Append("'");
                    // New rows are inserted with Available set to 1.
                    szInsertLocker.Append(",1)");
                    CSUtilities.IssueNonQuery(szInsertLocker.ToString());
                }//end of add
                else
                {
                    StringBuilder szUpdate = new StringBuilder("UPDATE LockerNumber SET LockerNumber = '");
                    szUpdate.Append(lockerNumber);
                    szUpdate.Append("' WHERE LockerNumberID = ");
                    szUpdate.Append(m_SelectedLockerNumberID);
                    CSUtilities.IssueNonQuery(szUpdate.ToString());
                }//end of edit

                // Both modes are cleared after either branch; the Add caption becomes "Add Locker
                // Number" or "Add Mug Number" rather than "Add New".
                m_IsEditing = false;
                m_IsAdding = false;
                if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BASIL_MUGS)
                {
                    buttonEdit.Text = "Edit Mug Number";
                    buttonAdd.Text = "Add Mug Number";
                }
                else
                {
                    buttonEdit.Text = "Edit Locker Number";
                    buttonAdd.Text = "Add Locker Number";
                }
                buttonEdit.Enabled = true;
                buttonAdd.Enabled = true;
                buttonSave.Enabled = false;
                txtLockerNumber.Text = "";
                txtLockerNumber.Focus();
                // The reload comes after the reset, so the list reflects the insert or update just
                // issued.
                PopulateLockerList();
                txtLockerNumber.Enabled = false;
            }//end of validation check
        }//end of SaveChanges

        private void buttonDone_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Unlike Save, Delete needs no mode and acts at once on the selected row.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            if (m_SelectedLockerNumberID == 0)
            {
                if (CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_BASIL_MUGS)
                {
                    MessageBox.Show("You Must Select a Mug Number From The List");
                }
                else
                {
                    MessageBox.Show("You must select a locker number from the list");
                }
            }
            else
            {
                StringBuilder szDelete = new StringBuilder();
                szDelete.Append("Delete from LockerNumber where LockerNumberID = ");
                szDelete.Append(m_SelectedLockerNumberID);
                // Rows are removed from the table rather than flagged, and the reload refreshes
                // the list and Delete's enabled state.
                CSUtilities.IssueNonQuery(szDelete.ToString());
                PopulateLockerList();
            }
        }//end of BtnDelete_Click
    }//end of class frmAddLockerNumbers
}

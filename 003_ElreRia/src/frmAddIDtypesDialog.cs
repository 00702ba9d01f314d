/*
 * Maintains the list of active ID types (shown as custom fields) in the IDTypes table. The form
 * loads active rows, sorted by Description, into the list box as ListItemHelper values. Add
 * inserts the trimmed text. Remove sets Active to 0, so the row stays in the table but drops out
 * of later loads. Edit takes two clicks, tracked by IsEditing: the first opens the text box for
 * editing and the second writes the UPDATE. Button enabling follows the text box and the list
 * selection, and every successful write except Remove reloads the list from the database.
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
    /// Summary description for frmAddIDtypesDialog.
    /// </summary>
    public class frmAddIDtypesDialog : System.Windows.Forms.Form
    {
        private CSButton cmdDone;
        private CSButton cmdRemove;
        private CSButton cmdAdd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lstIDTypes;
        private GradientLabel label1;
        private System.Windows.Forms.TextBox txtNewIDType;
        private CSButton btnEdit;
        /// <summary>
        /// Set on the first Edit click and cleared on the second, so btnEdit_Click knows whether to
        /// start editing or save.
        /// </summary>
        private bool IsEditing;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// List box entry: the ListBox shows the ToString result, so only m_Description is visible,
        /// while m_IDType keys the UPDATE statements.
        /// </summary>
        private struct ListItemHelper
        {
            public int m_IDType;
            public string m_Description;
            public override string ToString()
            {
                return m_Description;
            }

        }

        public frmAddIDtypesDialog()
        {
            InitializeComponent();

            // The list is filled at construction, so the database must be reachable when the form
            // is created.
            PopulateListFromDB();
            btnEdit.Enabled = false;
            IsEditing = false;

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
            this.cmdDone = new ElreRia.CSButton();
            this.cmdRemove = new ElreRia.CSButton();
            this.cmdAdd = new ElreRia.CSButton();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNewIDType = new System.Windows.Forms.TextBox();
            this.lstIDTypes = new System.Windows.Forms.ListBox();
            this.label1 = new ElreRia.GradientLabel();
            this.btnEdit = new ElreRia.CSButton();
            this.SuspendLayout();
            // 
            // cmdDone
            // 
            this.cmdDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdDone.Location = new System.Drawing.Point(355, 341);
            this.cmdDone.Name = "cmdDone";
            this.cmdDone.Size = new System.Drawing.Size(197, 63);
            this.cmdDone.TabIndex = 13;
            this.cmdDone.Text = "Done";
            // 
            // cmdRemove
            // 
            this.cmdRemove.Enabled = false;
            this.cmdRemove.Location = new System.Drawing.Point(355, 260);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(197, 63);
            this.cmdRemove.TabIndex = 12;
            this.cmdRemove.Text = "Remove";
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Enabled = false;
            this.cmdAdd.Location = new System.Drawing.Point(355, 180);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(197, 62);
            this.cmdAdd.TabIndex = 11;
            this.cmdAdd.Text = "Add";
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(327, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(290, 27);
            this.label2.TabIndex = 10;
            this.label2.Text = "Custom field to add";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtNewIDType
            // 
            this.txtNewIDType.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNewIDType.Location = new System.Drawing.Point(327, 61);
            this.txtNewIDType.MaxLength = 64;
            this.txtNewIDType.Name = "txtNewIDType";
            this.txtNewIDType.Size = new System.Drawing.Size(290, 27);
            this.txtNewIDType.TabIndex = 9;
            this.txtNewIDType.TextChanged += new System.EventHandler(this.txtNewIDType_TextChanged);
            // 
            // lstIDTypes
            // 
            this.lstIDTypes.HorizontalExtent = 240;
            this.lstIDTypes.HorizontalScrollbar = true;
            this.lstIDTypes.ItemHeight = 16;
            this.lstIDTypes.Location = new System.Drawing.Point(58, 38);
            this.lstIDTypes.Name = "lstIDTypes";
            this.lstIDTypes.Size = new System.Drawing.Size(249, 372);
            this.lstIDTypes.TabIndex = 8;
            this.lstIDTypes.SelectedIndexChanged += new System.EventHandler(this.lstIDTypes_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BeginColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(247)), ((byte)(82)));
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
            this.label1.Size = new System.Drawing.Size(42, 483);
            this.label1.TabIndex = 14;
            this.label1.Text = "Add Custom Fields";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.Location = new System.Drawing.Point(355, 99);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(197, 62);
            this.btnEdit.TabIndex = 15;
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // frmAddIDtypesDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(685, 483);
            this.ControlBox = false;
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.cmdDone);
            this.Controls.Add(this.cmdRemove);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtNewIDType);
            this.Controls.Add(this.lstIDTypes);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddIDtypesDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Custom Fields";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void txtNewIDType_TextChanged(object sender, System.EventArgs e)
        {
            // Whitespace-only text keeps Add disabled, so "   " cannot be inserted.
            if (txtNewIDType.Text.Trim().Length == 0)
            {
                cmdAdd.Enabled = false;
            }
            else
            {
                cmdAdd.Enabled = true;
            }

        }

        /// <summary>
        /// Remove and Edit are enabled only while something is selected.
        /// </summary>
        private void lstIDTypes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lstIDTypes.Items.Count == 0)
            {
                cmdRemove.Enabled = false;
                btnEdit.Enabled = false;
            }
            else if (lstIDTypes.SelectedItems.Count == 0)
            {
                cmdRemove.Enabled = false;
                btnEdit.Enabled = false;
            }
            else
            {
                ListItemHelper lst = (ListItemHelper)lstIDTypes.SelectedItems[0];
                // Copying the description into the text box also raises TextChanged, which enables
                // Add.
                txtNewIDType.Text = lst.m_Description;
                cmdRemove.Enabled = true;
                btnEdit.Enabled = true;
            }
        }

        private void PopulateListFromDB()
        {
            if (lstIDTypes.Items.Count != 0)
            {
                lstIDTypes.Items.Clear();
            }
            // Nothing is selected after a reload, so Remove and Edit wait for the next selection.
            cmdRemove.Enabled = false;
            btnEdit.Enabled = false;

            DataSet dstIDTypes = null;

            // Holds the longest description by character count; its rendered width later sets the
            // horizontal scroll extent.
            string strMaxLength = "";



            try
            {
                string strQuery = "Select * from IDTypes where Active <> 0 order by Description ASC";

                dstIDTypes = CSUtilities.GetDataSet("ID Types", strQuery);
                // A null DataSet ends the load with an error box; the finally block still runs.
                if (dstIDTypes == null)
                {
                    MessageBox.Show(this, "Error retrieving ID types from database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                ListItemHelper idType;
                for (int i = 0; i < dstIDTypes.Tables[0].Rows.Count; i++)
                {
                    idType = new ListItemHelper();
                    // The cast requires the IDType column to come back as a boxed int; any other
                    // type throws and is reported by the catch block.
                    idType.m_IDType = (int)dstIDTypes.Tables[0].Rows[i]["IDType"];
                    idType.m_Description = dstIDTypes.Tables[0].Rows[i]["Description"].ToString();
                    lstIDTypes.Items.Add(idType);

                    if (strMaxLength.Length < idType.m_Description.Length)
                    {
                        strMaxLength = idType.m_Description;
                    }
                }

                lstIDTypes.IntegralHeight = true;

                if (lstIDTypes.Items.Count != 0)
                {
                    Graphics gr = lstIDTypes.CreateGraphics();
                    lstIDTypes.HorizontalScrollbar = true;
                    // MeasureString returns a float and the cast truncates it, so a measured width
                    // of 312.6 gives an extent of 312 pixels.
                    int iWidth = (int)gr.MeasureString(strMaxLength, lstIDTypes.Font).Width;
                    lstIDTypes.HorizontalExtent = iWidth;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // Runs on every exit path, including the early returns and the catch, so the
                // DataSet is disposed exactly once.
                if (dstIDTypes != null)
                {
                    dstIDTypes.Dispose();
                    dstIDTypes = null;
                }
            } //end of try/catch/finally

        }//end of PopulateListFromDB

        private void cmdAdd_Click(object sender, System.EventArgs e)
        {
            string strID = this.txtNewIDType.Text.Trim();

            // The check runs on trimmed text, so it applies to what is actually stored.
            if (strID.Length > 64)
            {
                MessageBox.Show(this, "ID type must be 64 characters or less","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
                txtNewIDType.Focus();
                return;
            }

            // Doubling single quotes keeps the text inside the quoted SQL literal, so O'Neil is
            // sent as O''Neil.
            strID = strID.Replace("'","''");

            StringBuilder szQuery = new StringBuilder("Insert into IDTypes(Description) values ('",100);
            szQuery.Append(strID);
            szQuery.Append("')");

            try
            {
                // A return of -1 counts as failure, and the list is left as it was.
                if (CSUtilities.IssueNonQuery(szQuery.ToString()) == -1)
                {
                    MessageBox.Show(this, "Error inserting new ID type into database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                PopulateListFromDB();
                // Clearing the text box raises TextChanged, which disables Add until new text is
                // typed.
                txtNewIDType.Text = "";
                txtNewIDType.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }

        }

        private void cmdRemove_Click(object sender, System.EventArgs e)
        {
            ListItemHelper lst = (ListItemHelper)lstIDTypes.SelectedItem;

            // This is a soft delete: the row keeps its data with Active set to 0, which the load
            // query filters out.
            StringBuilder szQuery = new StringBuilder("Update IDTypes set Active = 0 where IDType = ",100);
            szQuery.Append(lst.m_IDType);

            if (CSUtilities.IssueNonQuery(szQuery.ToString()) == -1)
            {
                MessageBox.Show(this, "Error removing ID type from database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }//end of if result = false
            else
                lstIDTypes.Items.Remove(lst);
        }//end of cmdremove_click

        private void btnEdit_Click(object sender, System.EventArgs e)
        {

            // Empty text makes the click do nothing, and IsEditing is not toggled.
            if (txtNewIDType.Text.Length == 0)
                return;
            if (IsEditing)
            {
                // Edit is disabled once the save starts; it is enabled again only by a later list
                // selection.
                btnEdit.Enabled = false;
                btnEdit.Text = "Edit";
                ListItemHelper item = (ListItemHelper)lstIDTypes.SelectedItems[0];

                StringBuilder szQuery = new StringBuilder();
                szQuery.Append("Update IDTypes set Description = '");
                szQuery.Append(txtNewIDType.Text.Replace("'", "''"));
                szQuery.Append("' Where IDType = ");
                szQuery.Append(item.m_IDType);

                // Only a positive row count shows the confirmation and reloads; on zero or -1
                // nothing is reported and the text stays.
                if (CSUtilities.IssueNonQuery(szQuery.ToString()) > 0)
                {
                    frmCSMessageBox msgBox = new frmCSMessageBox("Changes have been saved", 3);
                    msgBox.ShowDialog();
                    PopulateListFromDB();

                    txtNewIDType.Text = "";


                }
            }
            else
            {
                btnEdit.Enabled = true;
                btnEdit.Text = "Save Changes";
                txtNewIDType.Focus();
                txtNewIDType.SelectAll();

            }
            // The mode flips whenever the click gets past the empty check, even if the UPDATE
            // affected no rows.
            IsEditing = !IsEditing;

        }

    }//end of class frmAddIDtypesDialog
}

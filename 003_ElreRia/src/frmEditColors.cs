/*
 * Maintains the Colors table through a list and one text box. The constructor loads every row into
 * the list as ColorStruct items, and selecting one records its ColorID and description. Add and
 * Edit are mutually exclusive toggles that enable the text box and Save, and Edit requires a prior
 * selection. Save rejects empty or already-present descriptions, issues an INSERT when adding or
 * an UPDATE by the selected ColorID otherwise, then resets both modes and reloads the list. All
 * database access goes through CSUtilities.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Data;

namespace ElreRia
{
    public class frmEditColors : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtColor;
        private CSButton buttonAdd;
        private CSButton buttonDone;
        private CSButton buttonEdit;
        private System.Windows.Forms.ListBox listBoxColors;
        private GradientLabel label1;
        private CSButton buttonSave;

        /// <summary>
        /// Zero means nothing has been selected; buttonEdit_Click checks for it.
        /// </summary>
        private int m_SelectedColorID;
        private string m_SelectedColorDescription;
        /// <summary>
        /// At most one of these is true, because each toggle disables the other button while active
        /// and SaveChanges clears both.
        /// </summary>
        private bool m_IsAdding;
        private bool m_IsEditing;
        
        public frmEditColors()
        {
            InitializeComponent();

            PopulateColorList();
            m_SelectedColorID = 0;
            m_SelectedColorDescription = "";
            buttonSave.Enabled = false;
            m_IsAdding = false;
            m_IsEditing = false;
            txtColor.Enabled = false;

        }

        private System.ComponentModel.Container components = null;
        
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


        private void InitializeComponent()
        {
            label1 = new GradientLabel();
            listBoxColors = new System.Windows.Forms.ListBox();
            buttonAdd = new CSButton();
            txtColor = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            buttonDone = new CSButton();
            buttonEdit = new CSButton();
            buttonSave = new CSButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(247)))), ((int)(((byte)(82)))));
            label1.Dock = System.Windows.Forms.DockStyle.Left;
            label1.DrawGradient = true;
            label1.EndColor = System.Drawing.Color.Black;
            label1.FlipLabel = true;
            label1.FlipText = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
            label1.ForeColor = System.Drawing.Color.White;
            label1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(20, 318);
            label1.TabIndex = 0;
            label1.Text = "Colors";
            label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // listBoxColors
            // 
            listBoxColors.Location = new System.Drawing.Point(27, 14);
            listBoxColors.Name = "listBoxColors";
            listBoxColors.Size = new System.Drawing.Size(120, 277);
            listBoxColors.TabIndex = 0;
            listBoxColors.SelectedIndexChanged += new System.EventHandler(listBoxColors_SelectedIndexChanged);
            // 
            // buttonAdd
            // 
            buttonAdd.Location = new System.Drawing.Point(180, 88);
            buttonAdd.Name = "buttonAdd";
            buttonAdd.Size = new System.Drawing.Size(100, 42);
            buttonAdd.TabIndex = 2;
            buttonAdd.Text = "Add New";
            buttonAdd.Click += new System.EventHandler(buttonAdd_Click);
            // 
            // txtColor
            // 
            txtColor.Location = new System.Drawing.Point(180, 49);
            txtColor.Name = "txtColor";
            txtColor.Size = new System.Drawing.Size(100, 20);
            txtColor.TabIndex = 1;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(180, 16);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(100, 21);
            label2.TabIndex = 4;
            label2.Text = "Color";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonDone
            // 
            buttonDone.Location = new System.Drawing.Point(180, 250);
            buttonDone.Name = "buttonDone";
            buttonDone.Size = new System.Drawing.Size(100, 41);
            buttonDone.TabIndex = 5;
            buttonDone.Text = "Done";
            buttonDone.Click += new System.EventHandler(buttonDone_Click);
            // 
            // buttonEdit
            // 
            buttonEdit.Location = new System.Drawing.Point(180, 142);
            buttonEdit.Name = "buttonEdit";
            buttonEdit.Size = new System.Drawing.Size(100, 42);
            buttonEdit.TabIndex = 3;
            buttonEdit.Text = "Edit Color";
            buttonEdit.Click += new System.EventHandler(buttonEdit_Click);
            // 
            // buttonSave
            // 
            buttonSave.Location = new System.Drawing.Point(180, 196);
            buttonSave.Name = "buttonSave";
            buttonSave.Size = new System.Drawing.Size(100, 42);
            buttonSave.TabIndex = 4;
            buttonSave.Text = "Save";
            buttonSave.Click += new System.EventHandler(buttonSave_Click);
            // 
            // frmEditColors
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(299, 318);
            ControlBox = false;
            Controls.Add(buttonSave);
            Controls.Add(buttonEdit);
            Controls.Add(buttonDone);
            Controls.Add(label2);
            Controls.Add(txtColor);
            Controls.Add(buttonAdd);
            Controls.Add(listBoxColors);
            Controls.Add(label1);
            Name = "frmEditColors";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Add / Edit Colors";
            ResumeLayout(false);
            PerformLayout();

        }

        /// <summary>
        /// Rebuilds the list from scratch so it shows inserts and renames after each save; rows
        /// come back sorted by Description.
        /// </summary>
        private void PopulateColorList()
        {
            if (listBoxColors.Items.Count > 0)
            {
                listBoxColors.Items.Clear();
            }

            string sqlcommand = "SELECT * FROM Colors ORDER BY Description";
            DataSet ds = CSUtilities.GetDataSet("colors", sqlcommand);

            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    string color = ds.Tables[0].Rows[i]["Description"].ToString();
                    ColorStruct structTmp;
                    structTmp.color = color;
                    // The direct cast requires ColorID to come back as an int; any other column
                    // type throws InvalidCastException.
                    structTmp.colorID = (int)ds.Tables[0].Rows[i]["ColorID"];

                    listBoxColors.Items.Add(structTmp);
                }
            }
        }

        /// <summary>
        /// The text is cleared both on entering and on leaving add mode; a second press acts as
        /// Cancel and restores the idle buttons.
        /// </summary>
        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            txtColor.Text = "";
            txtColor.Focus();
            if (m_IsAdding)
            {
                m_IsAdding = false;
                buttonSave.Enabled = false;
                buttonEdit.Enabled = true;
                buttonAdd.Text = "Add New";
                txtColor.Enabled = false;
            }
            else
            {
                m_IsAdding = true;
                buttonSave.Enabled = true;
                buttonEdit.Enabled = false;
                buttonAdd.Text = "Cancel";
                txtColor.Enabled = true;
            }
        }

        private void buttonEdit_Click(object sender, System.EventArgs e)
        {
            if ( m_IsEditing )
            {
                m_IsEditing = false;
                buttonSave.Enabled = false;
                buttonAdd.Enabled = true;
                buttonEdit.Text = "Edit Color";
                txtColor.Text = "";
                txtColor.Enabled = false;
            }
            else
            {

                // Edit needs a selected row because the UPDATE in SaveChanges targets
                // m_SelectedColorID.
                if (m_SelectedColorID == 0)
                {
                    MessageBox.Show("You must select a color from the list");
                }
                else
                {
                    m_IsEditing = true;
                    buttonSave.Enabled = true;
                    buttonAdd.Enabled = false;
                    buttonEdit.Text = "Cancel";
                    txtColor.Text = m_SelectedColorDescription;
                    txtColor.Enabled = true;
                    txtColor.Focus();
                }
            }
        }

        /// <summary>
        /// List items are these structs. ListBox displays ToString, so the user sees the
        /// description while the ID travels with the item.
        /// </summary>
        private struct ColorStruct
        {
            public string color;
            public int colorID;

            public override string ToString()
            {
                return color.ToString();
            }
        }; 

        private void listBoxColors_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A null selection returns early, leaving the previous ID and description in place.
            if (listBoxColors.SelectedItem == null)
                return;

            // This unboxes a copy of the item, so changes to structTmp would not reach the list.
            ColorStruct structTmp = (ColorStruct )listBoxColors.SelectedItem;
            m_SelectedColorID = structTmp.colorID;
            m_SelectedColorDescription = structTmp.color;

        }

        private void buttonDone_Click(object sender, System.EventArgs e)
        {
            if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Dispose() answers a modal caller; Mono needs it said
            Dispose();
        }

        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            SaveChanges();
        }

        private void SaveChanges()
        {
            // An empty box is rejected before any query runs.
            if (txtColor.Text.Length <= 0)
            {
                MessageBox.Show("You must enter a color to add or edit");
                return;
            }

            // Doubling each single quote keeps the text inside the SQL string literal; a ' in the
            // input becomes ''.
            string colorText = txtColor.Text.Replace("'", "''");

            StringBuilder sb = new StringBuilder("Select * FROM Colors WHERE Description = '");
            sb.Append(colorText);
            sb.Append("'");

            DataSet ds = CSUtilities.GetDataSet("dupColor", sb.ToString());

            // Any existing row with the same description blocks the save. This includes an edit
            // that leaves the text unchanged, since the matching row is the one being edited.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                MessageBox.Show("You have entered a color that is already used, try again");
                return;
            }

            if (m_IsAdding)
            {
                StringBuilder sb2 = new StringBuilder("INSERT INTO Colors (Description) VALUES('");
                sb2.Append(colorText);
                sb2.Append("')");

                CSUtilities.IssueNonQuery(sb2.ToString());
            }
            else
            {
                // This branch is reached only in edit mode, since Save is enabled only while
                // adding or editing.
                StringBuilder sb2 = new StringBuilder("UPDATE Colors SET Description = '");
                sb2.Append(colorText);
                sb2.Append("' WHERE ColorID = ");
                sb2.Append(m_SelectedColorID);

                CSUtilities.IssueNonQuery(sb2.ToString());
            }

            // Returns to the idle state both toggles start from, then reloads the list so the new
            // or renamed color appears.
            m_IsEditing = false;
            m_IsAdding = false;
            buttonEdit.Text = "Edit Color";
            buttonAdd.Text = "Add Color";
            buttonEdit.Enabled = true;
            buttonAdd.Enabled = true;
            buttonSave.Enabled = false;
            txtColor.Text = "";
            txtColor.Focus();
            PopulateColorList();
            txtColor.Enabled = false;
        }
    }
}

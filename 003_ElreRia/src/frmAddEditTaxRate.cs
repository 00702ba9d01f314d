/*
 * Lists, adds and edits rows of the TaxRates table, switching captions and messages to Spanish
 * when the club region is Spanish. Each list row shows a description and a formatted rate, and
 * keeps its TaxRateID in the item's Tag. Selecting a row copies these into the text boxes and
 * m_TaxRateID. Add New or Edit sets m_IsAdding or m_IsEditing and enables the inputs and Save,
 * while Cancel clears both flags. Save validates the inputs, converts the rate text to an integer,
 * issues an INSERT or UPDATE, resets the form, reloads the list and sets CSGlobals.TaxAdded.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace ElreRia
{
    /// <summary>
    /// Summary description for frmAddEditTaxRate.
    /// </summary>
    public class frmAddEditTaxRate : System.Windows.Forms.Form
    {
        private GradientLabel labelG;
        private System.Windows.Forms.ListView listViewTaxRates;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.ColumnHeader colTaxRate;
        private System.Windows.Forms.ColumnHeader colTaxRateID;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtTaxRate;
        private CSButton buttonAddNew;
        private CSButton buttonEdit;
        private CSButton buttonDone;
        private CSButton buttonSave;
        private bool m_IsAdding;
        private bool m_IsEditing;
        private CSButton buttonCancel;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblTaxRate;
        /// <summary>
        /// Holds the ID of the last selected row. It stays at the default zero until a row has been
        /// selected.
        /// </summary>
        private int m_TaxRateID;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmAddEditTaxRate()
        {
            InitializeComponent();
            // The English captions come from InitializeComponent and are replaced only for the
            // Spanish region, so localization must follow that call.
            if (CSGlobals.ClubRegion == CSConstants.SPANISH)
            {
                this.Text = "Agregar o editar tasa del IVA";
                labelG.Text = "Agregar o editar tasa del IVA";
                lblDescription.Text = "Descripción";
                lblTaxRate.Text = "Tasa del IVA";
                buttonAddNew.Text = "Agregar";
                buttonCancel.Text = "Cancelar";
                buttonDone.Text = "Aceptar";
                buttonEdit.Text = "Editar";
                buttonSave.Text = "Guardar";
                colDescription.Text = "Descripción";
                colTaxRate.Text = "Tasa IVA";
            }
            PopulateListView();
            m_IsAdding = false;
            m_IsEditing = false;
            txtDescription.Enabled = false;
            txtTaxRate.Enabled = false;
            buttonSave.Enabled = false;
            // Both edit modes start off. Only Add New, Edit and Done are usable until a mode is
            // chosen.
            buttonCancel.Enabled = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelG = new GradientLabel();
            this.listViewTaxRates = new System.Windows.Forms.ListView();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colTaxRate = new System.Windows.Forms.ColumnHeader();
            this.colTaxRateID = new System.Windows.Forms.ColumnHeader();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblTaxRate = new System.Windows.Forms.Label();
            this.txtTaxRate = new System.Windows.Forms.TextBox();
            this.buttonAddNew = new CSButton();
            this.buttonEdit = new CSButton();
            this.buttonDone = new CSButton();
            this.buttonSave = new CSButton();
            this.buttonCancel = new CSButton();
            this.SuspendLayout();
            // 
            // labelG
            // 
            this.labelG.BeginColor = Color.FromArgb(255, 247, 82);
            this.labelG.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelG.DrawGradient = true;
            this.labelG.EndColor = Color.Black ;
            this.labelG.FlipLabel = true;
            this.labelG.FlipText = true;
            this.labelG.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelG.ForeColor = System.Drawing.Color.White;
            this.labelG.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.labelG.Location = new System.Drawing.Point(0, 0);
            this.labelG.Name = "labelG";
            this.labelG.Size = new System.Drawing.Size(24, 374);
            this.labelG.TabIndex = 0;
            this.labelG.Text = "TAX RATES";
            this.labelG.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // listViewTaxRates
            // 
            this.listViewTaxRates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDescription,
            this.colTaxRate,
            this.colTaxRateID});
            this.listViewTaxRates.FullRowSelect = true;
            this.listViewTaxRates.Location = new System.Drawing.Point(96, 24);
            this.listViewTaxRates.MultiSelect = false;
            this.listViewTaxRates.Name = "listViewTaxRates";
            this.listViewTaxRates.Size = new System.Drawing.Size(232, 248);
            this.listViewTaxRates.TabIndex = 0;
            this.listViewTaxRates.UseCompatibleStateImageBehavior = false;
            this.listViewTaxRates.View = System.Windows.Forms.View.Details;
            this.listViewTaxRates.SelectedIndexChanged += new System.EventHandler(this.listViewTaxRates_SelectedIndexChanged);
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 150;
            // 
            // colTaxRate
            // 
            this.colTaxRate.Text = "Tax Rate";
            this.colTaxRate.Width = 75;
            // 
            // colTaxRateID
            // 
            this.colTaxRateID.Text = "ID";
            this.colTaxRateID.Width = 0;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(88, 320);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(248, 20);
            this.txtDescription.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(88, 288);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(248, 16);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTaxRate
            // 
            this.lblTaxRate.Location = new System.Drawing.Point(352, 288);
            this.lblTaxRate.Name = "lblTaxRate";
            this.lblTaxRate.Size = new System.Drawing.Size(112, 16);
            this.lblTaxRate.TabIndex = 3;
            this.lblTaxRate.Text = "Tax Rate";
            this.lblTaxRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtTaxRate
            // 
            this.txtTaxRate.Location = new System.Drawing.Point(352, 320);
            this.txtTaxRate.Name = "txtTaxRate";
            this.txtTaxRate.Size = new System.Drawing.Size(112, 20);
            this.txtTaxRate.TabIndex = 4;
            // 
            // buttonAddNew
            // 
            this.buttonAddNew.Location = new System.Drawing.Point(360, 40);
            this.buttonAddNew.Name = "buttonAddNew";
            this.buttonAddNew.Size = new System.Drawing.Size(104, 32);
            this.buttonAddNew.TabIndex = 5;
            this.buttonAddNew.Text = "Add New";
            this.buttonAddNew.Click += new System.EventHandler(this.buttonAddNew_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(360, 86);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(104, 32);
            this.buttonEdit.TabIndex = 6;
            this.buttonEdit.Text = "Edit This Tax";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDone
            // 
            this.buttonDone.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonDone.Location = new System.Drawing.Point(360, 224);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(104, 32);
            this.buttonDone.TabIndex = 7;
            this.buttonDone.Text = "Done";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(360, 132);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(104, 32);
            this.buttonSave.TabIndex = 8;
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(360, 178);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(104, 32);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // frmAddEditTaxRate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(504, 374);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonDone);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonAddNew);
            this.Controls.Add(this.txtTaxRate);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblTaxRate);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.labelG);
            this.Controls.Add(this.listViewTaxRates);
            this.Name = "frmAddEditTaxRate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add or Edit Tax Rates";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void PopulateListView()
        {
            listViewTaxRates.Items.Clear();
            string strSQL;
            strSQL = "Select * From TaxRates";

            DataSet ds = CSUtilities.GetDataSet("taxes", strSQL);
            if ((ds != null) && (ds.Tables[0].Rows.Count > 0))
            {
                string[] Name = new string[3];
                int tr = 0;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // The rate is stored as an int, and FormatNumberToPercent turns it into
                    // display text. The cast throws if the column is not an int.
                    tr = (int)ds.Tables[0].Rows[i]["TaxRate"];
                    Name[0] = ds.Tables[0].Rows[i]["Description"].ToString();
                    // Displayed rates end in " %". Save strips this suffix when the text is copied
                    // back from a selected row.
                    Name[1] = (CSUtilities.FormatNumberToPercent(tr, false)) + " %";
                    ListViewItem lvI = new ListViewItem(Name);
                    // Only Name[0] and Name[1] are assigned, so the zero-width ID column stays
                    // empty; the ID is kept in Tag instead.
                    lvI.Tag = (int)ds.Tables[0].Rows[i]["TaxRateID"];
                    listViewTaxRates.Items.Add(lvI);
                }
            }
        }

        /// <summary>
        /// Add New disables Edit and itself, so only one of the two mode flags can be set through
        /// these buttons.
        /// </summary>
        private void buttonAddNew_Click(object sender, System.EventArgs e)
        {
            txtDescription.Enabled = true;
            txtDescription.Text = "";
            txtTaxRate.Enabled = true;
            txtTaxRate.Text = "";
            m_IsAdding = true;
            buttonSave.Enabled = true;
            buttonCancel.Enabled = true;
            buttonEdit.Enabled = false;
            buttonAddNew.Enabled = false;
            txtDescription.Focus();

        }

        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            string strTaxRate = txtTaxRate.Text;
            if ((strTaxRate == null) || (strTaxRate.Length == 0))
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    MessageBox.Show("Debe ingresar la tasa del IVA");
                }
                else
                {
                    MessageBox.Show("You must enter a tax rate");
                }
                return;
            }
            // The suffix is removed in two steps: the "%" here, then the space by Trim. For
            // example "7.5 %" becomes "7.5 " and then "7.5".
            if (strTaxRate.EndsWith("%"))
                txtTaxRate.Text = strTaxRate.Substring(0, (strTaxRate.Length - 1));
            txtTaxRate.Text = txtTaxRate.Text.Trim();
            txtTaxRate.Text = CSUtilities.fixPercentageText(txtTaxRate.Text);
            string strDescription = txtDescription.Text;
            if ((strDescription == null) || (strDescription.Length == 0))
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    MessageBox.Show("Debe ingresar una descripción para la tasa del impuesto");
                }
                else
                {
                    MessageBox.Show("You must enter a description for this tax");
                }
                return;
            }
            strDescription = strDescription.Replace("'", "''");
            int   TaxValue;
            // The formatted rate is turned back into the integer form used by the TaxRate column.
            TaxValue = CSUtilities .RemoveFormatting(txtTaxRate.Text );

            string strTaxRateValue = TaxValue.ToString();
            // The text is left-padded with zeros to at least five characters, e.g. 825 becomes
            // 00825; longer values are left unchanged.
            while (strTaxRateValue.Length < 5)
            {
                strTaxRateValue = "0" + strTaxRateValue;
            }

            // The capacity starts at 250 with a maximum of 500. An append that would exceed 500
            // characters throws ArgumentOutOfRangeException, which bounds the description length.
            StringBuilder builder = new StringBuilder(250, 500);

            // The INSERT and UPDATE are guarded by separate checks. If neither flag is set,
            // nothing is written, but the form is still reset and the list reloaded.
            if (m_IsAdding)
            {
                builder.Append("INSERT INTO TaxRates (TaxRate,Description) VALUES(");
                builder.Append(strTaxRateValue);
                builder.Append(",'");
                builder.Append(strDescription);
                builder.Append("')");
                CSUtilities.IssueNonQuery(builder.ToString());
            }

            if (m_IsEditing)
            {
                builder.Append("UPDATE TaxRates SET Description = '");
                builder.Append(strDescription);
                builder.Append("',TaxRate = ");
                builder.Append(strTaxRateValue);
                builder.Append(" WHERE TaxRateID = ");
                builder.Append(m_TaxRateID);
                CSUtilities.IssueNonQuery(builder.ToString());
            }
            txtDescription.Enabled = false;
            txtTaxRate.Enabled = false;
            m_IsAdding = false;
            m_IsEditing = false;
            buttonSave.Enabled = false;
            buttonCancel.Enabled = false;
            buttonEdit.Enabled = true;
            buttonAddNew.Enabled = true;
            PopulateListView();
            // This shared flag is set after every save that passes both input checks.
            CSGlobals .TaxAdded  = true ;
        }

        private void listViewTaxRates_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ListView.SelectedListViewItemCollection items = listViewTaxRates.SelectedItems;
            // MultiSelect is off, so this loop runs at most once. When the selection is cleared,
            // the text boxes and m_TaxRateID keep their last values.
            foreach (ListViewItem item in items)
            {
                txtDescription.Text = item.SubItems[0].Text;
                txtTaxRate.Text = item.SubItems[1].Text;
                m_TaxRateID = (int)item.Tag;
            }

        }

        private void buttonEdit_Click(object sender, System.EventArgs e)
        {
            // Edit repeats the selection copy so the inputs match the highlighted row, even if
            // they were changed after it was selected.
            ListView.SelectedListViewItemCollection items = listViewTaxRates.SelectedItems;
            foreach (ListViewItem item in items)
            {
                txtDescription.Text = item.SubItems[0].Text;
                txtTaxRate.Text = item.SubItems[1].Text;
                m_TaxRateID = (int)item.Tag;
            }
            
            // A zero ID means no row has been selected since the form opened; in that case Edit
            // mode is never entered.
            if (m_TaxRateID == 0)
            {
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    MessageBox.Show("Debe seleccionar una tasa de impuesto a editar");
                }
                else
                {
                    MessageBox.Show("You Must Select A Tax Rate To Edit");
                }
                return;
            }
            else
            {
                txtDescription.Enabled = true;
                txtTaxRate.Enabled = true;
                m_IsEditing = true;
                buttonSave.Enabled = true;
                buttonCancel.Enabled = true;
                buttonAddNew.Enabled = false;
                txtDescription.Focus();
            }
        }

        /// <summary>
        /// Cancel clears the modes and disables the inputs but leaves their text as it was.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            m_IsEditing = false;
            m_IsAdding = false;
            buttonSave.Enabled = false;
            txtDescription.Enabled = false;
            txtTaxRate.Enabled = false;
            buttonEdit.Enabled = true;
            buttonAddNew.Enabled = true;
        }



    }
}

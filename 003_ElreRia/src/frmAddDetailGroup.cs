/*
 * Dialog for adding names to the EDetailName table: the list box shows all existing names in
 * ascending order, and the Add Group button inserts the trimmed text box value if no row already
 * matches it, then reloads the list. The Added flag records whether any insert succeeded while the
 * dialog was open, so the opener can tell after it closes whether names changed. Done closes the
 * dialog with a Cancel result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmAddDetailGroup.
	/// </summary>
	public class frmAddDetailGroup : System.Windows.Forms.Form
	{
		private GradientLabel label1;
		private CSButton cmdAddGroup;
		private System.Windows.Forms.TextBox txtGroup;
		private System.Windows.Forms.ListBox lstGroups;
		private CSButton cmdDone;
        /// <summary>
        /// Becomes true after the first successful insert and is never reset to false for this
        /// instance.
        /// </summary>
        public bool Added
        {
            get
            {
                return m_Added;
            }
        }
		private System.Windows.Forms.Label lblGroupToAdd;
		private System.Windows.Forms.Label lblGroup;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private bool m_Added = false;

		public frmAddDetailGroup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            if (CSGlobals.ClubRegion == CSConstants.SPANISH)
            {
                Text = "Agregar detalle de grupo";
                label1.Text = "Agregar detalle de grupo";
                lblGroup.Text = "Grupos";
                lblGroupToAdd.Text = "Grupos a agregar";
                cmdAddGroup.Text = "Agregar";
                cmdDone.Text = "Aceptar";
            }
            // The list is filled once here and again after each successful add.
            LoadGroupList();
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
			this.cmdAddGroup = new CSButton();
			this.lblGroupToAdd = new System.Windows.Forms.Label();
			this.txtGroup = new System.Windows.Forms.TextBox();
			this.lstGroups = new System.Windows.Forms.ListBox();
			this.cmdDone = new CSButton();
			this.lblGroup = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BeginColor = System.Drawing.Color.Yellow;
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
			this.label1.Size = new System.Drawing.Size(24, 287);
			this.label1.TabIndex = 0;
			this.label1.Text = "Add Detail Groups";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// cmdAddGroup
			// 
			this.cmdAddGroup.Location = new System.Drawing.Point(192, 64);
			this.cmdAddGroup.Name = "cmdAddGroup";
			this.cmdAddGroup.Size = new System.Drawing.Size(136, 32);
			this.cmdAddGroup.TabIndex = 1;
			this.cmdAddGroup.Text = "Add Group";
			this.cmdAddGroup.Click += new System.EventHandler(this.cmdAddGroup_Click);
			// 
			// lblGroupToAdd
			// 
			this.lblGroupToAdd.Location = new System.Drawing.Point(224, 8);
			this.lblGroupToAdd.Name = "lblGroupToAdd";
			this.lblGroupToAdd.Size = new System.Drawing.Size(112, 16);
			this.lblGroupToAdd.TabIndex = 2;
			this.lblGroupToAdd.Text = "Group To Add";
			// 
			// txtGroup
			// 
			this.txtGroup.Location = new System.Drawing.Point(192, 24);
			this.txtGroup.MaxLength = 50;
			this.txtGroup.Name = "txtGroup";
			this.txtGroup.Size = new System.Drawing.Size(136, 20);
			this.txtGroup.TabIndex = 3;
			// 
			// lstGroups
			// 
			this.lstGroups.Location = new System.Drawing.Point(24, 24);
			this.lstGroups.Name = "lstGroups";
			this.lstGroups.Size = new System.Drawing.Size(152, 251);
			this.lstGroups.TabIndex = 4;
			// 
			// cmdDone
			// 
			this.cmdDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdDone.Location = new System.Drawing.Point(192, 128);
			this.cmdDone.Name = "cmdDone";
			this.cmdDone.Size = new System.Drawing.Size(136, 32);
			this.cmdDone.TabIndex = 5;
			this.cmdDone.Text = "Done";
			// 
			// lblGroup
			// 
			this.lblGroup.Location = new System.Drawing.Point(80, 8);
			this.lblGroup.Name = "lblGroup";
			this.lblGroup.Size = new System.Drawing.Size(56, 16);
			this.lblGroup.TabIndex = 6;
			this.lblGroup.Text = "Groups";
			this.lblGroup.Click += new System.EventHandler(this.label3_Click);
			// 
			// frmAddDetailGroup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdDone;
			this.ClientSize = new System.Drawing.Size(344, 287);
			this.Controls.Add(this.lblGroup);
			this.Controls.Add(this.cmdDone);
			this.Controls.Add(this.lstGroups);
			this.Controls.Add(this.txtGroup);
			this.Controls.Add(this.lblGroupToAdd);
			this.Controls.Add(this.cmdAddGroup);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ControlBox = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddDetailGroup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Detail Group";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Reloads every EDetailName row into the list; a failed query shows an error and leaves
		/// the list empty, and an empty table shows a single placeholder entry instead.
		/// </summary>
		private void LoadGroupList()
		{
			if (lstGroups.Items.Count != 0) 
			{
				lstGroups.Items.Clear();
			}
			DataSet ds = null;
			string strSQL = "select * from EDetailName order by EDetailName ASC";
			try 
			{
				ds = CSUtilities.GetDataSet("GroupList", strSQL);
				if (ds == null) 
				{
                    if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                    {
                        MessageBox.Show(this, "Ha ocurrido un error obteniendo la información de grupos", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show(this, "Error retrieving Groups", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
					return ;
				}
				if (ds.Tables[0].Rows.Count == 0) 
				{
					lstGroups.Items.Add("No Detail Groups");
					return;
				}
				int iRowCount = ds.Tables[0].Rows.Count;
				for (int i = 0; i < iRowCount; i++) 
				{
					string strTemp;
					strTemp = ds.Tables[0].Rows[i]["EDetailName"].ToString();
					lstGroups.Items.Add(strTemp);
				}
			} 
			catch (Exception E) 
			{
				// Any exception during loading is reported in a message box rather than passed to
				// the caller.
				MessageBox.Show(this, E.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			} 
			finally 
			{
				// The data set is disposed whether loading succeeded, returned early or threw.
				if (ds != null) 
				{
					ds.Dispose();
				}
			}
		}

		private void cmdAddGroup_Click(object sender, System.EventArgs e)
		{
			string strGroup;
			// Trimming means text made only of spaces counts as empty.
			strGroup = txtGroup.Text.Trim();
			if (strGroup.Length == 0) 
			{
                if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    MessageBox.Show(this, "Debe indicar un grupo a agregar", "Información de grupo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MessageBox.Show(this, "You must supply a group to add", "Missing Group", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
				txtGroup.Focus();
				return;
			}
			DataSet ds = null;
			try 
			{
				// Single quotes are doubled so the name stays inside the SQL string literal; the
				// message boxes still show the trimmed name without the doubling.
				string strGroupSql = strGroup.Replace("'", "''");
				string strSQL = "Select * from EDetailName where EDetailName like '" + strGroupSql + "'";
				ds = CSUtilities.GetDataSet("DupeTest", strSQL);
				// Any matching row stops the insert and selects the text so it can be corrected.
				if (ds != null && ds.Tables[0].Rows.Count != 0) 
				{
					MessageBox.Show(this, "Group " + strGroup + " already exists", "Duplicate", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					txtGroup.Focus();
					txtGroup.SelectAll();
					return;
				}
				strSQL = "Insert into EDetailName (EDetailName) values ('" + strGroupSql + "')";
				// A return value of -1 from IssueNonQuery is treated as a failed insert.
				if (CSUtilities.IssueNonQuery(strSQL) == -1) 
				{
                    if (CSGlobals.ClubRegion == CSConstants.SPANISH)
                    {
                        MessageBox.Show(this, "Ha ocurrido un error al guardar el grupo " + strGroup, "Error al guardar información de grupo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show(this, "Error saving group " + strGroup, "Error Saving Group", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
					return;
				}
				// Reached only after the insert succeeded.
				m_Added = true;
				LoadGroupList();
				txtGroup.Text = "";
				txtGroup.Focus();
			} 
			catch (Exception E) 
			{
				MessageBox.Show(this, E.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			} 
			finally 
			{
				if (ds != null) 
				{
					ds.Dispose();
				}
			}
		}

		private void label3_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}

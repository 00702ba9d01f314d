using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ElreRia
{
	public class frmEditStates : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListBox lstStates;
        private System.Windows.Forms.TextBox txtNewState;
        private CSButton cmdAdd;
        private CSButton cmdRemove;
        private CSButton cmdDone;
        private System.Windows.Forms.Label lblState;
        private GradientLabel lblGradient;
        private CSButton buttonRemoveAll;	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public frmEditStates()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            if ( CSGlobals.ClubRegion == CSConstants.SPANISH )
            {
                this.Text = "Editar estados/provincias";
                lblGradient.Text = "Editar estados/provincias";
                lblState.Text = "Estados/Provincias";
                cmdAdd.Text = "Agregar";
                cmdDone.Text = "Aceptar";
                cmdRemove.Text = "Remover";
                buttonRemoveAll.Text = "Remover todos";
            }
			PopulateListFromDB();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditStates));
            lblGradient = new GradientLabel();
            lstStates = new System.Windows.Forms.ListBox();
            txtNewState = new System.Windows.Forms.TextBox();
            lblState = new System.Windows.Forms.Label();
            cmdAdd = new CSButton();
            cmdRemove = new CSButton();
            cmdDone = new CSButton();
            buttonRemoveAll = new CSButton();
            SuspendLayout();
            lblGradient.BeginColor = System.Drawing.Color.FromArgb(255, 247, 82);
            lblGradient.Dock = System.Windows.Forms.DockStyle.Left;
            lblGradient.DrawGradient = true;
            lblGradient.EndColor = System.Drawing.Color.Black;
            lblGradient.FlipLabel = true;
            lblGradient.FlipText = true;
            lblGradient.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)(12.75), System.Drawing.FontStyle.Bold);
            lblGradient.ForeColor = System.Drawing.Color.White;
            lblGradient.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            lblGradient.Location = new System.Drawing.Point(0, 0);
            lblGradient.Name = "lblGradient";
            lblGradient.Size = new System.Drawing.Size(24, 279);
            lblGradient.TabIndex = 0;
            lblGradient.Text = "States";
            lblGradient.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            lstStates.HorizontalExtent = 240;
            lstStates.HorizontalScrollbar = true;
            lstStates.Location = new System.Drawing.Point(24, 0);
            lstStates.Name = "lstStates";
            lstStates.Size = new System.Drawing.Size(120, 277);
            lstStates.TabIndex = 1;
            lstStates.SelectedIndexChanged += new System.EventHandler(lstStates_SelectedIndexChanged);
            txtNewState.Location = new System.Drawing.Point(166, 24);
            txtNewState.MaxLength = 64;
            txtNewState.Name = "txtNewState";
            txtNewState.Size = new System.Drawing.Size(144, 20);
            txtNewState.TabIndex = 2;
            txtNewState.TextChanged += new System.EventHandler(txtNewState_TextChanged);
            lblState.Location = new System.Drawing.Point(168, 5);
            lblState.Name = "lblState";
            lblState.Size = new System.Drawing.Size(136, 16);
            lblState.TabIndex = 3;
            lblState.Text = "State to add";
            lblState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblState.Click += new System.EventHandler(label2_Click);
            cmdAdd.Enabled = false;
            cmdAdd.Location = new System.Drawing.Point(166, 56);
            cmdAdd.Name = "cmdAdd";
            cmdAdd.Size = new System.Drawing.Size(144, 40);
            cmdAdd.TabIndex = 4;
            cmdAdd.Text = "Add";
            cmdAdd.Click += new System.EventHandler(cmdAdd_Click);
            cmdRemove.Enabled = false;
            cmdRemove.Location = new System.Drawing.Point(166, 112);
            cmdRemove.Name = "cmdRemove";
            cmdRemove.Size = new System.Drawing.Size(144, 40);
            cmdRemove.TabIndex = 5;
            cmdRemove.Text = "Remove";
            cmdRemove.Click += new System.EventHandler(cmdRemove_Click);
            cmdDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdDone.Location = new System.Drawing.Point(166, 224);
            cmdDone.Name = "cmdDone";
            cmdDone.Size = new System.Drawing.Size(144, 40);
            cmdDone.TabIndex = 6;
            cmdDone.Text = "Done";
            buttonRemoveAll.Location = new System.Drawing.Point(168,168);
            buttonRemoveAll.Name = "buttonRemoveAll";
            buttonRemoveAll.Size = new System.Drawing.Size(144, 40);
            buttonRemoveAll.TabIndex = 7;
            buttonRemoveAll.Text = "Remove All";
            buttonRemoveAll.Click += new System.EventHandler(buttonRemoveAll_Click);
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            CancelButton = (System.Windows.Forms.IButtonControl)cmdDone;
            ClientSize = new System.Drawing.Size(338, 279);
            ControlBox = false;
            Controls.Add((System.Windows.Forms.Control)this.buttonRemoveAll);
            Controls.Add((System.Windows.Forms.Control)cmdDone);
            Controls.Add((System.Windows.Forms.Control)cmdRemove);
            Controls.Add((System.Windows.Forms.Control)cmdAdd);
            Controls.Add((System.Windows.Forms.Control)lblState);
            Controls.Add((System.Windows.Forms.Control)txtNewState);
            Controls.Add((System.Windows.Forms.Control)lstStates);
            Controls.Add((System.Windows.Forms.Control)lblGradient);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmEditStates";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Edit State Entries";
            ResumeLayout(false);
            PerformLayout();
        }
		#endregion

        private void txtNewState_TextChanged(object sender, System.EventArgs e)
        {
            if ( txtNewState.Text.Trim().Length == 0 )
                cmdAdd.Enabled = false;
            else
                cmdAdd.Enabled = true;
        }

        private void lstStates_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if ( lstStates.Items.Count == 0 )
            {
                cmdRemove.Enabled = false;
            }
            else
            {
                if ( lstStates.SelectedItems.Count == 0 )
                    cmdRemove.Enabled = false;
                else
                    cmdRemove.Enabled = true;
            }
        }

        private struct ListItemHelper
        {
            public int m_StateID;
            public string  m_State;
            override public string ToString ( )
            {
                return m_State;
            }
        }

        private void PopulateListFromDB()
        {
            if ( lstStates.Items.Count != 0 )
                lstStates.Items.Clear();
            cmdRemove.Enabled = false;
			DataSet objDataSet = null;
			string longestString = "";
			try
			{
				string strSQL = "Select * from States order by State ASC";
				objDataSet = CSUtilities.GetDataSet ( "States", strSQL );
				if ( objDataSet == null )
				{
                    if ( CSGlobals.ClubRegion == CSConstants.SPANISH )
                    {
                        MessageBox.Show(this, "Error obteniendo los estados/provincias de la base de datos", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(this, "Error retrieving States from database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
					return;
				}

				for ( int i = 0; i < objDataSet.Tables[0].Rows.Count; i++ )
				{
					ListItemHelper newItem = new ListItemHelper ( );
					newItem.m_StateID = (int) objDataSet.Tables[0].Rows[i]["StateID"];
					newItem.m_State = objDataSet.Tables[0].Rows[i]["State"].ToString ( );
					lstStates.Items.Add ( newItem );
					if ( longestString.Length < newItem.m_State.Length )
						longestString = newItem.m_State;
				}
				lstStates.IntegralHeight = true;
				if ( lstStates.Items.Count != 0 )
				{
					Graphics g = lstStates.CreateGraphics ( );
					lstStates.HorizontalScrollbar = true;
					int maxWidth = (int) g.MeasureString ( longestString, lstStates.Font ).Width;
					lstStates.HorizontalExtent = maxWidth;
				}
			}
			catch ( Exception e )
			{
                MessageBox.Show(this, e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			finally
			{
				if ( objDataSet != null )
				{
					objDataSet.Dispose ( );
					objDataSet = null;
				}
			}
        }

        private void cmdAdd_Click(object sender, System.EventArgs e)
        {
            string newState = txtNewState.Text.Trim ( );
            if ( newState.Length > 12 )
            {
                if ( CSGlobals.ClubRegion == CSConstants.SPANISH )
                {
                    MessageBox.Show ( this, "Los estados/provincias deben tener 12 carácteres o menos", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
                else
                {
                    MessageBox.Show ( this, "State must be 12 characters or less", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
                txtNewState.Focus ( );
                return;
            }
            StringBuilder strInsert = new StringBuilder ("Insert into States(State) values ('", 100 );
            strInsert.Append ( newState.ToUpper().Replace ( "'", "''" ) );
            strInsert.Append ( "')" );
            try
            {
                if ( CSUtilities.IssueNonQuery ( strInsert.ToString ( ) ) == -1 )
                {
                    MessageBox.Show ( this, "Error inserting new State into database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
                    return;
                }
                PopulateListFromDB ( );
                txtNewState.Text = "";
                txtNewState.Focus();
            }
            catch ( Exception exc )
            {
                MessageBox.Show ( this, exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        private void cmdRemove_Click(object sender, System.EventArgs e)
        {
            ListItemHelper itemToRemove = (ListItemHelper) lstStates.SelectedItem;
            StringBuilder sb = new StringBuilder ( "Delete from States where StateID = ", 100 );
            sb.Append ( itemToRemove.m_StateID );
            if ( CSUtilities.IssueNonQuery ( sb.ToString ( ) ) == -1 )
            {
                if ( CSGlobals.ClubRegion == CSConstants.SPANISH )
                {
                    MessageBox.Show(this, "Ha ocurrido un error removiendo el (los) estado(s) de la base de datos", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(this, "Error removing state(s) from database", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
			else
				lstStates.Items.Remove ( itemToRemove );
        }

        private void buttonRemoveAll_Click(object sender, System.EventArgs e)
        {
            DialogResult response = DialogResult.No;
            if ( CSGlobals.ClubRegion == CSConstants.SPANISH )
            {
                response = MessageBox.Show(this, "¿Está seguro que desea remover todos los estados/provincias?", "¿Está seguro?", MessageBoxButtons.YesNo);
            }
            else
            {
                response = MessageBox.Show(this, "Are you sure you want to delete all states?", "Are you sure?", MessageBoxButtons.YesNo);
            }
            if ( response == DialogResult.Yes )
            {
                string strDelete = "Delete from States";
                CSUtilities.IssueNonQuery ( strDelete );
                lstStates.Items.Clear();
            }
        }

		private void label2_Click(object sender, System.EventArgs e)
		{
		
		}
    }
}

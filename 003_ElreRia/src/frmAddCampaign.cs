/*
 * Dialog for editing the Campaigns table: it lists every campaign by description, adds a new one
 * from the text box and deletes the selected one. The list holds ListItemHelper values, so each
 * entry shows its description but keeps the row's CampaignID for deletion. Adding reloads the
 * whole list from the database, while removing takes only that one item out of the list after the
 * delete succeeds. Add and Remove start disabled, and the text and selection handlers turn them
 * on.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Data;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmAddCampaign.
	/// </summary>
	public class frmAddCampaign : Form
	{
		private GradientLabel label1;
		private ListBox lstCampaigns;
		private TextBox txtNewCampaign;
		private CSButton cmdAdd;
		private CSButton cmdRemove;
		private CSButton cmdDone;
		private System.Windows.Forms.Label lblCampaignToAdd;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmAddCampaign()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			PopulateListFromDB();
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				Text						= "Editar campañas";
				label1.Text					= "Editar campañas";
				lblCampaignToAdd.Text		= "Campaña a añadir";
				cmdAdd.Text					= "Agregar";
				cmdDone.Text				= "Aceptar";
				cmdRemove.Text				= "Eliminar";
			}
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
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddCampaign));
		    this.label1 = new ElreRia.GradientLabel();
		    this.lstCampaigns = new System.Windows.Forms.ListBox();
		    this.txtNewCampaign = new System.Windows.Forms.TextBox();
		    this.lblCampaignToAdd = new System.Windows.Forms.Label();
		    this.cmdAdd = new ElreRia.CSButton();
		    this.cmdRemove = new ElreRia.CSButton();
		    this.cmdDone = new ElreRia.CSButton();
		    this.SuspendLayout();
		    // 
		    // label1
		    // 
		    this.label1.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(247)))), ((int)(((byte)(82)))));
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
		    this.label1.Size = new System.Drawing.Size(24, 279);
		    this.label1.TabIndex = 0;
		    this.label1.Text = "Campaigns";
		    this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		    this.label1.Click += new System.EventHandler(this.label1_Click);
		    // 
		    // lstCampaigns
		    // 
		    this.lstCampaigns.HorizontalExtent = 240;
		    this.lstCampaigns.HorizontalScrollbar = true;
		    this.lstCampaigns.Location = new System.Drawing.Point(24, 0);
		    this.lstCampaigns.Name = "lstCampaigns";
		    this.lstCampaigns.Size = new System.Drawing.Size(120, 277);
		    this.lstCampaigns.TabIndex = 1;
		    this.lstCampaigns.SelectedIndexChanged += new System.EventHandler(this.lstCampaigns_SelectedIndexChanged);
		    // 
		    // txtNewCampaign
		    // 
		    this.txtNewCampaign.Location = new System.Drawing.Point(166, 24);
		    this.txtNewCampaign.MaxLength = 64;
		    this.txtNewCampaign.Name = "txtNewCampaign";
		    this.txtNewCampaign.Size = new System.Drawing.Size(144, 20);
		    this.txtNewCampaign.TabIndex = 2;
		    this.txtNewCampaign.TextChanged += new System.EventHandler(this.txtNewCampaign_TextChanged);
		    // 
		    // lblCampaignToAdd
		    // 
		    this.lblCampaignToAdd.Location = new System.Drawing.Point(152, 5);
		    this.lblCampaignToAdd.Name = "lblCampaignToAdd";
		    this.lblCampaignToAdd.Size = new System.Drawing.Size(176, 16);
		    this.lblCampaignToAdd.TabIndex = 3;
		    this.lblCampaignToAdd.Text = "Campaign to add";
		    this.lblCampaignToAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // cmdAdd
		    // 
		    this.cmdAdd.Enabled = false;
		    this.cmdAdd.Location = new System.Drawing.Point(166, 56);
		    this.cmdAdd.Name = "cmdAdd";
		    this.cmdAdd.Size = new System.Drawing.Size(144, 40);
		    this.cmdAdd.TabIndex = 4;
		    this.cmdAdd.Text = "Add";
		    this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
		    // 
		    // cmdRemove
		    // 
		    this.cmdRemove.Enabled = false;
		    this.cmdRemove.Location = new System.Drawing.Point(166, 112);
		    this.cmdRemove.Name = "cmdRemove";
		    this.cmdRemove.Size = new System.Drawing.Size(144, 40);
		    this.cmdRemove.TabIndex = 5;
		    this.cmdRemove.Text = "Remove";
		    this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
		    // 
		    // cmdDone
		    // 
		    this.cmdDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		    this.cmdDone.Location = new System.Drawing.Point(166, 168);
		    this.cmdDone.Name = "cmdDone";
		    this.cmdDone.Size = new System.Drawing.Size(144, 40);
		    this.cmdDone.TabIndex = 6;
		    this.cmdDone.Text = "Done";
		    // 
		    // frmAddCampaign
		    // 
		    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		    this.CancelButton = this.cmdDone;
		    this.ClientSize = new System.Drawing.Size(338, 279);
		    this.ControlBox = false;
		    this.Controls.Add(this.cmdDone);
		    this.Controls.Add(this.cmdRemove);
		    this.Controls.Add(this.cmdAdd);
		    this.Controls.Add(this.lblCampaignToAdd);
		    this.Controls.Add(this.txtNewCampaign);
		    this.Controls.Add(this.lstCampaigns);
		    this.Controls.Add(this.label1);
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "frmAddCampaign";
		    this.ShowInTaskbar = false;
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		    this.Text = "Edit Campaign Entries";
		    this.ResumeLayout(false);
		    this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Add is enabled only when the text has a character other than whitespace, so "   " leaves
		/// it disabled.
		/// </summary>
		private void txtNewCampaign_TextChanged(object sender, EventArgs e)
		{
			if (txtNewCampaign.Text.Trim().Length == 0)
			{
				cmdAdd.Enabled = false;
			}
			else
			{
				cmdAdd.Enabled = true;
			}
		}

		/// <summary>
		/// Remove is enabled only when the list has items and one of them is selected.
		/// </summary>
		private void lstCampaigns_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lstCampaigns.Items.Count == 0)
			{
				cmdRemove.Enabled = false;	
			}
			else
			{
				if (lstCampaigns.SelectedItems.Count == 0)
				{
					cmdRemove.Enabled = false;			
				}
				else
				{
					cmdRemove.Enabled = true;
				}
			}
		}

		/// <summary>
		/// The ListBox shows the value of ToString, so each entry displays its description while
		/// the ID stays available for the delete.
		/// </summary>
		struct ListItemHelper
		{
			public int		m_CampaignID;
			public string	m_Description;

			public override string ToString()
			{
				return m_Description;
			}
		}

		/// <summary>
		/// Clears the list and disables Remove because no selection is left, then loads all
		/// campaigns sorted by description. A null data set means the query failed: an error
		/// message is shown and the list stays empty. The longest description is tracked so the
		/// horizontal scroll extent can be sized to fit it.
		/// </summary>
		private void PopulateListFromDB()
		{
			if (lstCampaigns.Items.Count != 0)
			{
				lstCampaigns.Items.Clear();
			}
			cmdRemove.Enabled	= false;

			DataSet		Campaigns	= null;
			string		tempString	= "";
			try
			{
				string cmdString		= "Select * from Campaigns order by Description ASC";

				Campaigns = CSUtilities.GetDataSet("Campaigns",cmdString);
				if (Campaigns == null)
				{
					//then there was an error
					if (CSGlobals.ClubRegion == CSConstants.SPANISH)
					{
						MessageBox.Show(this, "Ha ocurrido un error al obtener la información de las campañas de la base de datos", "Error",  MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
					else
					{
						MessageBox.Show(this, "Error retrieving campaigns from database","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					}
					return;
				}

				for (int i=0;i<Campaigns.Tables[0].Rows.Count;i++)
				{
					ListItemHelper	thisListItemHelper = new ListItemHelper();
					// The cast needs CampaignID to be an int; any other column type throws, and
					// the catch below shows the exception's message.
					thisListItemHelper.m_CampaignID		= (int)Campaigns.Tables[0].Rows[i]["CampaignID"];
					thisListItemHelper.m_Description	= Campaigns.Tables[0].Rows[i]["Description"].ToString();
					lstCampaigns.Items.Add(thisListItemHelper);

					// find what string has the most letters
					if (tempString.Length < thisListItemHelper.m_Description.Length)
					{
						tempString = thisListItemHelper.m_Description;
					}
				}
				lstCampaigns.IntegralHeight = true;
					// changed the extent based on how long the names really are
				if (lstCampaigns.Items.Count != 0)
				{		
					Graphics	gr = lstCampaigns.CreateGraphics();
					lstCampaigns.HorizontalScrollbar = true;
					// Measures the string in the list's font, and the cast truncates the width, so
					// 180.6 pixels gives an extent of 180.
					int thisExtent	= (int)gr.MeasureString(tempString,lstCampaigns.Font).Width;
					lstCampaigns.HorizontalExtent = (int)thisExtent;
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(this, e.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
			finally	// always release resources in this fashion
			{
				// The data set is disposed whether loading succeeded, returned early or threw.
				if (Campaigns != null)
				{
					Campaigns.Dispose();
					Campaigns = null;
				}
			}
		}

		private void cmdAdd_Click(object sender, EventArgs e)
		{
			string	newData = txtNewCampaign.Text.Trim();
			
			// The 64-character limit applies to the trimmed text and matches the text box's
			// MaxLength.
			if (newData.Length > 64)
			{
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					MessageBox.Show(this, "El nombre de la campaña debe tener 64 carácteres o menos", "Error",  MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				else
				{
					MessageBox.Show(this, "Campaign must be 64 characters or less", "Error",  MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				txtNewCampaign.Focus();
			}
			else
			{
				StringBuilder cmdString		= new StringBuilder("Insert into Campaigns(Description) values ('",100);
				// Doubles each single quote so the text stays inside the SQL string literal,
				// turning Bob's into Bob''s.
				cmdString.Append(newData.Replace("'", "''"));
				cmdString.Append("')");
				try
				{
					// A result of -1 is taken as failure; the list and the text box are left as
					// they were, so the user can try again.
					if (CSUtilities.IssueNonQuery(cmdString.ToString()) == -1) 
					{
						// error
						if (CSGlobals.ClubRegion == CSConstants.SPANISH)
						{
							MessageBox.Show(this, "Ha ocurrido un error insertando una campaña en la base de datos", "Error",  MessageBoxButtons.OK, MessageBoxIcon.Stop);
						}
						else
						{
							MessageBox.Show(this, "Error inserting new campaign into database", "Error",  MessageBoxButtons.OK, MessageBoxIcon.Stop);
						}
						return;
					}
					PopulateListFromDB();						
					txtNewCampaign.Text			= "";
					txtNewCampaign.Focus();
				}
				catch (Exception ee)
				{
					MessageBox.Show(this, ee.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}			
			}
		}

		private void cmdRemove_Click(object sender, EventArgs e)
		{
			// The cast depends on an item being selected, which is the only time Remove is
			// enabled.
			ListItemHelper	thisListItemHelper = (ListItemHelper)lstCampaigns.SelectedItem;
			StringBuilder cmdString		= new StringBuilder("Delete from Campaigns where CampaignID = ", 100);
			cmdString.Append(thisListItemHelper.m_CampaignID);
			
			// On success only this item is removed from the list, without reloading from the
			// database.
			if (CSUtilities.IssueNonQuery(cmdString.ToString()) == -1) 
			{
				// error
				if (CSGlobals.ClubRegion == CSConstants.SPANISH)
				{
					MessageBox.Show(this, "Ha ocurrido un error removiendo una campaña en la base de datos", "Error",  MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				else
				{
					MessageBox.Show(this, "Error removing campaign from database", "Error",  MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
			else lstCampaigns.Items.Remove(thisListItemHelper);		
		}

		private void label1_Click(object sender, EventArgs e)
		{
		
		}
	}
}

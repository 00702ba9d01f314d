/*
 * Lets the user add detail items to detail groups stored in the database. The constructor fills
 * the group combo. Picking a group fills the list with that group's items. Add Item checks for a
 * duplicate, inserts the row, sets Added and reloads the list. Placeholder combo entries carry
 * group ID -1, and every handler treats that ID as "no group chosen".
 */
using System;
using System.Drawing;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmDetailItem.
	/// </summary>
	public class frmDetailItem : System.Windows.Forms.Form
	{
		private GradientLabel label1;
		private System.Windows.Forms.ComboBox cboCategories;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblDetailItemDescription;
		private System.Windows.Forms.ListBox lstDetailItems;
		private CSButton cmdAddItem;
		private CSButton cmdDone;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtItem;

		/// <summary>
		/// Becomes true after at least one insert succeeds during this dialog and never resets. A
		/// caller can read it after the dialog closes to decide whether to refresh.
		/// </summary>
		public bool Added
		{
			get{ return m_Added; }
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private bool m_Added = false;

		public frmDetailItem()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			LoadDetailCategoriesFromDB();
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
			this.cboCategories = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lblDetailItemDescription = new System.Windows.Forms.Label();
			this.lstDetailItems = new System.Windows.Forms.ListBox();
			this.cmdAddItem = new ElreRia.CSButton();
			this.cmdDone = new ElreRia.CSButton();
			this.label3 = new System.Windows.Forms.Label();
			this.txtItem = new System.Windows.Forms.TextBox();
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
			this.label1.Size = new System.Drawing.Size(24, 271);
			this.label1.TabIndex = 0;
			this.label1.Text = "Add Detail Items";
			// 
			// cboCategories
			// 
			this.cboCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCategories.Location = new System.Drawing.Point(184, 24);
			this.cboCategories.Name = "cboCategories";
			this.cboCategories.Size = new System.Drawing.Size(152, 21);
			this.cboCategories.TabIndex = 1;
			this.cboCategories.SelectedIndexChanged += new System.EventHandler(this.cboCategories_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(224, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(71, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Detail Groups";
			// 
			// lblDetailItemDescription
			// 
			this.lblDetailItemDescription.AutoSize = true;
			this.lblDetailItemDescription.Location = new System.Drawing.Point(24, 8);
			this.lblDetailItemDescription.Name = "lblDetailItemDescription";
			this.lblDetailItemDescription.Size = new System.Drawing.Size(62, 13);
			this.lblDetailItemDescription.TabIndex = 4;
			this.lblDetailItemDescription.Text = "Detail Items";
			// 
			// lstDetailItems
			// 
			this.lstDetailItems.Location = new System.Drawing.Point(24, 24);
			this.lstDetailItems.Name = "lstDetailItems";
			this.lstDetailItems.Size = new System.Drawing.Size(136, 251);
			this.lstDetailItems.TabIndex = 5;
			// 
			// cmdAddItem
			// 
			this.cmdAddItem.Location = new System.Drawing.Point(184, 120);
			this.cmdAddItem.Name = "cmdAddItem";
			this.cmdAddItem.Size = new System.Drawing.Size(152, 32);
			this.cmdAddItem.TabIndex = 6;
			this.cmdAddItem.Text = "Add Item";
			this.cmdAddItem.Click += new System.EventHandler(this.cmdAddItem_Click);
			// 
			// cmdDone
			// 
			this.cmdDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdDone.Location = new System.Drawing.Point(184, 176);
			this.cmdDone.Name = "cmdDone";
			this.cmdDone.Size = new System.Drawing.Size(152, 32);
			this.cmdDone.TabIndex = 7;
			this.cmdDone.Text = "Done";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(227, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 13);
			this.label3.TabIndex = 8;
			this.label3.Text = "Item To Add";
			// 
			// txtItem
			// 
			this.txtItem.Location = new System.Drawing.Point(184, 80);
			this.txtItem.MaxLength = 50;
			this.txtItem.Name = "txtItem";
			this.txtItem.Size = new System.Drawing.Size(152, 20);
			this.txtItem.TabIndex = 9;
			// 
			// frmDetailItem
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdDone;
			this.ClientSize = new System.Drawing.Size(342, 271);
			this.ControlBox = false;
			this.Controls.Add(this.txtItem);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmdDone);
			this.Controls.Add(this.cmdAddItem);
			this.Controls.Add(this.lstDetailItems);
			this.Controls.Add(this.lblDetailItemDescription);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cboCategories);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDetailItem";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Detail Items";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Entry stored in the combo; the combo displays each item through ToString, so the group
		/// name is what the user sees.
		/// </summary>
		struct DetailGroups
		{
			public override string ToString()
			{
				return(m_GroupName);
			}

			public int m_GroupID;
			public string m_GroupName;
		}
		private void LoadDetailCategoriesFromDB()
		{
			if( cboCategories.Items.Count != 0 )
				cboCategories.Items.Clear();

			System.Data.DataSet ds = null;

			try
			{
				String sqlText = "Select * from EDetailName order by EDetailName ASC";
		
				ds = ElreRia.CSUtilities.GetDataSet("DetailGroups",sqlText);

				//Check to see if this worked

				if (ds == null || ds.Tables[0].Rows.Count == 0)
				{
					// A null DataSet means the query failed and gets an error box; an empty table
					// quietly falls through to the single placeholder.
					if( ds == null )
						MessageBox.Show(this,"Error retrieving Detail Groups","Error",MessageBoxButtons.OK,MessageBoxIcon.Error); 

					DetailGroups dg;
					dg.m_GroupID	= -1;
					dg.m_GroupName	= "No Groups";
					// With only the placeholder present there is no real group to add to.
					cmdAddItem.Enabled	= false;
					cboCategories.Items.Add(dg);
					cboCategories.SelectedIndex = 0;
					return; //there's no data return  
				} 

				// The placeholder sits at index 0, ahead of the groups in name order, so three
				// rows give four combo entries.
				DetailGroups d;
				d.m_GroupID			= -1;
				d.m_GroupName		= "Select a Group";
				cboCategories.Items.Add(d);

				int nRowCount = ds.Tables[0].Rows.Count;
			
				for (int i = 0; i < nRowCount; i++) 
				{
					DetailGroups dg;
					dg.m_GroupID	= (int)ds.Tables[0].Rows[i]["EDetailNameID"];
					dg.m_GroupName	= ds.Tables[0].Rows[i]["EDetailName"].ToString();
					cboCategories.Items.Add(dg);
				} 
				// Selecting index 0 raises SelectedIndexChanged, which clears the list and stops
				// at the placeholder's ID.
				cboCategories.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this,ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
				// Runs on the early returns and after exceptions as well.
				if( ds != null )
					ds.Dispose();
			}
		}

		private void cboCategories_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DetailGroups dg;
			// Index -1 occurs when the selection is cleared, as cmdAddItem_Click does on purpose.
			if( cboCategories.SelectedIndex == -1 )
			{
				dg.m_GroupID	= -1;
				dg.m_GroupName	= "";
			} 
			else 
			{
				dg = (DetailGroups)cboCategories.SelectedItem;
			}
			if( lstDetailItems.Items.Count != 0 )
				lstDetailItems.Items.Clear();

			// Placeholders leave the list empty and keep the previous description text.
			if( dg.m_GroupID == -1 ) return;

			lblDetailItemDescription.Text = "Items for Group " + dg.m_GroupName;
			LoadListBoxFromID(dg.m_GroupID);
		}
		private void LoadListBoxFromID(int ID)
		{
			if( lstDetailItems.Items.Count != 0 )
				lstDetailItems.Items.Clear();

			// ID comes only from a DetailGroups entry, so it is always an int.
			String sqlText = "Select EDetailCategory from EDetailCategory where EDetailNameID = " + ID;
			
			System.Data.DataSet ds = null;

			try
			{
				ds = ElreRia.CSUtilities.GetDataSet("Items",sqlText);

				//Check to see if this worked

				if (ds == null || ds.Tables[0].Rows.Count == 0)
				{
					// A group with no items simply leaves the list empty.
					return; //there's no data return  
				} 

				int nRowCount = ds.Tables[0].Rows.Count;
			
				for (int i = 0; i < nRowCount; i++) 
				{
					lstDetailItems.Items.Add(ds.Tables[0].Rows[i]["EDetailCategory"].ToString());
				} 
			}
			catch (Exception ex)
			{
				MessageBox.Show(this,ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
				if( ds != null )
					ds.Dispose();
			}
		}

		private void cmdAddItem_Click(object sender, System.EventArgs e)
		{
			if( cboCategories.SelectedIndex == -1 )
			{
				MessageBox.Show(this,"You must choose a group to add an item to","Choose A Group",MessageBoxButtons.OK,MessageBoxIcon.Information);
				cboCategories.Focus();
				return;
			}

			DetailGroups dg = (DetailGroups)cboCategories.SelectedItem;

			// Rejects the "Select a Group" and "No Groups" placeholders, which pass the index
			// check above.
			if( dg.m_GroupID == -1 )
			{
				MessageBox.Show(this,"You must choose a group to add an item to","Choose A Group",MessageBoxButtons.OK,MessageBoxIcon.Information);
				cboCategories.Focus();
				return;
			}
			
			String strItem	= txtItem.Text.Trim();

			if( strItem.Length == 0 )
			{
				MessageBox.Show(this,"You must specify an item to add","Specify An Item",MessageBoxButtons.OK,MessageBoxIcon.Information);
				txtItem.Focus();
				return;
			}

			// Single quotes are doubled so the text stays inside a SQL literal, e.g. O'Neil
			// becomes O''Neil. The same escaped string feeds both the duplicate check and the
			// insert.
			String sqlItem	= strItem.Replace("'", "''");
			String sqlText	= "Select * from EDetailCategory where EDetailNameID = " + dg.m_GroupID + " and EDetailCategory like '" + sqlItem + "'";
			
			System.Data.DataSet ds = null;

			try
			{
				ds = ElreRia.CSUtilities.GetDataSet("Duplicates",sqlText);

				//Check to see if this worked
				if (ds == null )
				{
					MessageBox.Show(this,"Error checking for duplicate entries","Error",MessageBoxButtons.OK,MessageBoxIcon.Information); 
					return; //error retrieving data
				} 
				else if( ds.Tables[0].Rows.Count != 0 )
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder("Item ",200);
					sb.Append(strItem);
					sb.Append(" already exists for group ");
					sb.Append(dg.m_GroupName);

					MessageBox.Show(this,sb.ToString(),"Duplicate",MessageBoxButtons.OK,MessageBoxIcon.Information); 
		
					txtItem.Focus();
					txtItem.SelectAll();
					return; //there's duplicates to skip it
				} 
				System.Text.StringBuilder sb2 = new System.Text.StringBuilder("Insert into EDetailCategory (EDetailNameID, EDetailCategory) values (",300);
				sb2.Append(dg.m_GroupID);
				sb2.Append(",'");
				sb2.Append(sqlItem);
				sb2.Append("')");
				// A return of -1 is the only value treated as a failed insert.
				int nRetVal = CSUtilities.IssueNonQuery(sb2.ToString());

				if( nRetVal == -1 )
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder("Error inserting Item ",200);
					sb.Append(strItem);
					sb.Append(" for Group ");
					sb.Append(dg.m_GroupName);

					MessageBox.Show(this,sb.ToString(),"Error",MessageBoxButtons.OK,MessageBoxIcon.Error); 
					return;
				}
					
				m_Added = true;
				int nIndex = cboCategories.SelectedIndex;
				// Assigning the same index again would not raise SelectedIndexChanged. Going
				// through -1 fires it twice: first clearing the list, then reloading it with the
				// new item.
				cboCategories.SelectedIndex = -1;
				cboCategories.SelectedIndex = nIndex;
				txtItem.Text = "";
				txtItem.Focus();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this,ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			finally
			{
				if( ds != null )
					ds.Dispose();
			}
		}
	}
}

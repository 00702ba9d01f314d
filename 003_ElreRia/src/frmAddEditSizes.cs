/*
 * Maintains the Sizes table through a dialog. The list box is filled from the table, each entry
 * carrying its SizeID and description, and selecting an entry copies both into m_SelectedSizeID
 * and m_SelectedSizeDescription. The Add and Edit buttons each toggle a mode flag; while a mode is
 * active the other button is disabled and the text box and Save are enabled. Save rejects empty
 * text or a description already in the table, then inserts or updates according to the mode,
 * resets the buttons and reloads the list.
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
	/// Summary description for frmAddEdit_Sizes.
	/// </summary>
	public class frmAddEditSizes : System.Windows.Forms.Form
	{
		private struct SizeStruct
		{
            public string size;
            public int sizeID;

            /// <summary>
            /// The list box displays items through ToString, so each entry shows only its
            /// description while the ID stays attached for the selection handler.
            /// </summary>
            public override string ToString()
			{
                return size.ToString();
			}
		}


		private System.Windows.Forms.ListBox listBoxSizes;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSize;
		private CSButton buttonAdd;
		private GradientLabel labelG;
		private CSButton buttonEdit;
		private CSButton buttonSave;
		private CSButton buttonDone;
		private int m_SelectedSizeID;
		private string m_SelectedSizeDescription;
		private bool m_IsAdding;
		private bool m_IsEditing;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// PopulateSizeList has to run after InitializeComponent because it fills listBoxSizes.
		/// Both modes start off, so the text box and Save stay disabled until Add or Edit is
		/// pressed.
		/// </summary>
		public frmAddEditSizes()
		{
			InitializeComponent();
			PopulateSizeList();
			m_SelectedSizeID = 0;
			m_SelectedSizeDescription = "";
			buttonSave.Enabled = false;
			m_IsAdding = false;
			m_IsEditing = false;
			txtSize.Enabled = false;
		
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
			this.labelG = new GradientLabel();
			this.listBoxSizes = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtSize = new System.Windows.Forms.TextBox();
			this.buttonAdd = new CSButton();
			this.buttonEdit = new CSButton();
			this.buttonSave = new CSButton();
			this.buttonDone = new CSButton();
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
			this.labelG.Size = new System.Drawing.Size(20, 413);
			this.labelG.TabIndex = 0;
			this.labelG.Text = "Sizes";
			this.labelG.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// listBoxSizes
			// 
			this.listBoxSizes.Location = new System.Drawing.Point(48, 16);
			this.listBoxSizes.Name = "listBoxSizes";
			this.listBoxSizes.Size = new System.Drawing.Size(192, 303);
			this.listBoxSizes.TabIndex = 0;
			this.listBoxSizes.SelectedIndexChanged += new System.EventHandler(this.listBoxSizes_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(320, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Size";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// txtSize
			// 
			this.txtSize.Location = new System.Drawing.Point(304, 40);
			this.txtSize.Name = "txtSize";
			this.txtSize.Size = new System.Drawing.Size(144, 20);
			this.txtSize.TabIndex = 2;
			
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(304, 80);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(136, 32);
			this.buttonAdd.TabIndex = 3;
			this.buttonAdd.Text = "Add New Size";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Location = new System.Drawing.Point(304, 136);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(136, 32);
			this.buttonEdit.TabIndex = 4;
			this.buttonEdit.Text = "Edit Size";
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(304, 192);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(136, 32);
			this.buttonSave.TabIndex = 5;
			this.buttonSave.Text = "Save";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonDone
			// 
			this.buttonDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonDone.Location = new System.Drawing.Point(304, 256);
			this.buttonDone.Name = "buttonDone";
			this.buttonDone.Size = new System.Drawing.Size(136, 32);
			this.buttonDone.TabIndex = 6;
			this.buttonDone.Text = "Done";
			// 
			// frmAddEditSizes
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(566, 413);
			this.ControlBox = false;
			this.Controls.Add(this.buttonDone);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.txtSize);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listBoxSizes);
			this.Controls.Add(this.labelG);
			this.Name = "frmAddEditSizes";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmAddEditSizes";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void PopulateSizeList()
		{
			if (listBoxSizes.Items.Count > 0)
			{
				listBoxSizes.Items.Clear();
			}
			string strSQL;
			strSQL = "SELECT * FROM Sizes ORDER BY Description";


            // A null DataSet or an empty first table leaves the list empty.
            DataSet ds = CSUtilities.GetDataSet("sizes", strSQL);
			if ((ds != null) && (ds.Tables[0].Rows.Count  > 0 ))
			{
				int count;
				for (count = 0; count < ds.Tables[0].Rows.Count; count++)
				{
                    string strDescription = ds.Tables[0].Rows[count]["Description"].ToString();
					SizeStruct sz;
                    sz.size = strDescription;
                    // The cast requires the SizeID column to hold an int; any other type throws
                    // InvalidCastException.
                    sz.sizeID = (int)ds.Tables[0].Rows[count]["SizeID"];
					listBoxSizes.Items.Add(sz );
				}
			}
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// The text is cleared both when entering Add mode and when cancelling it.
			txtSize.Text = "";
			txtSize.Focus();
			if (m_IsAdding)
			{
				m_IsAdding = false;
				buttonSave.Enabled = false;
				buttonEdit.Enabled = true;
				buttonAdd.Text = "Add New";
				txtSize.Enabled = false;
			}
			else
			{
				m_IsAdding = true;
				buttonSave.Enabled = true;
				buttonEdit.Enabled = false;
				buttonAdd.Text = "Cancel";
				txtSize.Enabled = true;
			}
		}

		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			if (m_IsEditing)
			{
				m_IsEditing = false;
				buttonSave.Enabled = false;
				buttonAdd.Enabled = true;
				buttonEdit.Text = "Edit Size";
				txtSize.Text = "";
				txtSize.Enabled = false;
			}
			else
			{
				// Zero means nothing has been selected since the form opened, because only the
				// selection handler assigns this field.
				if (m_SelectedSizeID == 0)
				{
					MessageBox.Show("You must select a size from the list");
				}
				else
				{
					m_IsEditing = true;
					buttonSave.Enabled = true;
					buttonAdd.Enabled = false;
					buttonEdit.Text = "Cancel";
					txtSize.Text = m_SelectedSizeDescription;
					txtSize.Enabled = true;
					txtSize.Focus();
				}
			}
		}

		private void listBoxSizes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedItem becomes null when PopulateSizeList clears the list; the previous ID and
			// description are kept in that case.
			if (listBoxSizes.SelectedItem == null)
				return;
			SizeStruct sz;
			sz = (SizeStruct)listBoxSizes.SelectedItem;
            m_SelectedSizeID = sz.sizeID;
            m_SelectedSizeDescription = sz.size;
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			SaveChanges();
		}

		private void SaveChanges()
		{
			if (txtSize.Text.Length <= 0)
			{
				MessageBox.Show("You must enter a size to add or edit");
			}
			else
			{
				StringBuilder builder;
				// Each single quote is doubled so the text fits inside a SQL string literal, e.g.
				// 5'6 becomes 5''6.
				string strSize = txtSize.Text.Replace("'", "''");
				// Check for existing size
				builder = new StringBuilder("Select * FROM Sizes WHERE Description = '");
				builder.Append(strSize);
				builder.Append("'");

				// Any row with the same description blocks the save, including during an edit.
				DataSet dsCurrentSize = CSUtilities.GetDataSet("dupSize", builder.ToString());
				if ((dsCurrentSize != null) && (dsCurrentSize.Tables[0].Rows.Count > 0) )
				{
					MessageBox.Show("You have entered a size that is already used, try again");
				}
				else
				{
					// Any save that is not an add is treated as an edit of m_SelectedSizeID.
					if (m_IsAdding)
					{
						builder = new StringBuilder("INSERT INTO Sizes (Description) VALUES('");
						builder.Append(strSize);
						builder.Append("')");
						CSUtilities.IssueNonQuery(builder.ToString());
						

					}
					else
					{
						builder = new StringBuilder("UPDATE Sizes SET Description = '");
						builder.Append(strSize);
						builder.Append("' WHERE SizeID = ");
						builder.Append(m_SelectedSizeID);
						CSUtilities.IssueNonQuery(builder.ToString());
					}

					m_IsEditing = false;
					m_IsAdding = false;
					buttonEdit.Text = "Edit Size";
					buttonAdd.Text = "Add New Size";
					buttonEdit.Enabled = true;
					buttonAdd.Enabled = true;
					buttonSave.Enabled = false;
					txtSize.Text = "";
					txtSize.Focus();
					// The list is reloaded only after the write, so a new or renamed size appears
					// in description order.
					PopulateSizeList();
					txtSize.Enabled = false;
				}

			}
		}
	}
}

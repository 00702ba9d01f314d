/*
 * A Windows Forms dialog that lists, adds and edits rows of the Commissions table.
 * PopulateListView loads every row into the list: the description, the formatted rate, a hidden P
 * or D type code, and the row ID stored in the item Tag. Selecting a row copies those values into
 * the edit fields and into m_CommissionsID. Add New or Edit sets one of two mode flags and unlocks
 * the fields through SetControlsReadOnly. Save validates the input, runs an INSERT or UPDATE
 * depending on the flag, then clears both flags, relocks the fields and reloads the list.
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
	public class frmAddEditCommissions : System.Windows.Forms.Form
	{
		private GradientLabel labelG;
		private CSButton buttonCancel;
		private CSButton buttonSave;
		private CSButton buttonDone;
		private CSButton buttonEdit;
		private CSButton buttonAddNew;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.ColumnHeader colCommissionRate;
		private System.Windows.Forms.ColumnHeader colCommissionRateID;
		private System.Windows.Forms.ListView listViewCommissionRates;
		System.ComponentModel.Container components = null;
		/// <summary>
		/// Add New and Edit each set one of m_IsAdding and m_IsEditing and clear the other, and
		/// Save clears both; the flag that is set decides between INSERT and UPDATE.
		/// </summary>
		private bool m_IsAdding;
		private System.Windows.Forms.TextBox txtCommissionRate;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioButtonCurrency;
		private System.Windows.Forms.RadioButton radioButtonPercentage;
		private bool m_IsEditing;
		/// <summary>
		/// Holds the ID that UPDATE targets; it is taken from the item Tag whenever the list
		/// selection changes.
		/// </summary>
		private int m_CommissionsID;
		private System.Windows.Forms.ColumnHeader colType;
		/// <summary>
		/// "P" means a percentage; any other value is shown and saved as currency, "D".
		/// </summary>
		private string m_CommissionType;

		public frmAddEditCommissions()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The list is filled and its top row selected before the fields are locked, so the
			// form opens in view mode showing the first commission.
			PopulateListView();
			m_IsAdding = false;
			m_IsEditing = false;
			txtDescription.ReadOnly = true;
			txtCommissionRate.ReadOnly = true;
			buttonSave.Enabled = false;
			buttonCancel.Enabled = false;
			SizeListControl();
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
			this.buttonCancel = new CSButton();
			this.buttonSave = new CSButton();
			this.buttonDone = new CSButton();
			this.buttonEdit = new CSButton();
			this.buttonAddNew = new CSButton();
			this.txtCommissionRate = new System.Windows.Forms.TextBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.listViewCommissionRates = new System.Windows.Forms.ListView();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.colCommissionRate = new System.Windows.Forms.ColumnHeader();
			this.colCommissionRateID = new System.Windows.Forms.ColumnHeader();
			this.colType = new System.Windows.Forms.ColumnHeader();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioButtonCurrency = new System.Windows.Forms.RadioButton();
			this.radioButtonPercentage = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelG
			// 
			this.labelG.BeginColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(247)), ((System.Byte)(82)));
			this.labelG.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelG.DrawGradient = true;
			this.labelG.EndColor = System.Drawing.Color.Black;
			this.labelG.FlipLabel = true;
			this.labelG.FlipText = true;
			this.labelG.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelG.ForeColor = System.Drawing.Color.White;
			this.labelG.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.labelG.Location = new System.Drawing.Point(0, 0);
			this.labelG.Name = "labelG";
			this.labelG.Size = new System.Drawing.Size(24, 496);
			this.labelG.TabIndex = 0;
			this.labelG.Text = "COMMISSIONS";
			this.labelG.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(392, 173);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(104, 32);
			this.buttonCancel.TabIndex = 19;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(392, 125);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(104, 32);
			this.buttonSave.TabIndex = 18;
			this.buttonSave.Text = "Save";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonDone
			// 
			this.buttonDone.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonDone.Location = new System.Drawing.Point(392, 222);
			this.buttonDone.Name = "buttonDone";
			this.buttonDone.Size = new System.Drawing.Size(104, 32);
			this.buttonDone.TabIndex = 17;
			this.buttonDone.Text = "Done";
			// 
			// buttonEdit
			// 
			this.buttonEdit.Location = new System.Drawing.Point(392, 83);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(104, 32);
			this.buttonEdit.TabIndex = 16;
			this.buttonEdit.Text = "Edit";
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// buttonAddNew
			// 
			this.buttonAddNew.Location = new System.Drawing.Point(392, 35);
			this.buttonAddNew.Name = "buttonAddNew";
			this.buttonAddNew.Size = new System.Drawing.Size(104, 32);
			this.buttonAddNew.TabIndex = 15;
			this.buttonAddNew.Text = "Add New";
			this.buttonAddNew.Click += new System.EventHandler(this.buttonAddNew_Click);
			// 
			// txtCommissionRate
			// 
			this.txtCommissionRate.Location = new System.Drawing.Point(293, 55);
			this.txtCommissionRate.Name = "txtCommissionRate";
			this.txtCommissionRate.Size = new System.Drawing.Size(112, 20);
			this.txtCommissionRate.TabIndex = 14;
			this.txtCommissionRate.LostFocus += new System.EventHandler(this.txtCommissionRate_LostFocus);
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(20, 55);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(248, 20);
			this.txtDescription.TabIndex = 11;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(293, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 15);
			this.label2.TabIndex = 13;
			this.label2.Text = "Commission Rate";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(27, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(248, 15);
			this.label1.TabIndex = 12;
			this.label1.Text = "Description";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// listViewCommissionRates
			// 
			this.listViewCommissionRates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									   this.colDescription,
																									   this.colCommissionRate,
																									   this.colCommissionRateID,
																									   this.colType});
			this.listViewCommissionRates.FullRowSelect = true;
			this.listViewCommissionRates.Location = new System.Drawing.Point(104, 21);
			this.listViewCommissionRates.MultiSelect = false;
			this.listViewCommissionRates.Name = "listViewCommissionRates";
			this.listViewCommissionRates.Size = new System.Drawing.Size(264, 248);
			this.listViewCommissionRates.TabIndex = 10;
			this.listViewCommissionRates.UseCompatibleStateImageBehavior = false;
			this.listViewCommissionRates.View = System.Windows.Forms.View.Details;
			this.listViewCommissionRates.SelectedIndexChanged += new System.EventHandler(this.listViewCommissionRates_SelectedIndexChanged);
			// 
			// colDescription
			// 
			this.colDescription.Text = "Description";
			this.colDescription.Width = 170;
			// 
			// colCommissionRate
			// 
			this.colCommissionRate.Text = "Rate";
			this.colCommissionRate.Width = 85;
			// 
			// colCommissionRateID
			// 
			this.colCommissionRateID.Text = "ID";
			this.colCommissionRateID.Width = 0;
			// 
			// colType
			// 
			this.colType.Text = "type";
			this.colType.Width = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Controls.Add(this.txtCommissionRate);
			this.groupBox1.Controls.Add(this.txtDescription);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(67, 284);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(460, 139);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Current Commission";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radioButtonCurrency);
			this.groupBox2.Controls.Add(this.radioButtonPercentage);
			this.groupBox2.Location = new System.Drawing.Point(20, 83);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(387, 49);
			this.groupBox2.TabIndex = 15;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Commission Type";
			// 
			// radioButtonCurrency
			// 
			this.radioButtonCurrency.Location = new System.Drawing.Point(220, 21);
			this.radioButtonCurrency.Name = "radioButtonCurrency";
			this.radioButtonCurrency.Size = new System.Drawing.Size(147, 18);
			this.radioButtonCurrency.TabIndex = 1;
			this.radioButtonCurrency.Text = "Currency Basis";
			// 
			// radioButtonPercentage
			// 
			this.radioButtonPercentage.Location = new System.Drawing.Point(20, 21);
			this.radioButtonPercentage.Name = "radioButtonPercentage";
			this.radioButtonPercentage.Size = new System.Drawing.Size(147, 19);
			this.radioButtonPercentage.TabIndex = 0;
			this.radioButtonPercentage.Text = "Percentage basis";
			// 
			// frmAddEditCommissions
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(704, 496);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonDone);
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.buttonAddNew);
			this.Controls.Add(this.listViewCommissionRates);
			this.Controls.Add(this.labelG);
			this.Name = "frmAddEditCommissions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add Edit Commissions";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Private Methods
		private void PopulateListView()
		{
			// Clearing first keeps reloads after Save or Cancel from adding duplicate rows.
			listViewCommissionRates.Items.Clear();
			string strSql = "Select * From Commissions";
			DataSet ds =CSUtilities.GetDataSet("commissions",strSql); 
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				string [] strings = new string[4];
				int commissionRate = 0;
				for (int i=0; i < ds.Tables[0].Rows.Count; i++)
				{
					m_CommissionType = ds.Tables[0].Rows[i]["CommissionType"].ToString();
					// The unboxing cast requires Amount to come back as an int, or it throws.
					commissionRate = (int)ds.Tables[0].Rows[i]["Amount"];
					m_CommissionsID = (int)ds.Tables[0].Rows[i]["CommissionsID"];
					strings[0] = ds.Tables[0].Rows[i]["Description"].ToString();
					if (m_CommissionType == "P")
					{
						strings[1] = CSUtilities.FormatNumberToPercent(commissionRate,true);
						strings[2] = "P";
					}
					else
					{
						strings[1] = CSUtilities.FormatNumberToMoney(commissionRate,true);
						strings[2] = "D";
					}
					ListViewItem lvi = new ListViewItem(strings);
					// The Tag carries the row ID, which the selection handler reads back into
					// m_CommissionsID.
					lvi.Tag = m_CommissionsID;
					listViewCommissionRates.Items.Add(lvi);
				}
				// Selecting the top item raises SelectedIndexChanged, which fills the edit fields
				// from the first row.
				listViewCommissionRates.TopItem.Selected = true;
			}
		}


		private void buttonAddNew_Click(object sender, System.EventArgs e)
		{
			//clear out the text fields
			//enable typing
			//any text being in these fields means that we are adding
			//when the save button is hit we add to the database
			m_IsAdding = true;
			m_IsEditing =false;
			this.txtDescription.Text = "";
			this.txtCommissionRate.Text = "";
			// Both type radios are cleared, so Save refuses the new row until a type is picked.
			radioButtonPercentage.Checked = false;
			radioButtonCurrency.Checked = false;
			SetControlsReadOnly(false);
			this.txtDescription.Focus();
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			//save the text that is in the text boxes
			//to the database
			string description = txtDescription.Text;
			string commissionRate = txtCommissionRate.Text;

			// The checks run in this order: type, description, amount. The first failure shows a
			// message and returns with the mode unchanged.
			if (radioButtonCurrency.Checked == false && radioButtonPercentage.Checked == false)
			{
				MessageBox.Show("You must select either percentage or currency");
				return;
			}
			if (description.Length <= 0)
			{
				MessageBox.Show("You must enter a description");
				return;
			}
			if (commissionRate.Length <= 0)
			{
				MessageBox.Show("You must enter a commission amount");
				return;
			}
			string commissionType = "D";
			//if the commission is percentage then cut the percentage off it all together
			if (radioButtonPercentage.Checked == true)
			{
				commissionType = "P";
				string temp = commissionRate;
				// Text loaded from the list is the formatted display value, so a trailing % is
				// stripped before cleanup.
				if (temp.EndsWith("%"))
				{
					commissionRate = temp.Substring(0,temp.Length - 1);
				}
				commissionRate = commissionRate.Trim();
				commissionRate = CSUtilities.fixPercentageText(commissionRate);
				//now we need to pad with zeros before
				commissionRate = CSUtilities.RemoveFormatting(commissionRate).ToString();
				// Left-pads to at least five characters, for example "125" becomes "00125".
				while (commissionRate.Length < 5)
				{
					commissionRate = "0" + commissionRate;
				}
			}

			StringBuilder sb = new StringBuilder(150);
			// Doubling single quotes stops a description such as it's from ending the SQL string
			// literal early.
			description = description.Replace("'","''");
			// If neither flag is set, no SQL runs, but the form still relocks and reloads.
			if (m_IsAdding)
			{
				sb.Append("INSERT INTO Commissions (Description,CommissionType,Amount) VALUES('");
				sb.Append(description);
				sb.Append("','");
				sb.Append(commissionType);
				sb.Append("',");
				sb.Append(CSUtilities.RemoveFormatting(commissionRate));
				sb.Append(")");
				//run the sql to add it to the database
				CSUtilities.IssueNonQuery(sb.ToString());
			}
			else if (m_IsEditing)
			{
				//do the same thing as adding except make an update
				sb.Append("UPDATE Commissions SET Description = '");
				sb.Append(description);
				sb.Append("',CommissionType = '");
				sb.Append(commissionType);
				sb.Append("',Amount = ");
				sb.Append(CSUtilities.RemoveFormatting(commissionRate));
				sb.Append(" WHERE CommissionsID = ");
				sb.Append(m_CommissionsID);
				CSUtilities.IssueNonQuery(sb.ToString());
			}
			//now set the controls back to read only
			m_IsAdding = false;
			m_IsEditing =false;
			SetControlsReadOnly(true);
			PopulateListView();
		}

		private void SetControlsReadOnly(bool toggle)
		{
			//this function enables or disables text fields
			//and the add and edit buttons

			txtDescription.ReadOnly = toggle;
			txtCommissionRate.ReadOnly = toggle;
			// true is view mode: fields and type radios locked, Save and Cancel off, Add New and
			// Edit on. false reverses every one of these.
			radioButtonPercentage.Enabled = !toggle;
			radioButtonCurrency.Enabled = !toggle;
			buttonSave.Enabled = !toggle;
			buttonCancel.Enabled = !toggle;
			buttonAddNew.Enabled = toggle;
			buttonEdit.Enabled = toggle;

		}

		#endregion

		private void listViewCommissionRates_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//when something is selected in the listview; populate the
			//text boxes with the proper data
			ListView.SelectedListViewItemCollection lvsic = listViewCommissionRates.SelectedItems;

			// MultiSelect is off, so there is at most one item. When the selection is cleared the
			// loop does nothing and the fields keep their last values.
			foreach (ListViewItem lvi in lvsic)
			{
				this.txtDescription.Text = lvi.SubItems[0].Text;
				this.txtCommissionRate.Text = lvi.SubItems[1].Text;
				m_CommissionType = lvi.SubItems[2].Text;
				if (m_CommissionType == "P")
				{
					this.radioButtonPercentage.Checked = true;
					this.radioButtonCurrency.Checked = false;
				}
				else
				{
					this.radioButtonCurrency.Checked = true;
					this.radioButtonPercentage.Checked = false;
				}
				m_CommissionsID = (int)lvi.Tag;

			}
		}

		private void SizeListControl()
		{
			int listWidth = this.listViewCommissionRates.Width;
			// Integer division: a 264-pixel list gives 264/3 = 88, so description is 175 and rate
			// is 87. The ID and type columns stay at width 0.
			colDescription.Width = listWidth/3 * 2 - 1;
			colCommissionRate.Width = listWidth/3 - 1;
		}

		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			// Zero means no row has been loaded or selected, for example when the table is empty.
			if (m_CommissionsID == 0)
			{
				MessageBox.Show("You must select a commission to edit");
			}
			else
			{
				m_IsEditing = true;
				m_IsAdding =false;
				this.SetControlsReadOnly(false);
			}
		}

		private void txtCommissionRate_LostFocus(object sender, System.EventArgs e)
		{
			// Reformats whatever was typed each time the rate box loses focus.
			this.txtCommissionRate.Text = CSUtilities.fixDecimalsText(txtCommissionRate.Text);
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Reloading reselects the top row, which overwrites any typed changes. Relocking
			// disables Save.
			PopulateListView();
			SetControlsReadOnly(true);
		}
	}
}

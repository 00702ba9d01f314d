/*
 * Keeps a fixed set of ten measure descriptions in the MeasuresDescription table and lets the user
 * edit each one's text and active flag. When the form is built, it first tops the table up to at
 * least ten rows with inactive placeholder rows. It then loads the rows ordered by MeasuresID into
 * ten text box and check box pairs. On save, it reads the IDs again in the same order and issues
 * one UPDATE per pair, so the n-th pair always writes back to the n-th row by ID. Both methods
 * depend on that shared ordering, not on any ID stored in the controls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Text;

namespace ElreRia
{
	/// <summary>
	/// The form has no control box, so the user leaves it only through Save &amp; Exit or through
	/// the Cancel button, whose DialogResult is Cancel.
	/// </summary>
	public class frmAddEditWeightsAndMeasures : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblDescription;
		/// <summary>
		/// Each txtDescriptionN shows the Description of the N-th row by MeasuresID order, so
		/// txtDescription1 maps to row index 0. The boxes sit 32 pixels apart, and their tab
		/// indices run 0 to 45 in steps of 5, so tabbing visits all ten descriptions before the
		/// buttons and check boxes.
		/// </summary>
		private System.Windows.Forms.TextBox txtDescription1;
		private System.Windows.Forms.TextBox txtDescription2;
		private System.Windows.Forms.TextBox txtDescription3;
		private System.Windows.Forms.TextBox txtDescription4;
		private System.Windows.Forms.TextBox txtDescription5;
		private System.Windows.Forms.TextBox txtDescription6;
		private System.Windows.Forms.TextBox txtDescription7;
		private System.Windows.Forms.TextBox txtDescription8;
		private System.Windows.Forms.TextBox txtDescription9;
		private System.Windows.Forms.TextBox txtDescription10;
		private ElreRia.CSButton btnSaveAndExit;
		private ElreRia.CSButton btnCancel;
		private System.Windows.Forms.Label lblActive;
		/// <summary>
		/// Each chbxActiveN pairs with txtDescriptionN and mirrors that row's integer Active
		/// column: checked for nonzero, and saved back as 1 or 0.
		/// </summary>
		private System.Windows.Forms.CheckBox chbxActive1;
		private System.Windows.Forms.CheckBox chbxActive2;
		private System.Windows.Forms.CheckBox chbxActive3;
		private System.Windows.Forms.CheckBox chbxActive4;
		private System.Windows.Forms.CheckBox chbxActive5;
		private System.Windows.Forms.CheckBox chbxActive6;
		private System.Windows.Forms.CheckBox chbxActive7;
		private System.Windows.Forms.CheckBox chbxActive8;
		private System.Windows.Forms.CheckBox chbxActive9;
		private System.Windows.Forms.CheckBox chbxActive10;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Building the form queries and may write to the database, because loading runs inside the
		/// constructor.
		/// </summary>
		public frmAddEditWeightsAndMeasures()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
									
			// This must come after InitializeComponent, since it writes into the text boxes and
			// check boxes created there.
			PopulateComboBoxes();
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
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtDescription1 = new System.Windows.Forms.TextBox();
			this.txtDescription2 = new System.Windows.Forms.TextBox();
			this.txtDescription3 = new System.Windows.Forms.TextBox();
			this.txtDescription4 = new System.Windows.Forms.TextBox();
			this.txtDescription5 = new System.Windows.Forms.TextBox();
			this.txtDescription6 = new System.Windows.Forms.TextBox();
			this.txtDescription7 = new System.Windows.Forms.TextBox();
			this.txtDescription8 = new System.Windows.Forms.TextBox();
			this.txtDescription9 = new System.Windows.Forms.TextBox();
			this.txtDescription10 = new System.Windows.Forms.TextBox();
			this.btnSaveAndExit = new ElreRia.CSButton();
			this.btnCancel = new ElreRia.CSButton();
			this.lblActive = new System.Windows.Forms.Label();
			this.chbxActive1 = new System.Windows.Forms.CheckBox();
			this.chbxActive2 = new System.Windows.Forms.CheckBox();
			this.chbxActive3 = new System.Windows.Forms.CheckBox();
			this.chbxActive4 = new System.Windows.Forms.CheckBox();
			this.chbxActive5 = new System.Windows.Forms.CheckBox();
			this.chbxActive6 = new System.Windows.Forms.CheckBox();
			this.chbxActive7 = new System.Windows.Forms.CheckBox();
			this.chbxActive8 = new System.Windows.Forms.CheckBox();
			this.chbxActive9 = new System.Windows.Forms.CheckBox();
			this.chbxActive10 = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(70, 16);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(210, 12);
			this.lblDescription.TabIndex = 0;
			this.lblDescription.Text = "Description";
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtDescription1
			// 
			this.txtDescription1.Location = new System.Drawing.Point(34, 48);
			this.txtDescription1.Name = "txtDescription1";
			this.txtDescription1.Size = new System.Drawing.Size(238, 20);
			this.txtDescription1.TabIndex = 0;
			// 
			// txtDescription2
			// 
			this.txtDescription2.Location = new System.Drawing.Point(34, 80);
			this.txtDescription2.Name = "txtDescription2";
			this.txtDescription2.Size = new System.Drawing.Size(238, 20);
			this.txtDescription2.TabIndex = 5;
			// 
			// txtDescription3
			// 
			this.txtDescription3.Location = new System.Drawing.Point(34, 112);
			this.txtDescription3.Name = "txtDescription3";
			this.txtDescription3.Size = new System.Drawing.Size(238, 20);
			this.txtDescription3.TabIndex = 10;
			// 
			// txtDescription4
			// 
			this.txtDescription4.Location = new System.Drawing.Point(34, 144);
			this.txtDescription4.Name = "txtDescription4";
			this.txtDescription4.Size = new System.Drawing.Size(238, 20);
			this.txtDescription4.TabIndex = 15;
			// 
			// txtDescription5
			// 
			this.txtDescription5.Location = new System.Drawing.Point(34, 176);
			this.txtDescription5.Name = "txtDescription5";
			this.txtDescription5.Size = new System.Drawing.Size(238, 20);
			this.txtDescription5.TabIndex = 20;
			// 
			// txtDescription6
			// 
			this.txtDescription6.Location = new System.Drawing.Point(34, 208);
			this.txtDescription6.Name = "txtDescription6";
			this.txtDescription6.Size = new System.Drawing.Size(238, 20);
			this.txtDescription6.TabIndex = 25;
			// 
			// txtDescription7
			// 
			this.txtDescription7.Location = new System.Drawing.Point(34, 240);
			this.txtDescription7.Name = "txtDescription7";
			this.txtDescription7.Size = new System.Drawing.Size(238, 20);
			this.txtDescription7.TabIndex = 30;
			// 
			// txtDescription8
			// 
			this.txtDescription8.Location = new System.Drawing.Point(34, 272);
			this.txtDescription8.Name = "txtDescription8";
			this.txtDescription8.Size = new System.Drawing.Size(238, 20);
			this.txtDescription8.TabIndex = 35;
			// 
			// txtDescription9
			// 
			this.txtDescription9.Location = new System.Drawing.Point(34, 304);
			this.txtDescription9.Name = "txtDescription9";
			this.txtDescription9.Size = new System.Drawing.Size(238, 20);
			this.txtDescription9.TabIndex = 40;
			// 
			// txtDescription10
			// 
			this.txtDescription10.Location = new System.Drawing.Point(34, 336);
			this.txtDescription10.Name = "txtDescription10";
			this.txtDescription10.Size = new System.Drawing.Size(238, 20);
			this.txtDescription10.TabIndex = 45;
			// 
			// btnSaveAndExit
			// 
			this.btnSaveAndExit.Location = new System.Drawing.Point(32, 392);
			this.btnSaveAndExit.Name = "btnSaveAndExit";
			this.btnSaveAndExit.Size = new System.Drawing.Size(110, 41);
			this.btnSaveAndExit.TabIndex = 50;
			this.btnSaveAndExit.Text = "Save && Exit";
			this.btnSaveAndExit.Click += new System.EventHandler(this.btnSaveAndExit_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(200, 392);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(110, 41);
			this.btnCancel.TabIndex = 51;
			this.btnCancel.Text = "Cancel";
			// 
			// lblActive
			// 
			this.lblActive.Location = new System.Drawing.Point(288, 16);
			this.lblActive.Name = "lblActive";
			this.lblActive.Size = new System.Drawing.Size(102, 12);
			this.lblActive.TabIndex = 52;
			this.lblActive.Text = "Active";
			this.lblActive.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// chbxActive1
			// 
			this.chbxActive1.Location = new System.Drawing.Point(320, 50);
			this.chbxActive1.Name = "chbxActive1";
			this.chbxActive1.Size = new System.Drawing.Size(38, 18);
			this.chbxActive1.TabIndex = 53;
			// 
			// chbxActive2
			// 
			this.chbxActive2.Location = new System.Drawing.Point(320, 82);
			this.chbxActive2.Name = "chbxActive2";
			this.chbxActive2.Size = new System.Drawing.Size(38, 18);
			this.chbxActive2.TabIndex = 54;
			// 
			// chbxActive3
			// 
			this.chbxActive3.Location = new System.Drawing.Point(320, 113);
			this.chbxActive3.Name = "chbxActive3";
			this.chbxActive3.Size = new System.Drawing.Size(38, 19);
			this.chbxActive3.TabIndex = 55;
			// 
			// chbxActive4
			// 
			this.chbxActive4.Location = new System.Drawing.Point(320, 145);
			this.chbxActive4.Name = "chbxActive4";
			this.chbxActive4.Size = new System.Drawing.Size(38, 19);
			this.chbxActive4.TabIndex = 56;
			// 
			// chbxActive5
			// 
			this.chbxActive5.Location = new System.Drawing.Point(320, 177);
			this.chbxActive5.Name = "chbxActive5";
			this.chbxActive5.Size = new System.Drawing.Size(38, 19);
			this.chbxActive5.TabIndex = 57;
			// 
			// chbxActive6
			// 
			this.chbxActive6.Location = new System.Drawing.Point(320, 210);
			this.chbxActive6.Name = "chbxActive6";
			this.chbxActive6.Size = new System.Drawing.Size(38, 18);
			this.chbxActive6.TabIndex = 58;
			// 
			// chbxActive7
			// 
			this.chbxActive7.Location = new System.Drawing.Point(320, 242);
			this.chbxActive7.Name = "chbxActive7";
			this.chbxActive7.Size = new System.Drawing.Size(38, 18);
			this.chbxActive7.TabIndex = 59;
			// 
			// chbxActive8
			// 
			this.chbxActive8.Location = new System.Drawing.Point(320, 274);
			this.chbxActive8.Name = "chbxActive8";
			this.chbxActive8.Size = new System.Drawing.Size(38, 18);
			this.chbxActive8.TabIndex = 60;
			// 
			// chbxActive9
			// 
			this.chbxActive9.Location = new System.Drawing.Point(320, 305);
			this.chbxActive9.Name = "chbxActive9";
			this.chbxActive9.Size = new System.Drawing.Size(38, 19);
			this.chbxActive9.TabIndex = 61;
			// 
			// chbxActive10
			// 
			this.chbxActive10.Location = new System.Drawing.Point(320, 337);
			this.chbxActive10.Name = "chbxActive10";
			this.chbxActive10.Size = new System.Drawing.Size(38, 19);
			this.chbxActive10.TabIndex = 62;
			// 
			// frmAddEditWeightsAndMeasures
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 462);
			this.ControlBox = false;
			this.Controls.Add(this.chbxActive10);
			this.Controls.Add(this.chbxActive9);
			this.Controls.Add(this.chbxActive8);
			this.Controls.Add(this.chbxActive7);
			this.Controls.Add(this.chbxActive6);
			this.Controls.Add(this.chbxActive5);
			this.Controls.Add(this.chbxActive4);
			this.Controls.Add(this.chbxActive3);
			this.Controls.Add(this.chbxActive2);
			this.Controls.Add(this.chbxActive1);
			this.Controls.Add(this.lblActive);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSaveAndExit);
			this.Controls.Add(this.txtDescription10);
			this.Controls.Add(this.txtDescription9);
			this.Controls.Add(this.txtDescription8);
			this.Controls.Add(this.txtDescription7);
			this.Controls.Add(this.txtDescription6);
			this.Controls.Add(this.txtDescription5);
			this.Controls.Add(this.txtDescription4);
			this.Controls.Add(this.txtDescription3);
			this.Controls.Add(this.txtDescription2);
			this.Controls.Add(this.txtDescription1);
			this.Controls.Add(this.lblDescription);
			this.Name = "frmAddEditWeightsAndMeasures";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add Edit Weights And Measures";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void PopulateComboBoxes()
		{			
			// When this returns null, nothing is loaded and the controls stay empty, but the form
			// still opens.
			DataSet dsMeasureIDs = CSUtilities.GetDataSet("have ten", "Select * from MeasuresDescription ORDER BY MeasuresID");

			if (dsMeasureIDs == null)
			{
				return;
			}

			//if we don't have ten measures descriptions, we need to add some
			if (dsMeasureIDs.Tables[0].Rows.Count < 10)			
			{
				// Placeholder rows are inserted inactive, with the description 'Not Defined', so
				// they show up unchecked for the user to fill in.
				string addMeasureSQL = "Insert into MeasuresDescription (Description,Frequency,Multiplier,Active,DisplayAtCheckin) VALUES('Not Defined','M',1,0,0)";
				
				// The loop runs from the current count up to ten. For example, with 7 rows it runs
				// for 7, 8 and 9, which issues three inserts. A table that already holds ten or
				// more rows gets none.
				for (int missingLines = dsMeasureIDs.Tables[0].Rows.Count; missingLines < 10; missingLines++) 											
				{
					CSUtilities.IssueNonQuery(addMeasureSQL); 
				}
			}
			
			// The table is queried again so that any placeholder rows just inserted are included.
			// The first DataSet doesn't hold them.
			DataSet dsMeasures = CSUtilities.GetDataSet("measures", "Select * From MeasuresDescription ORDER BY MeasuresID");
						
			if(dsMeasures != null)
			{
				// Rows[0] through Rows[9] are indexed directly, which assumes the top-up above
				// left at least ten rows. Extra rows past the tenth are never shown.
				this.txtDescription1.Text = dsMeasures.Tables[0].Rows[0]["Description"].ToString();
				// The cast unboxes Active as an Int32, so the column must come back as an int. A
				// different stored type makes the cast throw InvalidCastException.
				if ((int)dsMeasures.Tables[0].Rows[0]["Active"] != 0)
				   this.chbxActive1.Checked = true;
				else
				  this.chbxActive1.Checked = false;
				this.txtDescription2.Text = dsMeasures.Tables[0].Rows[1]["Description"].ToString();
				if ((int)dsMeasures.Tables[0].Rows[1]["Active"] != 0)
				  this.chbxActive2.Checked = true;
				else
				  this.chbxActive2.Checked = false;
				this.txtDescription3.Text = dsMeasures.Tables[0].Rows[2]["Description"].ToString();
				if ((int)dsMeasures.Tables[0].Rows[2]["Active"] != 0)
				  this.chbxActive3.Checked = true;
				else
				  this.chbxActive3.Checked = false;
				this.txtDescription4.Text = dsMeasures.Tables[0].Rows[3]["Description"].ToString();
				if ((int)dsMeasures.Tables[0].Rows[3]["Active"] != 0)
				  this.chbxActive4.Checked = true;
				else
				  this.chbxActive4.Checked = false;
				this.txtDescription5.Text = dsMeasures.Tables[0].Rows[4]["Description"].ToString();
				if ((int)dsMeasures.Tables[0].Rows[4]["Active"] != 0)
				  this.chbxActive5.Checked = true;
				else
				  this.chbxActive5.Checked = false;
				this.txtDescription6.Text = dsMeasures.Tables[0].Rows[5]["Description"].ToString();
				if ((int)dsMeasures.Tables[0].Rows[5]["Active"] != 0)
				  this.chbxActive6.Checked = true;
				else
				  this.chbxActive6.Checked = false;
				this.txtDescription7.Text = dsMeasures.Tables[0].Rows[6]["Description"].ToString();
				if ((int)dsMeasures.Tables[0].Rows[6]["Active"] != 0)
				  this.chbxActive7.Checked = true;
				else
				  this.chbxActive7.Checked = false;
				this.txtDescription8.Text = dsMeasures.Tables[0].Rows[7]["Description"].ToString();
				if ((int)dsMeasures.Tables[0].Rows[7]["Active"] != 0)
				  this.chbxActive8.Checked = true;
				else
				  this.chbxActive8.Checked = false;
				this.txtDescription9.Text = dsMeasures.Tables[0].Rows[8]["Description"].ToString();
				if ((int)dsMeasures.Tables[0].Rows[8]["Active"] != 0)
				  this.chbxActive9.Checked = true;
				else
				  this.chbxActive9.Checked = false;
				this.txtDescription10.Text = dsMeasures.Tables[0].Rows[9]["Description"].ToString();
				if ((int)dsMeasures.Tables[0].Rows[9]["Active"] != 0)
				  this.chbxActive10.Checked = true;
				else
				  this.chbxActive10.Checked = false;				
			}

			this.txtDescription1.Focus();
		}

		private void btnSaveAndExit_Click(object sender, System.EventArgs e)
		{
			// IDs are read again with the same ORDER BY used for loading, so row i here lines up
			// with the controls filled from row i there.
			DataSet dsWM = CSUtilities.GetDataSet("measure ids","Select * from MeasuresDescription ORDER by MeasuresID");
			// These defaults, IDs 1 to 10, are what the ten updates target if the query returns
			// null or fewer than ten rows.
			int measure1 = 1;
			int measure2 = 2;
			int measure3 = 3;
			int measure4 = 4;
			int measure5 = 5;
			int measure6 = 6;
			int measure7 = 7;
			int measure8 = 8;
			int measure9 = 9;
			int measure10 = 10;
			
			if (dsWM != null)
			{
				int totalMeasures = dsWM.Tables[0].Rows.Count;
				int currentMeasureID=0;

				for (int i=0; i < totalMeasures; i++)				
				{
					// For example, if the first three rows have IDs 3, 7 and 8, then measure1
					// becomes 3, measure2 becomes 7 and measure3 becomes 8.
					currentMeasureID = (int)dsWM.Tables[0].Rows[i]["MeasuresID"];

					switch (i)
					{
						case 0:
							measure1 = currentMeasureID;
							break;

						case 1:
							measure2 = currentMeasureID;
							break;

						case 2:
							measure3 = currentMeasureID;
							break;
						
						case 3:
							measure4 = currentMeasureID;
							break;

                        case 4:
                            measure5 = currentMeasureID;
                            break;

                        case 5:
                            measure6 = currentMeasureID;
                            break;

                        case 6:
                            measure7 = currentMeasureID;
                            break;

                        case 7:
                            measure8 = currentMeasureID;
                            break;

                        case 8:
                            measure9 = currentMeasureID;
                            break;

                        case 9:
                            measure10 = currentMeasureID;
                            break;

						// Rows past the tenth land here and change none of the ten target IDs.
						default:
						    currentMeasureID=0;
						    break;
					}
				}	
			}
				
			StringBuilder queryString = new StringBuilder();
			// The first statement comes out as, for example, "Update MeasuresDescription Set
			// Description = 'Scale',Active = 1 WHERE MeasuresID = 3".
			queryString.Append("Update MeasuresDescription Set Description = '");
			// Each single quote is doubled so it stays inside the SQL string literal, for example
			// Men's becomes 'Men''s'.
			queryString.Append(this.txtDescription1.Text.Replace("'", "''"));
			queryString.Append("'");
			queryString.Append(",Active = ");
			if (this.chbxActive1.Checked == true)
			   queryString.Append("1");
			else
				queryString.Append("0");
			queryString.Append(" WHERE MeasuresID = ");
			// The ID is appended as a number with no quotes, matching the integer key column.
			queryString.Append(measure1);
			
			// Each update is issued as its own call, and nothing in this method wraps the ten
			// calls in a transaction.
			CSUtilities.IssueNonQuery(queryString.ToString());
			// This empties the builder so the same instance can be reused for the next statement.
			queryString.Remove(0,queryString.Length);

			queryString.Append("Update MeasuresDescription Set Description = '");
			queryString.Append(this.txtDescription2.Text.Replace("'", "''"));
			queryString.Append("'");

			queryString.Append(",Active = ");
			if (this.chbxActive2.Checked == true)
			   queryString.Append("1");
			else
				queryString.Append("0");
			queryString.Append(" WHERE MeasuresID = ");
			queryString.Append(measure2);
			
			CSUtilities.IssueNonQuery(queryString.ToString());
			queryString.Remove(0,queryString.Length);

			queryString.Append("Update MeasuresDescription Set Description = '");
			queryString.Append(this.txtDescription3.Text.Replace("'", "''"));
			queryString.Append("'");

			queryString.Append(",Active = ");
			if (this.chbxActive3.Checked == true)
			   queryString.Append("1");
			else
			   queryString.Append("0");
			queryString.Append(" WHERE MeasuresID = ");
			queryString.Append(measure3);
			
			CSUtilities.IssueNonQuery(queryString.ToString());
			queryString.Remove(0,queryString.Length);

			queryString.Append("Update MeasuresDescription Set Description = '");
			queryString.Append(this.txtDescription4.Text.Replace("'", "''"));
			queryString.Append("'");

			queryString.Append(",Active = ");
			if (this.chbxActive4.Checked == true)
			   queryString.Append("1");
			else
				queryString.Append("0");
			queryString.Append(" WHERE MeasuresID = ");
			queryString.Append(measure4);
			
			CSUtilities.IssueNonQuery(queryString.ToString());
			queryString.Remove(0,queryString.Length);

			queryString.Append("Update MeasuresDescription Set Description = '");
			queryString.Append(this.txtDescription5.Text.Replace("'", "''"));
			queryString.Append("'");

			queryString.Append(",Active = ");
			if (this.chbxActive5.Checked == true)
			   queryString.Append("1");
			else
				queryString.Append("0");
			queryString.Append(" WHERE MeasuresID = ");
			queryString.Append(measure5);
			
			CSUtilities.IssueNonQuery(queryString.ToString());
			queryString.Remove(0,queryString.Length);

			queryString.Append("Update MeasuresDescription Set Description = '");
			queryString.Append(this.txtDescription6.Text.Replace("'", "''"));
			queryString.Append("'");

			queryString.Append(",Active = ");
			if (this.chbxActive6.Checked == true)
			   queryString.Append("1");
			else
				queryString.Append("0");
			queryString.Append(" WHERE MeasuresID = ");
			queryString.Append(measure6);
			
			CSUtilities.IssueNonQuery(queryString.ToString());
			queryString.Remove(0,queryString.Length);
			
			queryString.Append("Update MeasuresDescription Set Description = '");
			queryString.Append(this.txtDescription7.Text.Replace("'", "''"));
			queryString.Append("'");

			queryString.Append(",Active = ");
			if (this.chbxActive7.Checked == true)
			   queryString.Append("1");
			else
				queryString.Append("0");
			queryString.Append(" WHERE MeasuresID = ");
			queryString.Append(measure7);
			
			CSUtilities.IssueNonQuery(queryString.ToString());
			queryString.Remove(0,queryString.Length);

			queryString.Append("Update MeasuresDescription Set Description = '");
			queryString.Append(this.txtDescription8.Text.Replace("'", "''"));
			queryString.Append("'");

			queryString.Append(",Active = ");
			if (this.chbxActive8.Checked == true)
			   queryString.Append("1");
			else
				queryString.Append("0");
			queryString.Append(" WHERE MeasuresID = ");
			queryString.Append(measure8);
			
			CSUtilities.IssueNonQuery(queryString.ToString());
			queryString.Remove(0,queryString.Length);
				
			queryString.Append("Update MeasuresDescription Set Description = '");
			queryString.Append(this.txtDescription9.Text.Replace("'", "''"));
			queryString.Append("'");

			queryString.Append(",Active = ");
			if (this.chbxActive9.Checked == true)
			   queryString.Append("1");
			else
				queryString.Append("0");
			queryString.Append(" WHERE MeasuresID = ");
			queryString.Append(measure9);
			
			CSUtilities.IssueNonQuery(queryString.ToString());
			queryString.Remove(0,queryString.Length);

			queryString.Append("Update MeasuresDescription Set Description = '");
			queryString.Append(this.txtDescription10.Text.Replace("'", "''"));
			queryString.Append("'");

			queryString.Append(",Active = ");
			if (this.chbxActive10.Checked == true)
			   queryString.Append("1");
			else
				queryString.Append("0");
	
			queryString.Append(" WHERE MeasuresID = ");
			queryString.Append(measure10);
			
			// The last update uses measure10. It is only row-specific when the ID query returned
			// at least ten rows; otherwise it falls back to ID 10.
			CSUtilities.IssueNonQuery(queryString.ToString());

			if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Dispose() answers a modal caller; Mono needs it said
			// The form is disposed only after all ten updates have been issued.
			this.Dispose();
		}		
	}
}

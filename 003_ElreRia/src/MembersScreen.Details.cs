/*
 * Backs the member details screen: it loads and edits a member's stored ID record for each ID
 * type, opens the weights and measures, sales, document and visit dialogs, and freezes or
 * unfreezes a member. It also cleans swiped card text, offers to turn a member with no active
 * membership into a prospect, lists members who share a responsible member ID, and fills the
 * memberships list. Every query is keyed on m_CurrentMemberID, so that field must point at the
 * shown member before any handler runs. SQL text is built by concatenation and sent through
 * CSUtilities.GetDataSet for reads and CSUtilities.IssueNonQuery for writes. The flags
 * _EditingCustom, _IsFrozen and _FrozenFromDate carry state between the ID buttons, IsMemberFrozen
 * and the freeze button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.Win32;





namespace ElreRia
{
	public partial class MembersScreen : System.Windows.Forms.UserControl,System.Collections.IComparer
	{
        /// <summary>
        /// Shows the member's stored ID record, or "NONE" when there is none. With several
        /// memberIDTypes rows only the first one returned is used, and the query has no ORDER BY,
        /// so which row that is depends on the database.
        /// </summary>
        private void SetMembersIdType()
        {
            string sql = "Select * from memberIDTypes WHERE MemberID = ";
            sql += m_CurrentMemberID.ToString();

            DataSet ds = CSUtilities.GetDataSet("id type", sql);

            // A null DataSet is treated the same as no rows, so a failed query also lands in the
            // "NONE" branch.
            if(ds != null && ds.Tables[0].Rows.Count > 0)
            {
                GetMembersIDtype((int)ds.Tables[0].Rows[0]["IDType"]);
            }
            else
            {
                txtIDNumber.Text = "NONE";
                // Setting SelectedIndex to 0 can raise cboTypeOfID_SelectedIndexChanged, which
                // runs GetMembersIDtype again for that entry unless m_AddingNew is set.
                cboTypeOfID.SelectedIndex = 0;
            }
          
        }

        //This will return the type and the text
        private string GetMembersIDtype(int typeID)
        {
            string text = "NONE";
            //Find the type first
            string sql = "Select * from IDtypes WHERE IDType = ";
            sql += typeID.ToString();

            DataSet ds = CSUtilities.GetDataSet("id type", sql);
            
            if(ds != null && 
                ds.Tables[0].Rows.Count >= 1)
            {
                text = ds.Tables[0].Rows[0]["Description"].ToString();
            }
            


            //Get the id type description
            sql= "Select * from memberIDTypes WHERE MemberID = ";
            sql+= m_CurrentMemberID.ToString();
            sql+= " AND IDType = ";
            sql+= typeID.ToString();
            
          
            DataSet ds2 = CSUtilities.GetDataSet("id description", sql);


            // When the member has no row for this type, only the text box shows "NONE" and the
            // combo keeps the user's choice, so btnSaveCustom_Click can then insert a new record
            // for that type.
            if(ds2 != null && ds2.Tables[0].Rows.Count > 0)
            {
                txtIDNumber.Text = ds2.Tables[0].Rows[0]["Description"].ToString();
                // Moves the combo to the item matching the IDtypes description found above, or to
                // "NONE" if that lookup found nothing.
                CSUtilities.SetComboBoxTo(text,cboTypeOfID);
            }
            else
            {
                txtIDNumber.Text = "NONE";
            }
            return text;
        }



        /// <summary>
        /// SelectedItem is cast to IDTypeInfo before the m_AddingNew check, so every combo entry
        /// must be an IDTypeInfo. While a new member is being added the lookup is skipped, so the
        /// text box is not overwritten with the previous member's data.
        /// </summary>
        private void cboTypeOfID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            IDTypeInfo idInfo = (IDTypeInfo)cboTypeOfID.SelectedItem;

            if(m_AddingNew)
                return;

            GetMembersIDtype(idInfo.IDType);
            
        }

        /// <summary>
        /// Switches between view mode and edit mode. In edit mode btnSaveCustom acts as SAVE; in
        /// view mode it acts as Delete. Index 0 counts as no selection, which matches the entry
        /// SetMembersIdType falls back to.
        /// </summary>
        private void btnEditCustom_Click(object sender, System.EventArgs e)
        {
            if(cboTypeOfID.SelectedIndex < 1)
            {
                frmCSMessageBox msgHolder = new frmCSMessageBox("You must select a custom field to edit",3);
                msgHolder.ShowDialog();
                return;
            }

            // The combo is disabled while editing, so the ID type cannot change between Edit and
            // SAVE. Cancelling only restores labels and read-only state; the typed text is left in
            // the box until something reloads it.
            if(!_EditingCustom)
            {
                btnEditCustom.Text = "CANCEL";
                btnSaveCustom.Text = "SAVE";
                _EditingCustom = true;
                txtIDNumber.ReadOnly = false;
                txtIDNumber.Focus();
                txtIDNumber.SelectAll();
                cboTypeOfID.Enabled = false;
            }
            else
            {
                btnEditCustom.Text = "Edit";
                btnSaveCustom.Text = "Delete";
                _EditingCustom = false;
                txtIDNumber.ReadOnly = true;
                cboTypeOfID.Enabled = true;

    
            }
        }

        /// <summary>
        /// Does two jobs, chosen by _EditingCustom. When editing it saves txtIDNumber for the
        /// selected type; otherwise it deletes the member's record for that type after asking for
        /// confirmation.
        /// </summary>
        private void btnSaveCustom_Click(object sender, System.EventArgs e)
        {
            IDTypeInfo idInfo = (IDTypeInfo)cboTypeOfID.SelectedItem;
            
            if(_EditingCustom)
            {
              //if they r editing the text
                string idDescription = txtIDNumber.Text;
                // Doubles single quotes so the text fits inside the SQL string literal, e.g.
                // O'Neil becomes O''Neil.
                idDescription = idDescription.Replace("'","''");

                // An empty entry returns before the mode is reset, so the user stays in edit mode
                // and can keep typing.
                if(idDescription == null || idDescription.Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("You must enter a description");
                    txtIDNumber.Focus();
                    return;
                }

                // Returns to view mode before the write, so the buttons are restored whether the
                // update or the insert path runs.
                btnEditCustom.Text = "Edit";
                btnSaveCustom.Text = "Delete";
                _EditingCustom = false;
                txtIDNumber.ReadOnly = true;
                cboTypeOfID.Enabled = true;
                
                // see if another id already exists for this person
                string sql = "Select * From MemberIDTypes where MemberID = ";
                sql += m_CurrentMemberID.ToString();
                sql += " AND IDType = ";
                sql += idInfo.IDType;

                DataSet ds = CSUtilities.GetDataSet("find id type", sql);
                
                if(ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    sql = "Update MemberIDTypes Set Description = '";
                    sql+= idDescription;
                    sql+= "' WHERE MemberIDTypes = ";
                    sql+= ds.Tables[0].Rows[0]["MemberIDTypes"].ToString();
                    
                    CSUtilities.IssueNonQuery(sql);
                }
                else
                {
                    sql = "Insert into MemberIDTypes (MemberID,IDType,Description) VALUES(";
                    sql+= m_CurrentMemberID.ToString();
                    sql+= ",";
                    sql+= idInfo.IDType.ToString();
                    sql+= ",'";
                    sql+= idDescription;
                    sql+= "')";

                    CSUtilities.IssueNonQuery(sql);
                }
            }
            else
            {
                     // if they r deleting the text
                    if(idInfo.IDType < 0)
                    {
                        frmCSMessageBox msgHolder = new frmCSMessageBox("You must select a custom field to delete",3);
                        msgHolder.ShowDialog();
                        return;
                    }

                                              
                    frmCSMessageBox f = new frmCSMessageBox("Are you sure you want to delete this custom text?",1);
 
                    // Only OK from the confirmation box deletes. Every memberIDTypes row for this
                    // member and type is removed.
                    if(f.ShowDialog() == DialogResult.OK)
                    {
                        string sql = "Delete From MemberIDTypes where MemberID = ";
                        sql+= m_CurrentMemberID.ToString();
                        sql+= " AND IDType = ";
                        sql+= idInfo.IDType;
                        
                        CSUtilities.IssueNonQuery(sql);
                        // Reloads the display so it shows another remaining record, or "NONE".
                        SetMembersIdType();
                    }
 
            }
        }
        #region WEIGHT AND MEASURES HISTORY
   
        

        private void btnRecordWeightsAndMeasures_Click(object sender, System.EventArgs e)
        {
            frmRecordWeightsAndMeasures f = new frmRecordWeightsAndMeasures();

            // The member ID is handed over before the modal dialog opens.
            f.MemberID = m_CurrentMemberID;
            f.ShowDialog();
        }

        private void btnWeightsAndMeasuresHistory_Click(object sender, System.EventArgs e)
        {
            if(!ThisMemberHasMeasures())
            {
                System.Windows.Forms.MessageBox.Show("There were no measures found for this member");
                return;
            }

            // MemberID is assigned on the frmWeightsAndMeasures type itself, before the instance
            // is built, so it is set by the time the form is constructed and shown.
            frmWeightsAndMeasures.MemberID = m_CurrentMemberID;
            frmWeightsAndMeasures f = new frmWeightsAndMeasures();
            f.ShowDialog();
        }

        /// <summary>
        /// True when at least one MeasuresTaken row exists for the member. A null DataSet counts as
        /// no measures.
        /// </summary>
        private bool ThisMemberHasMeasures()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Select * from MeasuresTaken WHERE MemberID = ");
            sb.Append(m_CurrentMemberID);
            System.Data.DataSet ds = CSUtilities.GetDataSet("has measures", sb.ToString());
            if(ds != null && ds.Tables[0].Rows.Count > 0 )
                return true;
            else
                return false;
        }
        #endregion




        private void btnScanLicense_Click(object sender, System.EventArgs e)
        {
            
            frmScanDriversLicense f = new frmScanDriversLicense();
            // Any result other than Cancel is accepted, and the scanned values overwrite the name,
            // address and birth date fields.
            if( f.ShowDialog() != DialogResult.Cancel)
            {
                txtFirstName.Text = f.FirstName;
                txtMiddleName.Text = f.MiddleInitial;
                txtLastName.Text = f.LastName;
                txtAddress1.Text = f.AddressOne;
                txtAddress2.Text = f.AddressTwo;
                txtCity.Text = f.City;
                CSUtilities.SetComboBoxTo(f.State, cboState);
                txtZipCode.Text = f.Zipcode;
                // Zip+4 is written only when the scan supplied one, so an existing value stays
                // otherwise.
                if(f.ZipPlusFour != null && f.ZipPlusFour.Length > 0)
                    txtZipPlus4.Text = f.ZipPlusFour;
                  
                // The scanned birth date is turned into an integer and then into a DateTime with
                // MakeDateFromInt, the same integer date form used across this screen.
                dtDateOfBirth.Value = CSUtilities.MakeDateFromInt(System.Convert.ToInt32(f.DateOfBirth));
                // A null gender leaves both radio buttons unchanged. Exactly "M" selects male, and
                // any other non-null value selects female.
                if(f.Gender != null)
                {
                    if(f.Gender.CompareTo("M") == 0)
                    {
                        optMale.Checked = true;
                        optFemale.Checked = false;

                    }
                    else
                    {
                        optMale.Checked = false;
                        optFemale.Checked = true;
                    }
                }
               
            }
        }
        
        /// <summary>
        /// Loads WeightsAndMeasures.rpt, points every table in it at the database chosen by
        /// CSGlobals.DBMS, and filters it to the current member. The wait cursor set at the start
        /// is restored only at the end of the method.
        /// </summary>
        private CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            
            string installDir = CSGlobals.InstallDir + "/Reports/";
            
            
            // DBMS values 1 and 3 read reports from the ReportsODBC folder; every other value uses
            // Reports. This overrides the value assigned just above.
            if(CSGlobals.DBMS == 3 || CSGlobals.DBMS == 1)
                installDir = CSGlobals.InstallDir + "/ReportsODBC/";
            else
                installDir = CSGlobals.InstallDir + "/Reports/";
            
            string reportPath = "NONE";

            
            reportPath =  installDir + "WeightsAndMeasures.rpt";
            ReportDocument rpt = new ReportDocument();
            
            rpt.Load(reportPath);
    
            
            ConnectionInfo connectionInfo = new ConnectionInfo();
            
                        
            // Each DBMS value fills a different set of connection fields. A value not listed below
            // leaves connectionInfo empty.
            if(CSGlobals.DBMS == 3)
            {
                connectionInfo.ServerName = "ElreRia_SQL";
                connectionInfo.Password = CSUtilities.DatabasePassword;
                connectionInfo.UserID = CSUtilities.DatabaseUserName;
            }
            else if(CSGlobals.DBMS == 1)
            {
                connectionInfo.ServerName = "ElreRia";
                connectionInfo.Password = CSUtilities.DatabasePassword;
                connectionInfo.UserID = CSUtilities.DatabaseUserName;
            }
            else if(CSGlobals.DBMS == 5)
            {
                // For DBMS 5 only the database name and password are set, with an empty user ID
                // and no server name.
                connectionInfo.DatabaseName = CSGlobals.DatabaseName;
                connectionInfo.Password = CSUtilities.DatabasePassword;
                connectionInfo.UserID = "";
            }
            else if(CSGlobals.DBMS == 4)
            {
                               
                connectionInfo.ServerName = CSGlobals.DatabaseServer;
                connectionInfo.DatabaseName = CSGlobals.DatabaseName;
                connectionInfo.Password = CSUtilities.DatabasePassword;
                connectionInfo.UserID = CSUtilities.DatabaseUserName;
                
                
            }
            
            Database db = rpt.Database;
            
            Tables tables = db.Tables; 
            

            
            // Log-on info has to be applied table by table; a table that is skipped would keep the
            // connection saved in the report file.
            foreach(CrystalDecisions.CrystalReports.Engine.Table aTable in tables)
            {
       
                TableLogOnInfo logonInfo = aTable.LogOnInfo;
                
                if(CSGlobals.DBMS == 5)
                {
                    logonInfo.ConnectionInfo.AllowCustomConnection = true;
                    logonInfo.ConnectionInfo.DatabaseName = CSGlobals.DatabaseName;
                }
                
                // Every table is given the same connectionInfo object built above.
                logonInfo.ConnectionInfo = connectionInfo;
                
                
                aTable.ApplyLogOnInfo(logonInfo);


            }
            
            
           

            
            // Crystal record selection formula. For member 42 it reads {MeasuresTaken.MemberID} =
            // 42.
            string recordselectstring = @"{MeasuresTaken.MemberID} = ";
            recordselectstring += m_CurrentMemberID.ToString();
            rpt.DataDefinition.RecordSelectionFormula = recordselectstring;
            
            this.Cursor = System.Windows.Forms.Cursors.Default;

            return rpt;
        }

        private void btnShowSalesHistory_Click(object sender, System.EventArgs e)
        {
            frmRptSalesByMember f = new frmRptSalesByMember();
            // MemberID must be set first, because PopulateMembersName and GetMembersTransactions
            // run before the dialog opens.
            f.MemberID = m_CurrentMemberID;
            f.PopulateMembersName();
            f.GetMembersTransactions();
            f.ShowDialog();
        }

        private void btnDocumentManager_Click(object sender, System.EventArgs e)
        {
            // Passes the card number as it currently stands in the text box, which may include
            // unsaved edits.
            frmDocumentManager f = new frmDocumentManager(m_CurrentMemberID, txtCardNumber.Text);
            f.ShowDialog();
        }

        private void btnViewVisits_Click(object sender, System.EventArgs e)
        {
            frmViewVisits f = new frmViewVisits(m_CurrentMemberID);
            f.ShowDialog();
        }

        /// <summary>
        /// Looks for an open freeze: a FreezeDates row with ToDate 0 and FromDate on or before
        /// today. It sets _FrozenFromDate but not _IsFrozen. A freeze whose start date is still in
        /// the future is not found, so the method returns false and sets _FrozenFromDate to 0.
        /// </summary>
        private bool IsMemberFrozen()
        {
            
            try
            {
                string sql = "Select * from FreezeDates WHERE ToDate = 0 AND MemberID = ";
                sql += m_CurrentMemberID.ToString();
                sql += " AND FromDate <= ";
                sql += CSUtilities.GetDate(DateTime.Now).ToString();

                DataSet ds = CSUtilities.GetDataSet("is frozen", sql);
                if(ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // The cast requires FromDate to come back as an int. A different type throws
                    // and ends up in the catch below.
                    _FrozenFromDate = (int)ds.Tables[0].Rows[0]["FromDate"];
                    // A start date of 0 also satisfies FromDate <= today. Such rows are closed by
                    // setting both dates to today, and the member is reported as not frozen.
                    if(_FrozenFromDate == 0)
                    {
                        sql = "Update FreezeDates Set FromDate = ";
                        sql += CSUtilities.GetDate(DateTime.Now).ToString();
                        sql += ",ToDate = ";
                        sql += CSUtilities.GetDate(DateTime.Now).ToString();
                        sql += " Where MemberID = ";
                        sql += m_CurrentMemberID.ToString();
                        sql += " AND FromDate = 0";

                        CSUtilities.IssueNonQuery(sql);
                        return false;
                    }
                    return true;
                }

                _FrozenFromDate = 0;
                return false;
            }
            catch(System.Exception)
            {
                // Any exception reports "not frozen". If it happens before _FrozenFromDate is
                // assigned, the field keeps its previous value.
                return false;
            }
        }

        /// <summary>
        /// Freezes or unfreezes the member depending on _IsFrozen, and keeps the button text and
        /// _IsFrozen in step with the result.
        /// </summary>
        private void btnFreeze_Click(object sender, System.EventArgs e)
        {
            if(!_IsFrozen)
            {
                if(System.Windows.Forms.MessageBox.Show("Would you like to freeze this member?",
                    "FREEZE MEMBER?" , MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    //If the club is freezing members they may want to charge a fee
                    if(CSFreezeOptions.FreezeFee != 0)
                    {
                        // The member ID is read through the global CSGlobals.MembersScreen
                        // instance, not through this instance's field.
                        if(!CSFreezeOptions.ChargeFreezeFee(CSGlobals.MembersScreen.m_CurrentMemberID))
                        {
                            frmCSMessageBox f = new frmCSMessageBox("FREEZE HAS BEEN CANCELLED",3);
                            f.ShowDialog();
                            return;
                        }
                      
                    }

                    frmChooseDate f1 = new frmChooseDate();
                    f1.SetDescription = "Choose a date to start the freeze of this membership";
                    f1.ShowDialog();
                    int chosenDate = f1.DateChosen;
                    
                    // A DateChosen of 0 is treated as a cancelled date dialog, and nothing is
                    // inserted.
                    if(chosenDate == 0)
                    {
                        frmCSMessageBox f = new frmCSMessageBox("FREEZE HAS BEEN CANCELLED",3);
                        f.ShowDialog();
                    }
                    else
                    {

                        //Lets insert this into the freeze dates table
                        StringBuilder sb = new StringBuilder();
                        // ToDate 0 marks the freeze as open. This is the marker IsMemberFrozen
                        // searches for and the unfreeze path closes.
                        sb.Append("INSERT INTO FreezeDates (MemberID,FromDate,ToDate) VALUES(");
                        sb.Append(m_CurrentMemberID);
                        sb.Append(",");
                        sb.Append(chosenDate);
                        sb.Append(",0)");

                        CSUtilities.IssueNonQuery(sb.ToString());

                        btnFreeze.Text = "UnFreeze Member";
                        _IsFrozen = true;
                        // The member is marked frozen at once, even when the chosen start date is
                        // in the future.
                        _FrozenFromDate = chosenDate;
                    }

                }

            }//END IS FROZEN = FALSE
            else
            {
                if(System.Windows.Forms.MessageBox.Show("Would you like to unfreeze this member?",
                    "UNFREEZE MEMBER?" , MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // These CheckinResults rows are deleted before the _FrozenFromDate check
                    // below, so they are removed even when the method returns early.
                    string sql = "Delete From CheckinResults WHERE CheckinStatusID = 5 AND MemberID = ";
                    sql+= m_CurrentMemberID.ToString();
                    CSUtilities.IssueNonQuery(sql);

                    //Get todays date since we want to push the membership out the amount of days which the
                    //membership was frozen
                    int toDate = CSUtilities.GetDate(DateTime.Now);

                    // With no known start date the method returns here. The open FreezeDates row,
                    // _IsFrozen and the button text all stay as they are.
                    if(_FrozenFromDate == 0)
                        return;


                    StringBuilder sb = new StringBuilder();
                    
                    // Despite its name, toDay holds the freeze start date.
                    DateTime toDay = CSUtilities.MakeDateFromInt(_FrozenFromDate);
                    
                    TimeSpan differenceOfDays = new TimeSpan();

                    // Elapsed time since the freeze started. DateTime.Now carries the time of day,
                    // so the span can include part of a day, and that part is added to each
                    // expiration date below as well.
                    differenceOfDays = DateTime.Now - toDay;
                    





                    //Update the FreezeDates table so that this member is no longer frozen
                    sb.Append("Update FreezeDates Set ToDate = ");
                    sb.Append(toDate);
                    sb.Append(" WHERE MemberID = ");
                    sb.Append(m_CurrentMemberID);
                    sb.Append(" AND ToDate = 0");
                    CSUtilities.IssueNonQuery(sb.ToString());

                    
                    // A start date still in the future means the freeze never took effect. The row
                    // is closed and no expiration dates are extended.
                    if(_FrozenFromDate > toDate)
                    {
                        _IsFrozen = false;
                        btnFreeze.Text = "Freeze Member";
                        return;
                    }





                    // Extension happens only when ExtendExpirationDate is non-zero. In that case
                    // each of the member's memberships is pushed out by the frozen span.
                    if(CSFreezeOptions.ExtendExpirationDate != 0)
                    {
                        //Extend the membership expiration date on all the memberships for this member
                        sb.Remove(0, sb.Length);

                        // No filter on cancelled or expired status, so every membership row of the
                        // member is considered.
                        sb.Append("Select * from memberships where MemberID = ");
                        sb.Append(m_CurrentMemberID);
                        System.Data.DataSet ds = CSUtilities.GetDataSet("frozen membership", sb.ToString());

                        if(ds != null && ds.Tables[0].Rows.Count > 0)
                        {
                            int expDate =0;

                            for(int i=0; i < ds.Tables[0].Rows.Count;i++)
                            {
                                expDate = (int)ds.Tables[0].Rows[i]["ExpirationDate"];
    
                                //They have a lifetime membership
                                if(expDate == CSConstants.LIFE_TIME_EXPIRATION)
                                {
                                    // Lifetime memberships keep their special expiration value
                                    // instead of being shifted.
                                    continue;
                                }
    
    
                                DateTime exp = CSUtilities.MakeDateFromInt(expDate);
                                ds.Dispose();
                                // For example, a freeze that lasted 30 days moves an expiration 30
                                // days later.
                                exp += differenceOfDays;
                                
                                sb.Remove(0, sb.Length);
                                sb.Append("Update Memberships Set ExpirationDate = ");
                                // GetDate turns the shifted DateTime back into the integer form
                                // stored in the table.
                                sb.Append(CSUtilities.GetDate(exp));
                                sb.Append(" WHERE MembershipID = ");
                                sb.Append(ds.Tables[0].Rows[i]["MembershipID"]);

                                CSUtilities.IssueNonQuery(sb.ToString());

                                // IDs are compared as strings. When the membership is the primary
                                // plan, the on-screen expiration picker is updated to match.
                                if(ds.Tables[0].Rows[i]["MembershipID"].ToString().CompareTo(PrimaryPlanID.ToString()) == 0)
                                    dtPrimaryMembershipExp.Value = exp;
    
                            }//END FOR
                        }
                    }//END EXTEND EXPIRATION DATES





                    // Frozen state is cleared only on this fully confirmed unfreeze path.
                    _IsFrozen = false;
                    btnFreeze.Text = "Freeze Member";
                }//END UNFREEZE CONFERMATION
            }


        }

        /// <summary>
        /// Calls StartFrontDesk first, then bolds the box and restores the normal background set on
        /// enter. If the text contains % or ?, it is treated as a card-swipe string: !, %, ? and ;
        /// become spaces, and then every space is dropped.
        /// </summary>
        private void txtCardNumber_Leave(object sender, System.EventArgs e)
        {
            CSUtilities.StartFrontDesk();
            
            TextBox surfBox = (TextBox)sender;
            Font surfFont = surfBox.Font;
            // A new bold Font is built from the current one each time the box is left.
            Font boldFont = new Font(surfFont, FontStyle.Bold);
            surfBox.Font = boldFont;

            surfBox.BackColor = Color.FromKnownColor(KnownColor.Window);

            // Only % or ? trigger the cleanup. A ! or ; on its own leaves the text untouched.
            if(surfBox.Text.IndexOf('%') >= 0 ||
                surfBox.Text.IndexOf('?') >= 0)
            {
                surfBox.Text = surfBox.Text.Replace('!',' ');
                surfBox.Text = surfBox.Text.Replace('%', ' ');
                surfBox.Text = surfBox.Text.Replace('?', ' ');
                surfBox.Text = surfBox.Text.Replace(';', ' ');

                string t = "";
                char c =' ';
            
                // Spaces that were already in the text are also removed. For example, ";1234 5?"
                // becomes "12345".
                for(int i=0; i < surfBox.Text.Length;i++)
                {
                    c = surfBox.Text[i];
                    if(c == ' ')
                    {
    
                    }//Do nothing
                    else
                        t += c.ToString();
                }
            
                surfBox.Text = t;

            }
        }

        /// <summary>
        /// Highlights the card box while it has focus. txtCardNumber_Leave restores the Window
        /// background.
        /// </summary>
        private void txtCardNumber_Enter(object sender, System.EventArgs e)
        {
            TextBox surfBox = (TextBox)sender;
            Font surfFont = surfBox.Font;
            Font boldFont = new Font(surfFont, FontStyle.Bold);
            surfBox.Font = boldFont;

            surfBox.BackColor = CSConstants.CSYELLOW;
        }

        /// <summary>
        /// Right click only. If the member has no membership that is uncancelled and expires after
        /// today, it offers to make the member a prospect and returns after doing so. Otherwise, or
        /// when the offer is declined, it checks whether other members share this member's
        /// responsible member ID and offers to list them.
        /// </summary>
        private void lstMembers_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                StringBuilder sql = new StringBuilder();
                sql.Remove(0, sql.Length);
                sql.Append("Select * from memberships Where DateCancelled = 0 AND ExpirationDate > ");
                sql.Append(CSUtilities.GetDate(System.DateTime.Now));
                sql.Append(" AND MemberID = ");
                sql.Append(m_CurrentMemberID);

                DataSet ds = CSUtilities.GetDataSet("active member", sql.ToString());
                // A null DataSet skips the prospect offer entirely and goes straight to the
                // related members check.
                if(ds != null && ds.Tables[0].Rows.Count == 0)
                {
                    if(System.Windows.Forms.MessageBox.Show("Would you like to set " 
                        + txtFirstName.Text + " " + txtLastName.Text + 
                        " to a prospect? ", "Set to prospect"
                        , System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                 

                        StringBuilder sql2 = new StringBuilder();
                        // The row is matched on the card number currently in the text box, with
                        // quotes doubled, rather than on m_CurrentMemberID.
                        sql2.Append("Update Members Set Prospect = 1 where cardNumber = '");
                        sql2.Append(txtCardNumber.Text.Replace("'", "''"));
                        sql2.Append("'");

                        CSUtilities.IssueNonQuery(sql2.ToString());

                        if(CSGlobals.IsMultiClub)
                        {
                            sql2.Remove(0, sql2.Length);
                            // In a multi-club setup the change is also recorded in
                            // MultiClubAlteredMembers, using the literal values shown for date,
                            // status and description.
                            sql2.Append("Insert Into MultiClubAlteredMembers (ClubID,MemberID,DateUpdated,CurrentStatus,Description) VALUES(");
                            sql2.Append(CSGlobals.ClubID);
                            sql2.Append(",");
                            sql2.Append(m_CurrentMemberID);
                            sql2.Append(",0,'P','PENDING')");

                            CSUtilities.IssueNonQuery(sql2.ToString());


                        }
                    
                        // Returning here skips the related members check for a member who has just
                        // been made a prospect.
                        MoveToProspect();
                        return;
                    }
                }

                //See if this is a responsible member
                sql.Remove(0, sql.Length);
                sql.Append("Select * from MemberDetails Where MemberID = ");
                sql.Append(m_CurrentMemberID);

                ds = CSUtilities.GetDataSet("responsible member", sql.ToString());

                if(ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    //So there is a responsible member number remember we didnt check if it is a responsible member so
                    //lets go ahead and check if anyone else has this ID
                    sql.Remove(0, sql.Length);
                    sql.Append("Select MemberID, ResponsibleMemberID from MemberDetails Where ResponsibleMemberID = ");
                    // Uses the ResponsibleMemberID of the first MemberDetails row for this member.
                    sql.Append(ds.Tables[0].Rows[0]["ResponsibleMemberID"]);

                    ds = CSUtilities.GetDataSet("responsible member", sql.ToString());


                    //So someone else has this responiible ID also;
                    if(ds != null && ds.Tables[0].Rows.Count > 1)
                    {
                        DataSet ds2 = null;
                        frmListOfMembers frmList = new frmListOfMembers();
                        string firstName = "";
                        string lastName = "";

                        // Adds each matching member as "Last, First", the current member included.
                        // IDs with no Members row are skipped.
                        for(int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            sql.Remove(0, sql.Length);
                            sql.Append("Select * from Members Where MemberID = ");
                            sql.Append(ds.Tables[0].Rows[i]["MemberID"]);

                            ds2 = CSUtilities.GetDataSet("current member", sql.ToString());

                            if(ds2 != null && ds2.Tables[0].Rows.Count > 0)
                            {
                                firstName = ds2.Tables[0].Rows[0]["FirstName"].ToString();
                                lastName = ds2.Tables[0].Rows[0]["LastName"].ToString();                    

                                frmList.AddToList(lastName + ", " + firstName);
                            }

                        }


                        // The list is built before the question, but it is shown only on Yes.
                        if(System.Windows.Forms.MessageBox.Show("Would you like to see all related members?", 
                            "Show related members?" , System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
                            frmList.ShowDialog();
                    }
                }
            }
            
        }

        /// <summary>
        /// Removes the current member from the members list after it became a prospect, adds it to
        /// the prospects screen and selects a neighbouring entry. A particular custom customer ID
        /// skips all of this.
        /// </summary>
        private void MoveToProspect()
        {
            if(CSGlobals.CustomCustomerID == CSConstants.CUSTOMIZED_TORDETIX_PAINTBALL)
                   return;

            // Requires a selected item in lstMembers; SelectedItems[0] throws when nothing is
            // selected.
            int indexOfDeleted = lstMembers.SelectedItems[0].Index;

            RemoveMemberFromListView(lstMembers,txtCardNumber.Text);

            CSGlobals.ProspectsScreen.AddProspectToList(m_CurrentMemberID,false);

            if(lstMembers.Items.Count != 0)
            {
                lstMembers.Select();

                // Keeps the selection in range. With 5 items, removing index 4 leaves 4 items, so
                // the index drops to 3, the new last item. Removing index 2 keeps index 2, which
                // is now the item that followed the removed one.
                if(indexOfDeleted > 0 && lstMembers.Items.Count <= indexOfDeleted)
                {
                    indexOfDeleted--;
                }

                if(indexOfDeleted >= 0 && lstMembers.Items.Count > 0 && indexOfDeleted <= lstMembers.Items.Count)
                    lstMembers.Items[indexOfDeleted].Selected = true;
            }
            else
            {
                // When the list is empty after the removal, the form resets to the first member in
                // the database.
                ResetFormToFirstMemberInDB();
            }

        }

        private void cbxSalesExecutive_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Clears and refills lstMemberships. It first adds the member's own uncancelled
        /// memberships whose expiration is no more than a year past, then sponsored memberships
        /// that expire today or later, each list newest expiration first. Both go through
        /// AddMembershipToList, which skips a membership ID already listed.
        /// </summary>
        private void PopulateMembershipsListView()
        {
            //we need to clear whatever is in there right now we dont want duplicates
            if(lstMemberships.Items.Count != 0)
            {
                lstMemberships.Items.Clear();
            }

           
            DataSet dsMemberships = null;
            DataSet dsShips = null;

            StringBuilder sql = new StringBuilder("SELECT JoinDate,ActivateDate,ExpirationDate,VisitsRemaining,MembershipID AS shipID,PlanID FROM Memberships WHERE MemberID = ");
            sql.Append(m_CurrentMemberID);
            // The cutoff is one year back, not yesterday. A membership that expired eleven months
            // ago still appears; one that expired thirteen months ago does not.
            DateTime d = System.DateTime.Now.AddYears(-1);
            int yesterdayDate = CSUtilities.GetDate(d);

            //They want to view active memberships and not memberships that are listed as being expired for more than a year
            sql.Append(" AND Cancelled = 0 ");
            sql.Append(" AND ExpirationDate > ");
            sql.Append(yesterdayDate);

            sql.Append(" ORDER BY ExpirationDate DESC");

            DateTime today = System.DateTime.Today;
            int todayDate = CSUtilities.GetDate(today);
            try
            {

                dsMemberships = CSUtilities.GetDataSet("Memberships",sql.ToString());
                if(dsMemberships == null)
                {

                    // A null first query returns before the sponsored query runs. The finally
                    // block still runs.
                    return;
                }


                //The members have memberships
                for(int x=0; x < dsMemberships.Tables[0].Rows.Count; x++)
                {
                    AddMembershipToList(dsMemberships.Tables[0].Rows[x]);
                }




                //Get the sponsored memberships the guest membership for this member which references the 
                //membership id to the members id
                sql.Remove(0, sql.Length);
                sql.Append("SELECT JoinDate,ActivateDate,ExpirationDate,VisitsRemaining,Memberships.MembershipID AS shipID,PlanID,");
                sql.Append("CanUseGuestPasses FROM Memberships INNER JOIN SponsoredMembership ON Memberships.MembershipID = SponsoredMembership.MembershipID ");
                sql.Append("WHERE SponsoredMembership.MemberID = ");
                sql.Append(m_CurrentMemberID);
    
                sql.Append(" AND Cancelled = 0 ");
                // Sponsored memberships use a stricter cutoff than the member's own: they must not
                // have expired yet.
                sql.Append(" AND ExpirationDate >= ");
                sql.Append(todayDate);
    
                sql.Append(" ORDER BY ExpirationDate DESC");


                dsShips = CSUtilities.GetDataSet("Memberships",sql.ToString());

                if(dsShips != null && dsShips.Tables[0].Rows.Count > 0)
                {
                    //The members have memberships
                    for(int x=0; x < dsShips.Tables[0].Rows.Count; x++)
                    {
                        // A sponsored membership that is also one of the member's own is skipped
                        // by the duplicate check in AddMembershipToList.
                        AddMembershipToList(dsShips.Tables[0].Rows[x]);
                    }
                }


             
            }
            catch(Exception ex)
            {
                // Any failure is shown as a message, and the rows added before it stay in the
                // list.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            finally
            {
                if(dsMemberships!= null)
                    dsMemberships.Dispose();
                
                if(dsShips != null)
                    dsShips.Dispose();
            }
            
        }

        /// <summary>
        /// Builds one list row from a membership row, which must have JoinDate, ActivateDate,
        /// ExpirationDate, VisitsRemaining, shipID and PlanID columns. Plan name, member type,
        /// multiplier and duration come from two more queries, with English or Spanish text chosen
        /// by ClubRegion. Nothing is added when the plan query fails or finds no plan, or when the
        /// type query fails.
        /// </summary>
        private void AddMembershipToList(System.Data.DataRow row)
        {
            MembershipListItem listItem = new MembershipListItem();
            
            listItem.m_JoinDate = (int)row["JoinDate"];
            listItem.m_StartDate = (int)row["ActivateDate"];
            listItem.m_ExpirationDate = (int)row["ExpirationDate"];
            listItem.m_VisitsRemaining =(int)row["VisitsRemaining"];
            int shipID = (int)row["shipID"];

            System.Windows.Forms.ListView.ListViewItemCollection items = lstMemberships.Items;

            //FIRST WE WANT TO CHECK TO SEE IF THIS IS IN THE MEMBERSHIP LIST ALREADY
            if(items != null && items.Count > 0)
            {
                foreach(ListViewItem item in items)
                {
                    // Every item added by this method has an int Tag holding the membership ID,
                    // which is what this duplicate check relies on.
                    if((int)item.Tag == shipID)
                        return;
                }
                
            }


            int planID = (int)row["PlanID"];
            string sql = "Select * from MembershipPlan where PlanID = " + planID;
            System.Data.DataSet dsMembershipPlans = CSUtilities.GetDataSet("MembershipPlans",sql);
            if( dsMembershipPlans == null )
            {
                return;
            }
            
            //This plan must have gotten deleted so there wont be any rows because it has no idea what this membership is
            if(dsMembershipPlans.Tables[0].Rows.Count == 0)
            {
                dsMembershipPlans.Dispose();
                return;
            }

            
            listItem.m_MembershipName = (string)dsMembershipPlans.Tables[0].Rows[0]["Name"];
            
            int type = (int)dsMembershipPlans.Tables[0].Rows[0]["MemberTypeID"];
            
            
            sql = "Select * from MemberType WHERE MemberTypeID = " + type;

            System.Data.DataSet dsMembershipType = CSUtilities.GetDataSet("MembershipType",sql);
            if( dsMembershipType == null )
            {
                dsMembershipPlans.Dispose();
                return;
            }




            //This membership must have been deleted and this ship will probably expire or not
            //because the membershipplan and members type wont exist
            if(dsMembershipType.Tables[0].Rows.Count == 0)
            {
                if(CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    listItem.m_Type = "NINGUNO";
                }
                else
                {
                    listItem.m_Type = "NONE";
                }
            }
            else
            {
                listItem.m_Type = (string)dsMembershipType.Tables[0].Rows[0]["Description"];
            }
            

            
            Int16 multiplier = 0;
            
            // DBMS values 1, 3, 4 and 5 return Multiplier as Int16 and cast it directly. Any other
            // value parses the text form, and a parse failure leaves the multiplier at 0.
            if(CSGlobals.DBMS == 1 || CSGlobals.DBMS == 3
                || CSGlobals.DBMS == 5 || CSGlobals.DBMS == 4)
            {
                multiplier = (Int16)dsMembershipPlans.Tables[0].Rows[0]["Multiplier"];
            }
            else
            {
                string mls = dsMembershipPlans.Tables[0].Rows[0]["Multiplier"].ToString();
                try
                {
                    multiplier = System.Convert.ToInt16(mls);
                }
                catch(Exception)
                {
                }
            }


            // Duration codes M, Y, D, W and L are recognised. Any other code leaves m_Duration
            // unset. For example, Multiplier 6 with "M" in English gives "6 Month(s)".
            string duration = (string)dsMembershipPlans.Tables[0].Rows[0]["Duration"];
            if(duration.CompareTo("M") == 0)
            {
                if(CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    listItem.m_Duration = multiplier.ToString() + " Mes(es)";
                }
                else
                {
                   listItem.m_Duration = multiplier.ToString() + " Month(s)";
                }
            }
            else if(duration.CompareTo("Y") == 0)
            {
                if(CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    listItem.m_Duration = multiplier.ToString() + " Año(s)";
                }
                else
                {
                    listItem.m_Duration = multiplier.ToString() + " Year(s)";
                }

            }
            else if(duration.CompareTo("D") == 0)
            {
                if(CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    listItem.m_Duration = multiplier.ToString() + " Día(s)";
                }
                else
                {
                    listItem.m_Duration = multiplier.ToString() + " Day(s)";
                }

            }
            else if(duration.CompareTo("W") == 0)
            {
                if(CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    listItem.m_Duration = multiplier.ToString() + " Semana(s)";
                }
                else
                {
                    listItem.m_Duration = multiplier.ToString() + " Week(s)";
                }

            }
            else if(duration.CompareTo("L") == 0)
            {
                 // For L the multiplier is ignored, and only a fixed phrase is shown.
                 if(CSGlobals.ClubRegion == CSConstants.SPANISH)
                {
                    listItem.m_Duration = "Indefinido";
                }
                else
                {
                     listItem.m_Duration = "until cancelled";
                }
            }

            ListViewItem lvi = listItem.GetMembershipListViewItem();
            // The Tag holds the membership ID so that later calls can detect this row as a
            // duplicate.
            lvi.Tag = shipID;
           
            lstMemberships.Items.Add(lvi);
           
        }
        
    }
}

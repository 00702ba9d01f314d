/*
 * Lists electronic credit-card transactions still in the saved status and lets the user send one
 * or all of them for approval, or mark one complete by hand. The constructor fills the member list
 * and then the transaction list for all members. Picking a member reloads the transactions for
 * that member's ID, and picking a transaction loads its card details from the CreditCardInfo row
 * its EFT record links to. Handlers pass state through the m_ and underscore fields: the selected
 * EftID, amount, card type, decrypted number, expiry, holder data and vault token. Each send or
 * removal writes a new status to EFTtransactions and reloads the list, which only queries saved
 * rows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;

namespace ElreRia
{
	/// <summary>
	/// Has no control box; Done carries DialogResult.OK, which closes the form when it is shown as
	/// a dialog.
	/// </summary>
	public class frmPendingCreditCards : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listViewTransactions;
        private System.Windows.Forms.ColumnHeader colTransactionNumber;
        private System.Windows.Forms.ColumnHeader colAmount;
        private System.Windows.Forms.ColumnHeader colTransactionDate;
        private System.Windows.Forms.ColumnHeader colCardType;
        private System.Windows.Forms.ColumnHeader colAccountNumber;
        private System.Windows.Forms.Panel panelMainInfo;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panelMembersList;
        private System.Windows.Forms.ListView listViewMembers;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMembersName;
        private System.Windows.Forms.GroupBox groupBoxActions;
        private System.Windows.Forms.ColumnHeader colMembersName;
        private System.Windows.Forms.ColumnHeader colCardNumber;
        /// <summary>
        /// MemberID of the chosen member row; 0 comes from the ALL MEMBERS row and drops the member
        /// filter from the transaction query.
        /// </summary>
        private int m_SelectedMemberID;
        /// <summary>
        /// EftID of the selected transaction; 0 means none is selected, and the send-one and remove
        /// handlers refuse to act on it.
        /// </summary>
        private int m_ReferenceNumber;
        private string m_Date;
        private string m_CardType;
        private string m_AccountNumber;
        /// <summary>
        /// Expiry as read from CreditCardInfo; the send handlers take the month from characters 4-5
        /// and the year from characters 2-3.
        /// </summary>
        private string m_ExpirationDate;
        /// <summary>
        /// Name on card; the send handlers forward it only when it is longer than three characters.
        /// </summary>
        private string _CardHolderName;
        private string _ZipCode;
        private string _Address;
        private System.Windows.Forms.Button buttonSendThisTransaction;
        private System.Windows.Forms.Button buttonSendAllTransactions;
        private System.Windows.Forms.Button buttonDone;
        private System.Windows.Forms.Button buttonRemoveTransaction;
        /// <summary>
        /// Amount as the integer stored in EFTtransactions; FormatNumberToMoney turns it into list
        /// text and RemoveFormatting turns the list text back.
        /// </summary>
        private int m_Amount;
        /// <summary>
        /// VaultID of the selected card, passed with the EftID to GetApprovalCreditCard; empty when
        /// no card row was found.
        /// </summary>
        private string m_Token;
		private System.ComponentModel.Container components = null;
		
		public frmPendingCreditCards()
		{
			InitializeComponent();

            m_Token = string.Empty;

            this.PopulateMembersList();
            // The ID must be 0 before the first load so that PopulateCardList queries the saved
            // transactions of every member.
            m_SelectedMemberID = 0;
            this.PopulateCardList();

			// Set button background colors
			buttonDone.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			buttonRemoveTransaction.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			buttonSendAllTransactions.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
			buttonSendThisTransaction.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only when called through Dispose, not from a finalizer.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the layout: the member list docked left, a splitter, and a fill panel with the
		/// header box, the transaction list and four action buttons; both lists'
		/// SelectedIndexChanged events and all button clicks are wired here.
		/// </summary>
		private void InitializeComponent()
		{
            this.listViewTransactions = new System.Windows.Forms.ListView();
            this.colTransactionNumber = new System.Windows.Forms.ColumnHeader();
            this.colAmount = new System.Windows.Forms.ColumnHeader();
            this.colTransactionDate = new System.Windows.Forms.ColumnHeader();
            this.colCardType = new System.Windows.Forms.ColumnHeader();
            this.colAccountNumber = new System.Windows.Forms.ColumnHeader();
            this.panelMainInfo = new System.Windows.Forms.Panel();
            this.groupBoxActions = new System.Windows.Forms.GroupBox();
            this.buttonRemoveTransaction = new System.Windows.Forms.Button();
            this.buttonDone = new System.Windows.Forms.Button();
            this.buttonSendAllTransactions = new System.Windows.Forms.Button();
            this.buttonSendThisTransaction = new System.Windows.Forms.Button();
            this.txtMembersName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelMembersList = new System.Windows.Forms.Panel();
            this.listViewMembers = new System.Windows.Forms.ListView();
            this.colMembersName = new System.Windows.Forms.ColumnHeader();
            this.colCardNumber = new System.Windows.Forms.ColumnHeader();
            this.panelMainInfo.SuspendLayout();
            this.groupBoxActions.SuspendLayout();
            this.panelMembersList.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewTransactions
            // 
            this.listViewTransactions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTransactionNumber,
            this.colAmount,
            this.colTransactionDate,
            this.colCardType,
            this.colAccountNumber});
            this.listViewTransactions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listViewTransactions.FullRowSelect = true;
            this.listViewTransactions.GridLines = true;
            this.listViewTransactions.Location = new System.Drawing.Point(87, 120);
            this.listViewTransactions.Name = "listViewTransactions";
            this.listViewTransactions.Size = new System.Drawing.Size(695, 342);
            this.listViewTransactions.TabIndex = 1;
            this.listViewTransactions.UseCompatibleStateImageBehavior = false;
            this.listViewTransactions.View = System.Windows.Forms.View.Details;
            this.listViewTransactions.SelectedIndexChanged += new System.EventHandler(this.listViewTransactions_SelectedIndexChanged);
            // 
            // colTransactionNumber
            // 
            this.colTransactionNumber.Text = "Transaction #";
            this.colTransactionNumber.Width = 110;
            // 
            // colAmount
            // 
            this.colAmount.Text = "Amount";
            this.colAmount.Width = 105;
            // 
            // colTransactionDate
            // 
            this.colTransactionDate.Text = "Date";
            this.colTransactionDate.Width = 115;
            // 
            // colCardType
            // 
            this.colCardType.Text = "Card Type";
            this.colCardType.Width = 180;
            // 
            // colAccountNumber
            // 
            this.colAccountNumber.Text = "Account Number";
            this.colAccountNumber.Width = 180;
            // 
            // panelMainInfo
            // 
            this.panelMainInfo.Controls.Add(this.groupBoxActions);
            this.panelMainInfo.Controls.Add(this.txtMembersName);
            this.panelMainInfo.Controls.Add(this.label1);
            this.panelMainInfo.Controls.Add(this.listViewTransactions);
            this.panelMainInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainInfo.Location = new System.Drawing.Point(385, 0);
            this.panelMainInfo.Name = "panelMainInfo";
            this.panelMainInfo.Size = new System.Drawing.Size(869, 614);
            this.panelMainInfo.TabIndex = 1;
            // 
            // groupBoxActions
            // 
            this.groupBoxActions.Controls.Add(this.buttonRemoveTransaction);
            this.groupBoxActions.Controls.Add(this.buttonDone);
            this.groupBoxActions.Controls.Add(this.buttonSendAllTransactions);
            this.groupBoxActions.Controls.Add(this.buttonSendThisTransaction);
            this.groupBoxActions.Location = new System.Drawing.Point(137, 480);
            this.groupBoxActions.Name = "groupBoxActions";
            this.groupBoxActions.Size = new System.Drawing.Size(594, 113);
            this.groupBoxActions.TabIndex = 3;
            this.groupBoxActions.TabStop = false;
            this.groupBoxActions.Text = "Actions";
            // 
            // buttonRemoveTransaction
            // 
            this.buttonRemoveTransaction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.buttonRemoveTransaction.Location = new System.Drawing.Point(306, 26);
            this.buttonRemoveTransaction.Name = "buttonRemoveTransaction";
            this.buttonRemoveTransaction.Size = new System.Drawing.Size(127, 71);
            this.buttonRemoveTransaction.TabIndex = 2;
            this.buttonRemoveTransaction.Text = "Remove This Transaction";
            this.buttonRemoveTransaction.Click += new System.EventHandler(this.buttonRemoveTransaction_Click);
            // 
            // buttonDone
            // 
            this.buttonDone.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.buttonDone.Location = new System.Drawing.Point(454, 26);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(127, 71);
            this.buttonDone.TabIndex = 3;
            this.buttonDone.Text = "Done";
            this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
            // 
            // buttonSendAllTransactions
            // 
            this.buttonSendAllTransactions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.buttonSendAllTransactions.Location = new System.Drawing.Point(158, 28);
            this.buttonSendAllTransactions.Name = "buttonSendAllTransactions";
            this.buttonSendAllTransactions.Size = new System.Drawing.Size(127, 69);
            this.buttonSendAllTransactions.TabIndex = 1;
            this.buttonSendAllTransactions.Text = "Send All Transactions";
            this.buttonSendAllTransactions.Click += new System.EventHandler(this.buttonSendAllTransactions_Click);
            // 
            // buttonSendThisTransaction
            // 
            this.buttonSendThisTransaction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.buttonSendThisTransaction.Location = new System.Drawing.Point(10, 26);
            this.buttonSendThisTransaction.Name = "buttonSendThisTransaction";
            this.buttonSendThisTransaction.Size = new System.Drawing.Size(127, 71);
            this.buttonSendThisTransaction.TabIndex = 0;
            this.buttonSendThisTransaction.Text = "Send This Transaction";
            this.buttonSendThisTransaction.Click += new System.EventHandler(this.buttonSendThisTransaction_Click);
            // 
            // txtMembersName
            // 
            this.txtMembersName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.txtMembersName.Location = new System.Drawing.Point(233, 55);
            this.txtMembersName.Name = "txtMembersName";
            this.txtMembersName.Size = new System.Drawing.Size(403, 24);
            this.txtMembersName.TabIndex = 0;
            this.txtMembersName.Text = "ALL";
            this.txtMembersName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(238, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(393, 28);
            this.label1.TabIndex = 1;
            this.label1.Text = "Current Member";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.Location = new System.Drawing.Point(375, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(10, 614);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // panelMembersList
            // 
            this.panelMembersList.Controls.Add(this.listViewMembers);
            this.panelMembersList.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelMembersList.Location = new System.Drawing.Point(0, 0);
            this.panelMembersList.Name = "panelMembersList";
            this.panelMembersList.Size = new System.Drawing.Size(375, 614);
            this.panelMembersList.TabIndex = 3;
            // 
            // listViewMembers
            // 
            this.listViewMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMembersName,
            this.colCardNumber});
            this.listViewMembers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewMembers.Location = new System.Drawing.Point(0, 0);
            this.listViewMembers.Name = "listViewMembers";
            this.listViewMembers.Size = new System.Drawing.Size(375, 614);
            this.listViewMembers.TabIndex = 0;
            this.listViewMembers.UseCompatibleStateImageBehavior = false;
            this.listViewMembers.View = System.Windows.Forms.View.Details;
            this.listViewMembers.SelectedIndexChanged += new System.EventHandler(this.listViewMembers_SelectedIndexChanged);
            // 
            // colMembersName
            // 
            this.colMembersName.Text = "Member\'s Name";
            this.colMembersName.Width = 230;
            // 
            // colCardNumber
            // 
            this.colCardNumber.Text = "Card #";
            this.colCardNumber.Width = 140;
            // 
            // frmPendingCreditCards
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(1254, 614);
            this.ControlBox = false;
            this.Controls.Add(this.panelMainInfo);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelMembersList);
            this.Name = "frmPendingCreditCards";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pending Credit Cards";
            this.panelMainInfo.ResumeLayout(false);
            this.panelMainInfo.PerformLayout();
            this.groupBoxActions.ResumeLayout(false);
            this.panelMembersList.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Fills the left list with members who have at least one EFT transaction in the saved
        /// status, sorted by last name and then first name, after a fixed first row. If the query
        /// returns null, the list is left as it was.
        /// </summary>
        private void PopulateMembersList()
        {
            StringBuilder sbQuery = new StringBuilder("Select * from Members WHERE MemberID IN (Select MemberID From EFTtransactions WHERE Status = '", 300);
            sbQuery.Append(CSConstants.EFT_STATUS_SAVED);
            sbQuery.Append("') order by LastName ASC, FirstName ASC");
            DataSet dsMembersInfo = CSUtilities.GetDataSet("MemberInfo", sbQuery.ToString());

            if (dsMembersInfo == null)
            {
            }
            else
            {
                // Remove any old items
                if (listViewMembers.Items.Count != 0)
                    listViewMembers.Items.Clear();

                // Set the font
                Font memberFont = listViewMembers.Font;

                // Item 0 is the ALL MEMBERS entry; its Tag of 0 makes selecting it clear the
                // member filter.
                listViewMembers.Items.Add("ALL MEMBERS");
                listViewMembers.Items[0].SubItems.Add("ALL");
                listViewMembers.Items[0].Tag = 0;

                // Add items
                for (int counterRows = 0; counterRows < dsMembersInfo.Tables[0].Rows.Count; )
                {
                    DataRow drMemberInfoRow = dsMembersInfo.Tables[0].Rows[counterRows];
                    string lastName = (string)drMemberInfoRow["LastName"] + ", " + (string)drMemberInfoRow["FirstName"];
                    string cardNumber = (string)drMemberInfoRow["CardNumber"];
                    // The counter is raised before the item is added, so data row 0 lands at item
                    // 1 after ALL MEMBERS; row n always maps to item n+1, and the same value is
                    // passed as the image index.
                    counterRows++;

                    listViewMembers.Items.Add(lastName, counterRows);
                    listViewMembers.Items[counterRows].SubItems.Add(cardNumber);
                    // Tag keeps the MemberID, which is read back into m_SelectedMemberID on
                    // selection.
                    listViewMembers.Items[counterRows].Tag = (int)drMemberInfoRow["MemberID"];

                }

                // Clean Up
                dsMembersInfo.Dispose();
                dsMembersInfo = null;

            }
        }

        /// <summary>
        /// Copies the selected member into the header box as "Name (card)" and its ID into the
        /// filter. If several items are selected the last one wins, and with none selected the
        /// previous ID stays. The reload then resets the transaction selection before card info is
        /// fetched.
        /// </summary>
        private void listViewMembers_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ListView.SelectedListViewItemCollection snItems = this.listViewMembers.SelectedItems;
            foreach (ListViewItem item in snItems)
            {
                string memberName = item.SubItems[0].Text;
                memberName = memberName + " (" + item.SubItems[1].Text+")";
                txtMembersName.Text = memberName;
                m_SelectedMemberID = (int)item.Tag;
            }

            // Orde card list
            PopulateCardList();

            // Populate the CC transaction info and enable the buttons
            GetCreditCardInfo();
        }

        /// <summary>
        /// Rebuilds the transaction list from saved EFTtransactions rows whose TableToLinkTo is 7,
        /// limited to the selected member unless the ID is 0. For each row it reads the sale date
        /// from GeneralLedger by TransactionID and the card from CreditCardInfo by LinkedTableID.
        /// Rows with no ledger row, or without exactly one card row, are left out.
        /// </summary>
        private void PopulateCardList()
        {
            // Clear references
            m_ReferenceNumber = 0;

            // Clear the list
            this.listViewTransactions.Items.Clear();
            string transactionNumber, linkedTableID, cardNumber;

            StringBuilder sbQuery = new StringBuilder("Select * FROM EFTtransactions WHERE ", 300);
            if (m_SelectedMemberID != 0)
            {
                sbQuery.Append("MemberID = ");
                sbQuery.Append(m_SelectedMemberID);
                sbQuery.Append(" AND Status = '");
            }
            else
                sbQuery.Append("Status = '");

            // With member 12 the query ends "MemberID = 12 AND Status = '<saved>' AND
            // TableToLinkTo = 7"; with 0 the MemberID clause is absent.
            sbQuery.Append(CSConstants.EFT_STATUS_SAVED);
            sbQuery.Append("'");
            sbQuery.Append(" AND TableToLinkTo = ");
            sbQuery.Append(7);

            DataSet dsEFTInfo = CSUtilities.GetDataSet("trans", sbQuery.ToString());
            // itemCounter counts only the items actually added, so it stays a valid index into
            // listViewTransactions when rows are skipped; index is used only as the image index.
            int itemCounter = 0;
            if (dsEFTInfo != null && dsEFTInfo.Tables[0].Rows.Count >= 1)
            {
                for (int index = 0; index < dsEFTInfo.Tables[0].Rows.Count; index++)
                {
                    // Get the reference number for the record that is being loaded into the list view
                    m_ReferenceNumber = (int)dsEFTInfo.Tables[0].Rows[index]["EftID"];
                    transactionNumber = dsEFTInfo.Tables[0].Rows[index]["TransactionID"].ToString();
                    linkedTableID = dsEFTInfo.Tables[0].Rows[index]["LinkedTableID"].ToString();

                    // Get the total amount
                    m_Amount = (int)dsEFTInfo.Tables[0].Rows[index]["Amount"];

                    // Date of the transaction
                    sbQuery.Remove(0, sbQuery.Length);
                    sbQuery.Append("SELECT DateSold FROM GeneralLedger WHERE TransactionID = ");
                    sbQuery.Append(transactionNumber);
                    DataSet dsGLInfo = CSUtilities.GetDataSet("gl", sbQuery.ToString());

                    // Check To see if we need to go to the EFT table (for pending type rec's
                    if (linkedTableID.CompareTo("0") == 0)
                    {
                        // A LinkedTableID of "0" triggers a second read of the same EftID row. If
                        // that row still has "0" the transaction is skipped; if the read returns
                        // nothing, "0" is kept and used in the card query.
                        sbQuery.Remove(0, sbQuery.Length);
                        sbQuery.Append("Select * from EFTTransactions WHERE EftID = ");
                        sbQuery.Append(m_ReferenceNumber);
                        DataSet dsCCInfo = CSUtilities.GetDataSet("CCinfo", sbQuery.ToString());
                        if (dsCCInfo != null && dsCCInfo.Tables[0].Rows.Count > 0)
                        {
                            linkedTableID = dsCCInfo.Tables[0].Rows[0]["LinkedTableID"].ToString();
                            if (linkedTableID.CompareTo("0") == 0)
                                continue;
                        }
                    }

                    // If the GL Info dataset is valid and has a count, then query the CC INfo table for more details
                    if (dsGLInfo != null && dsGLInfo.Tables[0].Rows.Count >= 1)
                    {
                        // The first column of the first ledger row is DateSold, which FormatDate
                        // later formats.
                        m_Date = dsGLInfo.Tables[0].Rows[0][0].ToString();

                        // Grab the CC info
                        sbQuery.Remove(0, sbQuery.Length);
                        sbQuery.Append("SELECT * FROM CreditCardInfo WHERE CreditCardInfoID = ");
                        sbQuery.Append(linkedTableID);
                        DataSet dsCreditInfo = CSUtilities.GetDataSet("cc", sbQuery.ToString());

                        // Exactly one card row is required; zero or several rows leave the
                        // transaction out of the list.
                        if (dsCreditInfo != null && dsCreditInfo.Tables[0].Rows.Count == 1)
                        {
                            // get the CC number, and replace it with "X's"
                            m_CardType = dsCreditInfo.Tables[0].Rows[0]["CreditCardType"].ToString();
                            // This is for legacy information that exists in the PnP systems 
                            if (CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE
                                || CSGlobals.Processor == CSConstants.PROCESSOR_TSYS
                                || CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON)
                                cardNumber = dsCreditInfo.Tables[0].Rows[0]["CreditCardNumber"].ToString();
                            else
                            {
                                // For other processors the stored number is decrypted and shown as
                                // twelve X's plus its last four digits, so a number ending 4321
                                // shows as XXXXXXXXXXXX4321. For the three processors above, the
                                // stored value is shown as read and m_AccountNumber is not set.
                                this.m_AccountNumber = dsCreditInfo.Tables[0].Rows[0]["CreditCardNumber"].ToString();
                                this.m_AccountNumber = CSUtilities.DecryptCreditCardNumber(this.m_AccountNumber);

                                // Substring requires the decrypted number to have at least four
                                // characters.
                                cardNumber = m_AccountNumber.Substring(m_AccountNumber.Length - 4);

                                //form the string of Xs
                                cardNumber = "XXXXXXXXXXXX" + cardNumber;
                            }

                            // save the ex date
                            m_ExpirationDate = dsCreditInfo.Tables[0].Rows[0]["ExpirationDate"].ToString();
                            // These card fields end up holding the last listed row's values; the
                            // selection handlers reload them through GetCreditCardInfo.
                            _ZipCode = dsCreditInfo.Tables[0].Rows[0]["ZipCode"].ToString();
                            _Address = dsCreditInfo.Tables[0].Rows[0]["Address"].ToString();

                            // Convert the amount
                            string amount = CSUtilities.FormatNumberToMoney(m_Amount, false);
                            // Format the date
                            string dateToPrint = CSUtilities.FormatDate(m_Date);

                            // ADD THE ITEM TO THE LIST VIEW
                            listViewTransactions.Items.Add(m_ReferenceNumber.ToString(), index);
                            listViewTransactions.Items[itemCounter].SubItems.Add(amount);
                            listViewTransactions.Items[itemCounter].SubItems.Add(dateToPrint);
                            listViewTransactions.Items[itemCounter].SubItems.Add(m_CardType);
                            listViewTransactions.Items[itemCounter].SubItems.Add(cardNumber);
                            // Tag holds the EftID that every later handler reads; itemCounter is
                            // advanced only here.
                            listViewTransactions.Items[itemCounter++].Tag = m_ReferenceNumber;
                        }
                    }
                }
            }

            // No charge is selected after a reload
            m_ReferenceNumber = 0;
        }

        /// <summary>
        /// Sends the selected transaction using the fields set by the last selection. ZIP and
        /// address are forwarded only when longer than three characters. The processor's message is
        /// shown either way. On approval the row is set to complete and on decline it is set back
        /// to saved, and then the list is reloaded, which clears the selection.
        /// </summary>
        private void buttonSendThisTransaction_Click(object sender, System.EventArgs e)
        {
            // Zero means nothing has been chosen since the last reload, because PopulateCardList
            // resets the EftID.
            if (m_ReferenceNumber == 0)
            {
                MessageBox.Show("You Must Select A Transaction From The List");
                return;
            }

            CSEft elreRiaEFT = new CSEft();

            // Merchant settings for the credit-card type are loaded before any card data is set;
            // if loading fails, nothing is sent and no status changes.
            if( !elreRiaEFT.GetEftSettings( CSConstants.EFT_TYPE_CREDIT_CARD ) )
            {
                MessageBox.Show("There was a problem obtaining your merchant information");
                return;
            }
            elreRiaEFT.CreditCardNumber = m_AccountNumber;
            elreRiaEFT.CreditCardAmount = CSUtilities.FormatNumberToMoney(m_Amount, false);

            // The expiry needs at least six characters; for 202612 the month is 12 and the year is
            // 26.
            elreRiaEFT.ExpirationMonth = m_ExpirationDate.Substring(4, 2);
            elreRiaEFT.ExpirationYear = m_ExpirationDate.Substring(2, 2);
            elreRiaEFT.ExpirationDate = m_ExpirationDate;
            elreRiaEFT.CreditCardType = m_CardType;

            if (_CardHolderName != null && _CardHolderName.Length > 3)
                elreRiaEFT.CardHolderName = _CardHolderName;
            else
                elreRiaEFT.CardHolderName = "";

            if (_ZipCode != null && _ZipCode.Length > 3)
                elreRiaEFT.ZipCode = _ZipCode;

            if (_Address != null && _Address.Length > 3)
                elreRiaEFT.Address = _Address;


            // The EftID and the vault token go with the request; an empty token is passed when
            // none was found.
            if (elreRiaEFT.GetApprovalCreditCard(m_ReferenceNumber, m_Token))
            {
                MessageBox.Show(elreRiaEFT.ResultMessage);
                StringBuilder sbQuery = new StringBuilder("UPDATE EFTtransactions SET Status = '", 250);
                sbQuery.Append(CSConstants.EFT_STATUS_COMPLETE);
                sbQuery.Append("' WHERE EftID = ");
                sbQuery.Append(m_ReferenceNumber);
                CSUtilities.IssueNonQuery(sbQuery.ToString());
                PopulateCardList();
            }
            else
            {
                MessageBox.Show(elreRiaEFT.ResultMessage);
                StringBuilder sbQuery = new StringBuilder("UPDATE EFTtransactions SET Status = '", 250);
                sbQuery.Append(CSConstants.EFT_STATUS_SAVED);
                sbQuery.Append("' WHERE EftID = ");
                sbQuery.Append(m_ReferenceNumber);
                CSUtilities.IssueNonQuery(sbQuery.ToString());
                PopulateCardList();
            }
        }

        /// <summary>
        /// Loads the EftID, amount and card type from the chosen row, stripping the amount text
        /// back to the stored integer. The token is cleared and then refilled by GetCreditCardInfo
        /// from the card row.
        /// </summary>
        private void listViewTransactions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ListView.SelectedListViewItemCollection snItems = this.listViewTransactions.SelectedItems;
            foreach (ListViewItem item in snItems)
            {
                m_ReferenceNumber = (int)item.Tag;
                string amount = item.SubItems[1].Text;
                m_Amount = CSUtilities.RemoveFormatting(amount);
                m_CardType = item.SubItems[3].Text;
                m_Token = string.Empty;

                // Get the CC info
                GetCreditCardInfo();
            }
        }

        /// <summary>
        /// Reads the EFT row for m_ReferenceNumber, follows its LinkedTableID to CreditCardInfo,
        /// and sets expiry, holder name, ZIP, address, decrypted number and vault token. Without
        /// exactly one EFT row and one card row, the number becomes sixteen X's and the token
        /// becomes empty. The expiry is left unchanged in both of those cases, and so is the holder
        /// name when only the card row is missing.
        /// </summary>
        private void GetCreditCardInfo()
        {
            StringBuilder sbQuery = new StringBuilder("Select * FROM EFTtransactions WHERE EftID = ", 100);
            sbQuery.Append(m_ReferenceNumber);

            DataSet dsEFTInfo = CSUtilities.GetDataSet("eft", sbQuery.ToString());
            if (dsEFTInfo != null && dsEFTInfo.Tables[0].Rows.Count == 1)
            {
                string linkedID = dsEFTInfo.Tables[0].Rows[0]["LinkedTableID"].ToString();

                sbQuery.Remove(0, sbQuery.Length);
                sbQuery.Append("SELECT * FROM CreditCardInfo WHERE CreditCardInfoID = ");
                sbQuery.Append(linkedID);
                dsEFTInfo = CSUtilities.GetDataSet("cc", sbQuery.ToString());

                if (dsEFTInfo != null && dsEFTInfo.Tables[0].Rows.Count == 1)
                {
                    m_ExpirationDate = dsEFTInfo.Tables[0].Rows[0]["ExpirationDate"].ToString();
                    _CardHolderName = dsEFTInfo.Tables[0].Rows[0]["NameOnCard"].ToString();
                    _ZipCode = dsEFTInfo.Tables[0].Rows[0]["ZipCode"].ToString();
                    _Address = dsEFTInfo.Tables[0].Rows[0]["Address"].ToString();
                    m_AccountNumber = dsEFTInfo.Tables[0].Rows[0]["CreditCardNumber"].ToString();
                    m_AccountNumber = CSUtilities.DecryptCreditCardNumber(m_AccountNumber);
                    this.m_Token = dsEFTInfo.Tables[0].Rows[0]["VaultID"].ToString();
                }

                else
                {
                    _ZipCode = "";
                    _Address = "";
                    m_AccountNumber = "XXXXXXXXXXXXXXXX";
                    m_Token = string.Empty;
                }
            }

            else
            {
                _CardHolderName = "";
                _ZipCode = "";
                _Address = "";
                m_AccountNumber = "XXXXXXXXXXXXXXXX";
                m_Token = string.Empty;
            }
        }

        /// <summary>
        /// Sends every listed transaction in list order with one CSEft object, loading each row's
        /// card through GetCreditCardInfo. Unlike the single send, it forwards no ZIP or address,
        /// clears the first and last names, and shows the processor message only on decline. If
        /// merchant settings fail to load, the loop stops and the reload is skipped; rows already
        /// sent keep their new status.
        /// </summary>
        private void buttonSendAllTransactions_Click(object sender, System.EventArgs e)
        {
            CSEft elreRiaEFT = new CSEft();
            
            this.Cursor = Cursors.WaitCursor;

            string amount;

            ListView.ListViewItemCollection items = this.listViewTransactions.Items;
            if (items.Count == 0)
            {
                MessageBox.Show("There are no transactions to send");
                this.Cursor = Cursors.Default;
                return;
            }

            // Works out the listview control
            for (int counter = 0; counter < items.Count; counter++)
            {
                // Each row overwrites the shared selection fields, so after the loop they describe
                // the last row until the reload resets the EftID.
                m_ReferenceNumber = (int)items[counter].Tag;
                amount = items[counter].SubItems[1].Text;
                m_Amount = CSUtilities.RemoveFormatting(amount);
                m_CardType = items[counter].SubItems[3].Text;

                // Get the CC info
                GetCreditCardInfo();

                // Settings are reloaded for each row before that row's card data is set.
                if (!elreRiaEFT.GetEftSettings(CSConstants.EFT_TYPE_CREDIT_CARD))
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("There Was An Error Obtaining Merchant Information");
                    return;
                }
                elreRiaEFT.CreditCardNumber = m_AccountNumber;
                elreRiaEFT.CreditCardAmount = CSUtilities.FormatNumberToMoney(m_Amount, false);

                elreRiaEFT.ExpirationMonth = m_ExpirationDate.Substring(4, 2);
                elreRiaEFT.ExpirationYear = m_ExpirationDate.Substring(2, 2);
                elreRiaEFT.ExpirationDate = m_ExpirationDate;
                elreRiaEFT.CreditCardType = m_CardType;
                elreRiaEFT.CardHolderFirstName = "";
                elreRiaEFT.CardHolderLastName = "";

                if (_CardHolderName != null && _CardHolderName.Length > 3)
                {
                    elreRiaEFT.CardHolderName = _CardHolderName;
                }

                else
                {
                    elreRiaEFT.CardHolderName = "";
                }

                // GEt approval
                if (elreRiaEFT.GetApprovalCreditCard(m_ReferenceNumber, m_Token))
                {
                    StringBuilder sbQuery = new StringBuilder("UPDATE EFTtransactions SET Status = '", 250);
                    sbQuery.Append(CSConstants.EFT_STATUS_COMPLETE);
                    sbQuery.Append("' WHERE EftID = ");
                    sbQuery.Append(m_ReferenceNumber);
                    CSUtilities.IssueNonQuery(sbQuery.ToString());
                }
                else
                {
                    MessageBox.Show(elreRiaEFT.ResultMessage);
                    StringBuilder sbQuery = new StringBuilder("UPDATE EFTtransactions SET Status = '", 250);
                    sbQuery.Append(CSConstants.EFT_STATUS_SAVED);
                    sbQuery.Append("' WHERE EftID = ");
                    sbQuery.Append(m_ReferenceNumber);
                    CSUtilities.IssueNonQuery(sbQuery.ToString());
                }
            }

            // The reload drops completed rows and clears the selection.
            PopulateCardList();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Marks the selected transaction complete without charging it, for admin users only. The
        /// admin check runs before the selection check, and the description dialog opens only when
        /// an EftID is selected. A manual EftRequest row records the date and time from GetDate and
        /// GetTime, the description as the result message, and the employee ID. The EFT row is then
        /// set to complete, so it leaves the saved list on reload.
        /// </summary>
        private void buttonRemoveTransaction_Click(object sender, EventArgs e)
        {
            if (CSCurrentUser.GetInstance().SecurityID != CSCurrentUser.GetInstance().ADMIN_GROUP)
            {
                MessageBox.Show("You must be an admin to delete these records");
                return;
            }
            frmEnterDescription dlgEnterDescription = new frmEnterDescription();

            if (m_ReferenceNumber == 0)
            {
                MessageBox.Show("You Must Select A Transaction To Remove");
                return;
            }

            if (dlgEnterDescription.ShowDialog() == DialogResult.OK)
            {
                string description = dlgEnterDescription.Description;
                // Single quotes are doubled because the description is placed inside a quoted SQL
                // literal.
                description = description.Replace("'", "''");
                DateTime my1CCTime = DateTime.Now;
                int date = CSUtilities.GetDate(my1CCTime);
                int time = CSUtilities.GetTime(my1CCTime);
                StringBuilder sbQuery1 = new StringBuilder("INSERT INTO EftRequest (EftID,CurDate,CurTime,RequestType,ResultCode,ResultMessage,Status,EmployeeID) VALUES(",250);
                sbQuery1.Append(m_ReferenceNumber);
                sbQuery1.Append(",");
                sbQuery1.Append(date);
                sbQuery1.Append(",");
                sbQuery1.Append(time);
                sbQuery1.Append(",");
                sbQuery1.Append(CSConstants.EFT_REQUEST_TYPE_MANUAL);
                sbQuery1.Append(",'Manual adjustment','");
                sbQuery1.Append(description);
                sbQuery1.Append("','");
                sbQuery1.Append(CSConstants.EFT_STATUS_COMPLETE);
                sbQuery1.Append("',");
                sbQuery1.Append(CSCurrentUser.GetInstance().EmployeeID);
                sbQuery1.Append(")");

                CSUtilities.IssueNonQuery(sbQuery1.ToString());
                StringBuilder sbQuery = new StringBuilder("UPDATE EFTtransactions SET Status = '", 250);
                sbQuery.Append(CSConstants.EFT_STATUS_COMPLETE);
                sbQuery.Append("' WHERE EftID = ");
                sbQuery.Append(m_ReferenceNumber);
                CSUtilities.IssueNonQuery(sbQuery.ToString());
                PopulateCardList();
            }
            else
                MessageBox.Show("Action Cancelled");
        }

        /// <summary>
        /// Empty; the button's DialogResult of OK is what closes a modal form.
        /// </summary>
        private void buttonDone_Click(object sender, EventArgs e)
        {
        }
	}
}

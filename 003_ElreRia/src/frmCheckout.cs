/*
 * Takes the tender for a sale or refund. The caller sets the static TotalDue, SubTotal and TaxDue
 * before constructing the form, because the constructor displays them, and sets MemberID before
 * calling SetAmountOnAccount, which reads it. Amounts are integers in the units
 * CSUtilities.FormatNumberToMoney formats, typed into seven boxes that refresh the remaining line
 * when left. Complete Sale charges the credit card, then the debit card, then an ELRERIA gift
 * card, moving each approved amount out of its box into a running total. Only when nothing is left
 * owing does it fill the SalesTransaction singleton, open the drawer and offer the change dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Takes payment for a sale whose totals the caller puts in the static members first. The
	/// tendered amounts go into SalesTransaction for the caller to post; cards go through CSEft
	/// (or are recorded unprocessed in demo and without a paid processor) and ELRERIA gift cards
	/// through ProcessPayment. OK means the sale is paid in full.
	/// </summary>
	public class frmCheckout : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static so the caller can set them before the form exists. IsReturn may flip their signs
		/// in place, so later readers of these fields see the positive values.
		/// </summary>
		public static int TotalDue;
		public static int SubTotal;
		public static int TaxDue;
		public static int TaxRateID;

		private GradientLabel lblCheckout;
		private System.Windows.Forms.Label lblTotals;
		private System.Windows.Forms.Label lblAccount;
		private System.Windows.Forms.Label lblCash;
		private System.Windows.Forms.TextBox txtCash;
		private System.Windows.Forms.Label lblCheck;
		private System.Windows.Forms.TextBox txtCheck;
		private System.Windows.Forms.Label lblCheckNumber;
		private System.Windows.Forms.TextBox txtCheckNumber;
		private System.Windows.Forms.Label lblCreditCard;
		private System.Windows.Forms.TextBox txtCreditCard;
		private System.Windows.Forms.Label lblDebitCard;
		private System.Windows.Forms.TextBox txtDebitCard;
		private System.Windows.Forms.Label lblGiftCertificate;
		private System.Windows.Forms.TextBox txtGiftCertificate;
		private System.Windows.Forms.Label lblCoupon;
		private System.Windows.Forms.TextBox txtCoupon;
		private System.Windows.Forms.Label lblOnAccount;
		private System.Windows.Forms.TextBox txtOnAccount;
		private System.Windows.Forms.Label lblRemaining;
		private CSButton btnComplete;
		private CSButton btnCancel;
		private System.ComponentModel.Container components = null;
		private int _MemberID = 0;
		private bool _IsReturn = false;
		private int _OnAccountAmount = 0;
		/// <summary>
		/// Card and gift amounts already taken. They are kept apart from the boxes so that a retry
		/// after a decline neither recharges them nor loses them.
		/// </summary>
		private int _CreditCardApproved = 0;
		private int _DebitCardApproved = 0;
		private int _GiftCardApplied = 0;

		public int MemberID { set { _MemberID = value; } }
		/// <summary>
		/// The Sales tab hands a return's totals over negated (InventoryScreen.btnCheckOut_Click):
		/// the refund is shown and taken as the amounts given back.
		/// </summary>
		public bool IsReturn
		{
			set
			{
				_IsReturn = value;
				// Only a negative total is flipped, so setting IsReturn twice, or on totals that
				// are already positive, changes nothing. For example, -2500 becomes 2500 and is
				// then shown as a refund.
				if (_IsReturn && TotalDue < 0)
				{
					TotalDue = -TotalDue;
					SubTotal = -SubTotal;
					TaxDue = -TaxDue;
					lblCheckout.Text = "Refund";
					ShowTotals();
					ShowRemaining();
				}
			}
		}
		public int OnAccountAmount { get { return _OnAccountAmount; } }

		public frmCheckout()
		{
			InitializeComponent();
			ShowTotals();
			// Each payment box starts at 0.00; on Leave it is reformatted and the remaining amount
			// is recomputed.
			foreach (TextBox t in new TextBox[] { txtCash, txtCheck, txtCreditCard, txtDebitCard, txtGiftCertificate, txtCoupon, txtOnAccount })
			{
				t.Text = "0.00";
				t.Leave += new System.EventHandler(this.Amount_Leave);
			}
			// Charging to account needs the invoice feature, except in demo mode.
			if (!CSGlobals.paidForInvoices && !CSGlobals.isDemo)
				txtOnAccount.Enabled = false;
			ShowRemaining();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblCheckout = new GradientLabel();
			this.lblTotals = new System.Windows.Forms.Label();
			this.lblAccount = new System.Windows.Forms.Label();
			this.lblCash = new System.Windows.Forms.Label();
			this.txtCash = new System.Windows.Forms.TextBox();
			this.lblCheck = new System.Windows.Forms.Label();
			this.txtCheck = new System.Windows.Forms.TextBox();
			this.lblCheckNumber = new System.Windows.Forms.Label();
			this.txtCheckNumber = new System.Windows.Forms.TextBox();
			this.lblCreditCard = new System.Windows.Forms.Label();
			this.txtCreditCard = new System.Windows.Forms.TextBox();
			this.lblDebitCard = new System.Windows.Forms.Label();
			this.txtDebitCard = new System.Windows.Forms.TextBox();
			this.lblGiftCertificate = new System.Windows.Forms.Label();
			this.txtGiftCertificate = new System.Windows.Forms.TextBox();
			this.lblCoupon = new System.Windows.Forms.Label();
			this.txtCoupon = new System.Windows.Forms.TextBox();
			this.lblOnAccount = new System.Windows.Forms.Label();
			this.txtOnAccount = new System.Windows.Forms.TextBox();
			this.lblRemaining = new System.Windows.Forms.Label();
			this.btnComplete = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblCheckout
			// 
			this.lblCheckout.Location = new System.Drawing.Point(0, 0);
			this.lblCheckout.Name = "lblCheckout";
			this.lblCheckout.Size = new System.Drawing.Size(480, 32);
			this.lblCheckout.TabIndex = 0;
			this.lblCheckout.Text = "Check Out";
			this.lblCheckout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTotals
			// 
			this.lblTotals.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.lblTotals.Location = new System.Drawing.Point(16, 40);
			this.lblTotals.Name = "lblTotals";
			this.lblTotals.Size = new System.Drawing.Size(448, 24);
			this.lblTotals.TabIndex = 1;
			this.lblTotals.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblAccount
			// 
			this.lblAccount.Location = new System.Drawing.Point(16, 64);
			this.lblAccount.Name = "lblAccount";
			this.lblAccount.Size = new System.Drawing.Size(448, 20);
			this.lblAccount.TabIndex = 2;
			this.lblAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// payment rows
			// 
			Label[] labels = { lblCash, lblCheck, lblCreditCard, lblDebitCard, lblGiftCertificate, lblCoupon, lblOnAccount };
			TextBox[] boxes = { txtCash, txtCheck, txtCreditCard, txtDebitCard, txtGiftCertificate, txtCoupon, txtOnAccount };
			string[] captions = { "Cash", "Check", "Credit Card", "Debit Card", "Gift Card", "Coupon", "On Account" };
			string[] names = { "txtCash", "txtCheck", "txtCreditCard", "txtDebitCard", "txtGiftCertificate", "txtCoupon", "txtOnAccount" };
			for (int i = 0; i < labels.Length; i++)
			{
				labels[i].Location = new System.Drawing.Point(16, 96 + i * 30);
				labels[i].Size = new System.Drawing.Size(120, 20);
				labels[i].TabIndex = 3 + i * 2;
				labels[i].Text = captions[i];
				labels[i].TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				boxes[i].Location = new System.Drawing.Point(144, 96 + i * 30);
				boxes[i].Name = names[i];
				boxes[i].Size = new System.Drawing.Size(96, 20);
				boxes[i].TabIndex = 4 + i * 2;
				boxes[i].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				this.Controls.Add(labels[i]);
				this.Controls.Add(boxes[i]);
			}
			// 
			// lblCheckNumber
			// 
			this.lblCheckNumber.Location = new System.Drawing.Point(256, 126);
			this.lblCheckNumber.Name = "lblCheckNumber";
			this.lblCheckNumber.Size = new System.Drawing.Size(72, 20);
			this.lblCheckNumber.TabIndex = 17;
			this.lblCheckNumber.Text = "Check #";
			this.lblCheckNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCheckNumber
			// 
			this.txtCheckNumber.Location = new System.Drawing.Point(336, 126);
			this.txtCheckNumber.Name = "txtCheckNumber";
			this.txtCheckNumber.Size = new System.Drawing.Size(96, 20);
			this.txtCheckNumber.TabIndex = 18;
			// 
			// lblRemaining
			// 
			this.lblRemaining.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.lblRemaining.Location = new System.Drawing.Point(16, 310);
			this.lblRemaining.Name = "lblRemaining";
			this.lblRemaining.Size = new System.Drawing.Size(448, 24);
			this.lblRemaining.TabIndex = 19;
			this.lblRemaining.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnComplete
			// 
			this.btnComplete.Location = new System.Drawing.Point(80, 344);
			this.btnComplete.Name = "btnComplete";
			this.btnComplete.Size = new System.Drawing.Size(145, 46);
			this.btnComplete.TabIndex = 20;
			this.btnComplete.Text = "Complete Sale";
			this.btnComplete.Click += new System.EventHandler(this.btnComplete_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.Red;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(255, 344);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(145, 46);
			this.btnCancel.TabIndex = 21;
			this.btnCancel.Text = "Cancel";
			// 
			// frmCheckout
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(480, 404);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnComplete);
			this.Controls.Add(this.lblRemaining);
			this.Controls.Add(this.txtCheckNumber);
			this.Controls.Add(this.lblCheckNumber);
			this.Controls.Add(this.lblAccount);
			this.Controls.Add(this.lblTotals);
			this.Controls.Add(this.lblCheckout);
			this.Name = "frmCheckout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Check Out";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// A sale without a member cannot be charged to an account.
		/// </summary>
		public void IsNonMemberSale()
		{
			txtOnAccount.Text = "0.00";
			txtOnAccount.Enabled = false;
		}

		/// <summary>
		/// Shows the member's account: what is owed, or the credit held when the balance is
		/// negative.
		/// </summary>
		public void SetAmountOnAccount()
		{
			// Member 0 and the walk-in member have no account, so On Account is cleared and
			// disabled instead.
			if (_MemberID == 0 || _MemberID == CSGlobals.WalkinMemberID)
			{
				IsNonMemberSale();
				return;
			}
			int owed = new CSBilling().GetCurrentAmountOwed(_MemberID);
			// A negative amount owed is a credit, shown as a positive figure.
			if (owed < 0)
				lblAccount.Text = "Credit on account: " + CSUtilities.FormatNumberToMoney(-owed, true);
			else
				lblAccount.Text = "Amount owed on account: " + CSUtilities.FormatNumberToMoney(owed, true);
		}

		private int Amount(TextBox t)
		{
			// Normalises the text with fixDecimalsText, then turns it into the integer amount the
			// totals use.
			return CSUtilities.RemoveFormatting(CSUtilities.fixDecimalsText(t.Text));
		}

		/// <summary>
		/// What is entered plus what cards and gift cards have already taken.
		/// </summary>
		private int AmountReceived()
		{
			return Amount(txtCash) + Amount(txtCheck) + Amount(txtCreditCard) + Amount(txtDebitCard) +
				Amount(txtGiftCertificate) + Amount(txtCoupon) + Amount(txtOnAccount) +
				_CreditCardApproved + _DebitCardApproved + _GiftCardApplied;
		}

		private void ShowTotals()
		{
			lblTotals.Text = "Sub Total " + CSUtilities.FormatNumberToMoney(SubTotal, true) +
				"     Tax " + CSUtilities.FormatNumberToMoney(TaxDue, true) +
				"     TOTAL " + CSUtilities.FormatNumberToMoney(TotalDue, true);
		}

		private void ShowRemaining()
		{
			// For example, a TotalDue of 2500 with 3000 entered gives -500, shown as change due of
			// 500.
			int remaining = TotalDue - AmountReceived();
			if (remaining > 0)
				lblRemaining.Text = (_IsReturn ? "Remaining to refund: " : "Remaining to pay: ") + CSUtilities.FormatNumberToMoney(remaining, true);
			else
				lblRemaining.Text = "Change due: " + CSUtilities.FormatNumberToMoney(-remaining, true);
			if (_CreditCardApproved + _DebitCardApproved + _GiftCardApplied > 0)
				lblRemaining.Text += "   (cards taken: " + CSUtilities.FormatNumberToMoney(_CreditCardApproved + _DebitCardApproved + _GiftCardApplied, true) + ")";
		}

		private void Amount_Leave(object sender, System.EventArgs e)
		{
			TextBox t = (TextBox)sender;
			t.Text = CSUtilities.fixDecimalsText(t.Text);
			ShowRemaining();
		}

		/// <summary>
		/// Gets a card amount approved; approved is what may be recorded. Returns false when the
		/// operator stops or the card is declined, and the sale stays open.
		/// </summary>
		private bool ApproveCard(bool debit, int amount, out int approved)
		{
			approved = 0;
			// Nothing to charge counts as success with 0 approved.
			if (amount == 0)
				return true;
			string card = debit ? "debit card" : "credit card";
			bool processor = CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE || CSGlobals.Processor == CSConstants.PROCESSOR_TSYS
				|| CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON;
			// Some cards get no live charge: in demo mode, without the paid card feature, on a
			// refund, or for a debit card on a processor outside the three constants checked here.
			// The amount is then recorded unprocessed once the operator presses CONTINUE, and
			// CANCEL stops the sale.
			if (CSGlobals.isDemo || !CSGlobals.paidForCreditCards || _IsReturn || (debit && !processor))
			{
				frmCSMessageBox t = new frmCSMessageBox("This " + card + " payment will not be processed, continue?", 2);
				if (t.ShowDialog() == DialogResult.Cancel)
					return false;
				approved = amount;
				return true;
			}
			return ChargeCard(debit, amount, out approved);
		}

		/// <summary>
		/// Sends a card amount to the station's processor through CSEft, as frmPayMembership does,
		/// and takes the status, approval and approved amount from its answer. The processors that
		/// are handed the card number (TalroLix, X-Charge) get the member's card on file once the
		/// operator agrees to use it.
		/// </summary>
		internal bool ChargeCard(bool debit, int amount, out int approved)
		{
			approved = 0;
			SalesTransaction st = SalesTransaction.GetInstance();
			bool processor = CSGlobals.Processor == CSConstants.PROCESSOR_OPEN_EDGE || CSGlobals.Processor == CSConstants.PROCESSOR_TSYS
				|| CSGlobals.Processor == CSConstants.PROCESSOR_PARAGON;
			CSGlobals.CurrentMemberID = _MemberID;
			CSEft o = new CSEft();
			// Only processors outside the three checked constants look up a card on file;
			// declining that card ends the charge with nothing approved.
			if (!processor && _MemberID != 0 && o.GetMembersCreditCardInfo(_MemberID))
			{
				DialogResult useCard = new frmCSMessageBox("This member has a " + o.CreditCardType + " card on file, would you like to use this card?", CSConstants.POPUP_YES_NO).ShowDialog();
				if (useCard != DialogResult.OK && useCard != DialogResult.Yes)
					return false;
			}
			bool ok;
			if (debit)
			{
				o.DebitCardAmount = CSUtilities.FormatNumberToMoney(amount, false);
				ok = o.GetApprovalDebitCard(0, string.Empty);
			}
			else
			{
				o.CreditCardAmount = CSUtilities.FormatNumberToMoney(amount, false);
				ok = o.GetApprovalCreditCard(0, string.Empty);
			}
			// The processor's message is shown whether or not the card was approved.
			frmCSMessageBox result = new frmCSMessageBox(o.ResultMessage, 3);
			result.ShowDialog();
			if (!ok)
				return false;
			// The processor's approved amount is recorded, not the amount asked for, and that is
			// what AmountReceived then counts.
			approved = o.ApprovedAmount;
			st.EftStatus = CSConstants.EFT_STATUS_COMPLETE;
			st.EftApproved = true;
			st.EftTransactionNumber = o.TransactionNumber;
			st.EftTransactionsID = o.EftID;
			st.EftApprovalNumber = o.ApprovalNumber;
			st.EftTableToLinkTo = 7; //Members Table
			st.EftLinkedID = o.LinkedTableID;
			// Debit cash back is stored on the transaction, and btnComplete_Click adds it to the
			// change.
			if (debit && o.CashBackAmount > 0)
				st.CashBackAmount = o.CashBackAmount;
			return true;
		}

		private void btnComplete_Click(object sender, System.EventArgs e)
		{
			int remaining = TotalDue - AmountReceived();
			// Checked before any card is charged, so a short tender never reaches the processor.
			if (remaining > 0)
			{
				frmCSMessageBox t = new frmCSMessageBox("There are still " + CSUtilities.FormatNumberToMoney(remaining, true) + " remaining to be paid", 3);
				t.ShowDialog();
				return;
			}
			// Each card amount is taken once: what is approved moves out of its box, so pressing
			// Complete again after a decline does not charge it twice.
			int approved;
			if (!ApproveCard(false, Amount(txtCreditCard), out approved))
				return;
			_CreditCardApproved += approved;
			txtCreditCard.Text = "0.00";
			// A debit failure keeps the credit charge already moved into _CreditCardApproved, and
			// the label is refreshed to show it.
			if (!ApproveCard(true, Amount(txtDebitCard), out approved))
			{
				ShowRemaining();
				return;
			}
			_DebitCardApproved += approved;
			txtDebitCard.Text = "0.00";
			// Gift amounts for other providers are not processed here; they stay in the box and
			// are added to GiftCertificateAmount below.
			if (Amount(txtGiftCertificate) > 0 && CSGlobals.GiftCardProvider == CSConstants.GIFT_CARD_PROVIDER_ELRERIA)
			{
				// Transaction type 10 loads the card for a return; any other type redeems it.
				_GiftCardApplied += new ProcessPayment(Amount(txtGiftCertificate), _IsReturn ? 10 : 9, 0).ProcessGiftCard();
				txtGiftCertificate.Text = "0.00";
			}
			SalesTransaction st = SalesTransaction.GetInstance();
			// Recomputed because approvals may differ from what was entered, and cash back adds to
			// the change. For example, 4500 received on a 4500 total with 2000 cash back gives
			// 2000 change.
			int changeDue = AmountReceived() - TotalDue + st.CashBackAmount;
			ShowRemaining();
			// A partial approval can leave a shortfall; the approved parts stay held for the next
			// try.
			if (changeDue < 0)
			{
				frmCSMessageBox t = new frmCSMessageBox("There are still " + CSUtilities.FormatNumberToMoney(-changeDue, true) + " remaining to be paid", 3);
				t.ShowDialog();
				return;
			}

			_OnAccountAmount = Amount(txtOnAccount);
			st.IsRefund = _IsReturn;
			st.CashAmount = Amount(txtCash);
			st.CheckAmount = Amount(txtCheck);
			if (txtCheckNumber.Text.Length > 0)
				st.CheckNumber = txtCheckNumber.Text;
			st.CreditCardAmount = _CreditCardApproved;
			st.DebitCardAmount = _DebitCardApproved;
			st.GiftCertificateAmount = _GiftCardApplied + Amount(txtGiftCertificate);
			st.CouponAmount = Amount(txtCoupon);
			st.OnAccountAmount = _OnAccountAmount;
			if (_MemberID != 0)
				st.MemberID = _MemberID;

			// Called for every completed sale; the argument says whether cash or a check was
			// taken.
			OpenCashDrawer(st.CashAmount != 0 || st.CheckAmount != 0);
			if (changeDue > 0)
			{
				// Shown only when change is owed; choosing to keep it on account marks the
				// transaction NoChangeDue.
				frmChangeDue d = new frmChangeDue(changeDue, _MemberID);
				d.ShowDialog();
				// Change kept by the member stays in the payment instead of being handed back.
				if (d.AmountCredited > 0)
					st.NoChangeDue = true;
			}
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Same drawer handling as the membership payment screen: the flag is false when cash or a
		/// check was taken.
		/// </summary>
		private void OpenCashDrawer(bool cashOrCheck)
		{
			// Other drawer settings open nothing. The mechanical drawer is driven through the
			// receipt printer only when OpenDrawerCode is not "0", and any exception there is
			// swallowed so the sale still completes.
			if (CSGlobals.CashDrawer == CSConstants.CASH_DRAWER_ELECTRONIC)
			{
				new CSOpenElectronicCashDrawer().OpenCashDrawer(!cashOrCheck);
			}
			else if (CSGlobals.CashDrawer == CSConstants.CASH_DRAWER_MECHANICAL_WITH_PRINTER)
			{
				try
				{
					if (CSGlobals.OpenDrawerCode.CompareTo("0") != 0)
					{
						RawPrinterHelper.InitPrinter(CSGlobals.ReceiptPrinter);
						RawPrinterHelper.OpenCashDrawer1(!cashOrCheck);
						RawPrinterHelper.ClosePrinter();
					}
				}
				catch (Exception)
				{ }
			}
		}
	}
}

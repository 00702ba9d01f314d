namespace ElreRia
{
	/// <summary>
	/// Numbered codes read back from the ledger tables by the sales reports. The numbers are the
	/// ones the posting code writes (SalesTransaction's sales types, CSConstants.PAYMENT_METHOD_*,
	/// and the GeneralLedger.TableToLinkTo values of CSUtilities.GetDescriptionOfTransaction).
	/// </summary>
	public class CSEnumeratedTypes
	{
		/// <summary>GeneralLedger.SalesTypeID</summary>
		public enum SalesTypes
		{
			InitiationFee = 2,
			CreditApplied = 7,			// CREDIT
			Refund = 8,
			PaymentOnAccount = 9,		// INVOICE_PAYMENT
			Tax = 14,
			PaymentReversed = 16,		// REVERSE_PAYMENT
			VoidApplyToAccount = 17,	// VOIDED_SALE
			RefundOfTax = 18
		}

		/// <summary>TransactionPayments.PaymentMethodID</summary>
		public enum PaymentMethods
		{
			Cash = 1,
			Check = 2,
			Credit = 3,
			OnAccount = 4,
			GiftCertificate = 5,
			Coupon = 6,
			Debit = 7,
			RewardsPoints = 9,
			ACH = 10,
			Discount = 11
		}

		/// <summary>GeneralLedger.TableToLinkTo</summary>
		public enum TableToLinkTo
		{
			MembershipPlanID = 3,
			ItemID = 5,
			FeeID = 6,
			LockerNumberID = 10,
			GuestPassTypeID = 13		// TABLE_LINKID_GUEST_PASSES
		}

		/// <summary>Column order of the purchases list of frmRptSalesByMember.</summary>
		public enum PurchaseListViewColumns
		{
			Date = 1,
			Description = 2,
			Amount = 3,
			PaymentMethod = 4
		}
	}
}

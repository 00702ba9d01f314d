namespace ElreRia.CayanGiftCard {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.talrolix.com/lanvetia/40/Giftcard", ConfigurationName="CayanGiftCard.GiftcardSoap")]
    public interface GiftcardSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/ActivateCard", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftResponse4 ActivateCard(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/AddPoints", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftLoyaltyResponse4 AddPoints(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/Refund", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftResponse4 Refund(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string token, string amount, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/AddValue", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftResponse4 AddValue(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/RefundPointsForValue", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftResponse4 RefundPointsForValue(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string token, string amount, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/AddPointsForValue", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftResponse4 AddPointsForValue(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/BalanceInquiry", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftLoyaltyResponse4 BalanceInquiry(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string trackData, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/ForceSale", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftResponse4 ForceSale(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/RedeemPoints", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftLoyaltyResponse4 RedeemPoints(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/Sale", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftResponse4 Sale(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string trackData, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/ActivateCardKeyed", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftResponse4 ActivateCardKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/AddPointsKeyed", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftLoyaltyResponse4 AddPointsKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/AddPointsForValueKeyed", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftResponse4 AddPointsForValueKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/AddValueKeyed", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftResponse4 AddValueKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/ApplyTip", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftResponse4 ApplyTip(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string token, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/BalanceInquiryKeyed", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftLoyaltyResponse4 BalanceInquiryKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string cardNumber, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/ForceSaleKeyed", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftResponse4 ForceSaleKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/RedeemPointsKeyed", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftLoyaltyResponse4 RedeemPointsKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/RetrieveTransactions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftSummary4 RetrieveTransactions(string merchantName, string merchantSiteId, string merchantKey, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/SaleKeyed", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftResponse4 SaleKeyed(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string amount, string cardNumber, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/TransferBalance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftResponse4 TransferBalance(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string sourceCardNumber, string recipientCardNumber, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/VoidSale", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftResponse4 VoidSale(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string token, string extraData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/lanvetia/40/Giftcard/Void", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GiftResponse4 Void(string merchantName, string merchantSiteId, string merchantKey, string invoiceNumber, string token, string extraData);
    }
}

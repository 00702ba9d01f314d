namespace ElreRia.CayanReporting {
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.talrolix.com/genius/10/Reporting", ConfigurationName="CayanReporting.MustangReportingSoap")]
    public interface MustangReportingSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/genius/10/Reporting/DetailsByTransportKey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TransactionResult DetailsByTransportKey(string Name, string SiteID, string Key, string TransportKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.talrolix.com/genius/10/Reporting/DetailsByTransactionId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TransactionResult DetailsByTransactionId(string name, string siteId, string key, string merchantTransactionId);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.talrolix.com/genius/10/Reporting")]
    public enum EntryMode {
        
        UNKNOWN,
        
        MANUAL,
        
        SWIPE,
        
        AUTHORIZATION,
        
        PROXIMITY,
        
        BARCODE,
        
        ICC,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.talrolix.com/reward/v1")]
    public enum OperationNameType {
        
        AddPointsForValue,
        
        AddValue,
        
        Redeem,
        
        BalanceInquiry,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.talrolix.com/genius/10/Reporting")]
    public enum PaymentType {
        
        UNKNOWN,
        
        AMEX,
        
        DISCOVER,
        
        MASTERCARD,
        
        VISA,
        
        DEBIT,
        
        EBT,
        
        EGC,
        
        WEX,
        
        VOYAGER,
        
        JCB,
        
        CUP,
        
        LEVELUP,
        
        GIFT,
        
        LOYALTY,
        
        GROUPON,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.talrolix.com/genius/10/Reporting")]
    public enum ResponseType {
        
        UNKNOWN,
        
        SINGLE,
        
        MULTI,
        
        COMPOUND,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.talrolix.com/reward/v1")]
    public enum RewardResultStatusType {
        
        Success,
        
        SuccessWithFailures,
        
        Failure,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.talrolix.com/genius/10/Reporting")]
    public enum SignatureType {
        
        UNKNOWN,
        
        VECTOR,
        
        TIFF,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.talrolix.com/genius/10/Reporting")]
    public enum StatusType {
        
        UNKNOWN,
        
        APPROVED,
        
        FAILED,
        
        DECLINED,
        
        DECLINED_DUPLICATE,
        
        REFERRAL,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.talrolix.com/genius/10/Reporting")]
    public enum TransactionType {
        
        UNKNOWN,
        
        SALE,
        
        REFUND,
        
        VOID,
        
        FORCE,
        
        AUTHORIZATION,
        
        REPEATSALE,
        
        ADDPOINTS,
        
        ADDVALUE,
        
        BALANCEINQUIRY,
    }
}

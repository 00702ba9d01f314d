namespace ElreRia.Cayan {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntryMode", Namespace="http://transport.lanvetia.net/v4/")]
    public enum EntryMode {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Keyed,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Swiped,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KeyedSwiped,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://transport.lanvetia.net/v4/", ConfigurationName="Cayan.TransportServiceSoap")]
    public interface TransportServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://transport.lanvetia.net/v4/CreateTransaction", ReplyAction="*")]
        CreateTransactionResponse CreateTransaction(CreateTransactionRequest request);
    }
}

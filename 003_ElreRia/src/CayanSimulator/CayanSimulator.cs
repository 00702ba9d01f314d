namespace ElreRia.CayanSimulator {
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntryMode", Namespace="http://transport.lanvetia.net/v4/")]
    public enum EntryMode {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Keyed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Swiped = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KeyedSwiped = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://transport.lanvetia.net/v4/", ConfigurationName="CayanSimulator.TransportServiceSoap")]
    public interface TransportServiceSoap {
        
        // CODEGEN: Generating message contract since the wrapper name (CreateTransactionRequest) of message CreateTransactionRequest does not match the default value (CreateTransaction)
        [System.ServiceModel.OperationContractAttribute(Action="http://transport.lanvetia.net/v4/CreateTransaction", ReplyAction="*")]
        ElreRia.CayanSimulator.CreateTransactionResponse CreateTransaction(ElreRia.CayanSimulator.CreateTransactionRequest request);
    }
}

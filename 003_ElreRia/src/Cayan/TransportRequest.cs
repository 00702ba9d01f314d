namespace ElreRia.Cayan {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransportRequest", Namespace="http://transport.lanvetia.net/v4/")]
    public class TransportRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TransactionTypeField;
        
        private decimal AmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClerkIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DbaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SoftwareNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SoftwareVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AddressLine1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ZipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardholderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LogoLocationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RedirectLocationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TransactionIdField;
        
        private bool ForceDuplicateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PoNumberField;
        
        private decimal TaxAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DisplayColors DisplayColorsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DisplayOptions DisplayOptionsField;
        
        private EntryMode EntryModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AuthorizationCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TerminalIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private HealthCareAmountDetails HealthCareAmountDetailsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> EnablePartialAuthorizationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LoyaltyAmountDetails LoyaltyAmountDetailsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TipDetails TipDetailsField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string TransactionType {
            get {
                return this.TransactionTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TransactionTypeField, value) != true)) {
                    this.TransactionTypeField = value;
                    this.RaisePropertyChanged("TransactionType");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public decimal Amount {
            get {
                return this.AmountField;
            }
            set {
                if ((this.AmountField.Equals(value) != true)) {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string ClerkId {
            get {
                return this.ClerkIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ClerkIdField, value) != true)) {
                    this.ClerkIdField = value;
                    this.RaisePropertyChanged("ClerkId");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string OrderNumber {
            get {
                return this.OrderNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderNumberField, value) != true)) {
                    this.OrderNumberField = value;
                    this.RaisePropertyChanged("OrderNumber");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string Dba {
            get {
                return this.DbaField;
            }
            set {
                if ((object.ReferenceEquals(this.DbaField, value) != true)) {
                    this.DbaField = value;
                    this.RaisePropertyChanged("Dba");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string SoftwareName {
            get {
                return this.SoftwareNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SoftwareNameField, value) != true)) {
                    this.SoftwareNameField = value;
                    this.RaisePropertyChanged("SoftwareName");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string SoftwareVersion {
            get {
                return this.SoftwareVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.SoftwareVersionField, value) != true)) {
                    this.SoftwareVersionField = value;
                    this.RaisePropertyChanged("SoftwareVersion");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string AddressLine1 {
            get {
                return this.AddressLine1Field;
            }
            set {
                if ((object.ReferenceEquals(this.AddressLine1Field, value) != true)) {
                    this.AddressLine1Field = value;
                    this.RaisePropertyChanged("AddressLine1");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string Zip {
            get {
                return this.ZipField;
            }
            set {
                if ((object.ReferenceEquals(this.ZipField, value) != true)) {
                    this.ZipField = value;
                    this.RaisePropertyChanged("Zip");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string Cardholder {
            get {
                return this.CardholderField;
            }
            set {
                if ((object.ReferenceEquals(this.CardholderField, value) != true)) {
                    this.CardholderField = value;
                    this.RaisePropertyChanged("Cardholder");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string LogoLocation {
            get {
                return this.LogoLocationField;
            }
            set {
                if ((object.ReferenceEquals(this.LogoLocationField, value) != true)) {
                    this.LogoLocationField = value;
                    this.RaisePropertyChanged("LogoLocation");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string RedirectLocation {
            get {
                return this.RedirectLocationField;
            }
            set {
                if ((object.ReferenceEquals(this.RedirectLocationField, value) != true)) {
                    this.RedirectLocationField = value;
                    this.RaisePropertyChanged("RedirectLocation");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string TransactionId {
            get {
                return this.TransactionIdField;
            }
            set {
                if ((object.ReferenceEquals(this.TransactionIdField, value) != true)) {
                    this.TransactionIdField = value;
                    this.RaisePropertyChanged("TransactionId");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public bool ForceDuplicate {
            get {
                return this.ForceDuplicateField;
            }
            set {
                if ((this.ForceDuplicateField.Equals(value) != true)) {
                    this.ForceDuplicateField = value;
                    this.RaisePropertyChanged("ForceDuplicate");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string CustomerCode {
            get {
                return this.CustomerCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerCodeField, value) != true)) {
                    this.CustomerCodeField = value;
                    this.RaisePropertyChanged("CustomerCode");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string PoNumber {
            get {
                return this.PoNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.PoNumberField, value) != true)) {
                    this.PoNumberField = value;
                    this.RaisePropertyChanged("PoNumber");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public decimal TaxAmount {
            get {
                return this.TaxAmountField;
            }
            set {
                if ((this.TaxAmountField.Equals(value) != true)) {
                    this.TaxAmountField = value;
                    this.RaisePropertyChanged("TaxAmount");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public DisplayColors DisplayColors {
            get {
                return this.DisplayColorsField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayColorsField, value) != true)) {
                    this.DisplayColorsField = value;
                    this.RaisePropertyChanged("DisplayColors");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public DisplayOptions DisplayOptions {
            get {
                return this.DisplayOptionsField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayOptionsField, value) != true)) {
                    this.DisplayOptionsField = value;
                    this.RaisePropertyChanged("DisplayOptions");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public EntryMode EntryMode {
            get {
                return this.EntryModeField;
            }
            set {
                if ((this.EntryModeField.Equals(value) != true)) {
                    this.EntryModeField = value;
                    this.RaisePropertyChanged("EntryMode");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string AuthorizationCode {
            get {
                return this.AuthorizationCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthorizationCodeField, value) != true)) {
                    this.AuthorizationCodeField = value;
                    this.RaisePropertyChanged("AuthorizationCode");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string TerminalId {
            get {
                return this.TerminalIdField;
            }
            set {
                if ((object.ReferenceEquals(this.TerminalIdField, value) != true)) {
                    this.TerminalIdField = value;
                    this.RaisePropertyChanged("TerminalId");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public HealthCareAmountDetails HealthCareAmountDetails {
            get {
                return this.HealthCareAmountDetailsField;
            }
            set {
                if ((object.ReferenceEquals(this.HealthCareAmountDetailsField, value) != true)) {
                    this.HealthCareAmountDetailsField = value;
                    this.RaisePropertyChanged("HealthCareAmountDetails");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public System.Nullable<bool> EnablePartialAuthorization {
            get {
                return this.EnablePartialAuthorizationField;
            }
            set {
                if ((this.EnablePartialAuthorizationField.Equals(value) != true)) {
                    this.EnablePartialAuthorizationField = value;
                    this.RaisePropertyChanged("EnablePartialAuthorization");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public LoyaltyAmountDetails LoyaltyAmountDetails {
            get {
                return this.LoyaltyAmountDetailsField;
            }
            set {
                if ((object.ReferenceEquals(this.LoyaltyAmountDetailsField, value) != true)) {
                    this.LoyaltyAmountDetailsField = value;
                    this.RaisePropertyChanged("LoyaltyAmountDetails");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public TipDetails TipDetails {
            get {
                return this.TipDetailsField;
            }
            set {
                if ((object.ReferenceEquals(this.TipDetailsField, value) != true)) {
                    this.TipDetailsField = value;
                    this.RaisePropertyChanged("TipDetails");
                }
            }
        }

        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

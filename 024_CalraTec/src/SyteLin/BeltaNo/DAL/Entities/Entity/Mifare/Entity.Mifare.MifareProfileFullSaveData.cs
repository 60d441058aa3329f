namespace SyteLin.BeltaNo.DAL.Entities.Entity.Mifare {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MifareProfileFullSaveData", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.Rus" +
        "Guard.DAL.Entities.Entity.Mifare")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MifareProfileFullInfo))]
    public partial class MifareProfileFullSaveData : MifareProfileSaveData {
        
        private SectorAuthentication AuthenticationModeField;
        
        private AccessBits Block1Field;
        
        private BlockData Block1DataTypeField;
        
        private AccessBits Block2Field;
        
        private BlockData Block2DataTypeField;
        
        private AccessBits Block3Field;
        
        private BlockData Block3DataTypeField;
        
        private string CardConfigurationKeyField;
        
        private string CardMasterKeyField;
        
        private bool ClassicEmissionModeField;
        
        private bool ClassicEmissionTypeKeyField;
        
        private string ClassicKeyAField;
        
        private string ClassicKeyBField;
        
        private bool ClassikControllerTypeKeyField;
        
        private bool IsUsePlusKeyAField;
        
        private AccessBits KeyBlockField;
        
        private string Level2SwitchKeyField;
        
        private string Level3SwitchKeyField;
        
        private bool PlusControllerTypeKeyField;
        
        private bool PlusEmissionModeField;
        
        private EmissionProtectionLevel PlusEmissionProtectionLevelField;
        
        private bool PlusEmissionTypeKeyField;
        
        private string PlusKeyAField;
        
        private string PlusKeyBField;
        
        private int SectorNumberField;
        
        private string Sl1CardAuthenticationKeyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SectorAuthentication AuthenticationMode {
            get {
                return this.AuthenticationModeField;
            }
            set {
                this.AuthenticationModeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AccessBits Block1 {
            get {
                return this.Block1Field;
            }
            set {
                this.Block1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BlockData Block1DataType {
            get {
                return this.Block1DataTypeField;
            }
            set {
                this.Block1DataTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AccessBits Block2 {
            get {
                return this.Block2Field;
            }
            set {
                this.Block2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BlockData Block2DataType {
            get {
                return this.Block2DataTypeField;
            }
            set {
                this.Block2DataTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AccessBits Block3 {
            get {
                return this.Block3Field;
            }
            set {
                this.Block3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BlockData Block3DataType {
            get {
                return this.Block3DataTypeField;
            }
            set {
                this.Block3DataTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardConfigurationKey {
            get {
                return this.CardConfigurationKeyField;
            }
            set {
                this.CardConfigurationKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardMasterKey {
            get {
                return this.CardMasterKeyField;
            }
            set {
                this.CardMasterKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ClassicEmissionMode {
            get {
                return this.ClassicEmissionModeField;
            }
            set {
                this.ClassicEmissionModeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ClassicEmissionTypeKey {
            get {
                return this.ClassicEmissionTypeKeyField;
            }
            set {
                this.ClassicEmissionTypeKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClassicKeyA {
            get {
                return this.ClassicKeyAField;
            }
            set {
                this.ClassicKeyAField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClassicKeyB {
            get {
                return this.ClassicKeyBField;
            }
            set {
                this.ClassicKeyBField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ClassikControllerTypeKey {
            get {
                return this.ClassikControllerTypeKeyField;
            }
            set {
                this.ClassikControllerTypeKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUsePlusKeyA {
            get {
                return this.IsUsePlusKeyAField;
            }
            set {
                this.IsUsePlusKeyAField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AccessBits KeyBlock {
            get {
                return this.KeyBlockField;
            }
            set {
                this.KeyBlockField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Level2SwitchKey {
            get {
                return this.Level2SwitchKeyField;
            }
            set {
                this.Level2SwitchKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Level3SwitchKey {
            get {
                return this.Level3SwitchKeyField;
            }
            set {
                this.Level3SwitchKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PlusControllerTypeKey {
            get {
                return this.PlusControllerTypeKeyField;
            }
            set {
                this.PlusControllerTypeKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PlusEmissionMode {
            get {
                return this.PlusEmissionModeField;
            }
            set {
                this.PlusEmissionModeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EmissionProtectionLevel PlusEmissionProtectionLevel {
            get {
                return this.PlusEmissionProtectionLevelField;
            }
            set {
                this.PlusEmissionProtectionLevelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PlusEmissionTypeKey {
            get {
                return this.PlusEmissionTypeKeyField;
            }
            set {
                this.PlusEmissionTypeKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PlusKeyA {
            get {
                return this.PlusKeyAField;
            }
            set {
                this.PlusKeyAField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PlusKeyB {
            get {
                return this.PlusKeyBField;
            }
            set {
                this.PlusKeyBField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SectorNumber {
            get {
                return this.SectorNumberField;
            }
            set {
                this.SectorNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sl1CardAuthenticationKey {
            get {
                return this.Sl1CardAuthenticationKeyField;
            }
            set {
                this.Sl1CardAuthenticationKeyField = value;
            }
        }
    }
}

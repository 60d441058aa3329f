/*
 * Pairs the send-email action's save data with a CommonData block of shared action fields for XML
 * exchange; the base class names this type in XmlInclude.
 */
namespace CalraTec {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.Re" +
        "action")]
    public class ReactionSendEmailActionSlimInfo : ReactionSendEmailActionSaveData {
        
        /// <summary>
        /// The setter keeps the reference it is given, and a null is written as a nil element
        /// because IsNullable is set.
        /// </summary>
        private ReactionActionSlimInfo commonDataField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public ReactionActionSlimInfo CommonData {
            get {
                return this.commonDataField;
            }
            set {
                this.commonDataField = value;
            }
        }
    }
}

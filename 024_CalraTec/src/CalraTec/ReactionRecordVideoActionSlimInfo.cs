/*
 * Extends the record-video action's save data with a CommonData block, so the XML form carries
 * both the video settings and the fields shared by all actions.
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
    public class ReactionRecordVideoActionSlimInfo : ReactionRecordVideoActionSaveData {
        
        /// <summary>
        /// A null value here is written as an element marked xsi:nil rather than left out, because
        /// the property sets IsNullable; inherited elements are written ahead of it.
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

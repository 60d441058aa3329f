/*
 * Adds a string Id to the report save data for XML exchange; the base class lists this type with
 * XmlInclude, so it can stand in for a ReportSaveData.
 */
namespace CalraTec {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.Re" +
        "port")]
    public class ReportSlimInfo : ReportSaveData {
        
        /// <summary>
        /// Unlike the base class's nullable string elements, a null Id is left out of the XML
        /// entirely rather than marked nil.
        /// </summary>
        private string idField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
}

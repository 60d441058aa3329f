/*
 * Groups the data for a remote terminal into one XML-serializable object: an array of
 * personal-data entries, one PhotoOrder and an array of work zones, written in that order. All
 * three are plain field-backed references with no checks, so callers must fill them, and a null
 * member is written as a nil element.
 */
namespace SyteLin.BeltaNo.DAL.Entities.Entity.Workplace.RemoteTerminal {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity" +
        ".Workplace.RemoteTerminal")]
    public class RemoteTerminalInfo {
        
        /// <summary>
        /// XmlArrayItem gives each item the PhotoIdentification contract namespace rather than this
        /// class's namespace.
        /// </summary>
        private PhotoidentificationPersonalData[] personalDataField;
        
        /// <summary>
        /// PhotoOrder's value-type members carry their own Specified flags, which decide whether
        /// they appear inside this element.
        /// </summary>
        private PhotoOrder photoContentField;
        
        private WorkZoneSlimInfo[] workZonesField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        [global::System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity" +
            ".ScreenLayout.CellContent.PhotoIdentification")]
        public PhotoidentificationPersonalData[] PersonalData {
            get {
                return this.personalDataField;
            }
            set {
                this.personalDataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public PhotoOrder PhotoContent {
            get {
                return this.photoContentField;
            }
            set {
                this.photoContentField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=2)]
        [global::System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity" +
            ".TimeTracking")]
        public WorkZoneSlimInfo[] WorkZones {
            get {
                return this.workZonesField;
            }
            set {
                // The array reference is stored as passed, not copied, so later edits to it show
                // in the next serialization; its items use the TimeTracking namespace.
                this.workZonesField = value;
            }
        }
    }
}

namespace SyteLin.BeltaNo.DAL.Entities.Entity.Reaction {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReactionRecordVideoActionSlimInfo))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.Re" +
        "action")]
    public class ReactionRecordVideoActionSaveData {
        
        private string cameraDriverIdField;
        
        private int recordVideoDurationField;
        
        private bool recordVideoDurationFieldSpecified;
        
        private int recordVideoFromBufferDurationField;
        
        private bool recordVideoFromBufferDurationFieldSpecified;
        
        private int recordVideoPlayOffsetField;
        
        private bool recordVideoPlayOffsetFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string CameraDriverId {
            get {
                return this.cameraDriverIdField;
            }
            set {
                this.cameraDriverIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int RecordVideoDuration {
            get {
                return this.recordVideoDurationField;
            }
            set {
                this.recordVideoDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordVideoDurationSpecified {
            get {
                return this.recordVideoDurationFieldSpecified;
            }
            set {
                this.recordVideoDurationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int RecordVideoFromBufferDuration {
            get {
                return this.recordVideoFromBufferDurationField;
            }
            set {
                this.recordVideoFromBufferDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordVideoFromBufferDurationSpecified {
            get {
                return this.recordVideoFromBufferDurationFieldSpecified;
            }
            set {
                this.recordVideoFromBufferDurationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int RecordVideoPlayOffset {
            get {
                return this.recordVideoPlayOffsetField;
            }
            set {
                this.recordVideoPlayOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecordVideoPlayOffsetSpecified {
            get {
                return this.recordVideoPlayOffsetFieldSpecified;
            }
            set {
                this.recordVideoPlayOffsetFieldSpecified = value;
            }
        }
    }
}

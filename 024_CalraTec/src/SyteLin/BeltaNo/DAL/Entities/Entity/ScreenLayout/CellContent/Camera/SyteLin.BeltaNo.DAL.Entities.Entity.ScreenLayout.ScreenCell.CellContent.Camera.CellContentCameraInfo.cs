namespace SyteLin.BeltaNo.DAL.Entities.Entity.ScreenLayout.CellContent.Camera {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CellContentCameraInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entitie" +
        "s.Entity.ScreenLayout.CellContent.Camera")]
    public partial class CellContentCameraInfo : SyteLin.BeltaNo.DAL.Entities.Entity.ScreenLayout.CellContent.Camera.CellContentCameraSaveData {
        
        private string CameraDriverNameField;
        
        private System.Guid CellIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CameraDriverName {
            get {
                return this.CameraDriverNameField;
            }
            set {
                this.CameraDriverNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid CellId {
            get {
                return this.CellIdField;
            }
            set {
                this.CellIdField = value;
            }
        }
    }
}

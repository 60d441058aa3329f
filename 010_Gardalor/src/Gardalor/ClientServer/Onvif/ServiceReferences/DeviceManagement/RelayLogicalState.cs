namespace Gardalor.ClientServer.Onvif.ServiceReferences.DeviceManagement {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    [System.AlarusSerializableAttribute()]
    public enum RelayLogicalState {
        
        active,
        
        inactive,
    }
}

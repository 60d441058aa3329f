namespace SyteLin.BeltaNo.DAL.Entities.Entity.ACS.BoxAccessLevel {
	
	
	[System.Runtime.Serialization.DataContractAttribute(Name="BoxAccessLevelMode", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "ACS.BoxAccessLevel")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum BoxAccessLevelMode : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		User = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		FullAccess = 1,
	}
}

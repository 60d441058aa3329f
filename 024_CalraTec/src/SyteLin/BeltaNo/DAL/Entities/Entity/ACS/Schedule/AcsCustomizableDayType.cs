namespace SyteLin.BeltaNo.DAL.Entities.Entity.ACS.Schedule {
	
	
	[System.Runtime.Serialization.DataContractAttribute(Name="AcsCustomizableDayType", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "ACS.Schedule")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum AcsCustomizableDayType : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Holiday = 0,
	}
}

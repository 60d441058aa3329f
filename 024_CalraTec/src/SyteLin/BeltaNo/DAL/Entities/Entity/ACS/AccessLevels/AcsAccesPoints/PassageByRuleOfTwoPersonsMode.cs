namespace SyteLin.BeltaNo.DAL.Entities.Entity.ACS.AccessLevels.AcsAccesPoints {
	
	
	[System.Runtime.Serialization.DataContractAttribute(Name="PassageByRuleOfTwoPersonsMode", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "ACS.AccessLevels.AcsAccesPoints")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum PassageByRuleOfTwoPersonsMode : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Off = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		FirstPerson = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SecondPerson = 2,
	}
}

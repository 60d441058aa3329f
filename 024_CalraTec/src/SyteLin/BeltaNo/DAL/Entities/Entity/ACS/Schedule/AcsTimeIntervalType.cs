namespace SyteLin.BeltaNo.DAL.Entities.Entity.ACS.Schedule {
	
	
	/// <summary>
	/// Содержит тип временного интервала Acs. 
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name="AcsTimeIntervalType", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "ACS.Schedule")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum AcsTimeIntervalType : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Pass = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Entry = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Exit = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Service = 3,
	}
}

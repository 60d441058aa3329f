namespace SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields {
	
	
	/// <summary>
	/// Представляет тип поля.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name="FieldType", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "AdditionalFields")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum FieldType : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		String = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Integer = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Double = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		DateTime = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Color = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		List = 5,
	}
}

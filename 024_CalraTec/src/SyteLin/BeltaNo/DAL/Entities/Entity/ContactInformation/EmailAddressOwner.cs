namespace SyteLin.BeltaNo.DAL.Entities.Entity.ContactInformation {
	
	
	/// <summary>
	/// Представляет "Тип объекта владельца адреса электронной почты" . Соответствует элементу справочника sprAccsOwners.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name="EmailAddressOwner", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "ContactInformation")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum EmailAddressOwner : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Employee = 0,
	}
}

namespace SyteLin.BeltaNo.DAL.Entities.Entity.ContactInformation {
	
	
	/// <summary>
	/// ENUM для представления владельца текущего класса. Аналог sprAccsOwners
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name="PhoneNumberOwner", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Conta" +
	    "ctInformation")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum PhoneNumberOwner : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Employee = 0,
	}
}

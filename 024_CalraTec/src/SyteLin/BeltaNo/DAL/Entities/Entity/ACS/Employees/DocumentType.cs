#pragma warning disable 1591
namespace SyteLin.BeltaNo.DAL.Entities.Entity.ACS.Employees {
	
	
	/// <summary>
	/// [ru] "Содержит виды документов, удостоверяющих личность сотрудника." [ru]  [en] "Represents identification documents type."
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="DocumentType", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "ACS.Employees")]
	public enum DocumentType : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Passport = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		DriverLicense = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ForeignPassport = 2,
	}
}
#pragma warning restore 1591

namespace SyteLin.BeltaNo.DAL.Entities.Entity.ACS.Employees {
	
	
	/// <summary>
	/// Represents employee image type.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name="EmployeeImageType", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "ACS.Employees")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum EmployeeImageType : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Photo = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PassportImage = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		DriverLicenseImage = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ForeignPassportImage = 3,
	}
}

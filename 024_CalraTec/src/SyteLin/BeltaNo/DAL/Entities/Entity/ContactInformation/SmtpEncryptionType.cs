#pragma warning disable 1591
namespace SyteLin.BeltaNo.DAL.Entities.Entity.ContactInformation {
	
	
	/// <summary>
	/// [ru] "Типы шифрования сервера SMTP" [ru]  [en] "Representents SMTP server encryption type"
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="SmtpEncryptionType", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "ContactInformation")]
	public enum SmtpEncryptionType : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		NotRequired = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		SSL = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TLS = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Auto = 3,
	}
}
#pragma warning restore 1591

#pragma warning disable 1591
namespace SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields {
	
	
	/// <summary>
	/// [ru] "Тип владельца дополнительного поля" [ru]  [en] "OwnerFieldType"
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name="OwnerFieldType", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "AdditionalFields")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum OwnerFieldType : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Employee = 0,
	}
}
#pragma warning restore 1591

#pragma warning disable 1591
namespace SyteLin.BeltaNo.DAL.Entities.Entity.ACS.AccessLevels {
	
	
	/// <summary>
	/// Представляет "Тип объекта владельца правила разграничения доступа" . Соответствует элементу справочника sprAccsOwners.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="AccessLevelsOwner", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "ACS.AccessLevels")]
	public enum AccessLevelsOwner : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Parent = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Self = 1,
	}
}
#pragma warning restore 1591

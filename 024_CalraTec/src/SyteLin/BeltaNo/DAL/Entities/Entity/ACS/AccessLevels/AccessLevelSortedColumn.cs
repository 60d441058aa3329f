#pragma warning disable 1591
namespace SyteLin.BeltaNo.DAL.Entities.Entity.ACS.AccessLevels {
	
	
	/// <summary>
	/// Represents [ru] "Сортируемый столбец списка правил разграничения доступа" [ru] / [en] "AccessLevelSortedColumn"
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="AccessLevelSortedColumn", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "ACS.AccessLevels")]
	public enum AccessLevelSortedColumn : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		None = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Name = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Description = 2,
	}
}
#pragma warning restore 1591

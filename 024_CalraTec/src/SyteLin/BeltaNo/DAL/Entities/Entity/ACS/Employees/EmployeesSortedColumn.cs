#pragma warning disable 1591
namespace SyteLin.BeltaNo.DAL.Entities.Entity.ACS.Employees {
	
	
	/// <summary>
	/// [ru] "Сортируемый столбец списка сотрудников" [ru]  [en] "EmployeesSortedColumn"
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="EmployeesSortedColumn", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "ACS.Employees")]
	public enum EmployeesSortedColumn : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		None = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ID = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		FIO = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		EmployeeGroup = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Position = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		TabNumber = 5,
	}
}
#pragma warning restore 1591

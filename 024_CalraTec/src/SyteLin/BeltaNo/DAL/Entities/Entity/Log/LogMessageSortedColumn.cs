#pragma warning disable 1591
namespace SyteLin.BeltaNo.DAL.Entities.Entity.Log {
	
	
	/// <summary>
	/// [ru] "Сортируемый столбец журнала" [ru]  [en] "LogMessageSortedColumn"
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="LogMessageSortedColumn", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "Log")]
	public enum LogMessageSortedColumn : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		None = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Id = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		DateTime = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		LogMessageType = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		LogMessageSubType = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Message = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Details = 6,
	}
}
#pragma warning restore 1591

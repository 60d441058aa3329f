#pragma warning disable 1591
namespace SyteLin.BeltaNo.DAL.Entities.Entity.Log {
	
	
	/// <summary>
	/// [ru] "Типы данных Content объекта класса LogMessage" [ru]  [en] "LogMessage instance Content type"
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="LogMessageContentDataType", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "Log")]
	public enum LogMessageContentDataType : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BranoRelLocalArchiveRecord = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		BranoRelAccountArchiveRecord = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		PanasonicArchveRecord = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ISSArchiveRecord = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		NUUOArchiveRecord = 4,
	}
}
#pragma warning restore 1591

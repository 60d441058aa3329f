#pragma warning disable 1591
namespace SyteLin.BeltaNo.DAL.Entities.Entity.ACS.Schedule {
	
	
	/// <summary>
	/// [ru] "Содержит список встроенных типов графиков Acs." [ru]  [en] "Represents Acs built-in schedule type."
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="AcsScheduleBuiltInType", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "ACS.Schedule")]
	public enum AcsScheduleBuiltInType : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Custom = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Always = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Never = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		General = 3,
	}
}
#pragma warning restore 1591

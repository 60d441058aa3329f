#pragma warning disable 1591
namespace SyteLin.BeltaNo.DAL.Entities.Entity.ACS.Schedule {
	
	
	/// <summary>
	/// [ru] "Содержит список типов графиков Acs." [ru]  [en] "Represents Acs schedule type."
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name="AcsScheduleType", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "ACS.Schedule")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public enum AcsScheduleType : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Day = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		MultiDay = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Week = 2,
	}
}
#pragma warning restore 1591

#pragma warning disable 1591
namespace SyteLin.BeltaNo.DAL.Entities.Entity.IvidionCamera {
	
	
	/// <summary>
	/// Camera product type.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="CameraProductType", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity." +
	    "IvidionCamera")]
	public enum CameraProductType : int {
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Branorel = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Panasonic = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ISS = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute()]
		NUUO = 3,
	}
}
#pragma warning restore 1591

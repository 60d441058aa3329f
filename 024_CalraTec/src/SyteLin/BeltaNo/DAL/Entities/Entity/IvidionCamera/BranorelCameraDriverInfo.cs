/*
 * Describes a camera driver with its product type, driver id, name and owning server, as a single
 * data contract with no subclasses or known types. Unknown incoming elements are kept in
 * ExtensionData.
 */
using System;
using System.Runtime.Serialization;

namespace SyteLin.BeltaNo.DAL.Entities.Entity.IvidionCamera
{
    [DataContract(Name = "BranorelCameraDriverInfo", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.IvidionCamera")]
    public class BranorelCameraDriverInfo : object, IExtensibleDataObject
    {
        [DataMember()]
        public CameraProductType CameraType
        {
            get;
            set;
        }

        [DataMember()]
        public System.Guid DriverId
        {
            get;
            set;
        }

        [DataMember()]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// The driver refers to its server by this id, and ServerType describes the server as free
        /// text.
        /// </summary>
        [DataMember()]
        public System.Guid ServerID
        {
            get;
            set;
        }

        [DataMember()]
        public string ServerType
        {
            get;
            set;
        }

        /// <summary>
        /// Keeps incoming elements this contract does not define, so writing the object back does
        /// not drop them.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}

/*
 * Defines the phone number contract: PhoneNumberSaveData carries the number parts, a description
 * and an order, and PhoneNumberInfo adds an Id. PhoneNumberInfo is registered as a known type on
 * the base, so either class can travel in a base-typed slot.
 */
using System;
using System.Runtime.Serialization;

namespace SyteLin.BeltaNo.DAL.Entities.Entity.ContactInformation
{
    [DataContract(Name = "PhoneNumberInfo", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.ContactInformation")]
    public class PhoneNumberInfo : PhoneNumberSaveData
    {
        [DataMember()]
        public System.Guid Id
        {
            get;
            set;
        }
    }

    [KnownType(typeof(PhoneNumberInfo))]
    [DataContract(Name = "PhoneNumberSaveData", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.ContactInformation")]
    public class PhoneNumberSaveData : object, IExtensibleDataObject
    {
        /// <summary>
        /// Country code, city code and number are separate strings, and no formatting or validation
        /// happens in the contract.
        /// </summary>
        [DataMember()]
        public string CityCode
        {
            get;
            set;
        }

        [DataMember()]
        public string CountryCode
        {
            get;
            set;
        }

        [DataMember()]
        public string Description
        {
            get;
            set;
        }

        [DataMember()]
        public string PhoneNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Ordering is a plain int, with no uniqueness or range enforced here.
        /// </summary>
        [DataMember()]
        public int PhoneOrder
        {
            get;
            set;
        }

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}

/*
 * Defines the email address contract: EmailAddressSaveData carries the editable fields, and
 * EmailAddressInfo adds an Id. The KnownType on the base lets an EmailAddressInfo travel where
 * EmailAddressSaveData is declared.
 */
using System;
using System.Runtime.Serialization;

namespace SyteLin.BeltaNo.DAL.Entities.Entity.ContactInformation
{
    [DataContract(Name = "EmailAddressInfo", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.ContactInformation")]
    public class EmailAddressInfo : EmailAddressSaveData
    {
        [DataMember()]
        public System.Guid Id
        {
            get;
            set;
        }
    }

    [KnownType(typeof(EmailAddressInfo))]
    [DataContract(Name = "EmailAddressSaveData", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.ContactInformation")]
    public class EmailAddressSaveData : object, IExtensibleDataObject
    {
        [DataMember()]
        public string Description
        {
            get;
            set;
        }

        [DataMember()]
        public string Email
        {
            get;
            set;
        }

        /// <summary>
        /// A plain int: the contract enforces no uniqueness or range among addresses, and an absent
        /// element leaves 0.
        /// </summary>
        [DataMember()]
        public int EmailOrder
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

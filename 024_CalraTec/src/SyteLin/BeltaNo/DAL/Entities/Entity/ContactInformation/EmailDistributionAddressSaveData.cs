/*
 * Defines the contract for an email distribution address, which holds the SMTP server, port and
 * encryption setting, the sender identity and the login fields. EmailDistributionAddressInfo adds
 * an Id and is registered as a known type on the base, so it can be sent wherever the base is
 * declared. Unknown incoming elements are kept in ExtensionData so they survive round trips.
 */
using System;
using System.Runtime.Serialization;

namespace SyteLin.BeltaNo.DAL.Entities.Entity.ContactInformation
{
    [DataContract(Name = "EmailDistributionAddressInfo", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.ContactInformation")]
    public class EmailDistributionAddressInfo : EmailDistributionAddressSaveData
    {
        [DataMember()]
        public System.Guid Id
        {
            get;
            set;
        }
    }

    [KnownType(typeof(EmailDistributionAddressInfo))]
    [DataContract(Name = "EmailDistributionAddressSaveData", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.ContactInformation")]
    public class EmailDistributionAddressSaveData : object, IExtensibleDataObject
    {
        [DataMember()]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// The Login and Password members are written whatever this flag holds; nothing in the
        /// contract links them to it.
        /// </summary>
        [DataMember()]
        public bool IsAuthenticationRequired
        {
            get;
            set;
        }

        [DataMember()]
        public bool IsSPARequired
        {
            get;
            set;
        }

        [DataMember()]
        public string Login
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

        [DataMember()]
        public string Password
        {
            get;
            set;
        }

        [DataMember()]
        public string SenderEmailAddress
        {
            get;
            set;
        }

        [DataMember()]
        public string SenderName
        {
            get;
            set;
        }

        /// <summary>
        /// An enum member: its values are written by name, so the receiver must know the same
        /// names.
        /// </summary>
        [DataMember()]
        public SmtpEncryptionType SmtpEncryptionType
        {
            get;
            set;
        }

        [DataMember()]
        public string SmtpServerAddress
        {
            get;
            set;
        }

        /// <summary>
        /// No port range is checked here, and an absent element leaves 0.
        /// </summary>
        [DataMember()]
        public int SmtpServerPort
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

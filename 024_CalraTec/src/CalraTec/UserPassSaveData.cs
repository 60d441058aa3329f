/*
 * Defines the data contracts for a user pass: a slim form with name and size, a full form with
 * background and size data, and editor entries that carry raw XML. Each save-data class lists its
 * richer subclass as a known type, so the serializer accepts the subclass wherever the base type
 * is declared. UserPassFullData nests an array of UserPassEditorData, which links the full and
 * editor contracts. The contract namespace, not the CLR namespace CalraTec, decides the XML names
 * on the wire.
 */
using System.Runtime.Serialization;
using System.Xml;

namespace CalraTec
{
    /// <summary>
    /// Listing UserPassSlimData lets a UserPassSlimSaveData slot carry that subtype; without the
    /// attribute the serializer rejects the derived type.
    /// </summary>
    [KnownType(typeof(UserPassSlimData))]
    [DataContract(Name = "UserPassSlimSaveData", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.UserPass")]
    public class UserPassSlimSaveData : object, IExtensibleDataObject
    {
        /// <summary>
        /// DataMember without Name or Order uses the property name as the element name and sorts
        /// members alphabetically, so renaming a property changes what the other side must send.
        /// </summary>
        [DataMember()]
        public string Description
        {
            get;
            set;
        }

        [DataMember()]
        public int Height
        {
            get;
            set;
        }

        [DataMember()]
        public bool IsStandart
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
        public int StandartHeight
        {
            get;
            set;
        }

        [DataMember()]
        public int StandartWidth
        {
            get;
            set;
        }

        [DataMember()]
        public int Width
        {
            get;
            set;
        }

        /// <summary>
        /// Holds incoming elements the contract does not know, so they survive a read-then-write
        /// round trip instead of being dropped.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }

    [KnownType(typeof(UserPassFullData))]
    [DataContract(Name = "UserPassFullSaveData", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.UserPass")]
    public class UserPassFullSaveData : object, IExtensibleDataObject
    {
        /// <summary>
        /// Byte arrays are written as base64 text in XML, and the contract sets no limit on their
        /// length.
        /// </summary>
        [DataMember()]
        public byte[] BackgroindImage
        {
            get;
            set;
        }

        [DataMember()]
        public byte[] BackgroundColor
        {
            get;
            set;
        }

        [DataMember()]
        public ScreenScaleMode BackgroundScaleMode
        {
            get;
            set;
        }

        [DataMember()]
        public PassBackgroundType BackgroundType
        {
            get;
            set;
        }

        [DataMember()]
        public int Height
        {
            get;
            set;
        }

        [DataMember()]
        public bool IsStandart
        {
            get;
            set;
        }

        [DataMember()]
        public int StandartHeight
        {
            get;
            set;
        }

        [DataMember()]
        public int StandartWidth
        {
            get;
            set;
        }

        [DataMember()]
        public int Width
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

    [DataContract(Name = "UserPassFullData", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.UserPass")]
    public class UserPassFullData : UserPassFullSaveData
    {
        /// <summary>
        /// Base-class members are written first and this array after them; a null array is written
        /// as a nil element and an empty array as an empty element.
        /// </summary>
        [DataMember()]
        public UserPassEditorData[] UserPassEditors
        {
            get;
            set;
        }
    }

    [KnownType(typeof(UserPassEditorData))]
    [DataContract(Name = "UserPassEditorSaveData", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.UserPass")]
    public class UserPassEditorSaveData : object, IExtensibleDataObject
    {
        /// <summary>
        /// The editor content is carried as a raw XML element that the serializer does not
        /// interpret, so whoever reads it must parse it.
        /// </summary>
        [DataMember()]
        public System.Xml.XmlElement Editor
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

    [DataContract(Name = "UserPassEditorData", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.UserPass")]
    public class UserPassEditorData : UserPassEditorSaveData
    {
        /// <summary>
        /// Nullable, so an editor can be sent without an id, and null is written as a nil element.
        /// </summary>
        [DataMember()]
        public System.Nullable<System.Guid> Id
        {
            get;
            set;
        }
    }
}

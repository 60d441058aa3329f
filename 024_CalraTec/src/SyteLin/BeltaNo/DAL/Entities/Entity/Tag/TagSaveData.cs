/*
 * Defines the tag contracts. TagFullInfo carries an id, name and description, and six subclasses
 * each add TagID plus one owner id, linking a tag to a resource, Mifare profile, box access level,
 * report, employee group or access level. TagFullInfo lists all six as known types, so any of them
 * can be sent where TagFullInfo is declared. TagSaveData stands apart from that hierarchy and
 * holds only a name and description.
 */
using System;
using System.Runtime.Serialization;

namespace SyteLin.BeltaNo.DAL.Entities.Entity.Tag
{
    /// <summary>
    /// A new link subclass needs a matching KnownType here; otherwise a message carrying it in a
    /// TagFullInfo slot fails to deserialize.
    /// </summary>
    [KnownType(typeof(ResourceTagsData))]
    [KnownType(typeof(MifareProfileTagsData))]
    [KnownType(typeof(BoxAccessLevelTagsData))]
    [KnownType(typeof(ReportTagsData))]
    [KnownType(typeof(EmployeeGroupTagsData))]
    [KnownType(typeof(AccessLevelTagsData))]
    [DataContract(Name = "TagFullInfo", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.Tag")]
    public class TagFullInfo : object, IExtensibleDataObject
    {
        [DataMember()]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// This Id and the TagID in the subclasses are separate members, and the contract does not
        /// keep them equal.
        /// </summary>
        [DataMember()]
        public System.Guid Id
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

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }

    [DataContract(Name = "MifareProfileTagsData", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.Tag")]
    public class MifareProfileTagsData : TagFullInfo
    {
        /// <summary>
        /// Subclass members are written after the inherited Description, Id and Name, then in
        /// alphabetical order, so MifareProfileID comes before TagID.
        /// </summary>
        [DataMember()]
        public System.Guid MifareProfileID
        {
            get;
            set;
        }

        [DataMember()]
        public System.Guid TagID
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Has the same two-id shape as the other link classes; ReportID sorts before TagID in the XML.
    /// </summary>
    [DataContract(Name = "ReportTagsData", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.Tag")]
    public class ReportTagsData : TagFullInfo
    {
        [DataMember()]
        public System.Guid ReportID
        {
            get;
            set;
        }

        [DataMember()]
        public System.Guid TagID
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Links a tag to an employee group; EmployeeGroupID is written before TagID.
    /// </summary>
    [DataContract(Name = "EmployeeGroupTagsData", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.Tag")]
    public class EmployeeGroupTagsData : TagFullInfo
    {
        [DataMember()]
        public System.Guid EmployeeGroupID
        {
            get;
            set;
        }

        [DataMember()]
        public System.Guid TagID
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Links a tag to an access level by AccessLevelID, which is written before TagID.
    /// </summary>
    [DataContract(Name = "AccessLevelTagsData", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.Tag")]
    public class AccessLevelTagsData : TagFullInfo
    {
        [DataMember()]
        public System.Guid AccessLevelID
        {
            get;
            set;
        }

        [DataMember()]
        public System.Guid TagID
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Links a tag to a box access level; as in its siblings, the owner id sorts ahead of TagID.
    /// </summary>
    [DataContract(Name = "BoxAccessLevelTagsData", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.Tag")]
    public class BoxAccessLevelTagsData : TagFullInfo
    {
        [DataMember()]
        public System.Guid BoxAccessLevelID
        {
            get;
            set;
        }

        [DataMember()]
        public System.Guid TagID
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Links a tag to a resource; ResourceID is written before TagID.
    /// </summary>
    [DataContract(Name = "ResourceTagsData", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.Tag")]
    public class ResourceTagsData : TagFullInfo
    {
        [DataMember()]
        public System.Guid ResourceID
        {
            get;
            set;
        }

        [DataMember()]
        public System.Guid TagID
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Not derived from TagFullInfo and declares no Id or known types, so it cannot stand in for a
    /// TagFullInfo or any of its subclasses.
    /// </summary>
    [DataContract(Name = "TagSaveData", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.Tag")]
    public class TagSaveData : object, IExtensibleDataObject
    {
        [DataMember()]
        public string Description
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
        /// Preserves unknown incoming elements across a read-then-write round trip.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}

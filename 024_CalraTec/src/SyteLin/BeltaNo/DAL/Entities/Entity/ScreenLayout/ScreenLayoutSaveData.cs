/*
 * Defines screen layout contracts: ScreenLayoutSaveData holds the name, aspect ratio, scale mode
 * and display flags, and ScreenLayoutInfo adds an Id and a root cell. ScreenCellTreeInfo nests
 * child cells to form the layout tree. ScreenLayoutInfo is registered as a known type on the base,
 * so it can travel in a base-typed slot.
 */
using System.Runtime.Serialization;

namespace SyteLin.BeltaNo.DAL.Entities.Entity.ScreenLayout
{
    [KnownType(typeof(ScreenLayoutInfo))]
    [DataContract(Name = "ScreenLayoutSaveData", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.ScreenLayout")]
    public class ScreenLayoutSaveData : object, IExtensibleDataObject
    {
        [DataMember()]
        public ScreenAspectRatio AspectRatio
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
        public ScreenScaleMode ScaleMode
        {
            get;
            set;
        }

        [DataMember()]
        public bool ShowGrid
        {
            get;
            set;
        }

        [DataMember()]
        public bool ShowName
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

    [DataContract(Name = "ScreenLayoutInfo", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.ScreenLayout")]
    public class ScreenLayoutInfo : ScreenLayoutSaveData
    {
        [DataMember()]
        public System.Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// The root of the cell tree; the serializer walks Children recursively, so the data alone
        /// sets the depth.
        /// </summary>
        [DataMember()]
        public ScreenCellTreeInfo RootCell
        {
            get;
            set;
        }
    }

    [DataContract(Name = "ScreenCellTreeInfo", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.ScreenLayout")]
    public class ScreenCellTreeInfo : ScreenCellInfo
    {
        /// <summary>
        /// None of these contracts sets IsReference, so the cells must form a true tree: a cell
        /// reached twice is written twice, and a cycle makes serialization fail. A leaf may carry
        /// null or an empty array.
        /// </summary>
        [DataMember()]
        public ScreenCellTreeInfo[] Children
        {
            get;
            set;
        }
    }
}

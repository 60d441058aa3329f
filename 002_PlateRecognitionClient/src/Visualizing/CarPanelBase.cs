/*
 * Defines settings for car info panels: which extra info a panel shows, which cars it shows, and
 * parameters for showing extra info and capping item count.
 */
using System;
using PlateRecognition.Client.CarDatabase;
using PlateRecognition.Client.Common;
using PlateRecognition.Common;

namespace PlateRecognition.Client.Visualizing
{
    /// <summary>
    /// Members use implicit integer values, so reordering them changes what serialized settings map
    /// to.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    internal enum CarPanelAdditionalInfoTypes
    {
        /// <summary>
        /// Descriptions hold dotted keys rather than display text.
        /// </summary>
        [System.ComponentModel.Description("AutoVPRSPlugin.PlateInfoVisualizer.OwnerInfo")]
        OwnerInfo,
        [System.ComponentModel.Description("AutoVPRSPlugin.PlateInfoVisualizer.TimeAndDirectionInfo")]
        TimeAndDirectionInfo,
        [System.ComponentModel.Description("AutoVPRSPlugin.PlateInfoVisualizer.CarInfo")]
        AdditionalInfo,
        [System.ComponentModel.Description("AutoVPRSPlugin.PlateInfoVisualizer.OnlyPlate")]
        OnlyPlate
    }

    [Serializable]
    [GardalorSerializable]
    internal enum CarPanelViewModes
    {
        ShowAll,
        ShowOnlyIntercept,
        ShowNone
    }

    interface ICarViewerPanelParams
    {
        bool ShowAdditionalInfo { get; }
        int MaxItemsCount { get; }
    }
}

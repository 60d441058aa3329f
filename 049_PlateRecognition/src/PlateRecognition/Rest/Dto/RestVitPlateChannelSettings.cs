/*
 * Serializable REST DTO holding a channel's DbId, nested in RestVitPlateRecognitionSettings.
 */
using System;

namespace PlateRecognition.Rest.Dto
{
    [Serializable]
    internal class RestVitPlateChannelSettings
    {
        public string DbId { get; set; }
    }
}

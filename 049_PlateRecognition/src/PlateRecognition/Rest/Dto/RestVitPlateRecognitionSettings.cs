/*
 * Serializable root REST settings DTO whose one member is the channel settings.
 */
using System;

namespace PlateRecognition.Rest.Dto
{
    [Serializable]
    internal class RestVitPlateRecognitionSettings
    {
        public RestVitPlateChannelSettings ChannelSettings { get; set; }
    }
}

using System;
using Gardalor;
using Gardalor.Config;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>
    /// Аргумены события <see cref="VideoStreamSettingsControl.VideoStreamFormatChanged"/>
    /// </summary>
    internal class VideoStreamFormatChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="videoStreamFormat">Новый формат видеопотока.</param>
        /// <param name="streamType">Тип потока, для которых был задан <paramref name="videoStreamFormat"/>.</param>
        public VideoStreamFormatChangedEventArgs(VideoStreamFormats videoStreamFormat, StreamTypes streamType)
        {
            // Both values are set only here; the event arguments cannot be changed after
            // construction.
            VideoStreamFormat = videoStreamFormat;
            // Receivers use this to tell which stream's format changed, since one event serves
            // every stream type.
            StreamType = streamType;
        }

        /// <summary>
        /// Новый формат видеопотока.
        /// </summary>
		public VideoStreamFormats VideoStreamFormat { get; }

        /// <summary>
        /// Тип потока, для которых был задан <see cref="VideoStreamFormat"/>.
        /// </summary>
        public StreamTypes StreamType { get; }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using HeatMaps.GUI.Report.Settings;

namespace HeatMaps.GUI.Report
{
    /// <summary>Makes the heat map pictures of a report's channels, and tells which channels had data.</summary>
    public abstract class HeatMapsPicturesGeneratorBase : IDisposable
    {
        protected readonly Dictionary<Guid, Bitmap> PicturesByChannel = new Dictionary<Guid, Bitmap>();
        protected readonly Dictionary<Guid, bool> SuccessfulChannels = new Dictionary<Guid, bool>();

        /// <summary>Each channel's picture, for the channels that had data.</summary>
        public IReadOnlyDictionary<Guid, Bitmap> Pictures => PicturesByChannel;

        public abstract void Generate(HeatMapsReportSettings settings);

        /// <summary>For each channel of the last Generate: true when it had data.</summary>
        public Dictionary<Guid, bool> GetSuccessfulChannels()
        {
            return new Dictionary<Guid, bool>(SuccessfulChannels);
        }

        public virtual void Dispose()
        {
            foreach (Bitmap picture in PicturesByChannel.Values)
            {
                picture.Dispose();
            }
            PicturesByChannel.Clear();
        }
    }
}

using System;
using System.Collections.ObjectModel;
using System.Linq;
using GUISDK.GuiEngine;

namespace GUISDK
{
    /// <summary>
    /// Up to MaxZonesCount zones of a channel, painted cell by cell over the frame; the zones given are
    /// edited in place.
    /// </summary>
    [View(typeof(ZoneEditorView))]
    public class ZoneEditorVm : ViewModelWithOkCancelOptions
    {
        public ZoneEditorVm(Guid channelId, Collection<ZoneBase> zones, int maxZonesCount)
            : base(Localization.Strings.GUISDK.ZoneEditor.Title, null)
        {
            ChannelId = channelId;
            MaxZonesCount = maxZonesCount;
            Zones = new ObservableCollection<ZoneBase>(zones);
            SelectedZone = Zones.FirstOrDefault();
        }

        public Guid ChannelId { get; }

        public int MaxZonesCount { get; }

        public ObservableCollection<ZoneBase> Zones { get; }

        public ZoneBase SelectedZone
        {
            get { return NotifyPropertyGet(() => SelectedZone); }
            set { NotifyPropertySet(() => SelectedZone, value); }
        }

        /// <summary>
        /// Marks or clears one cell of the selected zone.
        /// </summary>
        public void SetCell(int row, int column, bool marked)
        {
            if (SelectedZone == null)
                return;

            SelectedZone.Map[row, column] = marked ? (byte)1 : (byte)0;
        }
    }
}

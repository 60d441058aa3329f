using System;
using System.Collections.Generic;
using System.Windows.Input;
using Gardalor.Archiving;
using Gardalor.GUI;
using GUISDK.Helpers;
using PlateRecognition.Report.Parking.Traffic;

namespace PlateRecognition.Client.Report.Parking.Traffic
{
    /// <summary>
    /// The stays of the traffic report; a stay's video is opened in the archive at its entry.
    /// </summary>
    internal class ParkingTrafficReportPresentationVm : BaseViewModel
    {
        /// <param name="archiveEventsReader">The archive the report's events come from.</param>
        public ParkingTrafficReportPresentationVm(IArchiveEventsReader archiveEventsReader)
        {
            OpenArchiveCommand = new RelayCommand(o =>
            {
                if (o is ParkingTrafficRecord record)
                {
                    ArchiveOpening?.Invoke(new ArchiveOpeningEventArgs(record.ChannelId, record.EntryTimeUtc));
                }
            });
        }

        public event Action<ArchiveOpeningEventArgs> ArchiveOpening;

        public IReadOnlyList<ParkingTrafficRecord> Records
        {
            get => NotifyPropertyGet(() => Records);
            private set => NotifyPropertySet(() => Records, value);
        }

        public ICommand OpenArchiveCommand { get; }

        public void FillReportResult(ParkingTrafficReportData reportData)
        {
            Records = reportData.CompleteRecords;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using Gardalor;
using GUISDK.Helpers;
using HeatMaps.GUI.Report.Settings;

namespace HeatMaps.GUI.Report
{
    /// <summary>
    /// The built heat maps as the report shows them: the channel shown, the whole period or one of its
    /// hourly or daily slices, and the picture that makes; the shown picture can be saved as a JPEG.
    /// </summary>
    public class HeatMapsReportSettingsPresentationViewModel : BaseViewModel
    {
        private readonly HeatMapsPicturesGeneratorBase _picturesGenerator;
        private readonly List<Tuple<HeatMapsPicturesGeneratorBase, string>> _slices;
        private readonly IPluginsConfigReader _configReader;

        public HeatMapsReportSettingsPresentationViewModel(HeatMapsPicturesGeneratorBase picturesGenerator,
            List<Tuple<HeatMapsPicturesGeneratorBase, string>> slices, IPluginsConfigReader configReader)
        {
            _picturesGenerator = picturesGenerator;
            _slices = slices;
            _configReader = configReader;
            SelectedSliceIndex = -1;
        }

        public event Action<string> SuccessReportMessageEvent;

        public Guid CurrentDisplayedChannel
        {
            get { return NotifyPropertyGet(() => CurrentDisplayedChannel); }
            set { NotifyPropertySet(() => CurrentDisplayedChannel, value); ChangeReportSlice(); }
        }

        /// <summary>-1: the whole period; else the slice at that index.</summary>
        public int SelectedSliceIndex
        {
            get { return NotifyPropertyGet(() => SelectedSliceIndex); }
            set { NotifyPropertySet(() => SelectedSliceIndex, value); ChangeReportSlice(); }
        }

        /// <summary>The slices' labels (their ends), when the period was sliced.</summary>
        public List<string> SliceLabels => _slices.Select(slice => slice.Item2).ToList();

        public bool ShowMapTimeStep
        {
            get { return NotifyPropertyGet(() => ShowMapTimeStep); }
            set { NotifyPropertySet(() => ShowMapTimeStep, value); }
        }

        public List<Guid> ChannelsToPreview { get; set; } = new List<Guid>();

        public List<Guid> CheckedChannels { get; set; } = new List<Guid>();

        public HeatMapsReportSettings ReportSettings { get; set; }

        /// <summary>The picture shown; null when the channel shown had no data.</summary>
        public Bitmap CurrentPicture
        {
            get { return NotifyPropertyGet(() => CurrentPicture); }
            private set { NotifyPropertySet(() => CurrentPicture, value); }
        }

        /// <summary>The name of the channel shown.</summary>
        public string CurrentChannelName => _configReader.FindChannel(CurrentDisplayedChannel)?.Name ?? string.Empty;

        public bool BtnSaveJpgIsEnabled
        {
            get { return NotifyPropertyGet(() => BtnSaveJpgIsEnabled); }
            set { NotifyPropertySet(() => BtnSaveJpgIsEnabled, value); }
        }

        public bool IsSaveHeatMapsOnPlanEnabled
        {
            get { return NotifyPropertyGet(() => IsSaveHeatMapsOnPlanEnabled); }
            set { NotifyPropertySet(() => IsSaveHeatMapsOnPlanEnabled, value); }
        }

        public void ClearReport()
        {
            CurrentPicture = null;
            BtnSaveJpgIsEnabled = false;
            IsSaveHeatMapsOnPlanEnabled = false;
        }

        /// <summary>Shows the picture of the channel shown (the first checked when it is none of them) for the slice chosen.</summary>
        public void ChangeReportSlice()
        {
            if (CheckedChannels == null || CheckedChannels.Count == 0)
            {
                return;
            }
            if (!CheckedChannels.Contains(CurrentDisplayedChannel))
            {
                CurrentDisplayedChannel = CheckedChannels[0];
                return;
            }
            HeatMapsPicturesGeneratorBase generator = SelectedSliceIndex >= 0 && SelectedSliceIndex < _slices.Count ? _slices[SelectedSliceIndex].Item1 : _picturesGenerator;
            Bitmap picture;
            CurrentPicture = generator.Pictures.TryGetValue(CurrentDisplayedChannel, out picture) ? picture : null;
            ShowMapTimeStep = _slices.Count > 0;
            OnPropertyChanged(nameof(SliceLabels));
        }

        /// <summary>Saves the picture shown as a JPEG file.</summary>
        public void SaveJpg(string fileName)
        {
            if (CurrentPicture == null)
            {
                return;
            }
            CurrentPicture.Save(fileName, ImageFormat.Jpeg);
            SuccessReportMessageEvent?.Invoke(Localization.Strings.Plugins.HeatMaps.Saved + " " + fileName);
        }
    }
}

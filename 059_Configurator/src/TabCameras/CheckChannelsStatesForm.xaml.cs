/*
 * Lists every channel of a configuration in a window, then exports that list as a
 * semicolon-separated CSV file with RTSP addresses or as an XPS snapshot of the list view.
 * StartChecking must run first, because it stores the configuration and builds the RTSP URL
 * generator that export relies on. It walks the security object tree breadth-first and turns each
 * channel into a ChannelRowVm that carries its full folder path. While the window is loaded, the
 * window that was active when it was constructed is blurred. The blur is removed on close.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using Gardalor;
using Gardalor.Config;
using Configurator;
using Configurator.TabCameras.TabConnection.RtspUrl;
using Color = System.Windows.Media.Color;
using GUISDK;
using GUISDK.Helpers;
using Microsoft.Win32;
using PlatformInfo = Gardalor.PlatformDependent.PlatformInfo;

namespace Configurator.TabCameras
{
    /// <summary>
    /// Interaction logic for CheckChannelsStatesForm.xaml
    /// </summary>
    public partial class CheckChannelsStatesForm : Window
    {
        private CommonConfig _commonConfig;
        private readonly ObservableCollection<ChannelRowVm> _checkSrcList = new ObservableCollection<ChannelRowVm>();
        /// <summary>
        /// The window that was active when this form was created. OnLoaded blurs it and OnClosed
        /// clears the blur, then drops the reference.
        /// </summary>
        private Window _windowParent;
        private RtspUrlGenerator _rtspUrlGenerator;
        
        public CheckChannelsStatesForm()
        {
            InitializeComponent();
            _windowParent = AncestorHelper.FindActiveWindow();
            Loaded += OnLoaded;
            Closed += OnClosed;
        }

        private void OnClosed(object sender, EventArgs eventArgs)
        {
            if (_windowParent != null)
            {
                _windowParent.Effect = null;
                _windowParent = null;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            if (_windowParent != null)
            {
                var blackoutEffect = new System.Windows.Media.Effects.BlurEffect();
                _windowParent.Effect = blackoutEffect;
            }
        }

        public void StartChecking(CommonConfig commonConfig, AuthInfo authInfo)
        {
            _commonConfig = commonConfig;
            var cachingRtspBuilder = 
                new CachingRtspSettingsProvider(new RtspSettingsProvider(authInfo, commonConfig), commonConfig);
            _rtspUrlGenerator = new RtspUrlGenerator(cachingRtspBuilder);        
            // Two queues are kept in step: each object in qo is dequeued together with the path
            // prefix at the same position in q. The root has an empty prefix, and each child gets
            // its parent's prefix plus its name and " / ". For example, channel "Cam1" under
            // "Building" then "Floor1" gets the FullPath "Building / Floor1 / Cam1".
            var q = new System.Collections.Generic.Queue<string>();
            q.Enqueue("");
            var qo = new System.Collections.Generic.Queue<SecObject>();
            qo.Enqueue(commonConfig.ChannelsConfig.RootSecObject);
            while (qo.Count > 0)
            {
                var o = qo.Dequeue();
                var p = q.Dequeue();
                foreach (var oo in o.childObjects)
                {
                    qo.Enqueue(oo);
                    q.Enqueue(p + oo.Name + " / ");
                }
                foreach (var oo in o.channels)
                {
                    var channelRowVm = new ChannelRowVm()
                    {
                        Name = oo.Name,
                        FullPath = p + oo.Name,
                        Address = oo.Ip,
                        Camera = oo.DevModelName,
                        ChannelId = oo.Id,
                        IsSoundOn = oo.IsSoundOn,
                        StreamsEnabledMap = oo.StreamsSettings.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.IsEnabled)
                    };
                    // A format not listed here leaves Format null, which is written as an empty
                    // field.
                    switch (oo.MainStreamSettings.StreamFormat)
                    {
                        case VideoStreamFormats.H264:
                            channelRowVm.Format = "H.264";
                            break;
                        case VideoStreamFormats.H265:
                            channelRowVm.Format = "H.265";
                            break;
                        case VideoStreamFormats.MJPEG:
                            channelRowVm.Format = "MJPEG";
                            break;
                        case VideoStreamFormats.Mpeg4:
                            channelRowVm.Format = "MPEG4 Part2";
                            break;
                        case VideoStreamFormats.MxPeg:
                            channelRowVm.Format = "MxPeg";
                            break;
                        case VideoStreamFormats.NOT_SELECTED:
                            channelRowVm.Format = Strings.Configurator.CheckChannelsStatesForm.StreamFormatNotSelected;
                            break;
                    }
                    var server = commonConfig.GetServerByChannel(oo.Id);
                    // A channel with no server keeps a null Server name and is marked with the
                    // NoPlatform operating system.
                    if (server != null)
                    {
                        channelRowVm.Server = server.Name;
                        channelRowVm.ServerOperatingSystem = server.PlatformInformation.OperatingSystem;
                    }
                    else
                    {
                        channelRowVm.ServerOperatingSystem = PlatformInfo.PlatformOperatingSystem.NoPlatform;
                    }
                    // The detector flags appear as "+" or an empty string, both in the list and in
                    // the CSV.
                    channelRowVm.Md = oo.IsMotionDetectorEnabled ? "+" : "";
                    channelRowVm.Fd = oo.IsFaceDetectorEnabled ? "+" : "";
                    channelRowVm.Indexator = oo.IsIndexatorEnabled ? "+" : "";

                    _checkSrcList.Add(channelRowVm);
                }
            }
            LvChannels.ItemsSource = _checkSrcList;
        }

        private void bOk_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// async void event handler: every failure, including one from the awaited CSV export, is
        /// caught here, logged, and shown to the user, so nothing escapes to the dispatcher.
        /// </summary>
        private async void ExportChannelsAsync(object sender, RoutedEventArgs e)
        {
            try
            {
                var dlg = new SaveFileDialog
                              {
                                  InitialDirectory = ConfiguratorEnvironment.ConfiguratorTempPath,
                                  FileName = _commonConfig.Name,
                                  DefaultExt = ".csv",
                                  Filter = Strings.Configurator.CheckChannelsStatesForm.ExportDialogFilter1 +"|*.csv|" + Strings.Configurator.CheckChannelsStatesForm.ExportDialogFilter2 +"|*.xps"
                              };
                // Show save file dialog box
                var result = dlg.ShowDialog();
                // Process save file dialog box results
                if (result != true)
                    return;
                // FilterIndex is 1-based and follows the order of the filter string: 1 is CSV and
                // 2 is XPS.
                if (dlg.FilterIndex == 1)
                {
                    await ExportToCsvAsync(dlg.FileName);
                }
                if (dlg.FilterIndex == 2)
                {
                    ExportToXps(dlg.FileName);
                }
            }
            catch (Exception exc)
            {
                CommonConfig.CommonConfigLogger.LogException(exc, "Export error.");
                MessageBox.Show(
                    Strings.Configurator.CheckChannelsStatesForm.ExportError, 
                    Strings.Configurator.CheckChannelsStatesForm.ExportErrorTtitle, 
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void ExportToXps(string fileName)
        {
            Package package = Package.Open(fileName, FileMode.Create);
            XpsDocument doc = new XpsDocument(package);
            XpsDocumentWriter writer = XpsDocument.CreateXpsDocumentWriter(doc);

            // Setting Height to NaN lets the list view size itself to its content, so the snapshot
            // holds all rows rather than only the visible ones. The finally block restores the
            // height even if writing fails.
            var heigth = LvChannels.Height;
            LvChannels.Height = double.NaN;

            // A layout failure is only logged, and the snapshot is still written.
            try
            {
                LvChannels.UpdateLayout();
            }
            catch (Exception exception)
            {
                CommonConfig.CommonConfigLogger.LogException(exception, "error while update layout for channels");
            }

            try
            {
                writer.Write(LvChannels);
            }
            finally
            {
                LvChannels.Height = heigth;
                try
                {
                    LvChannels.UpdateLayout();
                }
                catch (Exception exception)
                {
                    CommonConfig.CommonConfigLogger.LogException(exception,
                        "error while update layout for channels_finally");
                }

            }

            // The document is closed before its package.
            doc.Close();
            package.Close();
        }

        private async Task ExportToCsvAsync(string fileName)
        {
            // Writes UTF-16 text, and every field, including the last in a row, is followed by
            // ";".
            using (var sw =
                new StreamWriter(fileName, false, Encoding.Unicode))
            {
            // The header holds the list view's column headers followed by four RTSP URL headers.
            foreach (var column in LvChannels.Columns)
            {
                sw.Write("{0};", column.Header);
            }
            sw.Write("{0};", Strings.Configurator.CheckChannelsStatesForm.MainRtspUrl);
            sw.Write("{0};", Strings.Configurator.CheckChannelsStatesForm.AlternativeRtspUrl);
            sw.Write("{0};", Strings.Configurator.CheckChannelsStatesForm.SecondAlternativeRtspUrl);
            sw.Write("{0};", Strings.Configurator.CheckChannelsStatesForm.ThirdAlternativeRtspUrl);
            sw.WriteLine();

            foreach (var src in _checkSrcList)
            {
                // RTSP URLs are awaited for each channel in turn, before that channel's row is
                // written.
                var rtspUrls = await GetRtspUrlCsvRecordAsync(src.ChannelId, src.IsSoundOn, src.StreamsEnabledMap);
                // The eight row fields are written in this fixed order, separately from the column
                // headers written above.
                sw.Write("{0};", src.FullPath);
                sw.Write("{0};", src.Address);
                sw.Write("{0};", src.Camera);
                sw.Write("{0};", src.Format);
                sw.Write("{0};", src.Server);
                sw.Write("{0};", src.Md);
                sw.Write("{0};", src.Fd);
                sw.Write("{0};", src.Indexator);
                sw.Write("{0};", rtspUrls);
                sw.WriteLine();
            }
            }
        }

        private async Task<string> GetRtspUrlCsvRecordAsync(Guid channelId, bool isSoundOn,
            System.Collections.Generic.Dictionary<StreamTypes, bool> streamTypesToIsEnabledMap)
        {
            var rtspUrls = String.Empty;
         
            try
            {
                // Each enabled stream adds its URL and each disabled stream adds an empty field,
                // in the dictionary's enumeration order. For example, enabled, disabled, enabled
                // gives "url1;;url3".
                foreach (var streamType in streamTypesToIsEnabledMap)
                {
                    var isEnabled = streamType.Value;
                    var rtspUrl = string.Empty;
                    if (isEnabled)
                    {
                        rtspUrl = await _rtspUrlGenerator.GetUrlAsync(channelId, streamType.Key, isSoundOn);
                    }
                    rtspUrls = rtspUrls + rtspUrl + ";";
                }
                    
                // TrimEnd removes all trailing semicolons, so streams disabled at the end of the
                // order add no fields. For example, "url1;;" becomes "url1".
                rtspUrls = rtspUrls.TrimEnd(';');
            }
            catch (Exception ex)
            {
                // On failure, the error is logged and the URLs gathered so far are returned,
                // including any trailing ";", so export continues with the next channel.
                CommonConfig.CommonConfigLogger.LogException(ex,
                    string.Format("Error generating RTSP link for camera {0}", channelId));
            }
            return rtspUrls;
        }
    }

    /// <summary>
    /// One row of the channel list, holding the display values bound to the list view and written
    /// to the CSV file. StartChecking does not set the three colour properties.
    /// </summary>
    public class ChannelRowVm
    {
        public string Name { get; set; }
        public string FullPath { get; set; }
        public string Address { get; set; }
        public string Camera { get; set; }
        public string Format { get; set; }
        public string Server { get; set; }
        public PlatformInfo.PlatformOperatingSystem ServerOperatingSystem { get; set; }

        public Guid ChannelId { get; set; }
        public bool IsSoundOn { get; set; }
        public Color MdColor { get; set; }
        public Color FdColor { get; set; }
        public Color IndexatorColor { get; set; }
        public string Md { get; set; }
        public string Fd { get; set; }
        public string Indexator { get; set; }
        public System.Collections.Generic.Dictionary<StreamTypes, bool> StreamsEnabledMap { get; set; }
}
}

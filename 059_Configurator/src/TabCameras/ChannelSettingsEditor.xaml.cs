/*
 * Shows the selected channel's path (its ancestor folders and the channel name) in one header
 * line, shortened to fit about 600 device-independent units, and keeps the editor's tabs in a
 * valid state. The control subscribes to the view model when the DataContext changes; the view
 * model supplies the path as a list that starts with the channel name and ends with the outermost
 * folder. Each size change or path change recomputes the header text using an estimated width per
 * character. That width is measured once from the header's current text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using GUISDK;

namespace Configurator.TabCameras
{
    /// <summary>
    /// Interaction logic for ChannelSettingsEditor.xaml
    /// </summary>
    internal partial class ChannelSettingsEditor : UserControl, IDisposable
    {
        /// <summary>
        /// Width budget in device-independent units for the header text. It is divided by the
        /// measured width of one character to get a character limit.
        /// </summary>
        private const int MaxLengthForChannelPath = 600;

        private ChannelSettingsEditorVm _channelSettingsEditorVm;
        /// <summary>
        /// Estimated width of one character in the header. It stays zero until the first size
        /// change measures it, and becomes infinity if the measured text was empty.
        /// </summary>
        private double _headerOneSymbolLength;
        /// <summary>
        /// Path as last received from the view model, channel name first. A null value means no
        /// channel is selected.
        /// </summary>
        private List<string> _lastFullChannelPath;

        public ChannelSettingsEditor()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
            SizeChanged += OnSizeChanged;
        }

        public void Dispose()
        {
            DataContextChanged -= OnDataContextChanged;
            SizeChanged -= OnSizeChanged;
        }

        /// <summary>
        /// If the selected tab has been hidden, falls back to the connection settings tab so that
        /// no invisible tab stays selected.
        /// </summary>
        public void CheckSelectedTab()
        {
            var tabItem = Tabs.SelectedItem as TabItem;
            if (tabItem != null && tabItem.Visibility != Visibility.Visible)
            {
                Tabs.SelectedItem = ExpConSettings;
            }
        }
        
        /// <summary>
        /// Returns the text unchanged.
        /// </summary>
        public string GetFormattedLogStr(string info)
        {
            return info;
        }

        #region Channel full name for windowed mode

        private void OnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            // Measures only when the width is still unknown (zero) or came from empty text
            // (infinity). Otherwise the cached width is reused on every resize.
            if (Math.Abs(_headerOneSymbolLength) < 0.01 || double.IsInfinity(_headerOneSymbolLength))
            {
                ChannelFullName.Measure(new Size(double.MaxValue, double.MaxValue));
                var pixelInDiu = ChannelFullName.DesiredSize.Width;
                // Average width of one character across the current text. For example, 150 units
                // over 20 characters gives 7.5.
                _headerOneSymbolLength = pixelInDiu / ChannelFullName.Text.Length;
            }

            SetTrimmedFromLeftSideFullChannelPath();
        }

        private void SetTrimmedFromLeftSideFullChannelPath()
        {
            // With no usable character width, the text is left as it is until a later resize
            // measures again.
            if (double.IsInfinity(_headerOneSymbolLength))
            {
                return;
            }

            if (_lastFullChannelPath == null)
            {
                ChannelFullName.Text = Strings.GUI.ChannelCheckTree.AllChannelsAndObjects;
                return;
            }

            // With 7.5 units per character: 600 / 7.5 = 80, minus 3 gives 77 characters.
            var maxSymbolsCountInChannelPath = (int) (MaxLengthForChannelPath/_headerOneSymbolLength) - 3;

            var channelName = _lastFullChannelPath.FirstOrDefault();
            if (channelName == null)
            {
                return;
            }
            
            var trimedFolders = TrimFoldersInPath().ToList();
            var fullNamePath = GetFullNamePath(trimedFolders);

            // Order of fallbacks: show the whole path if it fits; otherwise, if the channel name
            // alone fills the limit, show only the shortened name; otherwise drop the outer
            // folders.
            if (fullNamePath.Length < maxSymbolsCountInChannelPath)
            {
                ChannelFullName.Text = fullNamePath;
                return;
            }

            if (maxSymbolsCountInChannelPath <= channelName.Length)
            {
                ChannelFullName.Text = TrimNameWithDots(channelName, maxSymbolsCountInChannelPath);
                return;
            }

            var fullNameTrimedByFolder = TrimFullNameByFolder(trimedFolders, maxSymbolsCountInChannelPath);
            ChannelFullName.Text = fullNameTrimedByFolder;
        }

        private string GetFullNamePath(IEnumerable<string> lastFullChannelPath)
        {
            // Copies the list first so that reversing it leaves the caller's list untouched, which
            // turns "channel, parent, root" into "root > parent > channel".
            var reversedPath = lastFullChannelPath.Select(pathPart => pathPart).ToList();
            reversedPath.Reverse();
            return string.Join(" > ", reversedPath);
        }
        #endregion
        
        /// <summary>
        /// Detaches from the previous view model before attaching to the new one, so a replaced
        /// view model no longer updates this control. If the new DataContext is of another type,
        /// the old reference is kept but stays detached.
        /// </summary>
        void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            if (_channelSettingsEditorVm != null)
            {
                _channelSettingsEditorVm.FullChannelPathChanged -= ChannelSettingsEditorVmOnFullChannelPathChanged;
                _channelSettingsEditorVm.ConfigureCameraStreamsExecuted -= OpenConnectionSettingsTab;
            }
            
            var newDataContext = args.NewValue as ChannelSettingsEditorVm;
            if (newDataContext != null)
            {
                _channelSettingsEditorVm = newDataContext;
                _channelSettingsEditorVm.FullChannelPathChanged += ChannelSettingsEditorVmOnFullChannelPathChanged;
                _channelSettingsEditorVm.ConfigureCameraStreamsExecuted += OpenConnectionSettingsTab;
                // Called after subscribing, so any path change raised during this call reaches the
                // handler.
                _channelSettingsEditorVm.ProcessFullChannelPath();
            }
        }

        private void OpenConnectionSettingsTab(Guid cameraId)
        {
            Tabs.SelectedItem = ExpConSettings;
        }

        private void ChannelSettingsEditorVmOnFullChannelPathChanged(List<string> fullChannelPath)
        {
            _lastFullChannelPath = fullChannelPath;
            SetTrimmedFromLeftSideFullChannelPath();
        }

        private static string TrimNameWithDots(string channelName, int maxSymbolsCountInChannelPath)
        {
            if (channelName.Length <= maxSymbolsCountInChannelPath)
            {
                return channelName;
            }
         
            // For example, a 90-character name with a limit of 77 becomes its first 74 characters
            // plus "...", which is 77 in total.
            return channelName.Substring(0, maxSymbolsCountInChannelPath - 3) + "...";
        }

        private IEnumerable<string> TrimFoldersInPath()
        {
            var refreshedChannelfullPath = new List<string>();
            for (var i = 0; i < _lastFullChannelPath.Count; i++)
            {
                var namePart = _lastFullChannelPath[i];
                // The channel name at index 0 is never shortened. Folder names longer than 20
                // characters become their first 17 characters plus "...", which is exactly 20.
                if (_lastFullChannelPath[i].Length > 20 && i != 0)
                {
                    namePart = _lastFullChannelPath[i].Substring(0, 17) + "...";
                }

                refreshedChannelfullPath.Add(namePart);
            }

            return refreshedChannelfullPath;
        }

        /// <summary>
        /// Walks from the channel outward, prepending each part. When the next part would reach the
        /// limit, it prepends "... &gt; " and stops, so the outermost folders are the ones dropped.
        /// The ellipsis and separators are not counted against the limit.
        /// </summary>
        private static string TrimFullNameByFolder(IEnumerable<string> lastFullChannelPath, int maxCountSymbols)
        {
            var sb = new StringBuilder();
            foreach (var pathPart in lastFullChannelPath)
            {
                if (sb.Length + pathPart.Length >= maxCountSymbols)
                {
                    sb.Insert(0, "... > ");
                    return sb.ToString();
                }

                if (sb.Length != 0)
                {
                    sb.Insert(0, " > ");
                }

                sb.Insert(0, pathPart);
            }

            return sb.ToString();
        }
    }
}

/*
 * Edits one GatewayResolution: size, an I-frames-only flag and an optional FPS limit. Init clamps
 * the passed object's width and height in place, then loads the controls from it. GetResolution
 * builds a new object by parsing the size text and applies the FPS and frame settings to it.
 * OnlyIFramesHintVisible raises PropertyChanged for binding.
 */
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Config;

namespace Configurator.TabServers
{
	/// <summary>
	/// Interaction logic for MobileServerResolutionSettings.xaml
	/// </summary>
	public partial class MobileServerResolutionSettings : INotifyPropertyChanged
	{
		private bool _onlyIFramesHintVisible;

		public MobileServerResolutionSettings()
		{
			InitializeComponent();
		}

		private void cbFpsLimitEnabled_Unchecked(object sender, RoutedEventArgs e)
		{
			FtbFpsLimit.Text = string.Empty;
		}

		private void cbFpsLimitEnabled_Click(object sender, RoutedEventArgs e)
		{
			if (CbFpsLimitEnabled.IsChecked == true)
			{
				FtbFpsLimit.Text = 5.ToString(CultureInfo.InvariantCulture);
			}
		}

		public bool OnlyIFramesHintVisible
		{
			get { return _onlyIFramesHintVisible; }
			set
			{
				_onlyIFramesHintVisible = value;
				OnPropertyChanged();
			}
		}

		public void Init(GatewayResolution resolution)
		{
			CheckAndFixResolution(resolution);

			var items = new[] { "1280 x 720", "960 x 540", "800 x 480", "640 x 480", "480 x 320", "320 x 240", "240 x 180", "160 x 120" };
			CbResolution.ItemsSource = items;
			CbResolution.Text = resolution.ToString();
			CbOnlyIFrames.IsChecked = !resolution.UsePFrames;
			// An FpsLimit of 0 means no limit: the box is unchecked and its text left empty.
			CbFpsLimitEnabled.IsChecked = resolution.FpsLimit != 0;
			FtbFpsLimit.Text = resolution.FpsLimit == 0 ? string.Empty : resolution.FpsLimit.ToString(CultureInfo.InvariantCulture);
		}

		private static void CheckAndFixResolution(GatewayResolution resolution)
		{
			// Clamps each dimension to 32..4096, e.g. width 5000 becomes 4096 and height 10
			// becomes 32.
			if (resolution.Width < 32) resolution.Width = 32;
			else if (resolution.Width > 4096) resolution.Width = 4096;

			if (resolution.Height < 32) resolution.Height = 32;
			else if (resolution.Height > 4096) resolution.Height = 4096;
		}

		public GatewayResolution GetResolution()
		{
			GatewayResolution resolution;

			if (GatewayResolution.TryParse(CbResolution.Text, out resolution))
			{
				int fpsLimit;

				// Empty or non-numeric text, as after unchecking the limit, leaves FpsLimit as the
				// parse produced it.
				if (int.TryParse(FtbFpsLimit.Text, out fpsLimit))
				{
					resolution.FpsLimit = fpsLimit;
				}

				// Only a ticked box turns P-frames off; unchecked or indeterminate (null) gives
				// UsePFrames true.
				resolution.UsePFrames = !CbOnlyIFrames.IsChecked ?? true;
			}

			// When the size text fails to parse, whatever TryParse wrote out is returned, and
			// SaveSettings keeps its own object if that is null.
			return resolution;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}

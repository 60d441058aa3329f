/*
 * Edits mobile gateway settings on a working copy of the GatewaySettings passed to Initialize,
 * which must run before SaveSettings or the handlers can act. Initialize fills the CPU limit,
 * port, push and load-balancing controls. It also hands the high, middle and low resolution
 * objects to three child resolution editors. SaveSettings reads the controls and children back
 * into that copy, then raises SettingsSaved with it. The port box writes straight into the copy as
 * the user types.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Config;

namespace Configurator.TabServers
{
	/// <summary>
	/// Interaction logic for MobileServerExtraSettings.xaml
	/// </summary>
	public partial class MobileServerExtraSettings
	{
		private GatewaySettings _gSettings;

		public event Action<GatewaySettings> SettingsSaved;

		public MobileServerExtraSettings()
		{
			InitializeComponent();
		}

		public void Initialize(GatewaySettings settings)
		{
			// Every later edit goes to the object returned by ObjectCloner.DeepClone, not the
			// argument, and that object is what SettingsSaved carries.
			_gSettings = ObjectCloner.DeepClone(settings);
			CbMobilePushEnabled.DataContext = _gSettings;

			// CpuUsageLimit is nullable, so a null or 0 limit both compare false here and leave
			// the limit box unchecked.
			if (_gSettings.CpuUsageLimit > 0)
			{
				cbCpuLimitEnabled.IsChecked = true;

				if (_gSettings.CpuUsageLimit != null) ftbCpuLimit.Text = _gSettings.CpuUsageLimit.Value.ToString();
			}
			else
			{
				cbCpuLimitEnabled.IsChecked = false;
			}

			// Filled in before the Init calls below, which read Width and Height and would fail on
			// a null resolution.
			if (_gSettings.HighResolution == null) _gSettings.HighResolution = new GatewayResolution { Type = ResolutionTypes.High };
			if (_gSettings.MiddleResolution == null) _gSettings.MiddleResolution = new GatewayResolution { Type = ResolutionTypes.Middle };
			if (_gSettings.LowResolution == null) _gSettings.LowResolution = new GatewayResolution { Type = ResolutionTypes.Low };

			highResolutionSettings.Init(_gSettings.HighResolution);
			middleResolutionSettings.Init(_gSettings.MiddleResolution);

			cbLowResolutionEnabled.IsChecked = _gSettings.LowResolution.IsEnabled;
			lowResolutionSettings.Init(_gSettings.LowResolution);

			CbMobilePushEnabled.IsChecked = _gSettings.IsMobilePushEnabled;

			tbMobileServerPort.Text = _gSettings.Port.ToString();
			CbMobilePushEnabled.IsChecked = _gSettings.IsMobilePushEnabled;
			CbLoadBalancingDisabled.IsChecked = _gSettings.IsLoadBalancingDisabled;
		}

		public void SaveSettings()
		{
			// A null from the child editor keeps the current object; Type is then restamped
			// because the replacement is built from the combo text alone.
			_gSettings.HighResolution = highResolutionSettings.GetResolution() ?? _gSettings.HighResolution;
			_gSettings.HighResolution.Type = ResolutionTypes.High;
			_gSettings.MiddleResolution = middleResolutionSettings.GetResolution() ?? _gSettings.MiddleResolution;
			_gSettings.MiddleResolution.Type = ResolutionTypes.Middle;
			_gSettings.LowResolution = lowResolutionSettings.GetResolution() ?? _gSettings.LowResolution;
			_gSettings.LowResolution.Type = ResolutionTypes.Low;
			// Set after the replacement so the checkbox applies to whichever object is finally
			// stored.
			_gSettings.LowResolution.IsEnabled = cbLowResolutionEnabled.IsChecked ?? false;
			_gSettings.IsMobilePushEnabled = CbMobilePushEnabled.IsChecked == true;
			_gSettings.IsLoadBalancingDisabled = CbLoadBalancingDisabled.IsChecked;

			if (cbCpuLimitEnabled.IsChecked == true)
			{
				int cpuLimit;

				if (int.TryParse(ftbCpuLimit.Text, out cpuLimit))
				{
					// An unparsable or out-of-range value, e.g. 150, keeps the previous
					// CpuUsageLimit instead of clearing it.
					if (cpuLimit <= 100 && cpuLimit >= 0) _gSettings.CpuUsageLimit = cpuLimit;
				}
			}
			else
			{
				_gSettings.CpuUsageLimit = null;
			}

			SettingsSaved?.Invoke(_gSettings);
		}

		private void tbMobileServerPort_TextChanged(object sender, TextChangedEventArgs e)
		{
			// Skips changes that arrive before Initialize has created the copy.
			if (_gSettings == null) return;

			int port;

			if (int.TryParse(tbMobileServerPort.Text, out port))
			{
				// Only 1 to 65535 is stored; other input leaves the last valid port in place.
				if (port <= 65535 && port > 0) _gSettings.Port = port;
			}
		}

		private void cbCpuLimitEnabled_Unchecked(object sender, RoutedEventArgs e)
		{
			ftbCpuLimit.Text = string.Empty;
		}

		private void cbCpuLimitEnabled_Click(object sender, RoutedEventArgs e)
		{
			if (cbCpuLimitEnabled.IsChecked == true)
			{
				// Ticking the box pre-fills a limit of 50.
				ftbCpuLimit.Text = 50.ToString();
			}
		}

		private void CbMobilePushEnabled_OnClick(object sender, RoutedEventArgs e)
		{
			if (_gSettings == null) return;

			_gSettings.IsMobilePushEnabled = !(CbMobilePushEnabled.IsChecked == true);
		}
	}
}

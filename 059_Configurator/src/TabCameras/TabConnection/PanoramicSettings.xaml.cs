/*
 * Pairs a display name with a PanoramicMode value, and defines a WPF user control whose content
 * comes entirely from its XAML.
 */
using System.Windows.Controls;
using Gardalor.RealTimeFrameProviding;


namespace Configurator.TabCameras.TabConnection
{
	internal class PanoramicModeItem
	{
		public PanoramicModeItem(string modeName, PanoramicMode mode)
		{
			PanoramicMode = mode;
			ModeName = modeName;
		}

		public PanoramicMode PanoramicMode { get; }
		public string ModeName { get; }

		/// <summary>
		/// Returning the name means any control that shows this item by its string form displays
		/// the mode name.
		/// </summary>
		public override string ToString()
		{
			return ModeName;
		}
	}

	/// <summary>
	/// Interaction logic for PanoramicSettings.xaml
	/// </summary>
	public partial class PanoramicSettings : UserControl
	{
		public PanoramicSettings()
		{
			InitializeComponent();
		}
	}
}

/*
 * Code-behind for the parking zones settings view; its constructor only loads the XAML markup
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using PlateRecognition.Settings;
using Gardalor;
using GUISDK;
using AutoVPRSPlugin.Helpers;

namespace PlateRecognition.Client.Configurator.Common.ParkingZones
{
	/// <summary>
	///     Логика взаимодействия для ParkingZonesSettings.xaml
	/// </summary>
	internal partial class ParkingZonesSettings
	{
		public ParkingZonesSettings()
		{
			InitializeComponent();
		}
	}
}

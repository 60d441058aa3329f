using System;
using System.Runtime.InteropServices;
using AutoVPRSPlugin;
using Gardalor;
using PlateRecognition.Client.CarDatabase;
using PlateRecognition.Client.Configurator.AutoMarshalSettingsEditor;
using PlateRecognition.Client.Configurator.VitSettingsEditor;
using PlateRecognition.Client.Report;
using PlateRecognition.Client.Report.Parking.Counting;
using PlateRecognition.Client.Report.Parking.Traffic;

namespace PlateRecognition.Client
{
    /// <summary>
    /// The client side of plate recognition: the settings dialogs of both engines' analysts, their plate,
    /// parking traffic and parking counting reports and the car database entries of the menu.
    /// </summary>
    [Guid("6F0C3B9E-2A41-4D7B-9E53-8C1A4F27D605")]
    internal class PluginDefinition : IPlugin
    {
        /// <summary>The plate recognition event, marked on the archive video the reports open.</summary>
        public static readonly Guid PlateEventId = typeof(PlateRecognizedEvent).GUID;

        public string Name => "PlateRecognition.Client";

        public void Initialize(IPluginHost host)
        {
            host.RegisterAnalystClient(typeof(AutoMarshalClient));
            host.RegisterAnalystClient(typeof(VitClient));

            host.RegisterReport(typeof(AutoMarshallCarReport));
            host.RegisterReport(typeof(VitCarReport));
            host.RegisterReport(typeof(ParkingTrafficLightReport));
            host.RegisterReport(typeof(ParkingTrafficCompleteReport));
            host.RegisterReport(typeof(ParkingCountingLightReport));
            host.RegisterReport(typeof(ParkingCountingCompleteReport));

            host.RegisterClientMenuItem(typeof(AutoMarshalCarDatabaseToolPanelButton));
            host.RegisterClientMenuItem(typeof(VitCarDatabaseToolPanelButton));
        }
    }
}

using System;
using System.Runtime.InteropServices;
using FaceRecognition.Client.Configurator.Complete;
using FaceRecognition.Client.Configurator.Light;
using FaceRecognition.Client.Configurator.VisitorStatistics;
using FaceRecognition.Client.FaceDatabase;
using FaceRecognition.Client.Report;
using FaceRecognition.Client.Report.VisitorReport;
using Gardalor;

namespace FaceRecognition.Client
{
    /// <summary>
    /// The client side of face recognition: the settings dialogs of the complete, light and visitor
    /// statistics analysts (the first two also edit scheduled face reports), their face reports, the
    /// visitors report and the face database entries of the menu.
    /// </summary>
    [Guid("C4A1E0D2-7B3F-4E96-8D25-5F1A9B6C3E70")]
    internal class PluginDefinition : IPlugin
    {
        public string Name => "FaceRecognition.Client";

        public void Initialize(IPluginHost host)
        {
            host.RegisterAnalystClient(typeof(CompleteClient));
            host.RegisterAnalystClient(typeof(LightClient));
            host.RegisterAnalystClient(typeof(VisitorStatisticsClient));

            host.RegisterReport(typeof(CompleteFaceReport));
            host.RegisterReport(typeof(LightFaceReport));
            host.RegisterReport(typeof(VisitorsReport));

            host.RegisterClientMenuItem(typeof(CompleteFaceDatabaseToolPanelButton));
            host.RegisterClientMenuItem(typeof(LightFaceDatabaseToolPanelButton));
            host.RegisterClientMenuItem(typeof(VisitorFaceDatabaseToolPanelButton));
        }
    }
}

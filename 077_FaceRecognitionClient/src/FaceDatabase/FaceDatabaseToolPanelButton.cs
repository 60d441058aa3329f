using System;
using System.Linq;
using System.Runtime.InteropServices;
using FaceRecognition.Client.Common;
using Gardalor;
using Gardalor.GUI;

namespace FaceRecognition.Client.FaceDatabase
{
    /// <summary>The menu entry of the face database of a face analyst (complete or light): shown when the user may use the database and the analyst runs on a channel.</summary>
    internal abstract class FaceDatabaseToolPanelButton : IClientPluginMenuItem
    {
        protected abstract Guid AnalystId { get; }

        public abstract string Header { get; }

        public string ImageName => "FacesDatabase";

        public bool HasActivePlugins(IPluginClientToolSet pluginToolSet)
        {
            return pluginToolSet.PluginClientRights.CanUseDatabase && ClientFaceUtils.GetFaceAnalystChannels(pluginToolSet, AnalystId).Any();
        }

        public void ShowWindow(IPluginClientToolSet pluginToolSet)
        {
            FaceContext.Create(AnalystId, pluginToolSet, Guid.Empty).DatabasePresenter.ShowFaceDatabase();
        }
    }

    [Guid("3D0B7E2A-6C51-4F08-9A1E-2B7C5D9E4F10")]
    internal sealed class CompleteFaceDatabaseToolPanelButton : FaceDatabaseToolPanelButton
    {
        protected override Guid AnalystId => ClientFaceUtils.CompleteAnalystId;

        public override string Header => Localization.Strings.FaceRecognitionPlugin.Catalog.DataBaseComplete;
    }

    [Guid("8E4C2F61-1B3D-4A7E-B5C9-0D6F8A2E7B34")]
    internal sealed class LightFaceDatabaseToolPanelButton : FaceDatabaseToolPanelButton
    {
        protected override Guid AnalystId => ClientFaceUtils.LightAnalystId;

        public override string Header => Localization.Strings.FaceRecognitionPlugin.Catalog.DataBaseLight;
    }
}

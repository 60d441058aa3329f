/*
 * Menu entry that opens the face database for visitor statistics. HasActivePlugins offers it only
 * when the user may use the database, no complete-analyst channel exists, and at least one
 * visitor-statistics channel does. ShowWindow builds a FaceContext for the visitor-statistics
 * analyst and shows its database.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Gardalor;
using Gardalor.GUI;
using FaceRecognition.Client.Common;

namespace FaceRecognition.Client.FaceDatabase
{
    using Strings = Localization.Strings.FaceRecognitionPlugin.Catalog;

    [Guid("01AF1DA2-12AA-4B77-B34B-FFB62E49D4B5")]
    internal class VisitorFaceDatabaseToolPanelButton : IClientPluginMenuItem
    {
        public string Header => Strings.DataBaseComplete;
        public string ImageName => "FacesDatabase";

        public bool HasActivePlugins(IPluginClientToolSet pluginToolSet)
        {
            if (!pluginToolSet.PluginClientRights.CanUseDatabase)
            {
                return false;
            }

            bool isFaceAnalystChanelExist = ClientFaceUtils.GetFaceAnalystChannels(pluginToolSet,
                ClientFaceUtils.CompleteAnalystId).Any();
            bool isVisitorStatisticsChannelExist = ClientFaceUtils.GetFaceAnalystChannels(pluginToolSet,
                ClientFaceUtils.VisitorStatisticsId).Any();

            // If a complete-analyst channel exists, this entry is hidden even when
            // visitor-statistics channels are present too.
            return !isFaceAnalystChanelExist && isVisitorStatisticsChannelExist;
        }

        /// <summary>
        /// Empty Guid passed as the third argument: the database of the first visitor-statistics channel.
        /// </summary>
        public void ShowWindow(IPluginClientToolSet pluginToolSet)
        {
            FaceContext.Create(ClientFaceUtils.VisitorStatisticsId, pluginToolSet, Guid.Empty)
                             .DatabasePresenter.ShowFaceDatabase();
        }
    }
}

/*
 * Supplies archive-viewer settings for a single channel taken from a tree of object descriptions.
 * Setting a channel id stores it in the base class, then searches the tree for a channel with that
 * id and builds the channel into ChDef; ChDef can also be set directly. The fixed overrides enable
 * sound but disable screenshots and export.
 */
using System;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;

namespace SelvoTra
{
    internal class McArchivePlayerArchiveViewerInitParams : ArchiveViewerInitParams
    {
        private readonly ISecObjectDescription _rootSecObjectDescription;

        public McArchivePlayerArchiveViewerInitParams(ISecObjectDescription rootSecObjectDescription)
        {
            _rootSecObjectDescription = rootSecObjectDescription;
        }

        public override void SetChannelId(Guid channelId)
        {
            base.SetChannelId(channelId);
            // ChDef changes only on a match, so an unknown id leaves the previous channel in
            // place.
            RecursiveFindSecChannel(_rootSecObjectDescription, channelId);
        }


        /// <summary>
        /// A node's own channels are checked before its children, and the search then returns.
        /// Matches found in separate children do not stop the search, so the last one visited
        /// overwrites ChDef.
        /// </summary>
        private void RecursiveFindSecChannel(ISecObjectDescription rootSecObjectDescription, Guid channelId)
        {
            foreach (var chSource in rootSecObjectDescription.Channels)
            {
                if (chSource.Id == channelId)
                {
                    ChDef = chSource.ConstructSecChannel();
                    return;
                }
            }
            foreach (var childObj in rootSecObjectDescription.ChildObject)
            {
                RecursiveFindSecChannel(childObj, channelId);
            }
        }



        public void SetSecChannel(SecChannel chDef)
        {
            ChDef = chDef;
        }

        public override SecChannel SecChannel => ChDef;
        public override bool IsArchiveDisabled => false;
        public override bool IsScreenshotEnable => false;
        public override bool IsSoundReceivingEnabled => true;
        public override bool ArchiveExportAvailable => false;
        /// <summary>
        /// This needs ChDef to have been set by SetChannelId or SetSecChannel first.
        /// </summary>
        public override string ChannelName => ChDef.Name;
    }
}

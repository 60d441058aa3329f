using System;
using System.Collections.Generic;
using Gardalor.ClientServer.Rest.Channels.JsonObjects;

namespace ConfigStorage.Rest.Configure.Objects.Channels
{
    /// <summary>A folder of the channels tree as /configure/secobjects gives and takes it, with its subfolders and channels.</summary>
    internal class RestSecObject
    {
        public Guid Id { get; set; }

        public Guid ParentId { get; set; }

        public string Name { get; set; }

        public List<RestSecObject> ChildObjects { get; set; }

        public List<RestChannelBriefDescription> ChildChannels { get; set; }
    }
}

using System;
using System.Collections.Generic;

namespace ParsecPlugin.Settings.ChannelSpecificSettings
{
    /// <summary>
    /// The access points (by their ids) whose events a channel raises, by domain.
    /// </summary>
    [Serializable]
    public class ParsecChannelSpecificSettings
    {
        public Dictionary<string, List<Guid>> DomainNameDeviceIdsDictionary { get; set; } = new Dictionary<string, List<Guid>>();
    }
}

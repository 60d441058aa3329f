using System.Collections.Generic;
using Gardalor.Archiving;
using Gardalor.NewArchive;

/// <summary>Gets the rough fragments of a channel from each of its archives.</summary>
internal interface IFragmentLoader
{
    List<ArchiveFragmentSet> GetFragments(ChannelInfo channel, List<ArchiveInfo> archives);
}

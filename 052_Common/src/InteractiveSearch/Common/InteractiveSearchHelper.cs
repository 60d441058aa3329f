using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Archiving;
using Gardalor.Archiving.InteractiveSearch;

namespace InteractiveSearch.Common
{
    /// <summary>The steps of a search round: its patterns, where each channel goes on, and the filters of the found objects.</summary>
    internal static class InteractiveSearchHelper
    {
        /// <summary>True when the search gives patterns that found objects must match.</summary>
        public static bool NeedCreateIndexes(InteractiveSearchParams searchParams)
        {
            return searchParams.IndexatorParams != null && searchParams.IndexatorParams.PatternIndexes != null
                   && searchParams.IndexatorParams.PatternIndexes.Count > 0;
        }

        /// <summary>Reads the patterns with the indexing service; patterns that can't be read are left out.</summary>
        public static void DeserializePatternIndexes(IndexatorSearchParams indexatorParams, IIndexingService indexingService)
        {
            indexatorParams.DeserializedPatternIndexes = indexatorParams.PatternIndexes
                .Select(indexingService.DeserializeIndex).Where(index => index != null).ToList();
        }

        /// <summary>The link's channel goes on after the link: from its time, past its object.</summary>
        public static void FillChannelParams(FramePartLink link, List<InteractiveSearchChannelParams> channelParams)
        {
            InteractiveSearchChannelParams channel = channelParams.FirstOrDefault(c => c.Channel == link.srcid);
            if (channel != null)
            {
                channel.FromTime = link.timestmp;
                channel.StartObject = link.id;
            }
        }

        /// <summary>The links whose object index matches as many of the patterns as the search asks.</summary>
        public static List<FramePartLink> FilterByPatternIndexes(List<FramePartLink> links, IndexatorSearchParams indexatorParams)
        {
            var indexingService = new IndexingService();
            return links.Where(link =>
            {
                var index = link.index == null ? null : indexingService.DeserializeIndex(link.index);
                float distance;
                return index != null && index.CountPatternMatches(indexatorParams, out distance) >= indexatorParams.GetSimilarCountToAcceptForIndexator();
            }).ToList();
        }

        /// <summary>The objects that belong to one of the tracks of the tracker's objects.</summary>
        public static List<FramePartLink> SelectObjectsOfTracks(List<FramePartLink> objects, List<FramePartLink> trackerObjects)
        {
            var tracks = new HashSet<Guid>(trackerObjects.Select(t => t.GroupId).Where(id => id != Guid.Empty));
            return objects.Where(o => tracks.Contains(o.GroupId)).ToList();
        }
    }
}

using System.Collections.Generic;
using System.Linq;

namespace Gardalor.Archiving
{
    public static class VideoFragmentUtils
    {
        /// <summary>The fragments in time order, those that overlap or touch joined into one.</summary>
        public static List<VideoFragment> MergeFragments(List<VideoFragment> fragments)
        {
            var merged = new List<VideoFragment>();
            foreach (VideoFragment fragment in fragments.OrderBy(candidate => candidate.begLink.timestmp))
            {
                VideoFragment last = merged.LastOrDefault();
                if (last != null && fragment.begLink.timestmp <= last.endLink.timestmp)
                {
                    if (fragment.endLink.timestmp > last.endLink.timestmp)
                    {
                        last.endLink = fragment.endLink;
                    }
                    continue;
                }
                merged.Add(new VideoFragment(fragment.Id, fragment.begLink, fragment.endLink, fragment.FragmentType));
            }
            return merged;
        }
    }
}

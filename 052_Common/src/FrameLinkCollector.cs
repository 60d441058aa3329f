using Gardalor;
using Gardalor.Analysis;
using Gardalor.Archiving;
using InteractiveSearch.Common.CrossCameraTracking;
using System;
using System.Collections.Generic;

/// <summary>
/// That class collects frame part links of the motion objects of a frame
/// </summary>
public class FrameLinkCollector
{
    private readonly BasePerspectiveInitialiseSettings _perspectiveSettings;

    /// <summary>
    /// That constructor creates a new instance of the frame link collector
    /// </summary>
    /// <param name="perspectiveSettings">Perspective settings, the data is used to correct noises in frames</param>
    public FrameLinkCollector(BasePerspectiveInitialiseSettings perspectiveSettings)
    {
        _perspectiveSettings = perspectiveSettings;
    }

    /// <summary>
    /// That function collects frame part links of the frame and excludes false positives
    /// </summary>
    /// <param name="sourceId">Original internal id of video stream</param>
    /// <param name="frame">Current decoded frame data</param>
    /// <param name="motionObjects">Motion objects of the frame</param>
    /// <returns>Collected frame parts, null on error</returns>
    public List<FramePartLink> CollectFrameLinks(Guid sourceId, ImageData frame, IReadOnlyList<IMotionObjectDescription> motionObjects)
    {
        List<FramePartLink> links = null;

        // Any failure is logged and turned into a null return, so callers must test for null
        // rather than catch.
        try
        {
           links = CollectFrameLinksCore(sourceId, frame, motionObjects);
        }
        catch(Exception ex)
        {
            DiagnosticsHub.Current?.LogError("Error repeatedly reinpenetion frame" + ex);
        }

        return links;
    }

    /// <summary>
    /// That function collects frame part links of the frame and excludes false positives
    /// </summary>
    /// <param name="sourceId">Original internal id of video stream</param>
    /// <param name="frame">Current decoded frame data</param>
    /// <param name="motionObjects">Motion objects of the frame</param>
    /// <returns>Collected frame parts</returns>
    private List<FramePartLink> CollectFrameLinksCore(Guid sourceId, ImageData frame, IReadOnlyList<IMotionObjectDescription> motionObjects)
    {
        var links = new List<FramePartLink>();

        CrossCameraSearch._g4JVIGmC4fNctk376CDKnRTyg7x(sourceId, frame.Timestamp, links, motionObjects);
        // Filtering runs after collection and may replace the list instance, hence the ref
        // parameter.
        RemoveFalsePositives(ref links, frame);

        return links;
    }

    /// <summary>
    /// That function excludes frame parts that has no valuable informance
    /// (false positive).
    /// </summary>
    /// <param name="links">Processed frame parts</param>
    /// <param name="frame">Complete decoded frame data</param>
    private void RemoveFalsePositives(ref List<FramePartLink> links, ImageData frame)
    {
        // Nothing is filtered when there is no input or no frame to measure against.
        if (links == null || links.Count == 0 || frame == null)
        {
            return;
        }

        // Without perspective settings every collected link is kept unchanged.
        if (_perspectiveSettings == null)
        {
            return;
        }

        List<FramePartLink> filtered = new List<FramePartLink>();

        var bounds = new PerspectiveBounds(_perspectiveSettings);

        foreach (FramePartLink link in links)
        {
            // PositionF holds fractions of the frame, so they are scaled to pixels; Top 0.25 on a
            // 720-row frame gives row 180.
            int higher = (int)Math.Round(link.PositionF.Top * frame.Height);
            int height = (int)Math.Round(link.PositionF.Height * frame.Height);

            if (FrameBoundsCheck._X0fvc7APSfYI9OENZbb21vytVab(higher, height, .9, frame.Height, bounds, 1.8))
            {
                filtered.Add(link);
            }
        }

        // The caller's list is replaced with a new list, never modified in place.
        links = filtered;
    }
}

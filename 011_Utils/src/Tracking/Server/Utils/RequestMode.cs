/*
 * Lists the request modes: line crossing in both or one direction, zone, and lost objects.
 */
namespace Tracking.Server.Utils
{
    public enum RequestMode
    {
        LineCrossBoth,
        Zone,
        LostObjects,
        LineCrossDir1,
        LineCrossDir2,
    }
}

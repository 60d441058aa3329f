/*
 * Clustering approaches with explicit integer values 0 through 4, so conversions to and from int
 * always map to the same member.
 */
namespace Gardalor.Analysis.Clustering
{
    public enum ClusterizationMethod
    {
        Galmetra = 0,
        MixtureDisribution = 1,
        MotionObject = 2,
        MotionObjectWithBackgroundRemoving = 3,
        GalmetraDarkColors = 4,
    }
}

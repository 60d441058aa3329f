namespace Dalledor.Algorithms
{
    /// <summary>An algorithm a video channel runs on its frames.</summary>
    public interface IVideoProcessAlgorithm
    {
        object Processor { get; }
    }
}

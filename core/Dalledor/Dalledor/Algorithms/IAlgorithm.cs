namespace Dalledor.Algorithms
{
    /// <summary>An algorithm of a video channel whose settings are its public setting properties.</summary>
    public interface IAlgorithm
    {
    }
}

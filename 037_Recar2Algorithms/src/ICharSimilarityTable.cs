namespace Recar2.Algorithms
{
    /// <summary>How much a character read as another one counts in a plate comparison (0 to 1).</summary>
    public interface ICharSimilarityTable
    {
        double this[char char1, char char2] { get; }
    }
}

/*
 * Generic record pairing a value of type T with an integer node index.
 */
namespace Gardalor.Analysis.SearchStructures.IndexatingField
{
    public struct Element<T>
    {
        public T Value;
        public int NodeIndex;
    }
}

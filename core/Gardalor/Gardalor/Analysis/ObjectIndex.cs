namespace Gardalor.Analysis
{
    /// <summary>The index of an object of one class (a person, a vehicle), compared with another of its kind.</summary>
    public interface ObjectIndex
    {
        PossibleClasses ObjectClass { get; }

        int ObjectSubClass { get; }

        double SimilarThreshold { get; }

        /// <summary>True when the index is similar to this one; dist is their distance.</summary>
        bool Compare(ObjectIndex index, out float dist);

        byte[] Serialize();
    }
}

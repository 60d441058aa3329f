using Gardalor.Analysis;

/// <summary>Reads the serialized indexes of objects.</summary>
public interface IIndexingService
{
    /// <summary>The index of the data, or null when it can't be read.</summary>
    MotionObjectIndex DeserializeIndex(byte[] indexData);
}

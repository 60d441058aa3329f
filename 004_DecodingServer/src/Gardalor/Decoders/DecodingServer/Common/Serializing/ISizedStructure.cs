namespace Gardalor.Decoders.DecodingServer.Common.Serializing
{
    /// <summary>A structure passed through shared memory whose first 32-bit field holds its size in bytes.</summary>
    internal interface ISizedStructure
    {
        int StructureSize { get; set; }
    }
}

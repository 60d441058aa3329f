/*
 * Processes archived data one chunk at a time through a single method.
 */
namespace Gardalor.NewArchive
{
    internal interface IChunkProcessor
    {
        void ProcessChunk(ChunkData chunk);
    }
}

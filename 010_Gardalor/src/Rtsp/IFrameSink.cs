using Gardalor;

/// <summary>
/// The client's side of the connection while it plays: packets are written to it, and what the client
/// sent meanwhile (RTCP reports, keep-alives) waits there until taken.
/// </summary>
internal interface IFrameSink
{
    void Write(IReferencedBytes bytes);

    /// <summary>How many bytes the client sent that were not read yet.</summary>
    int GetPendingCount();

    IReferencedBytes TakePending(IBytesMemoryManager memoryManager);
}

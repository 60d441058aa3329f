namespace Gardalor.DecodingProviding
{
    /// <summary>Lets one side at a time into a shared memory: the lease holds it until disposed.</summary>
    internal interface ISharedMemoryGate
    {
        /// <summary>TimeoutException when the gate stays taken for the timeout (milliseconds).</summary>
        SharedMemoryLease Acquire(int timeout);
    }
}

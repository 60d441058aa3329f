namespace Gardalor
{
    /// <summary>Who in the system raised an event, as the disk archive names it: the local server.</summary>
    internal enum SystemInitiatorTypes
    {
        Local,
    }
}

using Gardalor.Archiving;

/// <summary>The events of all the client's servers.</summary>
internal interface IMultiServerEventsProvider
{
    IArchiveEventsReader GetArchiveEventsReader();
}

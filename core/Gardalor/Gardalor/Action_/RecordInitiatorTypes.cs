namespace Gardalor.Action_
{
    /// <summary>What turned a channel's recording on or off.</summary>
    public enum RecordInitiatorTypes
    {
        ScheduleOrScenario,
        Scheduler,
        SecurityObject
    }
}

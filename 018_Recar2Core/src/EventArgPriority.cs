namespace Recar2.ProcessUnit
{
    public enum EventArgPriority
    {
        Low,
        High
    }
}

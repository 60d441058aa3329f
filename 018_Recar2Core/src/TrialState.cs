namespace Recar2
{
    /// <summary>What the protection reports of the trial.</summary>
    public enum TrialState
    {
        NonActivate,
        Activated,
        Expired
    }
}

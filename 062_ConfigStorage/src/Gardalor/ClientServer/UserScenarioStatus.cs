namespace Gardalor.ClientServer
{
    /// <summary>Whether a user scenario ran.</summary>
    public enum UserScenarioStatus
    {
        OK,
        Fail
    }
}

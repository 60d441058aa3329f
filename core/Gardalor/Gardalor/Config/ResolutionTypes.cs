namespace Gardalor.Config
{
    /// <summary>The quality levels the mobile server offers.</summary>
    public enum ResolutionTypes
    {
        High,
        Middle,
        Low
    }
}

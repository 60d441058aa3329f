namespace Gardalor.Analysis
{
    /// <summary>
    /// Vehicle category reported by the detector; carried as its number, no value is named by the code.
    /// </summary>
    public enum VehicleCategories
    {
    }
}

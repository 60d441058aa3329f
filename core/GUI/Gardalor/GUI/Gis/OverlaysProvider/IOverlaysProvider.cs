namespace Gardalor.GUI.Gis.OverlaysProvider
{
    /// <summary>Holds the plan a map shows.</summary>
    public interface IOverlaysProvider
    {
        GisPlanModel GisPlanModel { get; }
    }
}

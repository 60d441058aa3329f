namespace Gardalor.Config
{
    /// <summary>A relay on a plan: an alarm output (OutputNumber) of the channel's camera.</summary>
    public class PlansCameraRelay : PlansUserControl
    {
        public int OutputNumber { get; set; }
    }
}

namespace Gardalor.Config
{
    /// <summary>A sensor on a plan: an alarm input (InputNumber) of the channel's camera.</summary>
    public class PlansCameraSensor : PlansUserControl
    {
        public int InputNumber { get; set; }
    }
}

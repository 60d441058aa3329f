/*
 * Two four-way direction enums, one relative to the camera and one to the plan; equal values pair
 * Right with Right, Forward with Up, Left with Left and Backward with Down.
 */
namespace Gardalor.Analysis.Probability
{
    public enum CameraDirectionType
    {
        Right = 0,
        Forward = 1,
        Left = 2,
        Backward = 3,
    }

    public enum PlanDirectionType
    {
        Right = 0,
        Up = 1,
        Left = 2,
        Down = 3,
    }
}

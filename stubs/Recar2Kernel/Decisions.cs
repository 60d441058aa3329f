// Stand-in for the plate-recognition kernel's decisions (see Frames.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Recar2.Algorithms
{
    /// <summary>A plate read in one image.</summary>
    public sealed class PlateVariant
    {
        public static readonly PlateVariant[] NoVariants = new PlateVariant[0];

        public PlateVariant(Plate plate)
        {
            Plate = plate;
        }

        public Plate Plate { get; }

        public override string ToString() => Plate.ToString();
    }

    public enum MoveDirection
    {
        Undefined,
        Up,
        Down
    }

    /// <summary>The kernel's answer for a passing plate.</summary>
    public sealed class Decision
    {
        public Decision(Plate plate, IFrameInfo bestFrame, double estimate, IReadOnlyCollection<IFrameInfo> frames,
            MoveDirection direction = MoveDirection.Undefined)
        {
            Plate = plate;
            BestFrame = bestFrame;
            Estimate = estimate;
            Frames = frames ?? new IFrameInfo[0];
            Direction = direction;
        }

        public Plate Plate { get; }

        public IFrameInfo BestFrame { get; }

        public double Estimate { get; }

        public IEnumerable<IFrameInfo> Frames { get; }

        public MoveDirection Direction { get; }

        public bool IsBlocked { get; set; }

        public string BlockedReason { get; set; }

        public Decision Clone(Plate plate) =>
            new Decision(plate, BestFrame, Estimate, Frames.ToArray(), Direction) { IsBlocked = IsBlocked, BlockedReason = BlockedReason };

        public string ToShortString() => $"{Plate.Number} ({Estimate:0.00})";

        public override string ToString() => $"{Plate.Number} {Plate.Stencil} {BestFrame?.TimeStamp:HH:mm:ss.fff} {Estimate:0.00}";
    }

    public sealed class DecisionEventArgs : EventArgs
    {
        public DecisionEventArgs(Decision decision)
        {
            Decision = decision;
        }

        public Decision Decision { get; }
    }

    /// <summary>Motion and vehicle presence found in a frame.</summary>
    public struct DetectResult
    {
        public static readonly DetectResult NoResult = new DetectResult(DetectionResult.NotPresent, DetectionResult.NotPresent);

        public DetectResult(DetectionResult motion, DetectionResult vehicle)
        {
            Motion = motion;
            Vehicle = vehicle;
        }

        public DetectionResult Motion { get; }

        public DetectionResult Vehicle { get; }
    }

    public enum MotionDetectMethod
    {
        Never,
        VideoProcessing,
        ExternalPlugin,
        VideoProcessingOrExternalPlugin
    }

    public enum BlockByPrevDecisionMode
    {
        None,
        SamePlate,
        SimilarPlate
    }
}

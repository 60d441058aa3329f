// Stand-in for the plate-recognition kernel (the recognition engine itself: its localization,
// symbol recognition and decision algorithms and their models are not in the parts). It keeps the
// kernel's surface that the SDK (018 Recar2.Core, 030 Recar2) drives: frames, decisions, the
// composite algorithm with its phases, configurations and settings, decision blockers. It looks
// for motion for real (frame difference) and recognizes no symbols: it finds no plate variants,
// and a motion that ends without a plate gives an unrecognized decision when the decision
// parameters ask for one.
using System;
using System.Collections.Generic;
using ColorMatrix = Dalledor.Imaging.ColorMatrix;
using Recar2.Algorithms.Primitives;
using Recar2.Algorithms.UI;

namespace Recar2.Algorithms
{
    public interface IFrameMetadata
    {
        IFrameMetadata Clone();
    }

    public interface IFrameInfo
    {
        Matrix Matrix { get; }

        DateTime TimeStamp { get; }

        IFrameMetadata Metadata { get; }

        IReadOnlyCollection<PlateVariant> Variants { get; }

        DetectionResult Motion { get; }

        DetectionResult Vehicle { get; }
    }

    /// <summary>A frame and what the kernel found in it.</summary>
    public sealed class FrameInfo : IFrameInfo
    {
        public FrameInfo()
        {
            Variants = PlateVariant.NoVariants;
        }

        public FrameInfo(Matrix matrix, DateTime timeStamp, IReadOnlyCollection<PlateVariant> variants, DetectionResult motion,
            DetectionResult vehicle, IFrameMetadata metadata)
        {
            Matrix = matrix;
            TimeStamp = timeStamp;
            Variants = variants ?? PlateVariant.NoVariants;
            Motion = motion;
            Vehicle = vehicle;
            Metadata = metadata;
        }

        public Matrix Matrix { get; private set; }

        public DateTime TimeStamp { get; private set; }

        public IFrameMetadata Metadata { get; private set; }

        public IReadOnlyCollection<PlateVariant> Variants { get; private set; }

        public DetectionResult Motion { get; private set; }

        public DetectionResult Vehicle { get; private set; }

        public void SetData(Matrix matrix, DateTime timeStamp, IFrameMetadata metadata)
        {
            Matrix = matrix;
            TimeStamp = timeStamp;
            Metadata = metadata;
            Variants = PlateVariant.NoVariants;
        }

        public void CopyTo(FrameInfo frame, bool copyMatrix)
        {
            frame.Matrix = copyMatrix ? Matrix?.Clone() : Matrix;
            frame.TimeStamp = TimeStamp;
            frame.Metadata = Metadata?.Clone();
            frame.Variants = Variants;
            frame.Motion = Motion;
            frame.Vehicle = Vehicle;
        }
    }
}

namespace Recar2.Algorithms.UI
{
    /// <summary>What comes with a frame: its colour image, when the channel keeps colour.</summary>
    public sealed class FrameMetadata : IFrameMetadata
    {
        public ColorMatrix ColorMatrix { get; set; }

        public IFrameMetadata Clone() => new FrameMetadata { ColorMatrix = ColorMatrix };
    }
}

namespace Recar2.Algorithms.MemoryManagement
{
    /// <summary>Frames kept for the decisions (the stand-in keeps none).</summary>
    public sealed class FramesDictionary
    {
    }
}

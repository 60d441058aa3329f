using Recar2.Algorithms;

namespace Recar2
{
    /// <summary>A plate number of a video channel, with the frame it was best seen in.</summary>
    public sealed class ExtPlateNumber : PlateNumber
    {
        internal ExtPlateNumber(Decision decision)
            : base(decision)
        {
        }

        public IFrameInfo BestFrame => _decision.BestFrame;

        public bool IsUndefined => _decision.Plate.IsUndefined;
    }
}

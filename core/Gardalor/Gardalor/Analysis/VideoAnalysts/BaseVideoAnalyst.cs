namespace Gardalor.Analysis.VideoAnalysts
{
    /// <summary>
    /// An analyst whose result other analysts build on (a detector, a tracker): the server runs it once
    /// per channel and hands what it returns for each frame to every dependent analyst of the channel.
    /// </summary>
    public abstract class BaseVideoAnalyst : VideoAnalyst
    {
        public abstract IVideoAnalystBaseData ProcessBaseFrame(ImageData image, MotionMap motionMap);
    }
}

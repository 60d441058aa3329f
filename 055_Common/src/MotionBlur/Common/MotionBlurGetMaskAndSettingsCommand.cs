/*
 * A serializable command holding a frame width and height, set once in the constructor and
 * read-only afterwards.
 */
using System;
using Gardalor;

namespace MotionBlur.Common
{
    [Serializable]
    [GardalorSerializable]
    public class MotionBlurGetMaskAndSettingsCommand
    {
        public int FrameWidth { get; }

        public int FrameHeight { get; }

        public MotionBlurGetMaskAndSettingsCommand(int frameWidth, int frameHeight)
        {
            FrameWidth = frameWidth;
            FrameHeight = frameHeight;
        }
    }
}

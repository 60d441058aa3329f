/*
 * A serializable result that pairs a two-dimensional short mask with a blur level; both are fixed
 * at construction, though the array's elements stay writable.
 */
using System;
using Gardalor;

namespace MotionBlur.Common
{
    [Serializable]
    [GardalorSerializable]
    public class MotionBlurGetMaskAndSettingsCommandResult
    {
        public short[,] MotionMask { get; }

        public BlurOptions BlurOptions { get; }

        public MotionBlurGetMaskAndSettingsCommandResult(short[,] mask, BlurOptions blurOpt)
        {
            MotionMask = mask;
            BlurOptions = blurOpt;
        }
    }
}

/*
 * Defines three blur strength levels, Low to High, each tagged with a Description string.
 */
using System.ComponentModel;
using System.Windows;

namespace MotionBlur.Common
{
    public enum BlurOptions
    {
        [Description("Plugins.MotionBlur.BlurLow")]
        Low = 0,
        [Description("Plugins.MotionBlur.BlurMedium")]
        Medium = 1,
        [Description("Plugins.MotionBlur.BlurHigh")]
        High = 2,
    }
}

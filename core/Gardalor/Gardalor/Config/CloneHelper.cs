using Gardalor.Extensions;

namespace Gardalor.Config
{
    /// <summary>Copies of config objects that share nothing with the original (ObjectExtensions.DeepClone).</summary>
    public static class CloneHelper
    {
        public static T Clone<T>(T value)
        {
            return value.DeepClone();
        }
    }
}

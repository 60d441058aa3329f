using Gardalor.Extensions;

namespace Gardalor
{
    /// <summary>Copies of settings objects that share nothing with the original (ObjectExtensions.DeepClone).</summary>
    public static class ObjectCloner
    {
        public static T DeepClone<T>(T value)
        {
            return value.DeepClone();
        }
    }
}

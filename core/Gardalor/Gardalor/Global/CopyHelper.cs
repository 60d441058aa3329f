namespace Gardalor.Global
{
    /// <summary>Copies of settings values, so that editing a copy leaves the original as it was.</summary>
    public static class CopyHelper
    {
        public static T Copy<T>(T source)
        {
            return source.DeepCopy();
        }
    }
}

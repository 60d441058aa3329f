using System;

namespace Gardalor.Config
{
    /// <summary>The program has no common config yet.</summary>
    [Serializable]
    public class CommonConfigNotFoundException : Exception
    {
        public CommonConfigNotFoundException()
            : base("The common config has not been received yet")
        {
        }
    }
}

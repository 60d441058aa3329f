using System;

namespace Gardalor.Config
{
    /// <summary>The common config about to replace the current one; a handler may cancel the change.</summary>
    public class CommonConfigChangingEventArgs : EventArgs
    {
        public CommonConfigChangingEventArgs(CommonConfig oldCommonConfig, CommonConfig newCommonConfig)
        {
            OldCommonConfig = oldCommonConfig;
            NewCommonConfig = newCommonConfig;
        }

        public CommonConfig OldCommonConfig { get; }

        public CommonConfig NewCommonConfig { get; }

        public bool CancelChange { get; set; }
    }
}

using System;

namespace Gardalor.Config
{
    /// <summary>
    /// Holds the program's common config and applies changes to it: a change can be cancelled by a
    /// CommonConfigChanging handler; a change the program can't take without a restart asks for one.
    /// </summary>
    public interface ICommonConfigController : ICommonConfigReader
    {
        event Action<CommonConfigChangingEventArgs> CommonConfigChanging;

        void SetCommonConfig(CommonConfig commonConfig);

        void OnConfigChanged();

        void OnConfigChangedCritical();

        void ResetChangedConfigState();

        void SynchronizedBlock(Action action);
    }
}

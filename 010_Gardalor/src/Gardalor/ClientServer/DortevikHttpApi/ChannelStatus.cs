using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Gardalor.ClientServer.DortevikHttpApi
{
    /// <summary>
    /// Возможные состояния канала камеры
    /// </summary>
    public enum ChannelStatus
    {
        /// <summary>
        /// Камера работает
        /// </summary>
        [EnumMember(Value = "working")]
        Working,
        /// <summary>
        /// Сигнал с камеры потерян
        /// </summary>
        [EnumMember(Value = "signal_lost")]
        SignalLost,
    }
}

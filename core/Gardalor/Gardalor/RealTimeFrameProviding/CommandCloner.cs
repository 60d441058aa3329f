using Gardalor.ClientServer;

namespace Gardalor.RealTimeFrameProviding
{
    public static class CommandCloner
    {
        /// <summary>A deep copy of the command, through its wire form.</summary>
        public static T Clone<T>(T command)
        {
            return (T)RequestSerializer.Deserialize(RequestSerializer.Serialize(command));
        }
    }
}

using System;
using Gardalor.Config.ConfigProviding;

namespace Gardalor.Config
{
    /// <summary>
    /// Registers the program's common config holder T for ICommonConfigReader (and for
    /// ICommonConfigController when T is one), and the readers that work on the common config: the
    /// channels reader, the server-for-channel resolver and the authorizator.
    /// </summary>
    public class CommonConfigModule<T> : ModuleBase where T : ICommonConfigReader
    {
        public override void RegisterTypeMappings(ITypeMapRegistry registry, IRegistrationContext context)
        {
            registry.Map<ICommonConfigReader, T>();
            if (typeof(ICommonConfigController).IsAssignableFrom(typeof(T)))
            {
                typeof(ITypeMapRegistry).GetMethod("Map").MakeGenericMethod(typeof(ICommonConfigController), typeof(T))
                    .Invoke(registry, new object[0]);
            }
            registry.Map<IChannelsConfigReader, ChannelsConfigReader>();
            registry.Map<IServerForChannelResolver, ServerForChannelResolver>();
            registry.Map<IAuthorizator, Authorizator>();
        }
    }
}

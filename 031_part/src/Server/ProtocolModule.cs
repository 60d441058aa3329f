using System;
using System.Linq;
using System.Reflection;
using Gardalor.ClientServer;

/// <summary>
/// The server's request protocol: registers the request processors of the server's parts, those
/// marked [RequestProcessorRegInfo] or [RawRequestProcessorRegInfo] and the XML query processors.
/// </summary>
public class ProtocolModule : ModuleBase
{
    private static readonly MethodInfo RegisterMethod = typeof(IProcessorRegistry).GetMethod("Register");

    public override void RegisterProcessors(IProcessorRegistry registry, IRegistrationContext context)
    {
        foreach (Type processor in ServerAssemblies.ConcreteTypes(ServerAssemblies.Current).Where(IsRequestProcessor))
        {
            RegisterMethod.MakeGenericMethod(processor).Invoke(registry, null);
        }
    }

    private static bool IsRequestProcessor(Type type)
    {
        return type.IsDefined(typeof(RequestProcessorRegInfoAttribute), false)
               || type.IsDefined(typeof(RawRequestProcessorRegInfoAttribute), false)
               || typeof(XmlQueryProcessor).IsAssignableFrom(type);
    }
}

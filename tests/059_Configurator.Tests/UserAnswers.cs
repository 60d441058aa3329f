using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using GUISDK;
using Xunit;

// The configurator's view models share static state (the session, the field injector) and its port checks wait on the
// thread pool: its tests run one at a time (the attribute stands in the linked TestServer.cs).
[assembly: TestFramework("ConfiguratorTestFramework", "059_Configurator.Tests")]

/// <summary>
/// Loads the analytics tab's view model before any test: under Mono, the scans of every type for events and actions fail
/// on its tree controller (a WPF tree field) and, once failed, that type can't be loaded by the editor shell.
/// </summary>
public class ConfiguratorTestFramework : Xunit.Sdk.XunitTestFramework
{
    public ConfiguratorTestFramework(Xunit.Abstractions.IMessageSink messageSink)
        : base(messageSink)
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Configurator.TabVideoAnalytics.VideoAnalyticsVm).TypeHandle);
    }
}

/// <summary>
/// The user of the tests' dialogs: a yes/no question (a bool method of IUserInteractiveService) gets
/// Answer, a shown message is kept. Built as a proxy, so it answers the questions the interface gains.
/// </summary>
internal class UserAnswers : RealProxy
{
    private UserAnswers() : base(typeof(IUserInteractiveService))
    {
    }

    public bool Answer { get; set; }

    /// <summary>The messages shown (ShowInfo, ShowError).</summary>
    public List<string> Messages { get; } = new List<string>();

    /// <summary>Each question asked: the method's name and its first argument.</summary>
    public List<string> Questions { get; } = new List<string>();

    public IUserInteractiveService Service => (IUserInteractiveService)GetTransparentProxy();

    public static UserAnswers Create() => new UserAnswers();

    public override IMessage Invoke(IMessage message)
    {
        var call = (IMethodCallMessage)message;
        var method = (MethodInfo)call.MethodBase;
        object result = null;
        if (method.ReturnType == typeof(bool))
        {
            Questions.Add(method.Name + (call.ArgCount > 0 ? " " + call.GetArg(0) : string.Empty));
            result = Answer;
        }
        else if (method.Name.StartsWith("Show"))
        {
            Messages.Add((string)call.GetArg(0));
        }
        return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
    }
}

/*
 * Keeps one command processor per command type. Dispatch returns the cached processor, or builds
 * one through a factory instance, caches it and initializes it. StartAsync awaits ReleaseAsync on
 * each cached processor, logging failures and going on. Dispose disposes the factory instance if
 * it is disposable.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer.WebSockets;

internal class CommandProcessorRegistry : IService, IDisposable, ICommandDispatcher
{
    private readonly IProcessorFactory _factory;
    private readonly ConcurrentDictionary<CommandType, IActiveCommandProcessor> _processors = new ConcurrentDictionary<CommandType, IActiveCommandProcessor>();
    private readonly IMcLogger _logger = LoggerFactory.GetLogger("WsCommandProcessors");

    public CommandProcessorRegistry(IProcessorFactory factory)
    {
        // The registry keeps the instance returned by CreateInstance, not the injected factory,
        // and that instance is what Dispose later disposes.
        _factory = factory.CreateInstance();
    }

    public IActiveCommandProcessor Dispatch(CommandType commandType, IConnectionController connectionController)
    {
        IActiveCommandProcessor processor;
        if (_processors.TryGetValue(commandType, out processor))
        {
            return processor;
        }

        processor = CreateProcessor(commandType, connectionController);
        // The processor is stored before Initialize runs, so if Initialize throws, the processor
        // stays cached and later calls return it without initializing it again.
        _processors[commandType] = processor;
        processor.Initialize();
        return processor;
    }

    public async Task StartAsync()
    {
        foreach (var processor in _processors.Values)
        {
            try
            {
                await processor.ReleaseAsync();
            }
            catch (Exception ex)
            {
                _logger.LogException(ex, "Error during release command processor");
            }
        }
    }

    private IActiveCommandProcessor CreateProcessor(CommandType commandType, IConnectionController connectionController)
    {
        return _factory.Create(commandType, connectionController);
    }

    public void Dispose()
    {
        (_factory as IDisposable)?.Dispose();
    }
}

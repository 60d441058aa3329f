using System.Threading;

/// <summary>The named mutexes of the decoding server and its clients.</summary>
internal class MutexFactory
{
    private static readonly MutexFactory Instance = new MutexFactory();

    public static MutexFactory GetInstance()
    {
        return Instance;
    }

    public static MutexFactory GetKernel()
    {
        return Instance;
    }

    public MutexFactory GetMutexCreator()
    {
        return this;
    }

    public MutexFactory GetDecodingServerConnector()
    {
        return this;
    }

    /// <summary>The mutex of that name, made now when none is.</summary>
    public Mutex CreateMutex(string name, out bool createdNew)
    {
        return new Mutex(false, name, out createdNew);
    }

    /// <summary>WaitHandleCannotBeOpenedException when nobody made it.</summary>
    public Mutex OpenMutex(string name)
    {
        return Mutex.OpenExisting(name);
    }
}

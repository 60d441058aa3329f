using System;

/// <summary>
/// Hands out the services the modules registered. The callers name the same lookup GetService, Get and Resolve.
/// </summary>
public interface IServiceLocator
{
    object GetService(Type serviceType);

    T GetService<T>();

    T Get<T>();

    T Resolve<T>();
}

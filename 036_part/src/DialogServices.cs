using System;
using GUISDK;
using GUISDK.GuiEngine;

/// <summary>
/// The services the settings dialog's view models take through their [InjectableField] fields: the
/// presenter that shows the dialog (for the dialogs it opens) and the message boxes.
/// </summary>
internal sealed class DialogServices : IServiceLocator
{
    private readonly IWindowPresenter _windowPresenter;
    private readonly IUserInteractiveService _userInteractiveService;

    public DialogServices(IWindowPresenter windowPresenter, IUserInteractiveService userInteractiveService)
    {
        _windowPresenter = windowPresenter;
        _userInteractiveService = userInteractiveService;
    }

    public object GetService(Type serviceType)
    {
        if (serviceType == typeof(IWindowPresenter))
            return _windowPresenter;
        return serviceType == typeof(IUserInteractiveService) ? _userInteractiveService : null;
    }

    public T GetService<T>() => (T)GetService(typeof(T));

    public T Get<T>() => GetService<T>();

    public T Resolve<T>() => GetService<T>();
}

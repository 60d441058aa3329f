using System.ServiceProcess;

/// <summary>
/// The Windows service installer the server's installer (BrirarelServiceInstaller) sets up: the
/// service's name, display name, description, start mode and whether it can be stopped.
/// </summary>
public class ServiceInstaller : System.ServiceProcess.ServiceInstaller
{
    /// <summary>An empty name leaves the service's name to be set afterwards.</summary>
    public ServiceInstaller(string serviceName)
    {
        if (!string.IsNullOrEmpty(serviceName))
        {
            ServiceName = serviceName;
        }
    }

    public bool CanStop { get; private set; }

    public void UpdateServiceName(string serviceName)
    {
        ServiceName = serviceName;
    }

    public void UpdateDisplayName(string displayName)
    {
        DisplayName = displayName;
    }

    public void UpdateDescription(string description)
    {
        Description = description;
    }

    public void UpdateCanStop(bool canStop)
    {
        CanStop = canStop;
    }

    public void UpdateStartMode(ServiceStartMode startMode)
    {
        StartType = startMode;
    }
}

/// <summary>
/// The settings of the outside systems the servers synchronize with (kept by the configurator while
/// it edits a config).
/// </summary>
public class ExternalSystemStorage
{
}

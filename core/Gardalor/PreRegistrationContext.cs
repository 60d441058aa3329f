/// <summary>
/// What an edition registrar sees before its services are registered.
/// </summary>
public class PreRegistrationContext
{
}

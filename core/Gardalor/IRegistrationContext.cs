/// <summary>
/// The registration context the host hands to every module while it registers.
/// </summary>
public interface IRegistrationContext
{
}

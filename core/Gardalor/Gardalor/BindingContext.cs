namespace Gardalor
{
    /// <summary>
    /// The registration context of the application host.
    /// </summary>
    public class BindingContext : RegistrationContext
    {
    }
}

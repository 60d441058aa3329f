namespace Gardalor.Server
{
    /// <summary>The registration an installation handler takes part in.</summary>
    public class OperationContext
    {
        public OperationContext(IRegistrationContext registrationContext)
        {
            RegistrationContext = registrationContext;
        }

        public IRegistrationContext RegistrationContext { get; }
    }
}

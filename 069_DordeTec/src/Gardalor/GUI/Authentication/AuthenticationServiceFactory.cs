namespace Gardalor.GUI.Authentication
{
    /// <summary>Creates the shell's sign-in, which shows the product's sign-in dialog (SignInWindowVm).</summary>
    public static class AuthenticationServiceFactory
    {
        public static global::IAuthenticationService Create()
        {
            return new SignInDialogAuthentication(new AuthHistoryController(new AuthHistoryPathProvider(AppEnvironment.GetConfigDirectory())));
        }
    }
}

/*
 * Signs a client name in to a server on the local machine and, if that succeeds, launches the
 * client executable with a command line built from the resulting connection. The class passes
 * itself to the authentication service as both requester and responder. Its authorization step
 * accepts every connection.
 */
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

using Gardalor;
using Gardalor.GUI.Authentication;

using Localization;

public class ClientLauncher : IAuthRequester, IAuthResponder
{
    public event IssueHandler InfoMessage;

    public event IssueHandler ErrorMessage;

    public bool Authenticate(int port)
    {
        // Only the port varies; the host is always the loopback address.
        string serverAddress = ServerAddressFormatter.Format("127.0.0.1", port);
        ServerConnection connection;
        IAuthenticationService authenticationService = AuthenticationServiceFactory.Create();
        AuthenticationRequest credentials = new AuthenticationRequest(Strings.Configurator.ConfigStorage.ClientName, serverAddress);
        if (!authenticationService.Authenticate(this, this, credentials, out connection))
        {
            authenticationService.Dispose();
            return false;
        }
        // The service is disposed on both the failure and the success path, and always before any
        // process starts.
        authenticationService.Dispose();
        StartServerProcess(connection);
        return true;
    }

    public void StartServerProcess(ServerConnection connection, string extraArguments = "")
    {
        using Process process = new Process();
        // The executable is looked up in the application base directory, not the working
        // directory.
        process.StartInfo.FileName = Path.Combine(AppEnvironment.GetBaseDirectory(), FilePaths.ClientExecutableName);
        // Arguments starts empty, so the command line begins with a space, and each switch carries
        // its own spaces.
        process.StartInfo.Arguments += " -server ";
        process.StartInfo.Arguments += connection.ServerAddress;
        process.StartInfo.Arguments += " -port ";
        process.StartInfo.Arguments += connection.Port;
        process.StartInfo.Arguments += " -user ";
        // The name is quoted and escaped so that spaces or quotes inside it stay part of one
        // argument.
        process.StartInfo.Arguments = process.StartInfo.Arguments + "\"" + EscapeQuotedArgument(connection.GetUser().UserName) + "\"";
        string userTypeString = CommandLineArgs.GetUserTypeString(connection.GetUser());
        process.StartInfo.Arguments += " -usertype ";
        process.StartInfo.Arguments += userTypeString;
        // With no password, the -ph switch is left out entirely.
        if (!string.IsNullOrEmpty(connection.GetUser().Password))
        {
            process.StartInfo.Arguments += " -ph ";
            process.StartInfo.Arguments += CommandLineArgs.GetUserPasswordString(connection.GetUser());
        }
        // Extra arguments follow one space; the default empty string leaves a trailing space.
        process.StartInfo.Arguments += string.Format(" {0}", extraArguments);
        // Disposing the Process when the method ends releases only the handle; the started client
        // keeps running.
        process.Start();
    }

    private static string EscapeQuotedArgument(string value)
    {
        if (string.IsNullOrEmpty(value))
            return value;
        // A quote and the backslashes before it are escaped: a"b becomes a\"b, and one backslash
        // before a quote becomes three.
        string escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
        // Trailing backslashes are doubled so they can't escape the closing quote the caller adds:
        // ab\ becomes ab\\.
        return Regex.Replace(escaped, @"(\\+)$", @"$1$1");
    }

    public bool TryAuthorize(ServerConnection credentials)
    {
        return true;
    }
}

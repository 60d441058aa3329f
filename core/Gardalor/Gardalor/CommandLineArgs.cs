using System;
using System.Collections.Generic;

namespace Gardalor
{
    /// <summary>
    /// The program's command line: "-server host", "-port N", "-user name", "-password text" (keys in
    /// any case, in any order); a key without a value counts as a flag.
    /// </summary>
    public class CommandLineArgs
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public CommandLineArgs()
        {
            ServerPort = -1;
        }

        public string Server { get; set; }

        /// <summary>Negative when not given.</summary>
        public int ServerPort { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        /// <summary>The config file the program works on instead of a server's storage (option "config"); null for none.</summary>
        public string ConfigForLoad => Get("config");

        public bool IsLoadingConfigFromFile => ConfigForLoad != null;

        /// <summary>Started by the smoke test (-smoketest): the program closes without asking.</summary>
        public bool IsSmokeTest => HasFlag("smoketest");

        /// <summary>The standalone shell's options: -nvr (kiosk mode), -instance N (the server instance of a multiserver machine,
        /// negative when not given), -hidestatus (start with the status window hidden), the user's name (-user), password
        /// hash (-ph), server address (-server) and type (-usertype ExternalUser).</summary>
        public bool NvrFlag => HasFlag("nvr");

        public int ServerInstance => int.TryParse(Get("instance"), out int instance) ? instance : -1;

        public bool HideStandaloneStatusWindow => HasFlag("hidestatus");

        public string UserName => User;

        public string PassHash => Get("ph");

        public string ServerIp => Server;

        public bool IsExternalUser => string.Equals(Get("usertype"), UserType.ExternalUser.ToString(), StringComparison.OrdinalIgnoreCase);

        /// <summary>The user's type as -usertype takes it.</summary>
        public static string GetUserTypeString(AuthInfo user)
        {
            return user.IsExternalUser ? UserType.ExternalUser.ToString() : user.UserType.ToString();
        }

        /// <summary>The password as -ph takes it (the server takes a password or its hash).</summary>
        public static string GetUserPasswordString(AuthInfo user)
        {
            return user.Password;
        }

        public bool HasFlag(string name)
        {
            return _values.ContainsKey(name);
        }

        /// <summary>The program's own command line; null when it can't be read (a port that is no number).</summary>
        public static CommandLineArgs Create()
        {
            string[] args = Environment.GetCommandLineArgs();
            var arguments = new string[Math.Max(0, args.Length - 1)];
            Array.Copy(args, 1, arguments, 0, arguments.Length);
            return Parse(arguments);
        }

        public static CommandLineArgs Parse(string[] arguments)
        {
            var result = new CommandLineArgs();
            for (int i = 0; i < arguments.Length; i++)
            {
                string key = arguments[i].TrimStart('-', '/');
                string value = i + 1 < arguments.Length && !arguments[i + 1].StartsWith("-") ? arguments[++i] : null;
                result._values[key] = value;
            }
            result.Server = result.Get("server");
            result.User = result.Get("user");
            result.Password = result.Get("password");
            string port = result.Get("port");
            if (port != null)
            {
                int parsed;
                if (!int.TryParse(port, out parsed))
                {
                    return null;
                }
                result.ServerPort = parsed;
            }
            return result;
        }

        private string Get(string key)
        {
            string value;
            return _values.TryGetValue(key, out value) ? value : null;
        }
    }
}

using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

[assembly: AssemblyTitle("MessengerBotIntegration")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Brirarel")]
[assembly: AssemblyProduct("MessengerBotIntegration")]
[assembly: AssemblyCopyright("© 2015-2022 Brirarel")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: ComVisible(false)]
[assembly: Guid("b89244c2-5e8f-47a6-bb14-8e4851933a59")]

[assembly: AssemblyVersion("3.0.100.000")]
[assembly: AssemblyFileVersion("3.0.100.000")]
[assembly: SecurityPermission(SecurityAction.RequestMinimum, Execution = true, ControlAppDomain = true)]

using System;
using System.IO;
using System.Reflection;

namespace Dalledor
{
    public static class DirectoryNameGenerator
    {
        /// <summary>The folder of the program's main assembly (else of this one).</summary>
        public static string FromAssemblyLocation()
        {
            var assembly = Assembly.GetEntryAssembly() ?? typeof(DirectoryNameGenerator).Assembly;
            return Path.GetDirectoryName(assembly.Location) ?? AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}

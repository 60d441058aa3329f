using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Dalledor
{
    public static class DirectoryNameGenerator
    {
        /// <summary>The folder the calling assembly was loaded from (its code base: a shadow copy's source).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FromAssemblyLocation()
        {
            return Path.GetDirectoryName(new Uri(Assembly.GetCallingAssembly().CodeBase).LocalPath) ?? AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}

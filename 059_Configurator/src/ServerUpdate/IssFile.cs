/*
 * Reads the version and the package type from the key=value lines of a setup script file. Each
 * property read goes back to the wrapper and reads all lines again, so nothing is cached and a
 * file that disappears later throws on the next read.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Gardalor.FileSystem;

namespace Configurator.ServerUpdate
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class IssFile
    {
        private readonly IFileWrapper _fileWrapper;
        private const string LiteNameUpperCase = "LITE";
        private const string UltraNameUpperCase = "ULTRA";

        public bool IsExist => _fileWrapper.IsExist;

        public string UpdatePackageVersion
        {
            get => GetUpdatePackageVersion();
        }

        public string UpdatePackageType
        {
            get => GetUpdatePackageType();
        }

        public string FullPath
        {
            get => _fileWrapper.FullPath;
        }

        public IssFile(IFileWrapper fileWrapper)
        {
            _fileWrapper = fileWrapper;
        }


        /// <summary>
        /// Takes the first line starting with AppVersion, compared case-insensitively, and returns
        /// everything after its first '='; for "AppVersion=2.1.0" that is "2.1.0", and no spaces
        /// are trimmed.
        /// </summary>
        private string GetUpdatePackageVersion()
        {
            if (!IsExist)
                throw new FileNotFoundException(FullPath);

            string appVersionLine = _fileWrapper.ReadAllLines().FirstOrDefault(s => s.StartsWith("AppVersion", StringComparison.CurrentCultureIgnoreCase));
            // No AppVersion line gives an empty string rather than an exception.
            if (string.IsNullOrEmpty(appVersionLine))
                return string.Empty;

            // Without an '=' IndexOf returns -1, so Substring(0) returns the whole line.
            return appVersionLine.Substring(appVersionLine.IndexOf("=", StringComparison.Ordinal) + 1);
        }

        private string GetUpdatePackageType()
        {
            if (!IsExist)
                throw new FileNotFoundException(FullPath);

            // The prefix match here uses the invariant culture, while the version lookup uses the
            // current culture.
            string appNameLine = _fileWrapper.ReadAllLines()
                .FirstOrDefault(s => s.StartsWith("AppName", true, System.Globalization.CultureInfo.InvariantCulture));
            if (string.IsNullOrEmpty(appNameLine))
                return string.Empty;

            var appNameValue = appNameLine.Substring(appNameLine.IndexOf("=", StringComparison.Ordinal) + 1);
            // Any value containing ULTRA in any case, such as "My Ultra Server", maps to ULTRA;
            // every other value present maps to LITE.
            if (appNameValue.ToUpperInvariant().Contains(UltraNameUpperCase))
                return UltraNameUpperCase;
            return LiteNameUpperCase;
        }
    }
}

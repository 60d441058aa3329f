using System;
using System.Collections.Generic;
using System.IO;
using Gardalor.FileSystem;
using Gardalor.Server;

namespace Configurator.ServerUpdate
{
    /// <summary>
    /// Holds at most one package file per server type; a newer package for the same type replaces
    /// the old one.
    /// </summary>
    internal class UpdatePackagesHolder
    {
        #region Private Fields

        private readonly Dictionary<ServerType, IFileWrapper> _holdedPackages;
        #endregion

        #region Constructor

        public UpdatePackagesHolder()
        {
            _holdedPackages = new Dictionary<ServerType, IFileWrapper>();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Removes all update packages
        /// </summary>
        public void ClearAllPackages()
        {
            _holdedPackages.Clear();
        }

        /// <summary>
        /// Check whether there is an update package for the specified type of server
        /// </summary>
        /// <returns>True if there is a package, otherwise False</returns>
        public bool IsPackageExists(ServerType serverType)
        {
            return _holdedPackages.ContainsKey(serverType);
        }

        /// <summary>
        /// Returns an update package for the specified server type.
        /// </summary>
        /// <exception cref="KeyNotFoundException">If the specified update package does not exist.<see cref="IsPackageExists"/></exception>
        /// <returns>Update package file for secure server.</returns>
        public IFileWrapper GetPackage(ServerType serverType)
        {
            if (!_holdedPackages.ContainsKey(serverType))
            {
                throw new KeyNotFoundException(
                    $"There is no update package for this type of server.Server Type: {serverType}");
            }
            return _holdedPackages[serverType];
        }

        /// <summary>
        /// Saves the update package file for the specified type of secure server.
        /// </summary>
        /// <param name="packageFile">Update package file</param>
        /// <param name="serverType">Secure server type</param>
        /// <exception cref="FileNotFoundException">The specified file could not be found.With this name: <paramref name="packageFile"/>.Full name: <see cref="IFileWrapper.FullPath"/></exception>
        /// <exception cref="ArgumentException">Failed to remember the update package.File name: <paramref name="packageFile"/>.Full name: <see cref="IFileWrapper.FullPath"/></exception>
        public void HoldPackage(IFileWrapper packageFile, ServerType serverType)
        {
            // Existence is checked only when storing; a file deleted later is still returned by
            // GetPackage.
            if (!packageFile.IsExist)
            {
                throw new FileNotFoundException(
                    "It is impossible to remember the update package.File not found: " + packageFile.FullPath);
            }
            // Removing first avoids the ArgumentException that Add throws for a duplicate key.
            if (_holdedPackages.ContainsKey(serverType))
            {
                _holdedPackages.Remove(serverType);
            }
            _holdedPackages.Add(serverType, packageFile);
        }
        #endregion
    }
}

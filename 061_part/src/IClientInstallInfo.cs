using System;

/// <summary>Where the client setup the server hands out is installed, and its version (registry, Windows only).</summary>
internal interface IClientInstallInfo
{
    string GetInstallPath();

    Version GetInstalledVersion();
}

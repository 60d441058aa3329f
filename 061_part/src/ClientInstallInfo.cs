/*
 * Reads the client's install path and version as string values from one registry key under the
 * local machine hive, resolving the key path on every read.
 */
using System;

using CommonTools;
using CommonTools.RegistryKey;

class ClientInstallInfo : IClientInstallInfo {

    private static String ClientUpdateKeyPath {
        get { return RegistryKeyHelper.GetKeyPath(ClientUpdateKeyName, RegistryKeyLocation.LocalMachine, RegistryKeyLocationMode.Default); }
    }

    private const String PathValueName = "Path";
    private const String VersionValueName = "Version";
    private const String ClientUpdateKeyName = "ClientUpdate";

    public String GetInstallPath () {
        return RegistryValueReader.ReadString(ClientInstallInfo.ClientUpdateKeyPath, PathValueName);
    }

    public Version GetInstalledVersion () {
        return new Version( RegistryValueReader.ReadString(ClientInstallInfo.ClientUpdateKeyPath, VersionValueName) );
    }

}

/*
 * Contract for reading the common config and instance id, reloading the config, and announcing
 * config changes.
 */
using Gardalor;
using Gardalor.Config;
using System;

internal interface IConfigProvider : IService
{
    event Action ConfigChanged;

    CommonConfig GetFullConfig();

    Guid GetInstanceId();

    void ReloadConfig();
}

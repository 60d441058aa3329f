using System;
using Gardalor.Config;
using ConfigStorage.Rest.Configure.Objects.Channels;

/// <summary>Maps the channels tree's folders between the config and /configure/secobjects (RestDirectoryHelper does it).</summary>
internal interface IRestSmartSecObjectDataProvider
{
    RestSecObject ToRestSecObject(CommonConfig config, Guid secObjectId);

    void ModifyConfig(CommonConfig config, RestSecObject restSecObject);
}

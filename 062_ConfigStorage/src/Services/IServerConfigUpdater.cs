using Gardalor.Config;

/// <summary>Brings a part of the stored config up to date with the server.</summary>
internal interface IServerConfigUpdater
{
    bool NeedToUpdate(CommonConfig config);

    void Update(CommonConfig config);
}

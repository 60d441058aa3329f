using System;

/// <summary>Sets the server's clock to the time of the config storage.</summary>
public interface IServerTimeAdjuster
{
    void SetTimeSync(DateTime utcTime);
}

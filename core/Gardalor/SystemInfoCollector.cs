using Gardalor.Config;

/// <summary>Records the systems (their names and configs) the client receives configs of.</summary>
public interface SystemInfoCollector
{
    void AddSystemInfo(string systemName, CommonConfig systemCommonConfig);
}

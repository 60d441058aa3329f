using Newtonsoft.Json;

/// <summary>Reads the clients information a server sends the config storage (its JSON form); null when it can't be read.</summary>
internal static class IRemoteClientLookup
{
    public static T RemoveRemoteClientInfoType<T>(string json) where T : class
    {
        try
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
        catch (JsonException ex)
        {
            Loggers.LogExceptionInfo(ex, "The clients information a server sent can't be read");
            return null;
        }
    }
}

namespace Gardalor
{
    /// <summary>
    /// The program's JSON serializer, handed to plug-ins for their settings.
    /// </summary>
    public interface IJsonConverter
    {
        string SerializeObj(object obj);

        T DeserializeObj<T>(string json);
    }
}

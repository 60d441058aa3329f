namespace Gardalor.Rest
{
    /// <summary>The parameters of a REST request's query line, read as the type asked; a missing or unreadable one throws RestParsingException.</summary>
    public interface IRestQueryLineParameters
    {
        bool Contains(string parameterName);

        int GetAsInteger(string parameterName);

        bool GetAsBoolean(string parameterName);

        string GetAsString(string parameterName);
    }
}

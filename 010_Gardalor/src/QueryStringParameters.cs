/*
 * Wraps a dictionary of query-string values and reads them by name, URL-decoding each value before
 * returning or parsing it. A missing name and a value that cannot be parsed both raise
 * RestParsingException, with the parameter name in the message.
 */
using System.Collections.Generic;
using System.Web;
using Gardalor.Rest;
using Gardalor.Rest.Exceptions;

/// <summary>
/// Provide common instace of <see cref="IRestQueryLineParameters"/>.
/// </summary>
public class QueryStringParameters : IRestQueryLineParameters
{
    private readonly Dictionary<string, string> _queryLine;

    /// <param name="queryLine">Http query line parameters</param>
    public QueryStringParameters(Dictionary<string, string> queryLine)
    {
        this._queryLine = queryLine;
    }
    /// <summary>
    /// Checks only that the key exists; the value may still fail to parse later.
    /// </summary>
    public bool Contains(string parameterName)
    {
        return this._queryLine.ContainsKey(parameterName);
    }

    /// <exception cref="RestParsingException">Parameter can't be parsed.</exception>
    public int GetAsInteger(string parameterName)
    {
        // Goes through GetAsString, so a missing name reports "was not found", and an encoded
        // value such as %2D7 is decoded to -7 before parsing.
        var valueStr = GetAsString(parameterName);

        int value;
        if (int.TryParse(valueStr, out value))
        {
            return value;
        }

        throw new RestParsingException("Parameter \"" + parameterName + "\" is incorrect.");
    }

    /// <exception cref="RestParsingException">Parameter can't be parsed.</exception>
    public bool GetAsBoolean(string parameterName)
    {
        var valueStr = GetAsString(parameterName);

        bool value;
        // bool.TryParse accepts only true or false in any letter case, so 1 or yes is rejected.
        if (bool.TryParse(valueStr, out value))
        {
            return value;
        }

        throw new RestParsingException("Parameter \"" + parameterName + "\" is incorrect.");
    }

    /// <exception cref="RestParsingException">Exception of not finding param by name.</exception>
    public string GetAsString(string parameterName)
    {
        string value;

        if (this._queryLine.TryGetValue(parameterName, out value))
        {
            return HttpUtility.UrlDecode(value);
        }

        throw new RestParsingException("Parameter \"" + parameterName + "\" was not found.");
    }
}

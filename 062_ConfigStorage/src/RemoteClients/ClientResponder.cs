using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;

/// <summary>
/// The answer of an outside command (/command): a JSON object with the command's status, its result
/// and the request's parameters, with the HTTP status the outcome calls for.
/// </summary>
internal class ClientResponder
{
    private readonly Action<HttpStatusCode, string> _answer;
    private readonly Dictionary<string, string> _parameters;
    private readonly string _rawContent;

    private ClientResponder(Action<HttpStatusCode, string> answer, Dictionary<string, string> parameters, string rawContent)
    {
        _answer = answer;
        _parameters = parameters;
        _rawContent = rawContent;
    }

    public static ClientResponder Create(Action<HttpStatusCode, string> answer, Dictionary<string, string> parameters, string rawContent)
    {
        return new ClientResponder(answer, parameters, rawContent);
    }

    public void SetResult(object result)
    {
        Answer(HttpStatusCode.OK, "Ok", result);
    }

    public void SetUnknownCommand()
    {
        Answer(HttpStatusCode.BadRequest, "UnknownCommand", null);
    }

    public void SetInvalidArguments()
    {
        Answer(HttpStatusCode.BadRequest, "InvalidArguments", null);
    }

    public void SetClientNotConnected()
    {
        Answer(HttpStatusCode.NotFound, "ClientNotConnected", null);
    }

    public void SetServerError()
    {
        Answer(HttpStatusCode.InternalServerError, "ServerError", null);
    }

    private void Answer(HttpStatusCode statusCode, string status, object result)
    {
        _answer(statusCode, JsonConvert.SerializeObject(new { Status = status, Result = result, Parameters = _parameters, Content = _rawContent }));
    }
}

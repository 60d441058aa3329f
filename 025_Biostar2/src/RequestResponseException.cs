/*
 * Wraps an HttpRequestException, appending the request URL and the response body on separate lines
 * so both appear in the exception message.
 */
using System;
using System.Net.Http;

public class RequestResponseException : Exception
{
    public RequestResponseException(string message,
                                    HttpRequestException innerException,
                                    string url,
                                    string response) : base(message + "\r\n Url: " + url + "\r\n Response:" + response, innerException)
    {
    }
}

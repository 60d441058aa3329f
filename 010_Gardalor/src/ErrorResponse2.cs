/*
 * Holds an error text, which Json.NET serializes under the key error_message.
 */
using System;
using Newtonsoft.Json;

class ErrorResponse2
{
	[JsonProperty(PropertyName = "error_message")]
	public String Message
	{
		get => _message;
		set => _message = value;
	}

	String _message;
}

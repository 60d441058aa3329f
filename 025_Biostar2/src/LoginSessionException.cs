/*
 * Exception that carries the raw response from a failed login-session creation.
 */
using System;

public class LoginSessionException : Exception
{
	public LoginSessionException(string response) : base("Biostar. Error creating login session. Response:" + response)
	{
	}
}

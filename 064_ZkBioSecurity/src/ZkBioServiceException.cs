using System;

/// <summary>
/// The ZKBio Security API answered with an error code: "(code) message".
/// </summary>
public class ZkBioServiceException : Exception
{
    public ZkBioServiceException(string message) : base(message)
    {
    }
}

using System;

namespace Gardalor.ClientServer.Rest.Channels.JsonObjects
{
    /// <summary>The body of a REST error answer.</summary>
    [Serializable, GardalorSerializable]
    public class RestErrorDescription
    {
        public RestErrorDescription(string error)
        {
            Error = error;
        }

        public string Error { get; set; }
    }
}

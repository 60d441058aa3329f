using System;

namespace Gardalor.Config
{
    /// <summary>The server's ONVIF server: whether it runs and the password ONVIF clients sign in with.</summary>
    [Serializable, GardalorSerializable]
    public class OnvifServerSettings
    {
        public OnvifServerSettings(bool isEnabled, string plainPassword)
        {
            IsEnabled = isEnabled;
            PlainPassword = plainPassword;
        }

        public bool IsEnabled { get; set; }

        public string PlainPassword { get; set; }
    }
}

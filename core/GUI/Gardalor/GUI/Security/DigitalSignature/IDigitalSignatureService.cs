namespace Gardalor.GUI.Security.DigitalSignature
{
    /// <summary>Signs the video the program exports, so its origin can be checked.</summary>
    public interface IDigitalSignatureService
    {
    }
}

using Gardalor.GUI.Security.DigitalSignature;

namespace SelvoTra
{
    /// <summary>The player exports its video unsigned (its export offers no signature).</summary>
    internal class DigitalSignatureService : IDigitalSignatureService
    {
    }
}

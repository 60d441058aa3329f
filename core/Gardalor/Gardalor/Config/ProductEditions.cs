namespace Gardalor.Config
{
    /// <summary>The product a licence or a server belongs to.</summary>
    public enum ProductEditions
    {
        Undefined,
        Monoblock,
        Lite,
        ProfessionalWithFaceDetector
    }
}

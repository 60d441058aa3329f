public class DecodeParameters
{
    public readonly Gardalor.Int32Size Size;

    public readonly Gardalor.VideoRequiredTypes RequiredTypes;

    public DecodeParameters(Gardalor.Int32Size size, Gardalor.VideoRequiredTypes requiredTypes)
    {
        this.Size = size;
        this.RequiredTypes = requiredTypes;
    }
}

/// <summary>
/// Contract that takes a reference RGB color through SetColor and tests other RGB bytes against it.
/// </summary>
public interface IColorRangeChecker
{
    void SetColor(byte r, byte g, byte b);
    bool IsColorMatch(byte r, byte g, byte b);
};

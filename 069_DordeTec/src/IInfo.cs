/// <summary>
/// Exposes info as display text.
/// </summary>
public interface IInfo
{
    string GetText();
}

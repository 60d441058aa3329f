/// <summary>A text the server shows about itself, when it has one.</summary>
public interface IDescriptionService
{
    bool TryGetDisplayText(out string text);
}

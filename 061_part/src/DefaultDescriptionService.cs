/*
 * Supplies no description: TryGetDisplayText always gives an empty string and returns false.
 */
using Gardalor;

public class DefaultDescriptionService : IService, IDescriptionService
{
    public bool TryGetDisplayText(out string text)
    {
        text = string.Empty;
        return false;
    }
}

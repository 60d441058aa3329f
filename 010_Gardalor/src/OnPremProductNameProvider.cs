/*
 * Implements IIdentityProvider by returning the same constant identity string on every call.
 */
using Gardalor;

class OnPremProductNameProvider : IService, IIdentityProvider
{
    public string GetIdentity()
    {
        return "Brirarel";
    }
}

/*
 * Implements IIdentityProvider by returning the same constant identity string on every call.
 */
using Gardalor;
using Gardalor.CloudAPI;

class CloudProductNameProvider : IService, IIdentityProvider
{
    public string GetIdentity()
    {
        return "BrirarelCloud";
    }
}

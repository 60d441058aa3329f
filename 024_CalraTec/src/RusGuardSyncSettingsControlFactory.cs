/*
 * Creates a new RusGuard settings control on each call, handing it the shared JSON converter so
 * the control can load and save its settings.
 */
using Gardalor;
using Gardalor.ExternalSystemSync;

internal class RusGuardSyncSettingsControlFactory : IExternalSystemSettingsControlFactory
{
    // Fields
    private readonly IJsonConverter _jsonConverter;

    // Methods
    public RusGuardSyncSettingsControlFactory(IJsonConverter jsonConverter)
    {
        this._jsonConverter = jsonConverter;
    }

    public IExternalSystemSettingsControl CreateControl()
    {
        return new RusGuardSyncSettingsControl(this._jsonConverter);
    }
}

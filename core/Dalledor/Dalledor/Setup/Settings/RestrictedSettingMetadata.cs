namespace Dalledor.Setup.Settings
{
    public class RestrictedSettingMetadata<T> : SettingMetadata<T>
    {
    }
}

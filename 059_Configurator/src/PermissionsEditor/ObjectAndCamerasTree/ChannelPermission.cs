namespace Configurator.TabPermissions.ObjectAndCamerasTree
{
    /// <summary>
    /// Задает тип разрешения для устройства
    /// </summary>
    public enum ChannelPermission
    {
        /// <summary>
        /// Devices are granted live view, archive access and configuration rights separately.
        /// </summary>
        Realtime,
        Archive,
        Configure
    }
}

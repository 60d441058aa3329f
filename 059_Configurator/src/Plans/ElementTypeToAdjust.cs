namespace Configurator.Plans
{
    /// <summary>
    /// Тип элемента план-схемы
    /// </summary>
    public enum ElementTypeToAdjust
    {
        /// <summary>
        /// Датчик
        /// </summary>
        Sensor,

        /// <summary>
        /// Реле
        /// </summary>
        Relay
    }
}

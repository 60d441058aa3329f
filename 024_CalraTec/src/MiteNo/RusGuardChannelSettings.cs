/*
 * Per-channel settings holding three filter objects: message types, employees and devices. Field
 * initializers create all three for new instances, and OnDeserialized recreates any that come back
 * null. As a result, readers find all three set after either construction or deserialization.
 */
namespace MiteNo
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Класс настроек канала устройства типа "RusGuard"
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    internal class RusGuardChannelSettings
    {
        /// <summary>
        /// OptionalField lets stored data that lacks a field still deserialize. Because field
        /// initializers do not run during this kind of deserialization, such a field comes back
        /// null.
        /// </summary>
        [OptionalField] private MsgTypeFilterSettings _msgTypeFilterSettings = new MsgTypeFilterSettings();
        [OptionalField] private EmployeeFilterSettings _employeeFilterSettings = new EmployeeFilterSettings();
        [OptionalField] private DriverFilterSettings _driverFilterSettings = new DriverFilterSettings();

        /// <summary>
        /// Настройки фильтра событий
        /// </summary>
        public MsgTypeFilterSettings MsgTypeFilterSettings
        {
            get => _msgTypeFilterSettings;
            set => _msgTypeFilterSettings = value;
        }

        /// <summary>
        /// Настройки фильтра сотрудников
        /// </summary>
        public EmployeeFilterSettings EmployeeFilterSettings
        {
            get => _employeeFilterSettings;
            set => _employeeFilterSettings = value;
        }

        /// <summary>
        /// Настройки фильтра оборудования
        /// </summary>
        public DriverFilterSettings DriverFilterSettings
        {
            get => _driverFilterSettings;
            set => _driverFilterSettings = value;
        }

        /// <summary>
        /// This null check replaces the initializers that deserialization skips, keeping older
        /// stored channels usable.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (_msgTypeFilterSettings == null)
            {
                _msgTypeFilterSettings = new MsgTypeFilterSettings();
            }
            if (_employeeFilterSettings == null)
            {
                _employeeFilterSettings = new EmployeeFilterSettings();
            }
            if (_driverFilterSettings == null)
            {
                _driverFilterSettings = new DriverFilterSettings();
            }
        }
    }
}

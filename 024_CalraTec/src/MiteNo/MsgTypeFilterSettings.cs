namespace MiteNo
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Настройки фильтра событий
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    internal class MsgTypeFilterSettings
    {
        /// <summary>
        /// With OptionalField, data stored before these fields existed still deserializes. Such old
        /// data leaves the fields at their defaults, which is why OnDeserialized guards them.
        /// </summary>
        [OptionalField] private bool _allowAllEvents = true;
        [OptionalField] private List<int> _allowedLogMsgTypes = new List<int>();
        [OptionalField] private List<int> _allowedMsgSubTypes = new List<int>();

        /// <summary>
        /// Разрешены ли все события внешней системы
        /// </summary>
        public bool AllowAllEvents
        {
            get => _allowAllEvents;
            set => _allowAllEvents = value;
        }

        /// <summary>
        /// Разрешенные типы событий внешней системы канала
        /// </summary>
        public List<int> AllowedLogMsgTypes
        {
            get => _allowedLogMsgTypes;
            set => _allowedLogMsgTypes = value;
        }

        /// <summary>
        /// Разрешенные подтипы событий внешней системы канала
        /// </summary>
        public List<int> AllowedMsgSubTypes
        {
            get => _allowedMsgSubTypes;
            set => _allowedMsgSubTypes = value;
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            // Stored data that predates this field keeps this value; newer data overwrites it.
            _allowAllEvents = true;
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // Lists that are missing from the stream come back null, and they are replaced with
            // empty lists so callers can always enumerate them.
            if (_allowedLogMsgTypes == null)
            {
                _allowedLogMsgTypes = new List<int>();
            }

            if (_allowedMsgSubTypes == null)
            {
                _allowedMsgSubTypes = new List<int>();
            }
        }
    }
}

/*
 * Serializable employee filter: an allow-all flag plus lists of allowed group and employee IDs.
 * The fields are optional so streams lacking them still load, and missing values are restored
 * after deserialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MiteNo
{
    [Serializable]
    [GardalorSerializable]
    internal class EmployeeFilterSettings
    {
        [OptionalField]
        private bool? _allowAll = true;

        [OptionalField]
        private List<System.Guid> _allowedGroups = new List<System.Guid>();

        [OptionalField]
        private List<System.Guid> _allowedEmployees = new List<System.Guid>();

        public bool AllowAll
        {
            // A null flag reads as true, so a missing value allows everyone.
            get => _allowAll ?? true;
            set => _allowAll = value;
        }

        public List<System.Guid> AllowedGroups
        {
            get => _allowedGroups;
            set => _allowedGroups = value;
        }

        public List<System.Guid> AllowedEmployees
        {
            get => _allowedEmployees;
            set => _allowedEmployees = value;
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // Restores the same defaults as the initializers, so absent fields give allow-all and
            // empty lists rather than nulls.
            if (_allowAll == null)
                _allowAll = true;

            if (_allowedGroups == null)
                _allowedGroups = new List<System.Guid>();

            if (_allowedEmployees == null)
                _allowedEmployees = new List<System.Guid>();
        }
    }
}

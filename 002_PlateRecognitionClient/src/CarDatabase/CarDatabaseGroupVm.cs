using System;
using System.Windows.Input;
using GUISDK.Helpers;
using PlateRecognition.Common;

namespace PlateRecognition.Client.CarDatabase
{
    /// <summary>
    /// A car group as the groups editor shows it. The editable values start from the group and are
    /// written back only when the editor saves a new CarGroup built from them.
    /// </summary>
    internal class CarDatabaseGroupVm : BaseViewModel
    {
        public CarDatabaseGroupVm(CarGroup carGroup)
        {
            CarGroup = carGroup;
            Name = carGroup.Name;
            ArgbColor = carGroup.Color;
            IsAlarm = carGroup.Intercept;
            IsBarrierAccess = carGroup.OpenBarrier;
        }

        public CarGroup CarGroup { get; }

        public Guid Id => CarGroup.Id;

        public string ExternalId => CarGroup.ExternalId;

        public string ExternalSysId => CarGroup.ExternalSysId;

        public string Name
        {
            get => NotifyPropertyGet(() => Name);
            set => NotifyPropertySet(() => Name, value);
        }

        public int ArgbColor
        {
            get => NotifyPropertyGet(() => ArgbColor);
            set => NotifyPropertySet(() => ArgbColor, value);
        }

        /// <summary>A car of the group raises an alarm (the group's Intercept).</summary>
        public bool IsAlarm
        {
            get => NotifyPropertyGet(() => IsAlarm);
            set => NotifyPropertySet(() => IsAlarm, value);
        }

        /// <summary>The barrier opens for the group's cars.</summary>
        public bool IsBarrierAccess
        {
            get => NotifyPropertyGet(() => IsBarrierAccess);
            set => NotifyPropertySet(() => IsBarrierAccess, value);
        }

        public ICommand DoubleClickCommand
        {
            get => NotifyPropertyGet(() => DoubleClickCommand);
            set => NotifyPropertySet(() => DoubleClickCommand, value);
        }
    }
}

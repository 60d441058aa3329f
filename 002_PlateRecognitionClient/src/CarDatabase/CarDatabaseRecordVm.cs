using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using GUISDK;
using GUISDK.Helpers;
using PlateRecognition.Common;

namespace PlateRecognition.Client.CarDatabase
{
    /// <summary>
    /// A car record as the database editor shows and edits it: its text values and a check box for
    /// each group of the database. GetRecord gives the record with the values shown; the checked
    /// groups become the record's groups only through UpdateGroupsInRecord.
    /// </summary>
    internal class CarDatabaseRecordVm : BaseViewModel
    {
        private readonly List<CarGroup> _allGroups;
        private CarRecord _record;

        public CarDatabaseRecordVm(CarRecord record, List<CarGroup> groups, bool isSelected, bool isEnabled)
        {
            _record = record;
            _allGroups = groups;
            IsSelected = isSelected;
            IsEnabled = isEnabled;
            LicensePlateNumber = record.LicensePlateNumber;
            CarModel = record.CarModel;
            CarColor = record.CarColor;
            CarOwnerFirstName = record.CarOwnerFirstName;
            CarOwnerSecondName = record.CarOwnerSecondName;
            CarOwnerThirdName = record.CarOwnerThirdName;
            AdditionalInfo = record.AdditionalInfo;
            Groups = new ComboWithCheckBoxesItems<CarGroupComboWithCheckBoxesVm>();
            foreach (CarGroup group in groups)
            {
                Groups.Add(new CarGroupComboWithCheckBoxesVm(group, record.Groups.Any(recordGroup => recordGroup.Id == group.Id)));
            }
        }

        public Guid Id => _record.Id;

        public bool IsSelected
        {
            get => NotifyPropertyGet(() => IsSelected);
            set => NotifyPropertySet(() => IsSelected, value);
        }

        public bool IsEnabled
        {
            get => NotifyPropertyGet(() => IsEnabled);
            set => NotifyPropertySet(() => IsEnabled, value);
        }

        public string LicensePlateNumber
        {
            get => NotifyPropertyGet(() => LicensePlateNumber);
            set => NotifyPropertySet(() => LicensePlateNumber, value);
        }

        public string CarModel
        {
            get => NotifyPropertyGet(() => CarModel);
            set => NotifyPropertySet(() => CarModel, value);
        }

        public string CarColor
        {
            get => NotifyPropertyGet(() => CarColor);
            set => NotifyPropertySet(() => CarColor, value);
        }

        public string CarOwnerFirstName
        {
            get => NotifyPropertyGet(() => CarOwnerFirstName);
            set => NotifyPropertySet(() => CarOwnerFirstName, value);
        }

        public string CarOwnerSecondName
        {
            get => NotifyPropertyGet(() => CarOwnerSecondName);
            set => NotifyPropertySet(() => CarOwnerSecondName, value);
        }

        public string CarOwnerThirdName
        {
            get => NotifyPropertyGet(() => CarOwnerThirdName);
            set => NotifyPropertySet(() => CarOwnerThirdName, value);
        }

        public string AdditionalInfo
        {
            get => NotifyPropertyGet(() => AdditionalInfo);
            set => NotifyPropertySet(() => AdditionalInfo, value);
        }

        /// <summary>The database's groups, checked where the car belongs to them.</summary>
        public ComboWithCheckBoxesItems<CarGroupComboWithCheckBoxesVm> Groups { get; }

        public ICommand DoubleClickCommand
        {
            get => NotifyPropertyGet(() => DoubleClickCommand);
            set => NotifyPropertySet(() => DoubleClickCommand, value);
        }

        /// <summary>
        /// The record with the values shown (a new CarRecord of the same id, so the cached record is
        /// not changed before it is saved).
        /// </summary>
        public CarRecord GetRecord()
        {
            _record = new CarRecord
            {
                Id = _record.Id,
                LicensePlateNumber = LicensePlateNumber,
                CarModel = CarModel,
                CarColor = CarColor,
                CarOwnerFirstName = CarOwnerFirstName,
                CarOwnerSecondName = CarOwnerSecondName,
                CarOwnerThirdName = CarOwnerThirdName,
                AdditionalInfo = AdditionalInfo,
                Groups = _record.Groups,
                ExternalOwnerId = _record.ExternalOwnerId,
                ExternalSysId = _record.ExternalSysId,
                ExternalId = _record.ExternalId,
                ModificationTimeUtc = _record.ModificationTimeUtc
            };
            return _record;
        }

        /// <summary>The checked groups become the record's groups.</summary>
        public void UpdateGroupsInRecord()
        {
            GetRecord().Groups = Groups.Where(group => group.IsSelected).Select(group => group.GroupVm.CarGroup).ToList();
        }

        public CarDatabaseRecordVm GetCopy()
        {
            var copy = new CarDatabaseRecordVm(_record, _allGroups, IsSelected, IsEnabled);
            copy.FillItemFromAnother(this);
            return copy;
        }

        /// <summary>Shows the other record's values and group checks (to drop edits).</summary>
        public void FillItemFromAnother(CarDatabaseRecordVm other)
        {
            LicensePlateNumber = other.LicensePlateNumber;
            CarModel = other.CarModel;
            CarColor = other.CarColor;
            CarOwnerFirstName = other.CarOwnerFirstName;
            CarOwnerSecondName = other.CarOwnerSecondName;
            CarOwnerThirdName = other.CarOwnerThirdName;
            AdditionalInfo = other.AdditionalInfo;
            foreach (CarGroupComboWithCheckBoxesVm group in Groups)
            {
                group.IsSelected = other.Groups.Any(otherGroup => otherGroup.GroupVm.Id == group.GroupVm.Id && otherGroup.IsSelected);
            }
        }
    }
}

using GUISDK;
using PlateRecognition.Settings;

namespace PlateRecognition.Client.Report.Parking.Common
{
    /// <summary>
    /// A parking zone in a combo box of check boxes.
    /// </summary>
    internal class ParkingZoneComboWithCheckBoxesVm : ComboWithCheckBoxesItem
    {
        public ParkingZoneComboWithCheckBoxesVm(ParkingZoneSettings zone, bool isSelected) : base(zone.ZoneName)
        {
            Zone = zone;
            IsSelected = isSelected;
        }

        public ParkingZoneSettings Zone { get; }
    }
}

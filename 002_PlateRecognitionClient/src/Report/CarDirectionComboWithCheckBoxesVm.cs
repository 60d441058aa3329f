/*
 * Represents one car direction as a checkable combo-box entry that keeps the raw integer
 * direction, starts unchecked and takes its label from CarUtils.GetDirectionStr.
 */
using GUISDK;
using PlateRecognition.Client.Common;
using PlateRecognition.Common;

using Gardalor;
using AutoVPRSPlugin;
using Gardalor.GUI;

namespace PlateRecognition.Client.Report
{
    class CarDirectionComboWithCheckBoxesVm : ComboWithCheckBoxesItem
    {
        public int Direction;

        public CarDirectionComboWithCheckBoxesVm(int direction) : base(CarUtils.GetDirectionStr(direction))
        {
            Direction = direction;
            IsSelected = false;
        }
    }
}

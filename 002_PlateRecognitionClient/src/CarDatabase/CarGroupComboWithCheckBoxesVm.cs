/*
 * Builds a checkbox combo item for a car group: the item shows the group's name, wraps the group
 * in a view model and paints its background from one colour.
 */
using System.Windows.Media;
using GUISDK;
using PlateRecognition.Client.Common;
using PlateRecognition.Common;
using Color = System.Windows.Media.Color;

namespace PlateRecognition.Client.CarDatabase
{
	internal class CarGroupComboWithCheckBoxesVm : ComboWithCheckBoxesItem
	{
		public CarDatabaseGroupVm GroupVm;
		/// <summary>
		/// Chains to the other constructor, taking the colour from the group's stored integer
		/// colour.
		/// </summary>
		public CarGroupComboWithCheckBoxesVm(CarGroup group, bool isSelected)
			: this(group, isSelected, BrushColorIntConverterHelper.GetColorFromInt(group.Color))
		{
		}

		public CarGroupComboWithCheckBoxesVm(CarGroup group, bool isSelected, Color color) 
            : base(group.Name)
		{
			GroupVm = new CarDatabaseGroupVm(group);
			IsSelected = isSelected;
		    // The brush helper takes a list of colours, so a one-element list is built.
		    var rgb = new System.Collections.Generic.List<Color> {  color };
            BackgroudColor = BrushColorIntConverterHelper.GetBrushFromColor(rgb);
        }
    }
}

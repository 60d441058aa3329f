using System.Collections.Generic;
using System.Windows.Input;
using FaceRecognition.Client.Common;
using Gardalor.GUI;
using GUISDK.Helpers;

namespace FaceRecognition.Client.FaceDatabase.ColorPicker
{
    /// <summary>The colours a group can take (ColorPickerColors); choosing one recolours the group selected in the editor.</summary>
    internal class ColorPickerForGroupsVm : BaseViewModel
    {
        public ColorPickerForGroupsVm()
        {
            Colors = new List<string>
            {
                ColorPickerColors.RedColorPicker, ColorPickerColors.OrangeColorPicker, ColorPickerColors.YellowColorPicker,
                ColorPickerColors.LimeColorPicker, ColorPickerColors.GreenColorPicker, ColorPickerColors.LightBlueColorPicker,
                ColorPickerColors.BlueColorPicker, ColorPickerColors.PinkColorPicker, ColorPickerColors.MagentaColorPicker
            };
            SelectColorCommand = new RelayCommand(o => SelectColor(o as string));
        }

        public IReadOnlyList<string> Colors { get; }

        public ICommand SelectColorCommand { get; }

        public FaceDatabaseGroupVm SelectedFaceGroup
        {
            get => NotifyPropertyGet(() => SelectedFaceGroup);
            set => NotifyPropertySet(() => SelectedFaceGroup, value);
        }

        public void SelectColor(string color)
        {
            if (SelectedFaceGroup == null || color == null)
            {
                return;
            }

            SelectedFaceGroup.Color = BrushColorIntConverterHelper.GetIntFromColor(ColorStringToBrushConverter.Convert(color).Color);
        }
    }
}

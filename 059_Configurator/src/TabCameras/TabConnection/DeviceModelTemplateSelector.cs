/*
 * Picks the template for a device combo box entry by where it is shown: inside the open drop-down
 * or in the closed box showing the selection. SelectTemplate walks up the visual tree and takes a
 * ComboBoxItem ancestor as the sign of the drop-down.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Configurator.TabCameras.TabConnection
{
    class DeviceModelTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HeaderTemplate { get; set; }
        public DataTemplate RegularDropDownTemplate { get; set; }
        public DataTemplate RegularSelectedTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var newItem = item as ComboboxDeviceItem;

            // Items that are not ComboboxDeviceItem always get the drop-down template.
            if (newItem == null)
                return RegularDropDownTemplate;

            var isDropDown = false;
            // Stops at the first ComboBoxItem ancestor or when GetParent returns null at the tree
            // root.
            while (container != null)
            {
                container = VisualTreeHelper.GetParent(container);
                var cBCon = container as ComboBoxItem;
                if (cBCon != null)
                {
                    isDropDown = true;
                    break;
                }

            }
            return isDropDown ? RegularDropDownTemplate : RegularSelectedTemplate;
        }
    }
}

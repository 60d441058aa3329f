using System;
using System.Windows;

namespace GUISDK
{
    /// <summary>
    /// What a drag carries: the id of the dragged item and an element whose DataContext is the item.
    /// </summary>
    public class DragAndDropableItem
    {
        public Guid Id { get; set; }

        public FrameworkElement Content { get; set; }
    }
}

using System;
using System.Windows;
using System.Windows.Input;

namespace GUISDK
{
    /// <summary>
    /// Starts a drag and drop of the item a mouse press picks up on an <see cref="IDragAndDropable"/>
    /// once the mouse has moved far enough with the left button held.
    /// </summary>
    public class DragAndDropHelper : IDisposable
    {
        private readonly IDragAndDropable _owner;
        private DragAndDropableItem _pressedItem;
        private Point _pressPoint;

        public DragAndDropHelper(IDragAndDropable owner)
        {
            _owner = owner;
            _owner.DragAndDropableUserControl.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            _owner.DragAndDropableUserControl.PreviewMouseMove += OnPreviewMouseMove;
        }

        public event Action DragAndDropStarted;

        public event Action DragAndDropFinished;

        public void Dispose()
        {
            _owner.DragAndDropableUserControl.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
            _owner.DragAndDropableUserControl.PreviewMouseMove -= OnPreviewMouseMove;
        }

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _pressedItem = _owner.GetItemByMouseButtonDown(sender, e);
            _pressPoint = e.GetPosition(_owner.DragAndDropableUserControl);
        }

        private void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (_pressedItem == null)
            {
                return;
            }

            if (e.LeftButton != MouseButtonState.Pressed)
            {
                _pressedItem = null;
                return;
            }

            Vector shift = e.GetPosition(_owner.DragAndDropableUserControl) - _pressPoint;
            if (Math.Abs(shift.X) < SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(shift.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }

            DragAndDropableItem item = _pressedItem;
            _pressedItem = null;
            DragAndDropStarted?.Invoke();
            try
            {
                DragDrop.DoDragDrop(_owner.DragAndDropableUserControl, new DataObject(typeof(DragAndDropableItem), item),
                                    DragDropEffects.Copy | DragDropEffects.Move);
            }
            finally
            {
                DragAndDropFinished?.Invoke();
            }
        }
    }
}

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Gardalor;

namespace Configurator.TabPlans
{
    /// <summary>
    /// Allows a user to move an item around on a Canvas
    /// </summary>
    public class MoveThumb : Thumb
    {
        /// <summary>
        /// Dependency property backing bool value
        /// that determines of or not we will 
        /// allow the thumb to be dragged or not
        /// </summary>
        public static DependencyProperty AllowMoveProperty =
                                           DependencyProperty.Register("AllowMove",
                                           typeof(bool), typeof(MoveThumb));

        /// <summary>
        /// Item being moved. It is reread from DataContext in every handler, so the thumb's
        /// DataContext must be the ContentControl placed on the Canvas.
        /// </summary>
        private ContentControl _designerItem;
        /// <summary>
        /// Captured at drag start only, so a rotation changed mid-drag is ignored until the next
        /// drag. Only a plain RotateTransform counts; any other RenderTransform leaves this null.
        /// </summary>
        private RotateTransform _rotateTransform;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the MoveThumb class.
        /// </summary>
        public MoveThumb()
        {
            DragStarted += MoveThumb_DragStarted;
            DragDelta += MoveThumb_DragDelta;
            MouseEnter += MoveThumb_MouseEnter;
            MouseMove += MoveThumb_MouseMove;
        }

        #endregion

        #region Accessor properties

        /// <summary>
        /// Property that determines if or not we are allowed
        /// to drag the thumb around, if set to false then
        /// the control cannot be dragged around the canvas
        /// </summary>
        public Boolean AllowMove
        {
            get { return (Boolean)GetValue(AllowMoveProperty); }
            set { SetValue(AllowMoveProperty, value); }
        }

        #endregion

        #region Event handlers
        
        /// <summary>
        /// Event fires when the item is first clicked, we set the cursor.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">DragStartedEventArgs object.</param>
        private void MoveThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            _designerItem = DataContext as ContentControl;
            if (_designerItem != null && (_designerItem.Name.Contains("camera") 
                || (_designerItem != null 
                && !_designerItem.Name.Contains("camera"))))
            {
                // The cursor is hidden while dragging; MouseMove restores SizeAll once the button
                // is released.
                Cursor = Cursors.None;
                _rotateTransform = _designerItem.RenderTransform as RotateTransform;
            }
            else
                Cursor = Cursors.Arrow;
        }

        private void MoveThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            _designerItem = DataContext as ContentControl;
            if (e.LeftButton != MouseButtonState.Pressed && _designerItem != null && (_designerItem.Name.Contains("camera") ||
                (_designerItem != null 
                && !_designerItem.Name.Contains("camera"))))
            {
                Cursor = Cursors.SizeAll;
            }
            else
                Cursor = Cursors.Arrow;
        }


        /// <summary>
        /// Event fires when the item is dragged around the canvas, we use
        /// this event to move the item around on the canvas.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">DragDeltaEventArgs object.</param>
        private void MoveThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            _designerItem = DataContext as ContentControl;
            if (_designerItem != null && (_designerItem.Name.Contains("camera") 
                || (_designerItem != null 
                && !_designerItem.Name.Contains("camera"))))
            {
                // Focus the item so keyboard input goes to the one being dragged.
                if (!_designerItem.IsFocused) _designerItem.Focus();
                
                Point dragDelta = new Point(e.HorizontalChange, e.VerticalChange);

                if (_rotateTransform != null)
                {
                    // Turns the mouse delta by the item's rotation angle. Example: at 90 degrees,
                    // a 10 px move to the right becomes 10 px down.
                    dragDelta = _rotateTransform.Transform(dragDelta);
                }

                    // Canvas.Left and Canvas.Top must be set on the item beforehand. An unset
                    // value reads as NaN, and the sum stays NaN however far the item is dragged.
                    Canvas.SetLeft(_designerItem, Canvas.GetLeft(_designerItem) + dragDelta.X);
                    Canvas.SetTop(_designerItem, Canvas.GetTop(_designerItem) + dragDelta.Y);
            }
        }

        private void MoveThumb_MouseMove(object sender, MouseEventArgs e)
        {
            _designerItem = DataContext as ContentControl;
            // Restores the move cursor on hover when no button is pressed, such as after a drag
            // ends with the pointer still over the thumb.
            if (e.LeftButton != MouseButtonState.Pressed && 
                _designerItem != null && (_designerItem.Name.Contains("camera") ||
                (_designerItem != null 
                && !_designerItem.Name.Contains("camera"))))
            {
                Cursor = Cursors.SizeAll;
            }
        }

        #endregion
    }
}

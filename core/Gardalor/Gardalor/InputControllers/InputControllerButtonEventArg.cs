using System;

namespace Gardalor.InputControllers
{
    /// <summary>A button of an input controller was pressed or released.</summary>
    public class InputControllerButtonEventArg : EventArgs
    {
        public InputControllerButtonEventArg(int buttonIndex)
        {
            ButtonIndex = buttonIndex;
        }

        public int ButtonIndex { get; }
    }
}

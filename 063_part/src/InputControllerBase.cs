/*
 * Gives input controller implementations four events (button pressed, button released, axis state
 * changed, point of view changed) and protected Raise methods that subclasses call. Each Raise
 * method reads the event's delegate once and, only when someone is subscribed, wraps the
 * invocation in an action for Dispatch. Dispatch sends that action to the WPF application's UI
 * thread.
 */
using Gardalor;
using Gardalor.InputControllers;
using System;
using System.Collections.Generic;
using System.Windows;

public abstract class InputControllerBase
{
    public event EventHandler<InputControllerButtonEventArg> ButtonPressed;

    public event EventHandler<InputControllerButtonEventArg> ButtonReleased;

    public event EventHandler<AxisStateChangedEventArg> AxisStateChanged;

    public event EventHandler<PointOfViewEventArg> PointOfViewChanged;

    protected void RaisePointOfViewChanged(PointOfView pointOfView)
    {
        // Copying the delegate into a local means the null check and the call both use the same
        // subscriber list, even if handlers are removed in between.
        var handler = PointOfViewChanged;
        if (handler != null)
            Dispatch(() =>
                handler(this, new PointOfViewEventArg(pointOfView)));
    }

    protected void RaiseAxisStateChanged(Dictionary<InputControllerAxis, double> axisStates)
    {
        var handler = AxisStateChanged;
        if (handler != null)
            Dispatch(() =>
                handler(this, new AxisStateChangedEventArg(axisStates)));
    }

    protected void RaiseButtonPressed(int buttonIndex)
    {
        var handler = ButtonPressed;
        if (handler != null)
        {
            Dispatch(() =>
                handler(this, new InputControllerButtonEventArg(buttonIndex)));
        }
    }

    protected void RaiseButtonReleased(int buttonIndex)
    {
        var handler = ButtonReleased;
        if (handler != null)
        {
            Dispatch(() =>
                handler(this, new InputControllerButtonEventArg(buttonIndex)));
        }
    }

    /// <summary>
    /// Runs the action at once when there is no WPF Application or the caller is already on its
    /// dispatcher thread. Otherwise it queues the action with BeginInvoke, which does not wait, so
    /// handlers can run after the Raise method has returned.
    /// </summary>
    private static void Dispatch(Action action)
    {
        if (Application.Current == null || System.Threading.Thread.CurrentThread == Application.Current.Dispatcher.Thread)
        {
            action();
            return;
        }

        Application.Current.Dispatcher.BeginInvoke(action, SDKCommon.DefaultPluginDispatcherPriority);
    }
}

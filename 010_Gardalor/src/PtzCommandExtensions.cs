/*
 * Sends a PTZ command to a camera channel and waits up to 5000 ms for the first event of type T to
 * come back. It uses a temporary queue attached under a fresh cookie and detached afterwards. It
 * returns null if no such event arrives in time.
 */
using System;
using Gardalor;
using Gardalor.IpDevices.Commands;
using Gardalor.RealTimeFrameProviding;

static class PtzCommandExtensions
{
    public static T ExecutePtzCommandAndGetResponseEventOrNull<T>(this RealTimeCameraChannel rtChannel, PtzCommand ptzCommand) where T : RawEvent
    {
        var eventQueue = new ChannelEventQueue(10, false);

        Guid cookie = Guid.NewGuid();

        // Attaching before the command runs lets a response that arrives right away still reach
        // the queue.
        rtChannel.AttachEventQueue(cookie, eventQueue);

        rtChannel.ExecCommand(ptzCommand, false);
        
        var startTicks = Environment.TickCount;
        
        T result = null;

        while (!TickTimer.CheckTimeOutMsec(ref startTicks, 5000))
        {
            // A null from Dequeue, meaning nothing arrived, just repeats the loop. Events of any
            // other type are thrown away.
            CoreEvent coreEvent = eventQueue.Dequeue(1000);

            if (coreEvent == null) continue;

            RawEvent ptzEvent = coreEvent.RawEvent;

            if (ptzEvent as T == null) continue;

            result = ptzEvent as T;
            break;
        }

        // Detached on both outcomes, either a found event or a timeout.
        rtChannel.DetachEventQueue(cookie);

        return result;
    }
}

using System;

namespace Gardalor.Commands.CommandAttributes
{
    /// <summary>
    /// Marks a command that the server hands on to the video-analytics server.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class NeedVideoAnalyticsServerAttribute : Attribute
    {
    }
}

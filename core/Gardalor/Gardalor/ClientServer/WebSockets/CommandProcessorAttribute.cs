using System;

namespace Gardalor.ClientServer.WebSockets
{
    /// <summary>
    /// Marks the class that processes the web socket commands of one type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class CommandProcessorAttribute : Attribute
    {
        public CommandProcessorAttribute(CommandType commandType)
        {
            CommandType = commandType;
        }

        public CommandType CommandType { get; }
    }
}

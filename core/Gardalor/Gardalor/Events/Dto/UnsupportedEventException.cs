using System;

namespace Gardalor.Events.Dto
{
    /// <summary>A converter was given an event of a type it does not convert.</summary>
    public class UnsupportedEventException : Exception
    {
        public UnsupportedEventException()
            : base("The converter does not convert events of this type")
        {
        }
    }
}

using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Marks a native request processor (RequestProcessor, StreamedRequestProcessor,
    /// SingleObjectRequestProcessor) the request host answers its request type with, and what the host
    /// checks before it runs it: NeedAuth (the request's credentials name a user), NeedLicense (the
    /// server's licence is in force).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class RequestProcessorRegInfoAttribute : Attribute
    {
        public bool NeedAuth { get; set; }

        public bool NeedConfig { get; set; }

        public bool NeedLicense { get; set; }

        public bool NeedSameVersion { get; set; }

        public bool CanExecuteWhenIncorrectState { get; set; }
    }
}

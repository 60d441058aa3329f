using Gardalor;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// A raw HTTP processor that logs (LoggerInstance, Error) to the logger it is given.
    /// </summary>
    public abstract class BaseRawRequestProcessor : HttpHandlerBase
    {
        protected BaseRawRequestProcessor(IMcLogger logger)
            : base(logger)
        {
        }
    }
}

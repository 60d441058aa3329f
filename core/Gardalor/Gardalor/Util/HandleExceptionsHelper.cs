using System;

namespace Gardalor.Util
{
    /// <summary>Unexpected errors: written to the log under the place they came from.</summary>
    public static class HandleExceptionsHelper
    {
        public static void OfferSend(Exception exception, string place = "")
        {
            LoggerFactory.LogException(exception, place);
        }
    }
}

using System;

namespace Gardalor.Global
{
    /// <summary>Writes the exceptions the screens catch to the program's log.</summary>
    public class ExceptionHelper
    {
        public static ExceptionHelper Instance { get; } = new ExceptionHelper();

        public void LogException(Exception exception, string message)
        {
            LoggerFactory.LogException(exception, message);
        }
    }
}

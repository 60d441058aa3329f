using System;
using System.Collections.Generic;

namespace Gardalor
{
    /// <summary>Runs actions whose failures are logged or gathered rather than thrown.</summary>
    public static class ActionExtensions
    {
        /// <summary>Runs the action; an exception is logged instead of thrown. True when it ran without one.</summary>
        public static bool LogAndSuppressException(this Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception exception)
            {
                LoggerFactory.LogException(exception, "Suppressed error");
                return false;
            }
        }

        /// <summary>Runs the action on every item, also after one failed; the exceptions thrown, in item order.</summary>
        public static List<Exception> ExecuteActionAndGetErrorsTask<T>(this IEnumerable<T> items, Action<T> action)
        {
            var errors = new List<Exception>();
            foreach (var item in items)
            {
                try
                {
                    action(item);
                }
                catch (Exception exception)
                {
                    errors.Add(exception);
                }
            }
            return errors;
        }
    }
}

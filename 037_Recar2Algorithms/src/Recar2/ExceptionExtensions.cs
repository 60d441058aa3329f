/*
 * Classifies exceptions as critical and flattens an exception tree into a lazy sequence.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Recar2
{
    static class ExceptionExtensions
    {
        /// <summary>
        /// Returns true for six exception types; because it tests with "is", subclasses of them
        /// count as critical too.
        /// </summary>
        public static Boolean IsCritical(this Exception exception)
        {
            if (exception is NullReferenceException)
            {
                return true;
            }
            if (exception is StackOverflowException)
            {
                return true;
            }
            if (exception is OutOfMemoryException)
            {
                return true;
            }
            if (exception is ThreadAbortException)
            {
                return true;
            }
            if (exception is IndexOutOfRangeException)
            {
                return true;
            }
            if (exception is AccessViolationException)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Walks the tree depth-first, yielding each exception before its children; a null start
        /// yields nothing. For AggregateException{A(inner B), C} the order is the aggregate, A, B,
        /// C.
        /// </summary>
        public static IEnumerable<Exception> AsEnumerable(this Exception exception)
        {
            while (exception != null)
            {
                yield return exception;

                var aggregateException = exception as AggregateException;
                if (aggregateException != null)
                {
                    foreach (var innerException in aggregateException.InnerExceptions)
                    {
                        foreach (var exception1 in AsEnumerable(innerException))
                        {
                            yield return exception1;
                        }
                    }
                    // An aggregate's children are fully covered by the recursion above, so the
                    // loop ends here instead of following InnerException.
                    exception = null;
                }
                else
                {
                    exception = exception.InnerException;
                }
            }
        }
    }
}

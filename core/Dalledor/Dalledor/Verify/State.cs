using System;

namespace Dalledor.Verify
{
    /// <summary>
    /// Checks of an object's state: each throws InvalidOperationException (or ObjectDisposedException)
    /// when the check fails.
    /// </summary>
    public static class State
    {
        public static void IsTrue(bool condition, string message)
        {
            if (!condition)
                throw new InvalidOperationException(message);
        }

        public static void IsFalse(bool condition, string message)
        {
            IsTrue(!condition, message);
        }

        public static void IsNotDisposed(object instance, bool isDisposed)
        {
            if (isDisposed)
                throw new ObjectDisposedException(instance?.GetType().Name);
        }
    }
}

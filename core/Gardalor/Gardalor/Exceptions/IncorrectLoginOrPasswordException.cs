using System;

namespace Gardalor.Exceptions
{
    /// <summary>
    /// The login or password a request carries is wrong.
    /// </summary>
    [Serializable]
    public class IncorrectLoginOrPasswordException : GardalorException
    {
        public IncorrectLoginOrPasswordException(string message)
            : base(message)
        {
        }
    }
}

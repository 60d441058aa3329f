using System;

namespace Configurator.ServerUpdate
{
    /// <summary>A common installer could not be unpacked, for the reason UnpackUpdatingError tells.</summary>
    internal class UpdateUnpackException : Exception
    {
        public UpdateUnpackException(UnpackUpdatingError unpackUpdatingError, Exception innerException = null)
            : base("The update installer could not be unpacked: " + unpackUpdatingError, innerException)
        {
            UnpackUpdatingError = unpackUpdatingError;
        }

        public UnpackUpdatingError UnpackUpdatingError { get; }
    }
}

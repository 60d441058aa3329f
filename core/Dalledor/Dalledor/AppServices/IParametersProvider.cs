using System;

namespace Dalledor.AppServices
{
    /// <summary>Hands out the current parameters (an immutable snapshot) and tells when they change.</summary>
    public interface IParametersProvider<out T> where T : class
    {
        T Parameters { get; }

        event EventHandler ParametersChanged;
    }
}

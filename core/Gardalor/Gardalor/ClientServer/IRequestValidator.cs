using Gardalor.Archiving.InteractiveSearch;

namespace Gardalor.ClientServer
{
    /// <summary>Checks a request before the server answers it.</summary>
    public interface IRequestValidator
    {
        /// <summary>The reason to refuse the search, or null when it may run.</summary>
        System.Exception ValidateInteractiveSearchRequest(InteractiveSearchRequest request, ClientRequestData clientData);
    }
}

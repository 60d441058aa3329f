using Gardalor;

/// <summary>
/// Supplies the current SessionContext.
/// </summary>
internal interface ISessionContextProvider : IService
{
    SessionContext GetSessionContext();
}

/*
 * Contract that supplies an IMessengerBotRestClient as the session context.
 */
using Gardalor;

internal interface ISessionContextProvider : IService
{
    IMessengerBotRestClient GetSessionContext();
}

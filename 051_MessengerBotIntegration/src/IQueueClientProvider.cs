/*
 * Contract that hands out an IQueueClient instance.
 */
using Gardalor;

internal interface IQueueClientProvider : IService
{
    IQueueClient GetQueueClient();
}

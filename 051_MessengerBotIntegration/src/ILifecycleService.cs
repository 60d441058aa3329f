/*
 * Contract for starting and stopping a group of services.
 */
using Gardalor;

internal interface ILifecycleService : IService
{
    void StartServices();

    void StopServices();
}

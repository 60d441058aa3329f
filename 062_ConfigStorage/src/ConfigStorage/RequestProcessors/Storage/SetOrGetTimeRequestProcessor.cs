using System;
using Gardalor.ClientServer;

namespace ConfigStorage.RequestProcessors.Storage
{
    /// <summary>
    /// Reads the server's clock (UTC ticks), or sets it: the servers of a system keep the config storage's
    /// time, so a time to set goes to the server's time adjuster, as the storage's time would.
    /// </summary>
    [RequestProcessorRegInfo(NeedSameVersion = false, NeedAuth = true, NeedConfig = false, NeedLicense = false, CanExecuteWhenIncorrectState = true)]
    internal class SetOrGetTimeRequestProcessor : SingleObjectRequestProcessor<SetOrGetTimeRequest, SetOrGetTimeRequest.McTimeStatus>
    {
        protected override SetOrGetTimeRequest.McTimeStatus ProcessAndGetResult(SetOrGetTimeRequest request)
        {
            if (request.Action == SetOrGetTimeRequest.SetOrGetTimeAction.SetTime)
            {
                new Gardalor.ClientServer.PlatformServices().GetTimeProvider().SetTimeSync(new DateTime(request.Time, DateTimeKind.Utc));
            }
            return new SetOrGetTimeRequest.McTimeStatus { UtcTicks = DateTime.UtcNow.Ticks };
        }
    }
}

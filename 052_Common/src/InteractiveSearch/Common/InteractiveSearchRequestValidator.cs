using System;
using System.Linq;
using Gardalor;
using Gardalor.Archiving.InteractiveSearch;
using Gardalor.ClientServer;
using Gardalor.Config;

namespace InteractiveSearch.Common
{
    /// <summary>
    /// Lets a search run when it names at least one channel of the server's config, asks for objects,
    /// and gives each channel a time range.
    /// </summary>
    public class InteractiveSearchRequestValidator : IRequestValidator, IService
    {
        private readonly ICommonConfigReader _commonConfigReader;

        public InteractiveSearchRequestValidator(ICommonConfigReader commonConfigReader)
        {
            _commonConfigReader = commonConfigReader;
        }

        public Exception ValidateInteractiveSearchRequest(InteractiveSearchRequest request, ClientRequestData clientData)
        {
            InteractiveSearchParams searchParams = request.SearchParams;
            if (searchParams == null || searchParams.ChannelParams == null || searchParams.ChannelParams.Count == 0)
            {
                return new ArgumentException("The search names no channel");
            }
            if (searchParams.objectsNum <= 0)
            {
                return new ArgumentException("The search asks for no objects");
            }
            CommonConfig config = _commonConfigReader.GetCommonConfig();
            InteractiveSearchChannelParams unknown = searchParams.ChannelParams.FirstOrDefault(c => config.ChannelsConfig.GetChannel(c.Channel) == null);
            if (unknown != null)
            {
                return new ArgumentException("The config has no channel " + unknown.Channel);
            }
            if (searchParams.ChannelParams.Any(c => c.FromTime > c.ToTime))
            {
                return new ArgumentException("A channel's search range ends before it begins");
            }
            return null;
        }
    }
}

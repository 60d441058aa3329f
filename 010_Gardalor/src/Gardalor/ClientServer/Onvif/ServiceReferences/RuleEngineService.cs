/*
 * Builds the endpoint address of the analytics rule engine service by appending a fixed path to a
 * base address.
 */
namespace Gardalor.ClientServer.Onvif.ServiceReferences
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using Gardalor.ClientServer.Onvif.ServiceReferences.Schema;
    using System.ServiceModel;

    using Gardalor.Config;
    using Gardalor.Config.CameraStreams;
    using StreamTypes = Gardalor.StreamTypes;

    using Gardalor.ClientServer.Onvif.ServiceReferences.Analytics;
    using RuleOptions = Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigOptions;


    partial class RuleEngineService : Gardalor.ClientServer.Onvif.ServiceReferences.Analytics.IRuleEnginePort
    {
        /// <summary>
        /// Plain concatenation: the base is used as given, so a trailing slash on it leads to a
        /// doubled slash before the path.
        /// </summary>
        static public string BuildServiceAddress(string baseAddress)
        {
            return baseAddress + "/onvif/analytics";
        }
    }
}

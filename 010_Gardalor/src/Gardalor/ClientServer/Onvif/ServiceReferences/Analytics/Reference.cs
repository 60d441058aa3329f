// The messages and types that the ONVIF analytics contracts (rule engine, analytics engine) name; the
// rule engine service answers with them empty (the rule engine's own messages as message contracts),
// so they have no members.
using System.ServiceModel;

namespace Gardalor.ClientServer.Onvif.ServiceReferences.Analytics
{
    public class Capabilities { }
    public class ConfigDescriptionExtension { }
    public class ConfigDescriptionMessages { }
    public class CreateAnalyticsModulesRequest { }
    public class CreateAnalyticsModulesResponse { }
    [MessageContract(WrapperName = "CreateRules", WrapperNamespace = "http://www.onvif.org/ver20/analytics/wsdl", IsWrapped = true)]
    public class CreateRulesRequest { }
    [MessageContract(WrapperName = "CreateRulesResponse", WrapperNamespace = "http://www.onvif.org/ver20/analytics/wsdl", IsWrapped = true)]
    public class CreateRulesResponse { }
    public class DeleteAnalyticsModulesRequest { }
    public class DeleteAnalyticsModulesResponse { }
    [MessageContract(WrapperName = "DeleteRules", WrapperNamespace = "http://www.onvif.org/ver20/analytics/wsdl", IsWrapped = true)]
    public class DeleteRulesRequest { }
    [MessageContract(WrapperName = "DeleteRulesResponse", WrapperNamespace = "http://www.onvif.org/ver20/analytics/wsdl", IsWrapped = true)]
    public class DeleteRulesResponse { }
    public class GetAnalyticsModuleOptionsRequest { }
    public class GetAnalyticsModuleOptionsResponse { }
    public class GetAnalyticsModulesRequest { }
    public class GetAnalyticsModulesResponse { }
    [MessageContract(WrapperName = "GetRuleOptions", WrapperNamespace = "http://www.onvif.org/ver20/analytics/wsdl", IsWrapped = true)]
    public class GetRuleOptionsRequest { }
    [MessageContract(WrapperName = "GetRuleOptionsResponse", WrapperNamespace = "http://www.onvif.org/ver20/analytics/wsdl", IsWrapped = true)]
    public class GetRuleOptionsResponse { }
    [MessageContract(WrapperName = "GetRules", WrapperNamespace = "http://www.onvif.org/ver20/analytics/wsdl", IsWrapped = true)]
    public class GetRulesRequest { }
    [MessageContract(WrapperName = "GetRulesResponse", WrapperNamespace = "http://www.onvif.org/ver20/analytics/wsdl", IsWrapped = true)]
    public class GetRulesResponse { }
    public class ItemListDescriptionElementItemDescription { }
    public class ItemListDescriptionExtension { }
    public class ItemListDescriptionSimpleItemDescription { }
    public class MessageDescription { }
    public class ModifyAnalyticsModulesRequest { }
    public class ModifyAnalyticsModulesResponse { }
    [MessageContract(WrapperName = "ModifyRules", WrapperNamespace = "http://www.onvif.org/ver20/analytics/wsdl", IsWrapped = true)]
    public class ModifyRulesRequest { }
    [MessageContract(WrapperName = "ModifyRulesResponse", WrapperNamespace = "http://www.onvif.org/ver20/analytics/wsdl", IsWrapped = true)]
    public class ModifyRulesResponse { }
    public class SupportedAnalyticsModules { }
    public class SupportedRulesExtension { }
}

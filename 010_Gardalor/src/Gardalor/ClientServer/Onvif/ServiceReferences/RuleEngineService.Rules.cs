namespace Gardalor.ClientServer.Onvif.ServiceReferences
{
    using System.ServiceModel;
    using Gardalor.ClientServer.Onvif.ServiceReferences.Analytics;

    /// <summary>
    /// The rule engine's operations. The server's rules are its analysts' own settings, which it does not
    /// describe as ONVIF rules: it answers that it supports and has none, and refuses to create, change
    /// or delete one.
    /// </summary>
    partial class RuleEngineService
    {
        public SupportedRules GetSupportedRules(string ConfigurationToken)
        {
            return new SupportedRules();
        }

        public GetRulesResponse GetRules(GetRulesRequest request)
        {
            return new GetRulesResponse();
        }

        public GetRuleOptionsResponse GetRuleOptions(GetRuleOptionsRequest request)
        {
            return new GetRuleOptionsResponse();
        }

        public CreateRulesResponse CreateRules(CreateRulesRequest request)
        {
            throw RulesAreNotEditable();
        }

        public ModifyRulesResponse ModifyRules(ModifyRulesRequest request)
        {
            throw RulesAreNotEditable();
        }

        public DeleteRulesResponse DeleteRules(DeleteRulesRequest request)
        {
            throw RulesAreNotEditable();
        }

        private static FaultException RulesAreNotEditable()
        {
            return new FaultException(new FaultReason("The server's rules are its analysts' settings and are not edited over ONVIF"),
                FaultCode.CreateReceiverFaultCode("ActionNotSupported", "http://www.onvif.org/ver10/error"));
        }
    }
}

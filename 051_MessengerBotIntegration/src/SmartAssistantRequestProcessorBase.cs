/*
 * Common base for Smart Assistant request processors that adds nothing to RequestProcessorBase.
 */
using Gardalor.MessengerBotIntegration.DataTransferObject;

internal abstract class SmartAssistantRequestProcessorBase : RequestProcessorBase
{
  protected SmartAssistantRequestProcessorBase(SmartAssistantRequest smartAssistantRequest) : base(smartAssistantRequest)
  {
  }
}

/*
 * Implements IChannelEventProcessorsSettings for a list of channels, but each of its eight members
 * throws NotImplementedException. Any caller that attaches, removes, queries or stores
 * event-processor settings through this class gets that exception at the call.
 */
using System;
using Configurator.TabAutomation.ExternalSystems;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    class MultiChannelEventProcessorsSettings : IChannelEventProcessorsSettings
    {
        public bool IsEventProcessorAttached(Guid eventProcId)
        {
            throw new NotImplementedException();
        }

        public void AddAttachedEventProcessor(Guid eventProcId)
        {
            throw new NotImplementedException();
        }

        public bool HasEventProcessorSettings(Guid eventProcId)
        {
            throw new NotImplementedException();
        }

        public void AddEmptyEventProcessorSettings(Guid eventProcId)
        {
            throw new NotImplementedException();
        }
        public void RemoveAttachedEventProcessor(Guid eventProcId)
        {
            throw new NotImplementedException();
        }

        public void RemoveEventProcessorSettings(Guid eventProcId)
        {
            throw new NotImplementedException();
        }

        public void ReplaceSettings(Guid eventProcId, byte[] settings)
        {
            throw new NotImplementedException();
        }

        public bool TryGetSettings(Guid eventProcId, out byte[] deserialyzeData)
        {
            throw new NotImplementedException();
        }
    }
}

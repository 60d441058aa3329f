/*
 * Tracks event processors per channel, keyed by processor id. Attachment and settings each have
 * their own add, check and remove calls, and settings can be replaced as raw bytes.
 */
using System;

namespace Configurator.TabAutomation.ExternalSystems
{
    internal interface IChannelEventProcessorsSettings
    {
        bool IsEventProcessorAttached(Guid eventProcId);
        void AddAttachedEventProcessor(Guid eventProcId);
        bool HasEventProcessorSettings(Guid eventProcId);
        void AddEmptyEventProcessorSettings(Guid eventProcId);
        void RemoveAttachedEventProcessor(Guid eventProcId);
        void RemoveEventProcessorSettings(Guid eventProcId);
        void ReplaceSettings(Guid eventProcId, byte[] settings);
        /// <summary>
        /// Follows the Try pattern, so check the returned bool before using the out array.
        /// </summary>
        bool TryGetSettings(Guid eventProcId, out byte[] deserialyzeData);
    }
}

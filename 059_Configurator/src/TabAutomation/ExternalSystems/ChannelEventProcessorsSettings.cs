/*
 * Exposes one SecChannel's event-processor configuration through IChannelEventProcessorsSettings:
 * a collection of attached processor GUIDs and a map from processor GUID to its settings bytes.
 * Every call reads or writes the channel object given at construction, so changes go straight into
 * that channel rather than into a copy held here. Attachment and settings are kept apart:
 * attaching a processor creates no settings entry, and removing one leaves the other in place.
 */
using System;
using System.Linq;
using Gardalor.Config;

// ReSharper disable once CheckNamespace
namespace Configurator.TabAutomation.ExternalSystems
{
    internal class ChannelEventProcessorsSettings : IChannelEventProcessorsSettings
    {
        private readonly SecChannel _secChannel;

        public ChannelEventProcessorsSettings(SecChannel secChannel)
        {
            _secChannel = secChannel;
        }

        public bool IsEventProcessorAttached(Guid eventProcId)
        {
            return _secChannel.AttachedEventProcessors.Any(a=>a == eventProcId);
        }

        public void AddAttachedEventProcessor(Guid eventProcId)
        {
            _secChannel.AttachedEventProcessors.Add(eventProcId);
        }

        public bool HasEventProcessorSettings(Guid eventProcId)
        {
            return _secChannel.EventProcessorsSettings.ContainsKey(eventProcId);
        }

        public void AddEmptyEventProcessorSettings(Guid eventProcId)
        {
            // Stores null as the settings, so a later TryGetSettings for this id returns true with
            // null data.
            _secChannel.EventProcessorsSettings.Add(eventProcId, null);
        }

        public void RemoveAttachedEventProcessor(Guid eventProcId)
        {
            _secChannel.AttachedEventProcessors.Remove(eventProcId);
        }

        public void RemoveEventProcessorSettings(Guid eventProcId)
        {
            _secChannel.EventProcessorsSettings.Remove(eventProcId);
        }

        public void ReplaceSettings(Guid eventProcId, byte[] settings)
        {
            // Checking the key first makes this an insert-or-overwrite, unlike
            // AddEmptyEventProcessorSettings, which adds without checking.
            if (_secChannel.EventProcessorsSettings.ContainsKey(eventProcId))
            {
                _secChannel.EventProcessorsSettings[eventProcId] = settings;
            }
            else
            {
                _secChannel.EventProcessorsSettings.Add(eventProcId, settings);
            }
        }

        public bool TryGetSettings(Guid eventProcId, out byte[] deserialyzeData)
        {
            return _secChannel.EventProcessorsSettings.TryGetValue(eventProcId, out deserialyzeData);
        }
    }
}

/*
 * Describes the plugin to its host with a fixed Id, name and organization, and Initialize
 * registers the AndromedaExternalAction type with the given host.
 */
using System;
using Gardalor;

using Andromeda;

namespace Andromeda
{
    [PluginGUINameAttribute("AndromedaPlugin")]
    [PluginHasSettingsAttribute]
    public class AndromedaPlugin : IPlugin
    {
        public Guid Id
        {
            // A new Guid is parsed from the same literal on every read, so every call returns an
            // equal Id.
            get { return new Guid("11054817-12A5-4B00-BA53-2D5B17D0A09E"); }
        }
        public string Name
        {
            get { return "AndromedaPlugin"; }
        }
        public string Organization
        {
            get { return "MACROSCOP SDK"; }
        }

        public void Initialize(IPluginHost host)
        {
            host.RegisterExternalAction(typeof(AndromedaExternalAction));
        }

    }
}

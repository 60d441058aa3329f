/// <summary>
/// Presents a plugin with a fixed identifier, name and platform label, and on initialization
/// registers one external action type with the host.
/// </summary>
[Gardalor.PluginGUIName("AndromedaPlugin")]
[Gardalor.PluginHasSettings]
public class AndromedaPlugin : Gardalor.IPlugin {
    public AndromedaPlugin() {
    }
    public System.Guid Id {
        get {
            return new System.Guid("11054817-12A5-4B00-BA53-2D5B17D0A09E");
        }
    }
    public string Name {
        get {
            return "AndromedaPlugin";
        }
    }
    public string PlatformName {
        get {
            return "MACROSCOP SDK";
        }
    }
    public void Initialize(Gardalor.IPluginHost host) {
        // The type is passed rather than an instance, so the host decides when to construct the
        // action.
        host.RegisterExternalAction(typeof(Andromeda.AndromedaExternalAction));
    }
}

/*
 * Registers a tampering plugin with a host. Initialization stores a shared logger and registers
 * the alert event type. Legacy settings are deserialized through a binder that maps stored type
 * names onto the current tampering types.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Timers;
using Gardalor;
using Gardalor.Analysis;
using System.Runtime.InteropServices;
using Localization;
using Tampering.Common;

public static class PluginLogging {
  private static IMcLogger _logger;

  public static IMcLogger Logger {
    get { return _logger; }
    private set { _logger = value; }
  }

  /// <summary>
  /// Called from TamperingPlugin.Initialize; until then Logger stays null.
  /// </summary>
  public static void Initialize(IPluginHost host) {
    Logger = host.GetLogManager().GetLogger("Tampering");
  }
}

[Guid("2da2778d-cb72-4117-a486-40286100893a")]
class TamperingPlugin : IPlugin {
  public Guid Id {
    // Must match the Guid attribute on the class.
    get { return new Guid("2da2778d-cb72-4117-a486-40286100893a"); }
  }

  public string Name {
    get { return Localization.Strings.Plugins.Tampering.TamperingPluginName; }
  }

  public string Author {
    get { return "Example Vision Ltd"; }
  }

  public void Initialize(IPluginHost host) {
    PluginLogging.Initialize(host);
    host.RegisterExternalEvent(typeof (TamperingAlertEvent));
  }
}

public class TamperingSettingsCompatibility : AnalystSettingsCompatibilityAttribute {
  public override object Deserialize(byte[] data, SerializationBinder binder = null) {
    TamperingTypeBinder typeBinder = new TamperingTypeBinder();

    return SettingsSerializer.DeserializeByLegacyBer(data, typeBinder);
  }
}

class TamperingTypeBinder : SerializationBinder {
  public override Type BindToType(string assemblyName, string typeName) {
    // Matching is by substring and checks "TamperingType" first, so a name containing both
    // substrings binds to TamperingType.
    if (typeName.Contains("TamperingType")) {
      return typeof (TamperingType);
    } else if (typeName.Contains("TamperingSettings")) {
      return typeof (TamperingSettings);
    }

    // Any other type name gets no binding from this binder.
    return null;
  }
}

/*
 * Plugin entry point for the host. Id, Name and Description expose fixed values. Initialize stores
 * a logger named "ZKBioSecurity" and the host's JSON converter in static properties and registers
 * ZkBioSecurityRawEvent. Because these statics are shared, each Initialize call replaces them.
 * ModelResolver.ToModel needs JsonConverter to be set before it parses any JSON string.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Gardalor;
using ZkBioSecurity;

[Guid("B80EDA59-7BA3-4E7B-A3EE-BCBED87404F6"), PluginGUILocalizedName("Plugins.Integration.ZkBioSecurity.PluginName")]
public class ZkBioSecurityPlugin : IPlugin
{
  /// Guid ресурса плагина
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private readonly Guid _resourceId = new Guid ("552955FE-49D4-426E-AE0A-F56355CE58C3");
  public const string PluginGuid = "D80274FC-04E0-41BC-B3D4-051130F8707D";
  /// <summary>
  /// Returns the resource GUID field, which differs from both the class's Guid attribute and
  /// PluginGuid.
  /// </summary>
  public Guid Id {
    get { return _resourceId; } //ID ресурса модуля
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private readonly string _name = "Plugins.Integration.ZkBioSecurity.PluginName";

  /// <summary>
  /// Returns a localization key rather than display text.
  /// </summary>
  public string Name {
    get {return _name;} // Название протокола в меню интеграции на основной форме Интегратора
  }
  
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private readonly string _description = string.Empty;

  public string Description {
    get {return _description;}
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private static IMcLogger _logger;
  public static IMcLogger Logger
  {
    get { return _logger; } 
    set { _logger = value; }
  }



  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private static IJsonConverter _jsonConverter;
  public static IJsonConverter JsonConverter
  {
    get => _jsonConverter;
    private set => _jsonConverter = value;
  }

  public void Initialize(IPluginHost host)
  {
    ZkBioSecurityPlugin.Logger = host.GetLogManager().GetLogger("ZKBioSecurity");
    host.RegisterExternalEvent(typeof(ZkBioSecurityRawEvent));
    JsonConverter = host.GetJsonConverter();
  }
}

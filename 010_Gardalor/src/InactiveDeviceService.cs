/*
 * Removes push devices whose tokens the push transport reports as unregistered, once at start-up
 * and then on a recurring timer. Each pass fetches the token list for Android and then for Apple,
 * parses it from XML, and removes a token-only device record for each entry from the shared device
 * service. A pass does nothing while the device service has no devices, and a parse failure is
 * logged and treated as an empty list.
 */
using Gardalor;
using Gardalor.ActiveDirectory;
using Gardalor.Config;
using Gardalor.MobilePush;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;
using System.Xml.Serialization;

public class InactiveDeviceService : IService, IDisposable, IManagedService
{
  /// <summary>
  /// 1000 * 60 * 60 * 24 = 86,400,000 ms, so passes repeat every 24 hours.
  /// </summary>
  private const int UpdateInactiveDevicesIntervalMs = 1000 * 60 * 60 * 24;
  private readonly Timer updateInactiveDevicesTimer;
  private readonly IMobilePushDeviceService mobilePushDeviceService;

  public InactiveDeviceService(IMobilePushDeviceService deviceService)
  {
    mobilePushDeviceService = deviceService;
    // The timer is created idle; it gets its handler and starts only in Stop.
    updateInactiveDevicesTimer = new Timer(UpdateInactiveDevicesIntervalMs);
  }

  public void Stop()
  {
    updateInactiveDevicesTimer.Elapsed += OnTimedEvent;
    updateInactiveDevicesTimer.Start();
    // Runs a pass right away, since the first timer tick comes a full interval later.
    UpdateInactiveDevices();
  }

  private void OnTimedEvent(object source, ElapsedEventArgs e)
  {
    UpdateInactiveDevices();
  }

  private void UpdateInactiveDevices()
  {
    var devices = mobilePushDeviceService.Devices;
    // A null or empty device list skips the transport calls for both platforms.
    if (devices == null || !devices.Any())
    {
      return;
    }
    ParseSerializedAndroidInactiveDevices();
    ParseSerializedAppleInactiveDevices();
  }

  private void ParseSerializedAndroidInactiveDevices()
  {
    var unregisteredAndroidDevices =
      GetUnregisteredUsersTokens(MobilePushOs.Android).Select(
        token =>
        {
          var device = new MobilePushAndroidDeviceInfo();
          device.Token = token;
          return device;
        });
    foreach (var unregisteredAndroidDevice in unregisteredAndroidDevices)
    {
      // Each inactive Android token is wrapped in a device info holding only the token before
      // being removed from the device service.
      mobilePushDeviceService.RemoveDevice(unregisteredAndroidDevice);
    }
  }

  private void ParseSerializedAppleInactiveDevices()
  {
    var unregisteredAppleDevices =
      GetUnregisteredUsersTokens(MobilePushOs.Apple).Select(
        token =>
        {
          var device = new MobilePushAppleDeviceInfo();
          device.Token = token;
          return device;
        });
    foreach (var unregisteredAppleDevice in unregisteredAppleDevices)
    {
      mobilePushDeviceService.RemoveDevice(unregisteredAppleDevice);
    }
  }

  private IEnumerable<string> GetUnregisteredUsersTokens(MobilePushOs pushOs)
  {
    var messagesHandler = new PushTransport();
    var devices = new List<string>();
    var stringContent = messagesHandler.GetUnregisteredDevicesTokens(pushOs);
    // An empty response means there are no unregistered tokens, so deserialization is skipped and
    // an empty list is returned.
    if (stringContent != string.Empty)
    {
      var inactiveDevicesTokens = DeserializeInactiveDevices(stringContent);
      devices.AddRange(inactiveDevicesTokens.GetTokens());
    }
    return devices;
  }

  private InactiveDeviceList DeserializeInactiveDevices(string data)
  {
    try
    {
      var serializer = new XmlSerializer(typeof(InactiveDeviceList));
      using (var reader = new StringReader(data))
      {
        return (InactiveDeviceList)serializer.Deserialize(reader);
      }
    }
    catch (Exception ex)
    {
      LoggerFactory.LogException(ex, "exception while deserialize inactive devices");
    }
    // Reached only when deserialization threw; the empty list makes the caller remove nothing.
    return new InactiveDeviceList();
  }

  public void Dispose()
  {
    // Stops further ticks; the elapsed handler stays attached to the timer.
    updateInactiveDevicesTimer.Stop();
  }
}

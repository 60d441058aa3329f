/*
 * Holds the settings used to start the kernel as plain settable properties, and only the three
 * channel counts are checked on assignment. A new instance allows the maximum of 16 channels of
 * each kind and turns on the integrated log subsystem and system-info logging. Every other flag
 * stays false and every reference stays null.
 */
using System.Reflection;
using Dalledor.Verify;
using Recar2.Algorithms;
using Recar2.Protection;

namespace Recar2.Core
{
  internal sealed class KernelInitializationParameters
  {
    /// <summary>
    /// Upper bound for each channel count and the starting value of all three.
    /// </summary>
    private const int ChannelMaxCount = 16;

    private int _imageProcessChannelCount;
    private int _videoProcessChannelCount;
    private int _videoOnlyViewChannelCount;

    public KernelInitializationParameters()
    {
      _imageProcessChannelCount = ChannelMaxCount;
      _videoProcessChannelCount = ChannelMaxCount;
      _videoOnlyViewChannelCount = ChannelMaxCount;

      UseIntegratedLogSubsystem = true;
      LogSystemInfo = true;
    }

    public ProgramKind ProgramKind { get; set; }

    public string LogDirectory { get; set; }

    public bool IsTablet { get; set; }

    public IProtectionActivateController ProtectionActivateController { get; set; }

    public IProtectionService ProtectionService { get; set; }

    public IKnownPlatesListProvider KnownPlatesListProvider { get; set; }

    public Assembly VersionAssembly { get; set; }

    public int ImageProcessChannelCount
    {
      get => _imageProcessChannelCount;
      set
      {
        // Argument.IsInRange checks value against 0 and ChannelMaxCount before the field is
        // written; the other two counts use the same check.
        Argument.IsInRange(0, value, ChannelMaxCount, "value");
        _imageProcessChannelCount = value;
      }
    }

    public int VideoProcessChannelCount
    {
      get => _videoProcessChannelCount;
      set
      {
        Argument.IsInRange(0, value, ChannelMaxCount, "value");
        _videoProcessChannelCount = value;
      }
    }

    public int VideoOnlyViewChannelCount
    {
      get => _videoOnlyViewChannelCount;
      set
      {
        Argument.IsInRange(0, value, ChannelMaxCount, "value");
        _videoOnlyViewChannelCount = value;
      }
    }

    public bool UseIntegratedLogSubsystem { get; set; }

    public bool LogSystemInfo { get; set; }

    public bool AllowRemoteKeys { get; set; }

    public bool DenormalizeToCyrillic { get; set; }

    public string LicenseFileLocation { get; set; }

  }
}

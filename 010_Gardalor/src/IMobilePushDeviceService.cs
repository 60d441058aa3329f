/*
 * Manages registered mobile push devices and exposes them as an enumerable; add, remove and lookup
 * each report a bool.
 */
using System.Collections.Generic;
using Gardalor;
using Gardalor.MobilePush;

public interface IMobilePushDeviceService : IService{
    IEnumerable<MobilePushDeviceInfo> Devices { get; }
    bool AddDevice(MobilePushDeviceInfo pushInfo);
    bool RemoveDevice(MobilePushDeviceInfo pushInfo);
    bool HasDevice(MobilePushDeviceInfo pushInfo);
}

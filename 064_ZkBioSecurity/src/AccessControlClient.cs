/*
 * Builds one DeviceSyncPayload holding devices, doors and readers. It pages through three list
 * endpoints and turns each result into a list of AccessRecord entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

public class AccessControlClient
{
    /// <summary>
    /// Created once in the constructor and shared by all three queries.
    /// </summary>
    private readonly PagedDeviceClient _deviceClient;
    public AccessControlClient(IDeviceCommandSender commandSender) {
        _deviceClient = new PagedDeviceClient(commandSender);
    }

    /// <summary>
    /// The three fetches run one after another, not concurrently, and the same token is passed to
    /// each.
    /// </summary>
    public async Task<DeviceSyncPayload> GetSnapshotAsync(CancellationToken cancellationToken) {
        var devices = await GetDevicesAsync(cancellationToken);
        var doors = await GetDoorsAsync(cancellationToken);
        var readers = await GetReadersAsync(cancellationToken);
        return new DeviceSyncPayload() {
            Devices = devices,
            Doors = doors,
            Readers = readers
        };
    }

    private async Task<List<AccessRecord>> GetDevicesAsync(CancellationToken cancellationToken) {
        var apiQuery = "/api/device/accList";
        return await QueryAsync<DeviceInfo>(apiQuery, cancellationToken);
    }

    private async Task<List<AccessRecord>> GetDoorsAsync(CancellationToken cancellationToken) {
        var apiQuery = "/api/door/list";
        return await QueryAsync<DeviceStatus>(apiQuery, cancellationToken);
    }

    private async Task<List<AccessRecord>> GetReadersAsync(CancellationToken cancellationToken) {
        var apiQuery = "/api/reader/accList";
        return await QueryAsync<DoorReaderInfo>(apiQuery, cancellationToken);
    }

    /// <summary>
    /// Sends an empty parameter set, so every request differs only by endpoint and item type. The
    /// paged client is relied on to gather all pages.
    /// </summary>
    private async Task<List<AccessRecord>> QueryAsync<T>(string apiQuery, CancellationToken cancellationToken) {
        var parameters = new Dictionary<string, string>();
        var items = await _deviceClient.GetAllPagesAsync<T>(apiQuery, parameters, cancellationToken);
        // Every returned item must be an AccessRecord at run time, or Cast throws
        // InvalidCastException once ToList enumerates it.
        return items.Cast<AccessRecord>().ToList();
    }
}

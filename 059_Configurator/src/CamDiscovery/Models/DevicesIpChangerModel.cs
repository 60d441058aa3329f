/*
 * Changes the network address of discovered devices through their model drivers. For each
 * DeviceIpViewModel it builds connection parameters and an IpChangeRequiredInfo, and calls the
 * driver's ChangeIpAddress. It then turns the outcome into an IpChangeStatus and logs each
 * attempt. SetIpAdresses handles a single device on the calling thread and runs several in
 * parallel. All results go into one dictionary keyed by device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.IpDevices;
using Gardalor.IpDevices.Discovery;
using Gardalor.IpDevices.Exceptions;
using Gardalor.IpDevices.IP;
using Gardalor.RealTimeFrameProviding;
using Configurator.CamDiscovery.ViewModels;

namespace Configurator.CamDiscovery.Models
{
    /// <summary>
    /// UnauthorizedException maps to AuthorizationError and any other exception maps to
    /// UnknownError.
    /// </summary>
    public enum IpChangeStatus
    {
        Done,
        AuthorizationError,
        UnknownError
    }

    internal class DevicesIpChangerModel
    {
        /// <summary>
        /// Logger named "IpChangerLog", used by every attempt, including parallel ones.
        /// </summary>
        readonly IMcLogger _logger;

        public DevicesIpChangerModel()
        {
            _logger = McLogManager.GetLogger("IpChangerLog");
        }

        IpChangeStatus ChangeOnesAddress(DeviceIpViewModel device)
        {
            // Each attempt gets a fresh Guid, and the third argument is passed as 0. Login and
            // password come from the device's DevInfo.
            ConnectionParameters connectionParameters = new ConnectionParameters(Guid.NewGuid(),
                                                                                 device.CurrentAddress,
                                                                                 0,
                                                                                 device.DeviceId,
                                                                                 login: device.DevInfo.Login,
                                                                                 password:device.DevInfo.Password);
            // An empty gateway or mask string becomes null instead of being passed on as empty
            // text.
            IpChangeRequiredInfo requiredInfo = new IpChangeRequiredInfo()
            {
                EnableDHCP = device.IsDHCPMode,
                NewAddress = device.NewAddress,
                GatewayAddress = device.NewGateway != "" ? device.NewGateway : null,
                SubNetMask = device.NewMask != "" ? device.NewMask : null,
                LinkLocalAddress = device.LinkLocalAddress
            };
            // Shared context for all three log lines of this attempt.
            string devMainMessage = $"address - {connectionParameters.Address}New Address - {device.NewAddress}, model - {device.Vendor} {device.Model}";
            try
            {
                _logger.LogInfo($"Attempt to change the address on the camera, {devMainMessage}");
                // Any exception from the driver lookup or from the call itself ends in one of the
                // catches below, so this method never throws.
                UniversalDevDriverManager.GetInstance().DevTypes[device.DeviceId].ChangeIpAddress(connectionParameters, requiredInfo);
                // After a successful call the thread blocks for 5 seconds before reporting Done.
                // In the parallel path this holds a worker thread for each device.
                Thread.Sleep(5000);
                return IpChangeStatus.Done;
            }
            catch (UnauthorizedException e)
            {
                _logger.LogException(e, $"Invalid login and password when trying to change the IP address of the camera, {devMainMessage}");
                return IpChangeStatus.AuthorizationError;
            }
            catch (Exception ex)
            {
                _logger.LogException(ex, $"Unknown error when trying to change the IP address of the camera, {devMainMessage}");
                return IpChangeStatus.UnknownError;
            }
        }

        /// <summary>
        /// Returns one status per input device. Empty input gives an empty dictionary. A device
        /// listed twice makes Add throw on the duplicate key.
        /// </summary>
        public Dictionary<DeviceIpViewModel, IpChangeStatus> SetIpAdresses(IEnumerable<DeviceIpViewModel> devices)
        {
            // Materializes the sequence once, reusing it if it is already an array, so the devices
            // are not enumerated twice.
            var forChange = devices as DeviceIpViewModel[] ?? devices.ToArray();
            var result = new Dictionary<DeviceIpViewModel, IpChangeStatus>();
            // A single device is handled directly on the calling thread without Parallel.ForEach.
            if(forChange.Length == 1)
            {
                var ipChangeStatus = ChangeOnesAddress(forChange[0]);
                result.Add(forChange[0], ipChangeStatus);
                return result;
            }

            Parallel.ForEach(forChange, deviceInfo =>                   
            {
                var ipChangeStatus = ChangeOnesAddress(deviceInfo);
                // Dictionary is not thread-safe, so writes from parallel iterations are serialized
                // by locking on the result itself.
                lock (result)
                {
                    result.Add(deviceInfo, ipChangeStatus);
                }
            });
            return result;
        }
    }
}

/*
 * Reads and changes adapter IP settings through the WMI class Win32_NetworkAdapterConfiguration,
 * and lists interfaces through NetworkInterface. GetNetworkAdapters maps each IP-enabled
 * configuration instance to a NetworkAdapterInfo. SetAdapterParameters locates one instance with
 * FindAdapter, invokes WMI methods on it and checks each result with CheckReturnValue. The reading
 * and lookup paths both skip instances that IsIpEnabled rejects. Reading methods log errors and
 * return what they gathered, while the writing method wraps failures in
 * SetNetworkAdapterParametersException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using Gardalor;
using Gardalor.PlatformDependent.Network.Exceptions;


internal class NetworkAdapterQuery : INetworkAdapterQuery
{
	private const string AdapterConfigurationClass = "Win32_NetworkAdapterConfiguration";
	private const string ServiceNameProperty = "ServiceName";
	private const string MacAddressProperty = "MACAddress";
	private const string DhcpEnabledProperty = "DHCPEnabled";
	private const string DescriptionProperty = "Description";
	private const string IpAddressProperty = "IPAddress";
	private const string IpSubnetProperty = "IPSubnet";
	private const string SubnetMaskParameter = "SubnetMask";
	private const string DefaultIpGatewayProperty = "DefaultIPGateway";
	private const string GatewayCostMetricParameter = "GatewayCostMetric";
	private const string DnsHostNameProperty = "DNSHostName";
	private const string DnsServerSearchOrderProperty = "DNSServerSearchOrder";
	private const string IpEnabledProperty = "ipEnabled";
	private const string EnableStaticMethod = "EnableStatic";
	private const string SetGatewaysMethod = "SetGateways";
	private const string SetDnsServerSearchOrderMethod = "SetDNSServerSearchOrder";
	private const string EnableDhcpMethod = "EnableDHCP";

	public List<NetworkAdapterInfo> GetNetworkAdapters()
	{
		// Never throws: a failure on one instance is logged and that instance skipped, while a
		// failure enumerating the class is logged and returns what was collected so far.
		var adapters = new List<NetworkAdapterInfo>();
		try
		{
			using (var managementClass = new ManagementClass(AdapterConfigurationClass))
				using (var instances = managementClass.GetInstances())
					foreach (var managementObject in instances.Cast<ManagementObject>())
					{
						NetworkAdapterInfo adapterInfo = null;
						try
						{
							adapterInfo = CreateAdapterInfo(managementObject);
						}
						catch (Exception ex)
						{
							LogManager.LogError(ex, "Errors occurred when reading one or more network adapters");
						}

						// Null comes both from instances with IP disabled and from a failed read,
						// so both are left out.
						if (adapterInfo != null)
						{
							adapters.Add(adapterInfo);
						}
					}
		}
		catch (Exception ex)
		{
			LogManager.LogError(ex, "An error occurred when a network adapter configuration is received");
		}

		return adapters;
	}

	public IEnumerable<NetworkInterfaceInfo> GetNetworkInterfaces()
	{
		var interfaces = new List<NetworkInterfaceInfo>();
		try
		{
			// An exception on any interface stops the loop and returns the interfaces gathered
			// before it.
			foreach (var networkInterface in NetworkInterface.GetAllNetworkInterfaces())
			{
				string description = networkInterface.Description;
				string interfaceType = networkInterface.NetworkInterfaceType.ToString();
				long speed = networkInterface.Speed;
				var interfaceInfo = new NetworkInterfaceInfo(description, interfaceType, speed);
				interfaces.Add(interfaceInfo);
			}
		}
		catch (Exception ex)
		{
			LogManager.LogError(ex, "Error while getting network interfaces");
		}

		return interfaces;
	}

	/// <summary>
	/// Создание объекта информации о сетевом адаптере
	/// </summary>
	/// <param name="managementObject">Объект управления</param>
	/// <returns></returns>
	private static NetworkAdapterInfo CreateAdapterInfo(ManagementObject managementObject)
	{
		if (!IsIpEnabled(managementObject))
			return null;

		// Array properties that are missing stay null, and a DHCPEnabled value that is not a bool
		// becomes false.
		var adapterInfo = new NetworkAdapterInfo
		{
			IsDhcpEnabled = (managementObject[DhcpEnabledProperty] as bool?) ?? false,
			Description = managementObject[DescriptionProperty] as string,
			ServiceName = managementObject[ServiceNameProperty] as string,
			MacAddress = managementObject[MacAddressProperty] as string,
			IpAddresses = managementObject[IpAddressProperty] as string[],
			IpSubnets = managementObject[IpSubnetProperty] as string[],
			DefaultIpGateways = managementObject[DefaultIpGatewayProperty] as string[]
		};

		// DNS servers are copied only when a host name is present and the search order is a string
		// array; otherwise DnsServers keeps its default.
		if (managementObject[DnsHostNameProperty] != null)
		{
			if (managementObject[DnsServerSearchOrderProperty] is string[])
			{
				adapterInfo.DnsServers = (string[])managementObject[DnsServerSearchOrderProperty];
			}
		}

		return adapterInfo;
	}

	private static bool IsIpEnabled(ManagementObject managementObject)
	{
		object ipEnabled = managementObject[IpEnabledProperty];
		// Only an explicit false rejects the instance, and a null or non-bool value counts as
		// enabled.
		if (ipEnabled is bool && !(bool)ipEnabled)
		{
			// IP отключен для данного устройства
			return false;
		}

		return true;
	}

	/// <summary>
	/// Получение управляемого объекта по имени сервиса и/или MAC-адресу
	/// </summary>
	/// <param name="serviceName">Имя сервиса</param>
	/// <param name="macAddress">MAC-адрес</param>
	/// <returns>Найденный управляемый объект</returns>
	private static ManagementObject FindAdapter(string serviceName, string macAddress)
	{
		using (var managementClass = new ManagementClass(AdapterConfigurationClass))
			using (var instances = managementClass.GetInstances())
				foreach (var managementObject in instances.Cast<ManagementObject>())
				{
					if (!IsIpEnabled(managementObject))
						continue;

					// With both inputs given, service name and MAC must both match, and with one
					// given only that one is compared, ignoring case. With neither, nothing
					// matches and NetworkAdapterNotFoundException is thrown after the loop. The
					// first match wins.
					if (!string.IsNullOrEmpty(serviceName) && !string.IsNullOrEmpty(macAddress))
					{
						var adapterServiceName = managementObject[ServiceNameProperty] as string;
						var adapterMacAddress = managementObject[MacAddressProperty] as string;
						if (string.Compare(adapterServiceName, serviceName, StringComparison.InvariantCultureIgnoreCase) == 0
							&& string.Compare(adapterMacAddress, macAddress, StringComparison.InvariantCultureIgnoreCase) == 0)
						{
							return managementObject;
						}
					}
					else if (!string.IsNullOrEmpty(serviceName))
					{
						var adapterServiceName = managementObject[ServiceNameProperty] as string;
						if (string.Compare(adapterServiceName, serviceName, StringComparison.InvariantCultureIgnoreCase) == 0)
						{
							return managementObject;
						}
					}
					else if (!string.IsNullOrEmpty(macAddress))
					{
						var adapterMacAddress = managementObject[MacAddressProperty] as string;
						if (string.Compare(adapterMacAddress, macAddress, StringComparison.InvariantCultureIgnoreCase) == 0)
						{
							return managementObject;
						}
					}
				}

		// Сетевой адаптер не найден
		throw new NetworkAdapterNotFoundException();
	}

	private static void CheckReturnValue(ManagementBaseObject result, string methodName)
	{
		// 0 means success and 1 means success with a reboot required.
		uint returnValue = result == null ? 0 : Convert.ToUInt32(result["ReturnValue"]);
		if (returnValue != 0 && returnValue != 1)
			throw new InvalidOperationException(methodName + " returned " + returnValue);
	}

	public void SetAdapterParameters(string serviceName, string macAddress, bool useDhcp, string[] ipAddresses, string[] subnetMasks, string[] gateways, string[] dnsServers)
	{
		try
		{
			var adapter = FindAdapter(serviceName, macAddress);

			// In DHCP mode the address, mask, gateway and DNS arguments are ignored: EnableDHCP
			// runs first, then SetDNSServerSearchOrder with a null list.
			if (useDhcp)
			{
				var dnsParameters = adapter.GetMethodParameters(SetDnsServerSearchOrderMethod);
				dnsParameters[DnsServerSearchOrderProperty] = null;

				CheckReturnValue(adapter.InvokeMethod(EnableDhcpMethod, null, null), EnableDhcpMethod);
				CheckReturnValue(adapter.InvokeMethod(SetDnsServerSearchOrderMethod, dnsParameters, null), SetDnsServerSearchOrderMethod);
			}
			else
			{
				// EnableStatic, SetGateways and SetDNSServerSearchOrder run in this order, and a
				// failing return code throws at once, so later steps are skipped while earlier
				// ones have already been applied.
				var parameters = adapter.GetMethodParameters(EnableStaticMethod);
				parameters[IpAddressProperty] = ipAddresses;
				parameters[SubnetMaskParameter] = subnetMasks;
				CheckReturnValue(adapter.InvokeMethod(EnableStaticMethod, parameters, null), EnableStaticMethod);

				parameters = adapter.GetMethodParameters(SetGatewaysMethod);
				parameters[DefaultIpGatewayProperty] = gateways;
				// One metric of 1 is sent however many gateways are given.
				parameters[GatewayCostMetricParameter] = new int[] { 1 };
				CheckReturnValue(adapter.InvokeMethod(SetGatewaysMethod, parameters, null), SetGatewaysMethod);

				parameters = adapter.GetMethodParameters(SetDnsServerSearchOrderMethod);
				parameters[DnsServerSearchOrderProperty] = dnsServers;
				CheckReturnValue(adapter.InvokeMethod(SetDnsServerSearchOrderMethod, parameters, null), SetDnsServerSearchOrderMethod);
			}
		}
		catch (NetworkAdaptersServiceException)
		{
			// NetworkAdaptersServiceException and its subtypes pass through unchanged, and any
			// other exception, including CheckReturnValue's InvalidOperationException, is wrapped.
			throw;
		}
		catch (Exception ex)
		{
			throw new SetNetworkAdapterParametersException("Could not set the network adapter parameters", ex);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Configurator.TabApplying
{
    /// <summary>
    /// Hands out multicast group addresses from ranges ("224.2.2.1-224.2.250.250"), each address
    /// once: an address is free while it lies in a range and was not taken.
    /// </summary>
    internal class MulticastIntervalsFinder
    {
        private readonly List<Tuple<uint, uint>> _intervals;
        private readonly HashSet<uint> _taken = new HashSet<uint>();

        public MulticastIntervalsFinder(IEnumerable<string> intervals)
        {
            _intervals = intervals
                .Select(interval => interval.Split('-'))
                .Where(bounds => bounds.Length == 2 && ToNumber(bounds[0]).HasValue && ToNumber(bounds[1]).HasValue)
                .Select(bounds => Tuple.Create(ToNumber(bounds[0]).Value, ToNumber(bounds[1]).Value))
                .ToList();
        }

        public bool IsFreeGroup(string group)
        {
            var address = ToNumber(group);
            return address.HasValue && !_taken.Contains(address.Value)
                && _intervals.Any(interval => interval.Item1 <= address.Value && address.Value <= interval.Item2);
        }

        /// <summary>Marks the address as taken.</summary>
        public void SetFreeGroup(string group)
        {
            var address = ToNumber(group);
            if (address.HasValue)
            {
                _taken.Add(address.Value);
            }
        }

        /// <summary>Takes the lowest free address; false when every address of the ranges is taken.</summary>
        public bool TryGetFreeGroup(ref string group)
        {
            foreach (var interval in _intervals)
            {
                for (var address = interval.Item1; address <= interval.Item2 && address >= interval.Item1; address++)
                {
                    if (_taken.Add(address))
                    {
                        group = ToAddress(address);
                        return true;
                    }
                }
            }
            return false;
        }

        private static uint? ToNumber(string address)
        {
            if (!IPAddress.TryParse(address ?? string.Empty, out IPAddress parsed) || parsed.GetAddressBytes().Length != 4)
            {
                return null;
            }
            var bytes = parsed.GetAddressBytes();
            return (uint)bytes[0] << 24 | (uint)bytes[1] << 16 | (uint)bytes[2] << 8 | bytes[3];
        }

        private static string ToAddress(uint number)
        {
            return string.Join(".", number >> 24, (number >> 16) & 255, (number >> 8) & 255, number & 255);
        }
    }
}

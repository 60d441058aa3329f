// Stands in for NModbus4's ModbusUtility (the library isn't served here): the CRC of Modbus RTU frames.
namespace Modbus.Utility
{
    public static class ModbusUtility
    {
        /// <summary>The CRC-16 (polynomial 0xA001, start 0xFFFF) of the bytes, low byte first as RTU frames carry it.</summary>
        public static byte[] CalculateCrc(byte[] data)
        {
            return CalculateCrc(data, data.Length);
        }

        public static byte[] CalculateCrc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return new[] { (byte)(crc & 0xFF), (byte)(crc >> 8) };
        }
    }
}

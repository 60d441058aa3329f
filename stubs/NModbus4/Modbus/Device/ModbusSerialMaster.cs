// Stands in for NModbus4's ModbusSerialMaster (the library isn't served here): a Modbus RTU master on an open
// serial port. Each call sends one request frame (slave, function, data, CRC) and reads the slave's answer
// within the port's read timeout: function 3 reads holding registers, 6 writes one, 16 writes several.
using System;
using System.IO;
using System.IO.Ports;
using Modbus.Utility;

namespace Modbus.Device
{
    public class ModbusSerialMaster : IModbusSerialMaster
    {
        private readonly SerialPort _port;

        private ModbusSerialMaster(SerialPort port)
        {
            _port = port;
        }

        public static ModbusSerialMaster CreateRtu(SerialPort serialPort)
        {
            return new ModbusSerialMaster(serialPort);
        }

        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] answer = Execute(slaveAddress, 3, new[] { Hi(startAddress), Lo(startAddress), Hi(numberOfPoints), Lo(numberOfPoints) }, 1 + 2 * numberOfPoints);
            var registers = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
                registers[i] = (ushort)(answer[3 + 2 * i] << 8 | answer[4 + 2 * i]);
            return registers;
        }

        public void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            Execute(slaveAddress, 6, new[] { Hi(registerAddress), Lo(registerAddress), Hi(value), Lo(value) }, 4);
        }

        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            var body = new byte[5 + 2 * data.Length];
            body[0] = Hi(startAddress);
            body[1] = Lo(startAddress);
            body[2] = Hi((ushort)data.Length);
            body[3] = Lo((ushort)data.Length);
            body[4] = (byte)(2 * data.Length);
            for (int i = 0; i < data.Length; i++)
            {
                body[5 + 2 * i] = Hi(data[i]);
                body[6 + 2 * i] = Lo(data[i]);
            }
            Execute(slaveAddress, 16, body, 4);
        }

        public void Dispose()
        {
        }

        /// <summary>Sends the request and returns the answer frame (without its CRC); its data part is dataLength bytes long.</summary>
        private byte[] Execute(byte slave, byte function, byte[] body, int dataLength)
        {
            var request = new byte[2 + body.Length + 2];
            request[0] = slave;
            request[1] = function;
            Array.Copy(body, 0, request, 2, body.Length);
            Array.Copy(ModbusUtility.CalculateCrc(request, request.Length - 2), 0, request, request.Length - 2, 2);
            _port.DiscardInBuffer();
            _port.Write(request, 0, request.Length);

            byte[] head = ReadExactly(2);
            if (head[1] == (function | 0x80))
            {
                byte[] rest = ReadExactly(3);
                CheckCrc(new[] { head[0], head[1], rest[0], rest[1], rest[2] });
                throw new SlaveException(function, rest[0]);
            }
            if (head[0] != slave || head[1] != function)
                throw new IOException(string.Format("Answer of slave {0}, function {1} to a request to slave {2}, function {3}", head[0], head[1], slave, function));
            byte[] tail = ReadExactly(dataLength + 2);
            var frame = new byte[2 + tail.Length];
            head.CopyTo(frame, 0);
            tail.CopyTo(frame, 2);
            CheckCrc(frame);
            return frame;
        }

        private static void CheckCrc(byte[] frame)
        {
            byte[] crc = ModbusUtility.CalculateCrc(frame, frame.Length - 2);
            if (crc[0] != frame[frame.Length - 2] || crc[1] != frame[frame.Length - 1])
                throw new IOException("Answer with a wrong CRC");
        }

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = _port.Read(buffer, read, count - read);
                if (n <= 0)
                    throw new TimeoutException("The slave didn't answer");
                read += n;
            }
            return buffer;
        }

        private static byte Hi(ushort value)
        {
            return (byte)(value >> 8);
        }

        private static byte Lo(ushort value)
        {
            return (byte)value;
        }
    }
}

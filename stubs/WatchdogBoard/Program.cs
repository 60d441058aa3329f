// Stands in for the hardware watchdog board, a device that can't be had here: a Modbus RTU slave with 64
// holding registers on a serial port (19200 baud, 8N1), such as one end of a socat pseudo-terminal pair.
//   WatchdogBoard.exe <port> [slave address, 10 by default]
// It answers function 3 (read holding registers), 6 (write one) and 16 (write several) for its address,
// with exception 2 for registers it doesn't have, and prints each write as "register <n> = <value>".
using System;
using System.IO;
using System.IO.Ports;
using Modbus.Utility;

internal static class Program
{
    private static readonly ushort[] Registers = new ushort[64];

    private static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("WatchdogBoard.exe <port> [slave address]");
            return 2;
        }
        byte address = args.Length > 1 ? byte.Parse(args[1]) : (byte)10;
        using (var port = new SerialPort(args[0], 19200, Parity.None, 8, StopBits.One) { ReadTimeout = SerialPort.InfiniteTimeout })
        {
            port.Open();
            Console.WriteLine("ready");
            while (true)
            {
                byte[] head = Read(port, 2);
                byte function = head[1];
                byte[] body = function == 16 ? Concat(Read(port, 5), null) : Read(port, 4);
                if (function == 16)
                    body = Concat(body, Read(port, body[4]));
                byte[] crc = Read(port, 2);
                byte[] frame = Concat(Concat(head, body), crc);
                byte[] expected = ModbusUtility.CalculateCrc(frame, frame.Length - 2);
                if (expected[0] != crc[0] || expected[1] != crc[1] || head[0] != address)
                    continue;
                Answer(port, address, function, body);
            }
        }
    }

    private static void Answer(SerialPort port, byte address, byte function, byte[] body)
    {
        int start = body[0] << 8 | body[1];
        int value = body[2] << 8 | body[3];
        int count = function == 6 ? 1 : value;
        if (function != 3 && function != 6 && function != 16)
        {
            Send(port, new[] { address, (byte)(function | 0x80), (byte)1 });
            return;
        }
        if (start + count > Registers.Length || count < 1)
        {
            Send(port, new[] { address, (byte)(function | 0x80), (byte)2 });
            return;
        }
        if (function == 3)
        {
            var answer = new byte[3 + 2 * count];
            answer[0] = address;
            answer[1] = 3;
            answer[2] = (byte)(2 * count);
            for (int i = 0; i < count; i++)
            {
                answer[3 + 2 * i] = (byte)(Registers[start + i] >> 8);
                answer[4 + 2 * i] = (byte)Registers[start + i];
            }
            Send(port, answer);
            return;
        }
        for (int i = 0; i < count; i++)
        {
            Registers[start + i] = function == 6 ? (ushort)value : (ushort)(body[5 + 2 * i] << 8 | body[6 + 2 * i]);
            Console.WriteLine("register {0} = {1}", start + i, Registers[start + i]);
        }
        Send(port, new[] { address, function, body[0], body[1], body[2], body[3] });
    }

    private static void Send(SerialPort port, byte[] frame)
    {
        byte[] all = Concat(frame, ModbusUtility.CalculateCrc(frame));
        port.Write(all, 0, all.Length);
    }

    private static byte[] Read(SerialPort port, int count)
    {
        var buffer = new byte[count];
        int read = 0;
        while (read < count)
        {
            int n = port.Read(buffer, read, count - read);
            if (n <= 0)
                throw new EndOfStreamException();
            read += n;
        }
        return buffer;
    }

    private static byte[] Concat(byte[] first, byte[] second)
    {
        if (second == null)
            return first;
        var all = new byte[first.Length + second.Length];
        first.CopyTo(all, 0);
        second.CopyTo(all, first.Length);
        return all;
    }
}

// Stands in for a POS terminal's receipt printer (see PrinterStandIn). Start:
//   mono PosPrinter.exe <port> [codePage=65001]
// Type the lines of a receipt, then "cut" to print them as one receipt; "file <path>" prints a text
// file as one receipt; "quit" stops.
using System;
using System.Collections.Generic;
using System.IO;

namespace PosPrinter
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            int codePage = args.Length > 1 ? int.Parse(args[1]) : 65001;
            using (var printer = new PrinterStandIn(port, codePage))
            {
                printer.Log += Console.WriteLine;
                Console.WriteLine($"printer stream on 127.0.0.1:{port}, code page {codePage}");
                var lines = new List<string>();
                string command;
                while ((command = Console.ReadLine()) != null && command != "quit")
                {
                    if (command == "cut")
                    {
                        printer.PrintReceipt(lines);
                        lines.Clear();
                    }
                    else if (command.StartsWith("file "))
                    {
                        printer.PrintReceipt(File.ReadAllLines(command.Substring(5)));
                    }
                    else
                    {
                        lines.Add(command);
                    }
                }
            }
        }
    }
}

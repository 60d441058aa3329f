using System;
using Gardalor.ClientServer;

/// <summary>
/// Reads commands from its input and answers each on a line of its output: start (the program's start:
/// the watchdog set up and its listeners started), problem (a critical error's report), shutdown (the
/// system shutdown's step), reboot and cpu N (the writer's commands), read N (a register, through the
/// factory's reader).
/// </summary>
internal static class Program
{
    private static void Main()
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ');
            switch (words[0])
            {
                case "start":
                    SessionShutdownHandler.Setup(true, new WatchdogRegisterWriter());
                    SessionShutdownHandler.Subscribe();
                    break;
                case "problem":
                    ServerProblemReporter.Report(ServerProblems.HasServerProblems);
                    break;
                case "shutdown":
                    SessionShutdownHandler.AdditionalOperationOnShutdown();
                    break;
                case "reboot":
                    new WatchdogRegisterWriter().WriteReboot();
                    break;
                case "cpu":
                    new WatchdogRegisterWriter().WriteProcessorUsage(int.Parse(words[1]));
                    break;
                case "read":
                    Console.WriteLine(ModbusWriterFactory.CreateReader().ReadRegister(ushort.Parse(words[1])));
                    continue;
            }
            Console.WriteLine("ok");
        }
    }
}

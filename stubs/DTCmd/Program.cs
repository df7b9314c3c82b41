// Stand-in for DT10's command-line tool DTCmd.exe, which needs DT10 and its trace device.
// It analyses nothing: "-analyze KIND" checks that KIND.csv is in the folder named by the
// environment variable DTCMD_DATA, and "-export KIND FILE" copies that KIND.csv to FILE.
using System;
using System.IO;

namespace DTCmdStub
{
    static class Program
    {
        static int Main(string[] args)
        {
            var data = Environment.GetEnvironmentVariable("DTCMD_DATA") ?? "";
            var csv = Path.Combine(data, args[1] + ".csv");
            if (!File.Exists(csv))
            {
                Console.Error.WriteLine($"no {args[1]} data: {csv} does not exist");
                return 1;
            }
            if (args[0] == "-export")
            {
                try
                {
                    File.Copy(csv, args[2], true);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                    return 1;
                }
            }
            return 0;
        }
    }
}

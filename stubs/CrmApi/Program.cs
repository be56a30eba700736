// Starts the CRM web API stand-in: CrmApi.exe PORT [--token-minutes N] [--data FILE]
using System;
using System.IO;
using System.Threading;

namespace CrmApi
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            double minutes = 30;
            string dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--token-minutes") minutes = double.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture);
                if (args[i] == "--data") dataFile = args[i + 1];
            }
            new CrmServer(dataFile, TimeSpan.FromMinutes(minutes)).Start(port);
            Console.WriteLine("CRM stand-in listening on http://127.0.0.1:{0}/", port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

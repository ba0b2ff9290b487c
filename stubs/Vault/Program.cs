// Stand-in for the vault REST service and its sign-in service, used only to run and test the add-in on this
// machine. This is the command line host: Vault.exe [--port 5599] [--data path].

using System;
using System.IO;
using System.Threading;

namespace Vault
{
    /// <summary>
    /// Starts the vault stand-in on http://127.0.0.1:&lt;port&gt;/ and keeps it running until the process is killed.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Entry point: parses --port and --data, starts the server and waits.
        /// </summary>
        public static int Main(string[] args)
        {
            int port = 5599;
            string dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "vault-data.json");
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                if (args[i] == "--port" && int.TryParse(value, out port) && port > 0 && port < 65536)
                {
                    i++;
                }
                else if (args[i] == "--data" && !string.IsNullOrEmpty(value))
                {
                    dataFile = Path.GetFullPath(value);
                    i++;
                }
                else
                {
                    Console.Error.WriteLine("Usage: Vault.exe [--port 5599] [--data vault-data.json]");
                    return 2;
                }
            }

            var server = new VaultServer(dataFile);
            string prefix = "http://127.0.0.1:" + port + "/";
            server.Start(prefix);
            Console.WriteLine("Vault stand-in listening on " + prefix + " (data: " + dataFile + ")");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}

/*
 * Entry point for the connector. "install" and "uninstall" each make one call and exit; any other
 * argument, or none, starts an endless loop that polls and then sleeps.
 */
using System;
using System.Threading;

namespace Microsoft.EnterpriseManagement.Mom.AlertUpdateConnector
{
    internal static class Program
    {
        /// <summary>install and uninstall register and remove the connector; with no argument it polls until stopped.</summary>
        private static void Main(string[] args)
        {
            string command = args.Length > 0 ? args[0] : "";
            if (command == "install")
            {
                Common.CreateConnector();
            }
            else if (command == "uninstall")
            {
                Common.RemoveConnector();
            }
            else
            {
                var service = new ConnectorService();
                while (true)
                {
                    service.Poll();
                    // The interval is read after each poll, so a reloaded rule file's interval
                    // applies to the next wait. An uncaught exception from Poll ends the process.
                    Thread.Sleep(TimeSpan.FromSeconds(service.Configuration.PollingIntervalInSeconds));
                }
            }
        }
    }
}

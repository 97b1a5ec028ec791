/*
 * Shared helpers for the connector process: installing and removing the connector in the
 * management group named by RootManagementServerName, reading app settings, and writing events.
 * CreateConnector registers the connector under the fixed ConnectorGuid and initializes it.
 * RemoveConnector deletes each subscription bound to that id, uninitializes the connector if
 * needed and cleans it up. Both print their outcome to the console and rethrow failures, and
 * LogEvent keeps one lazily created EventLog in a static field shared by all callers.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using Microsoft.EnterpriseManagement.ConnectorFramework;

namespace Microsoft.EnterpriseManagement.Mom.AlertUpdateConnector
{
    internal static class Common
    {
        /// <summary>
        /// Create and Remove both rely on this value; connectors installed under a different id are
        /// not found by RemoveConnector.
        /// </summary>
        internal static Guid ConnectorGuid = new Guid("15dd74e5-e28f-464f-9440-640c565e0276");
        /// <summary>
        /// Created on first use by LogEvent and replaced when writing to the Application log fails
        /// with ArgumentException.
        /// </summary>
        private static EventLog logger;

        internal static void CreateConnector()
        {
            try
            {
                ManagementGroup managementGroup = new ManagementGroup(GetRootManagementServerName());
                ConnectorFrameworkAdministration framework =
                    managementGroup.GetConnectorFrameworkAdministration();
                ConnectorInfo connectorInfo = new ConnectorInfo
                {
                    Description = "SCOM To Service Now Connector",
                    DisplayName = "SCOM To Service Now Connector",
                    Name = "SCOM To Service Now Connector"
                };
                // Ties the info to ConnectorGuid so RemoveConnector can later find it by the same
                // id.
                MonitoringConnector connector = framework.Setup(connectorInfo, ConnectorGuid);
                connector.Initialize();
                Console.WriteLine("\nConnector installed successfully.\n");
                Console.WriteLine("Please do the following before starting the 'SCOM To Service Now Connector' service:\n");
                Console.WriteLine("1- Create a connector subscription before starting the service using the Operations Console.");
                Console.WriteLine(
                    "2- Configure the service to run under an account which is in the 'Operations Manager Administrators' role.");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw;
            }
        }

        internal static void RemoveConnector()
        {
            try
            {
                // Get our connector
                ManagementGroup managementGroup = new ManagementGroup(GetRootManagementServerName());
                ConnectorFrameworkAdministration framework =
                    managementGroup.GetConnectorFrameworkAdministration();
                // Subscriptions of this connector are deleted before the connector is cleaned up;
                // subscriptions of other connectors are left alone.
                foreach (var sub in framework.GetConnectorSubscriptions())
                {
                    if (sub.MonitoringConnectorId == ConnectorGuid)
                    {
                        framework.DeleteConnectorSubscription(sub);
                    }
                }
                MonitoringConnector connector = framework.GetMonitoringConnector(ConnectorGuid);

                // Our connector has to uninitialized before being removed.
                if (connector.Initialized)
                {
                    connector.Uninitialize();
                }
                framework.Cleanup(connector);

                Console.WriteLine("Connector removed successfully.\n\n");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed to remove connector. " + ex.Message);
                throw;
            }
        }

        internal static string GetRootManagementServerName()
        {
            // Returns null when the key is absent; ManagementGroup then gets that null as the
            // server name.
            return ConfigurationManager.AppSettings["RootManagementServerName"];
        }

        internal static string GetConfigurationFilePath()
        {
            return ConfigurationManager.AppSettings["ConfigurationFilePath"];
        }

        internal static string GetExcludeResolutionState()
        {
            try
            {
                // Returns the raw string, or null when the key is missing; no parsing happens
                // here.
                return ConfigurationManager.AppSettings["ExcludeResolutionState"];
            }
            catch (Exception ex)
            {
                LogEvent("Error getting ExcludeResolutionState from ScomToServiceNowConnector.exe.config " + " " + ex.Message, EventLogEntryType.Error, 11);
                throw;
            }
        }

        internal static string GetLicenseKey()
        {
            // Rereads appSettings from disk first, so an edit to Splinter is seen without a
            // restart, unlike the other getters here, which read the cached section.
            ConfigurationManager.RefreshSection("appSettings");
            var lic = ConfigurationManager.AppSettings["Splinter"];
            return lic;
        }

        /// <summary>
        /// Writes to the Application log. An ArgumentException, such as a source registered to
        /// another log, recreates the source under Operations Manager, where later messages are
        /// written; that message is lost, and the source name must stay the same in every call.
        /// </summary>
        internal static void LogEvent(string msg, EventLogEntryType eventType, int evtId)
        {
            try
            {
                if (logger == null)
                {
                    logger = new EventLog("Application", ".", "SCOM To ServieNow Connector");
                }
                logger.WriteEntry(msg, eventType, evtId);
            }
            catch (ArgumentException)
            {
                // Anything thrown while deleting or creating the source escapes this handler,
                // since it is outside the try, and reaches the caller.
                if (EventLog.SourceExists("SCOM To ServieNow Connector"))
                {
                    EventLog.DeleteEventSource("SCOM To ServieNow Connector");
                }
                // Create Event Source if it doesn't exist
                if (!EventLog.SourceExists("SCOM To ServieNow Connector"))
                {
                    EventLog.CreateEventSource("SCOM To ServieNow Connector", "Operations Manager");
                }
                logger = new EventLog("Operations Manager", ".", "SCOM To ServieNow Connector");
                Console.WriteLine("Event log is set to Operations Manager");
            }
            catch (Exception ex)
            {
                // Other failures go to the console and are rethrown, so a logging error ends the
                // caller's operation.
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
                        Resource.LogEventFailed, ex.Message));
                throw;
            }
        }
    }
}

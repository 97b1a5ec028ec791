/*
 * Writes event log entries under a fixed source name and caches the EventLog in a static field
 * that later calls reuse.
 */
using System;

namespace AlertUpdate.Models
{
    public class Common
    {
        static System.Diagnostics.EventLog logger;
        internal static void LogEvent(string msg, System.Diagnostics.EventLogEntryType eventType, int evtId)
        {
            try
            {
                if(logger == null)
                {
                    // Created lazily on the first call and pointed at the Application log on the
                    // local machine.
                    logger = new System.Diagnostics.EventLog("Application", ".", "SCOM To ServiceNow Connector");
                }
                logger.WriteEntry(msg, eventType, evtId);
            }
            catch (ArgumentException)
            {
                // After an ArgumentException, the source is deleted if present and registered
                // again under the Operations Manager log; the entry that failed is not written
                // again.
                if (System.Diagnostics.EventLog.SourceExists("SCOM To ServiceNow Connector"))
                {
                    System.Diagnostics.EventLog.DeleteEventSource("SCOM To ServiceNow Connector");
                }
                if (!System.Diagnostics.EventLog.SourceExists("SCOM To ServiceNow Connector"))
                {
                    System.Diagnostics.EventLog.CreateEventSource("SCOM To ServiceNow Connector", "Operations Manager");
                }
                // The source now belongs to the Operations Manager log, so later calls write there.
                logger = new System.Diagnostics.EventLog("Operations Manager", ".", "SCOM To ServiceNow Connector");
                Console.WriteLine( "Event log is set to Operations Manager");
            }
        }
    }
}

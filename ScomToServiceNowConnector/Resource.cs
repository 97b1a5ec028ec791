/*
 * Holds the connector's message texts; each {0} marks where string.Format puts a value.
 */
namespace Microsoft.EnterpriseManagement.Mom.AlertUpdateConnector
{
    /// <summary>The connector's message formats.</summary>
    internal static class Resource
    {
        internal const string LogEventFailed = "Failed to write to the event log: {0}";
        internal const string InvalidProperty = "Invalid property name in the rule file: {0}";
        internal const string UnexpectedError = "Unexpected error {0}";
    }
}

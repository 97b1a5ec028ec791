/*
 * Runs the connector against the database and rule file that Fixture recreates before each test. A
 * test usually writes a rule file with WriteRules, runs one poll's processing, then checks
 * AlertView columns through Scalar and the incidents list in .run/servicenow/incidents.json.
 * Incidents are counted before and after, so incidents left by earlier tests don't affect the
 * result. ProcessNewAlertsWith runs the processing in its own application domain, so a rewritten
 * settings file applies to that run only. Event-log checks read the *.log files under the folder
 * that MONO_EVENTLOG_TYPE names after its first six characters.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.EnterpriseManagement.Mom.AlertUpdateConnector;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlertUpdate.Tests
{
    /// <summary>The connector's install, licence gate and one poll's per-alert processing, on both stand-ins.</summary>
    public class ConnectorTests : Fixture
    {
        /// <summary>
        /// Group id that WriteRules puts in every GroupIdFilter. The tests below expect the
        /// disk-space alert's object to be in this group and the SQL Server service alert's object
        /// not to be.
        /// </summary>
        private const string WebServers = "4f43b207-a816-502d-b4fd-a5ead73f24dd";

        /// <summary>
        /// The name is spliced into the SQL unescaped, so it must contain no quote. If no row
        /// matches, Scalar gives null and the cast returns null.
        /// </summary>
        private static string Id(string table, string name)
        {
            return (string)Scalar("SELECT Id FROM " + table + " WHERE Name = '" + name + "'");
        }

        /// <summary>
        /// Only alerts with ResolutionState other than 255 are read. Convert.ToString turns both
        /// DBNull and a missing row into an empty string, which is why tests compare a TicketId
        /// with "".
        /// </summary>
        private static string Alert(string column, string name)
        {
            return Convert.ToString(Scalar("SELECT " + column + " FROM AlertView WHERE ResolutionState <> 255 AND AlertStringName = '" + name + "'"));
        }

        /// <summary>
        /// Goes four folders up from the test binaries to .run. A missing file counts as an empty
        /// list, so the first count is 0.
        /// </summary>
        private static JArray Incidents()
        {
            string file = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.run/servicenow/incidents.json"));
            return File.Exists(file) ? JArray.Parse(File.ReadAllText(file)) : new JArray();
        }

        private static int IncidentCount()
        {
            return Incidents().Count;
        }

        /// <summary>A rule file with one source whose overrides apply to one group.</summary>
        private static void WriteRules(string sourceId, string group, DateTime written)
        {
            // The source id is written upper-case while Id returns it as stored;
            // StorageFindsSourcesByGuidAndReadsTheStates shows the lookup by Guid still finds it.
            // All three properties get the same group filter, and an empty group is written as "".
            File.WriteAllText("ConnectorConfig.json", "{\"ConnectorConfig\":{\"GlobalResolutionState\":\"0\",\"AlertSources\":{\"AlertSource\":[{\"Id\":\"" + sourceId.ToUpperInvariant() +
                "\",\"Type\":\"Rule\",\"PropertiesToModify\":{\"Property\":[{\"Name\":\"assignment_group\",\"NewValue\":\"Windows Team\",\"GroupIdFilter\":\"" + group +
                "\"},{\"Name\":\"urgency\",\"NewValue\":\"1\",\"GroupIdFilter\":\"" + group +
                "\"},{\"Name\":\"cmdb_ci\",\"NewValue\":\"Web Farm\",\"GroupIdFilter\":\"" + group + "\"}]}}]}}}");
            // The write time decides whether the file looks changed since the connector last read
            // it. ARuleFileChangedOnDiskIsPickedUpOnTheNextPoll first dates the file five minutes
            // back, then writes new rules dated now.
            File.SetLastWriteTime("ConnectorConfig.json", written);
        }

        /// <summary>Runs one poll's processing in an application domain with the given settings file's text.</summary>
        private static void ProcessNewAlertsWith(string config)
        {
            File.WriteAllText("poll.config", config);
            // ConfigurationFile makes the new domain's ConfigurationManager read poll.config.
            // ApplicationBase stays the test folder, so the same assemblies load.
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = Path.GetFullPath("poll.config") };
            AppDomain domain = AppDomain.CreateDomain("poll", null, setup);
            try
            {
                // The lambda captures no local, so it can cross into the other domain. The
                // ConnectorService created there reads its settings from poll.config.
                domain.DoCallBack(() => new ConnectorService().ProcessNewAlerts());
            }
            finally
            {
                // Unloading in finally discards the domain and its settings even if processing
                // throws, so later tests run with the normal configuration.
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void InstallRegistersTheConnectorAndUninstallRemovesItWithItsSubscriptions()
        {
            Common.CreateConnector();
            // Scalar queries SQLite directly rather than through the SqlCommand wrapper that
            // narrows to int, so integers come back as long and the expected values are written 1L
            // and 0L.
            Assert.Equal(1L, Scalar("SELECT Initialized FROM Connector"));
            Common.RemoveConnector();
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM Connector"));
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM ConnectorSubscription"));
        }

        [Fact]
        public void WithoutALicenceAPollChangesNoAlert()
        {
            Common.CreateConnector();
            WriteRules(Id("RuleView", "Microsoft.Windows.Server.LogicalDisk.FreeSpace.Alert"), "", DateTime.Now.AddMinutes(-5));
            // Unlike the tests below, which call ProcessNewAlerts, this one goes through Poll.
            // Poll must stop before any alert is touched: no acknowledgement rows and no TicketId.
            new ConnectorService().Poll();
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM ConnectorAlertAck"));
            Assert.Null(Scalar("SELECT TicketId FROM AlertView WHERE TicketId IS NOT NULL"));
        }

        [Fact]
        public void AnAlertInAGroupOfItsOverridesGetsOneIncident()
        {
            Common.CreateConnector();
            WriteRules(Id("RuleView", "Microsoft.Windows.Server.LogicalDisk.FreeSpace.Alert"), WebServers, DateTime.Now.AddMinutes(-5));
            int before = IncidentCount();

            new ConnectorService().ProcessNewAlerts();

            Assert.Equal(before + 1, IncidentCount());
            Assert.StartsWith("INC", Alert("TicketId", "Logical Disk Free Space Low"));
            Assert.Equal("Windows Team", Alert("Owner", "Logical Disk Free Space Low"));
            // State 10 is the value that the console's resolution-state dropdown labels Sent to
            // ServiceNow in ConsoleTests.
            Assert.Equal("10", Alert("ResolutionState", "Logical Disk Free Space Low"));
            // Last is the incident this poll appended; its cmdb_ci carries the NewValue that the
            // rule file gives that property.
            Assert.Equal("Web Farm", (string)Incidents().Last["cmdb_ci"]);
            Assert.Equal(4L, Scalar("SELECT COUNT(*) FROM ConnectorAlertAck"));
        }

        [Fact]
        public void AnAlertOutsideTheGroupsOfItsOverridesGetsNoIncident()
        {
            Common.CreateConnector();
            // The same group filter, but on a monitor whose alert's object the test expects to be
            // outside WebServers.
            WriteRules(Id("MonitorView", "Microsoft.SQLServer.DBEngine.Service"), WebServers, DateTime.Now.AddMinutes(-5));
            int before = IncidentCount();
            new ConnectorService().ProcessNewAlerts();
            Assert.Equal(before, IncidentCount());
            Assert.Equal("", Alert("TicketId", "SQL Server Service State"));
        }

        [Fact]
        public void AnAlertInTheExcludedResolutionStateIsSkipped()
        {
            Common.CreateConnector();
            WriteRules(Id("RuleView", "Contoso.Custom.Backup.Alert"), "", DateTime.Now.AddMinutes(-5));
            int before = IncidentCount();
            new ConnectorService().ProcessNewAlerts();
            Assert.Equal(before, IncidentCount());
            // The alert must keep ResolutionState 15, the value that
            // GetGlobalExcludeResolutionState returns in
            // StorageFindsSourcesByGuidAndReadsTheStates.
            Assert.Equal("15", Alert("ResolutionState", "Contoso.Custom.Backup.Alert"));
        }

        [Fact]
        public void ARuleFileChangedOnDiskIsPickedUpOnTheNextPoll()
        {
            Common.CreateConnector();
            // Fixture's empty rule file is dated back before the first run. The same
            // ConnectorService then runs both polls, so the second poll has to notice the newer
            // write time on its own.
            File.SetLastWriteTime("ConnectorConfig.json", DateTime.Now.AddMinutes(-5));
            var service = new ConnectorService();
            service.ProcessNewAlerts();

            WriteRules(Id("RuleView", "Microsoft.Windows.Server.LogicalDisk.FreeSpace.Alert"), "", DateTime.Now);
            // The new Id makes the open disk-space alert in state 0 a different alert from any the
            // first poll handled.
            Scalar("UPDATE AlertView SET Id = 'aaaaaaaa-0000-0000-0000-000000000001' WHERE AlertStringName = 'Logical Disk Free Space Low' AND ResolutionState = 0");
            service.ProcessNewAlerts();
            Assert.StartsWith("INC", Alert("TicketId", "Logical Disk Free Space Low"));
            Assert.Equal("Web Farm", (string)Incidents().Last["cmdb_ci"]);
        }

        [Fact]
        public void AForbiddenAnswerStopsThatAlertWithThePermissionMessage()
        {
            Common.CreateConnector();
            WriteRules(Id("RuleView", "Microsoft.Windows.Server.LogicalDisk.FreeSpace.Alert"), "", DateTime.Now.AddMinutes(-5));
            int before = IncidentCount();
            // Swaps two encrypted values in the test's own settings text for encryptions of the
            // user "readonly" and its password. The test expects ServiceNow to answer that account
            // with the permission error.
            ProcessNewAlertsWith(File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
                .Replace("tH95srmEiaXSnJ5obgTSWA==", Models.Quarovel.TurtleIn("readonly", "TURTLE_KEY_PLACEHOLDER"))
                .Replace("h34LhAYUthbEtegr3rO7AA==", Models.Quarovel.TurtleIn("Read0nly-Pass!", "TURTLE_KEY_PLACEHOLDER")));
            Assert.Equal(before, IncidentCount());
            Assert.Equal("", Alert("TicketId", "Logical Disk Free Space Low"));
            // Every *.log file under the event-log folder is joined, so the message is found
            // whichever log it was written to.
            string log = string.Join("\n", Directory.GetFiles(Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE").Substring(6), "*.log", SearchOption.AllDirectories).Select(File.ReadAllText));
            Assert.Contains("Error processing alert " + Alert("Id", "Logical Disk Free Space Low") + ": Error Msg: ServiceNow User doesn't have enough permissions", log);
        }

        [Fact]
        public void InOAuthModeAPollCreatesTheIncidentWithTheBearerTokenFromTheRefreshToken()
        {
            Common.CreateConnector();
            WriteRules(Id("RuleView", "Microsoft.Windows.Server.LogicalDisk.FreeSpace.Alert"), "", DateTime.Now.AddMinutes(-5));
            // A refresh token that the stand-in issued, as the web console's OAuth sign-in gets it.
            string refresh = Models.ServiceNowFunctions.GetRefreshToken().refresh_token;
            int before = IncidentCount();

            // The connector's own settings, pointed at the test's database and rule file.
            string connectorSettings = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../ScomToServiceNowConnector/App.config"));
            // The refresh token is encrypted with WebKey before WithOAuth writes it into oRefresh
            // and switches snowOauth on.
            ProcessNewAlertsWith(WithOAuth(connectorSettings.Replace("AlertUpdate/App_Data/", ""), Models.Quarovel.TurtleIn(refresh, WebKey)));

            var made = Incidents();
            Assert.Equal(before + 1, made.Count);
            Assert.Equal("scomconnector", (string)made.Last["opened_by"]);
            Assert.Equal((string)made.Last["number"], Alert("TicketId", "Logical Disk Free Space Low"));
        }

        [Fact]
        public void BothProgramsLogToOperationsManagerOnceTheirSourceWasFoundInAnotherLog()
        {
            string folder = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE").Substring(6), run = Guid.NewGuid().ToString();
            // Each source, including the differently spelled one, is deleted if present and
            // registered again under the Other log, so both programs start with their source in a
            // log other than Operations Manager.
            foreach (string source in new[] { "SCOM To ServiceNow Connector", "SCOM To ServieNow Connector" })
            {
                if (EventLog.SourceExists(source))
                {
                    EventLog.DeleteEventSource(source);
                }
                EventLog.CreateEventSource(source, "Other");
            }

            // Only each program's second message is checked, so the assertions hold whatever
            // happens to the first.
            Models.Common.LogEvent("console message 1 " + run, EventLogEntryType.Information, 1);
            Models.Common.LogEvent("console message 2 " + run, EventLogEntryType.Information, 1);
            Common.LogEvent("connector message 1 " + run, EventLogEntryType.Information, 1);
            Common.LogEvent("connector message 2 " + run, EventLogEntryType.Information, 1);

            string log = string.Join("\n", Directory.GetFiles(Path.Combine(folder, "Operations Manager"), "*.log").Select(File.ReadAllText));
            Assert.Contains("console message 2 " + run, log);
            Assert.Contains("connector message 2 " + run, log);
        }

        [Fact]
        public void StorageFindsSourcesByGuidAndReadsTheStates()
        {
            string disk = Id("RuleView", "Microsoft.Windows.Server.LogicalDisk.FreeSpace.Alert");
            WriteRules(disk, "", DateTime.Now);
            // Reads the rule file directly without running the connector, so no CreateConnector
            // call is needed.
            var storage = new ConnectorConfigurationStorage("ConnectorConfig.json");
            Assert.True(storage.IsAlertSourcePresent(new Guid(disk)));
            Assert.Equal(3, storage.GetSourcesJson(new Guid(disk)).PropertiesToModify.Property.Count);
            Assert.False(storage.IsAlertSourcePresent(Guid.NewGuid()));
            Assert.Null(storage.GetSourcesJson(Guid.NewGuid()));
            // 0 comes from GlobalResolutionState in WriteRules. 15 does not appear in that file,
            // so the storage supplies it.
            Assert.Equal(0, storage.GetGlobalResolutionState());
            Assert.Equal(15, storage.GetGlobalExcludeResolutionState());
        }
    }
}

/*
 * Calls the model classes' static helpers directly: merging property changes into the connector
 * configuration, building grouped selection lists, the workflow and alert queries together with
 * the SiteGlobal switches, the TurtleIn and TurtleOut round trip, and reads of classes, objects
 * and agents. Some tests change seed rows or SiteGlobal settings before querying and then assert
 * on the filtered results.
 */
using System;
using System.Linq;
using AlertUpdate.Models;
using Microsoft.EnterpriseManagement;
using Xunit;

namespace AlertUpdate.Tests
{
    /// <summary>The rules that the web console's jobs rest on, on the Operations Manager stand-in.</summary>
    public class ModelTests : Fixture
    {
        /// <summary>
        /// Builds a change for the fixed rule id "rule-1"; a null action merges by group and field,
        /// while "Edit" together with an index changes the property at that position.
        /// </summary>
        private static FixedAlertSource Change(string field, string group, string value, string action = null, string number = null)
        {
            return new FixedAlertSource { SelectedID = "rule-1", workflowType = "Rule", Name = field, GroupIdFilter = group, NewValue = value, propAction = action, propNumber = number, UserName = "" };
        }

        [Fact]
        public void AddOrEditPropertyAddsASourceThenMatchesOnGroupAndFieldAndEditsByIndex()
        {
            RootObject root = FixedAlertSource.GetRootJson();
            FixedAlertSource.AddOrEditProperty(Change("urgency", "", "1"), root);
            // The first change for an unknown id creates its alert source.
            Assert.Equal("rule-1", root.ConnectorConfig.AlertSources.AlertSource.Single().Id);

            FixedAlertSource.AddOrEditProperty(Change("urgency", "", "2"), root);      // same group and field: updated
            FixedAlertSource.AddOrEditProperty(Change("urgency", "grp", "3"), root);   // other group: added
            var props = root.ConnectorConfig.AlertSources.AlertSource.Single().PropertiesToModify.Property;
            // The update kept its place at index 0, and the property for the other group was
            // appended after it.
            Assert.Equal(new[] { "2", "3" }, props.Select(p => p.NewValue));

            // Edit with index 0 overwrites both the field name and the value of the first property
            // without adding one.
            FixedAlertSource.AddOrEditProperty(Change("impact", "grp", "4", "Edit", "0"), root);
            Assert.Equal("impact", props[0].Name);
            Assert.Equal("4", props[0].NewValue);
            Assert.Equal(2, props.Count);
        }

        [Fact]
        public void RuleMonitorsAreGroupedByClassWithTheGivenIdsPreselected()
        {
            var flows = Workflow.GetWorkflowsSQL();
            string heartbeat = flows.Single(f => f.Name == "Health Service Heartbeat Failure").iD;

            // Passing ids marks those entries as selected and groups every entry by its target
            // class.
            var items = MMTargetObjects.GetRuleMonitors(flows, new[] { heartbeat });
            Assert.Equal(heartbeat, items.Single(i => i.Selected).Value);
            Assert.Equal("Class: Windows Computer", items.Single(i => i.Selected).Group.Name);
            Assert.DoesNotContain(items, i => i.Value == "");

            // Without ids, the list begins with a blank entry.
            Assert.Equal("", MMTargetObjects.GetRuleMonitors(flows, null)[0].Value);
        }

        [Fact]
        public void WorkflowsFollowTheExcludedPacksAndTheThreeSwitches()
        {
            // A rule or monitor without a language code of its own stays listed.
            Scalar("UPDATE RuleView SET LanguageCode = NULL WHERE Name = 'Microsoft.Windows.Server.LogicalDisk.FreeSpace.Alert'");
            Scalar("UPDATE MonitorView SET LanguageCode = NULL WHERE Name = 'Microsoft.Windows.Computer.Heartbeat'");
            // All nine seed workflows are still returned after the language codes are cleared.
            Assert.Equal(9, Workflow.GetWorkflowsSQL().Count);

            // The excluded packs are a comma-separated string, and a space after the comma still
            // matches.
            SiteGlobal.ExcludedMpIDs = "Contoso.Custom, Microsoft.SQLServer.Library";
            Assert.DoesNotContain(Workflow.GetWorkflowsSQL(), f => f.ManagementPack != "Windows Server Library");

            SiteGlobal.ExcludedMpIDs = "";
            // Turns on all three switches together: performance collection, event collection and
            // deprecated workflows.
            SiteGlobal.PerformanceCollectionDisabled = SiteGlobal.EventCollectionDisabled = SiteGlobal.DeprecatedDisabled = true;
            var names = Workflow.GetWorkflowsSQL().Select(f => f.Name).ToList();
            Assert.DoesNotContain("Processor Time Collection", names);
            Assert.DoesNotContain("System Event Collection", names);
            Assert.DoesNotContain(names, n => n.Contains("Deprecated"));
            Assert.Equal(4, names.Count); // a rule with no display name also fails NOT LIKE
        }

        [Fact]
        public void AlertListLeavesOutClosedAlerts()
        {
            var alerts = Workflow.GetSCOMAlertsSQL();
            // Only the four open alerts remain, with a Critical one first.
            Assert.Equal(4, alerts.Count);
            Assert.Equal("Critical", alerts[0].WorkFlowType);
            Assert.Contains(alerts, a => a.Name == "Logical Disk Free Space Low (C:)");
        }

        [Fact]
        public void TurtleOutReadsWhatTurtleInWrote()
        {
            // TurtleIn's output differs from the input, and TurtleOut with the same key recovers
            // it.
            string secret = Quarovel.TurtleIn("Sn0w-Pass!", "ENCRYPTION_KEY_PLACEHOLDER");
            Assert.NotEqual("Sn0w-Pass!", secret);
            Assert.Equal("Sn0w-Pass!", Quarovel.TurtleOut(secret, "ENCRYPTION_KEY_PLACEHOLDER"));
        }

        [Fact]
        public void ClassesAndTheirObjectsComeFromTheManagementGroup()
        {
            var mg = ManagementGroup.Connect(new ManagementGroupConnectionSettings("localhost"));
            var classes = ScomObjects.GetClasses(mg);
            // Classes come back ordered by display name.
            Assert.Equal(classes.OrderBy(c => c.DisplayName).Select(c => c.Name), classes.Select(c => c.Name));

            string computer = classes.Single(c => c.Name == "Microsoft.Windows.Computer").Id.ToString();
            // Objects of the computer class, listed by name.
            Assert.Equal(new[] { "sql01.contoso.local", "web01.contoso.local" }, ScomObjects.GetClassObjects(computer, mg).Select(o => o.objname));

            string disk = classes.Single(c => c.Name == "Microsoft.Windows.Server.LogicalDisk").Id.ToString();
            // A logical disk's name combines its own display name and its host, separated by " |
            // ".
            Assert.Equal("C: | web01.contoso.local", ScomObjects.GetClassObjects(disk, mg).Single().objname);
        }

        [Fact]
        public void AgentCountLeavesOutDeletedHealthServices()
        {
            // Two agents are counted once deleted health services are left out.
            Assert.Equal(2, ScomObjects.GetAgentCount());
        }
    }
}

/*
 * Drives HomeController actions against the fixture's database and configuration, then checks
 * their effects by reading the stored connector configuration back through
 * FixedAlertSource.GetRootJson. Each test builds a new controller with a session through Home.
 * Passing Licensed or a CheckLicense status decides whether license-guarded pages render their own
 * view or LicenseExpired. Seed workflow ids are looked up by display name rather than written into
 * the tests. Several tests first write properties with one action and then read them through
 * another, so the order of calls inside a test matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using AlertUpdate.Controllers;
using AlertUpdate.Models;
using Newtonsoft.Json;
using Xunit;

namespace AlertUpdate.Tests
{
    /// <summary>The Home jobs through HomeController and the models, on the stand-ins.</summary>
    public class HomeControllerTests : Fixture
    {
        /// <summary>
        /// License status with LicenseValid set; handed to the session so guarded actions such as
        /// Advanced render their real view.
        /// </summary>
        private static readonly Quarovel Licensed = new Quarovel { LicenseValid = true };

        /// <summary>
        /// Wraps a new controller in the fixture's session and passes checkStatus through to
        /// WithSession; tests that call only unguarded actions leave it null.
        /// </summary>
        private static HomeController Home(object checkStatus = null)
        {
            return WithSession(new HomeController(), checkStatus);
        }

        /// <summary>
        /// Single throws when the display name matches no seed workflow or more than one, so a
        /// renamed or duplicated seed row fails here and not in a later assertion.
        /// </summary>
        private static string WorkflowId(string name)
        {
            return Workflow.GetWorkflowsSQL().Single(f => f.Name == name).iD;
        }

        /// <summary>
        /// Reloads the stored configuration on every call, so assertions see what the last
        /// controller action wrote.
        /// </summary>
        private static List<AlertSource> Sources()
        {
            return FixedAlertSource.GetRootJson().ConnectorConfig.AlertSources.AlertSource;
        }

        [Fact]
        public void GuardedPagesShowLicenseExpiredWithoutAKey()
        {
            // The status comes straight from CheckLicense, and the test expects no valid key to be
            // found.
            var home = Home(Quarovel.CheckLicense());
            // The foreach cast throws if any of the four guarded actions returns something other
            // than a ViewResult.
            foreach (ViewResult result in new[] { home.Index(null), home.CreateIncident(null), home.Advanced(), home.SelectedWorkflows() })
            {
                Assert.Equal("LicenseExpired", result.ViewName);
            }
        }

        [Fact]
        public void RuleMonitorsListsTheSeedGroupedByClassWithIdsPreselected()
        {
            string disk = WorkflowId("Logical Disk Free Space Low");
            var model = (MMTargetObjects)Home().RuleMonitors(disk).Model;
            // Nine entries, one for each seed workflow, with no blank entry when an id is passed
            // in.
            Assert.Equal(9, model.TargetObjectsList.Count);
            Assert.Equal(new[] { disk }, model.TargetObjectsList.Where(i => i.Selected).Select(i => i.Value));
            // The group name is "Class: " followed by the display name of the workflow's target
            // class.
            Assert.Equal("Class: Windows Logical Disk", model.TargetObjectsList.Single(i => i.Selected).Group.Name);
        }

        [Fact]
        public void AlertsAreGroupedBySeverityWithoutTheClosedOne()
        {
            // Skip(1) drops the leading entry so that only alert items are compared.
            var items = ((MMTargetObjects)Home().Alerts(null).Model).TargetObjectsList.Skip(1).ToList();
            // Four open alerts, grouped with Critical first and Informational last.
            Assert.Equal(new[] { "Critical", "Critical", "Warning", "Informational" }, items.Select(i => i.Group.Name));
            // ResolutionState 255 marks the closed seed alert, and its id must not appear in the
            // list.
            Assert.DoesNotContain(items, i => i.Value == (string)Scalar("SELECT Id FROM AlertView WHERE ResolutionState = 255"));
        }

        [Fact]
        public void GetObjectsListsTheGroupsAfterABlankEntry()
        {
            var items = ((MMTargetObjects)Home().GetObjects().Model).TargetObjectsList;
            Assert.Equal(new[] { "", "SQL Servers", "Web Servers" }, items.Select(i => i.Text));
        }

        [Fact]
        public void ActionCreateBasicWritesEachFieldForEachRule()
        {
            string disk = WorkflowId("Logical Disk Free Space Low"), heartbeat = WorkflowId("Health Service Heartbeat Failure");
            // Arguments are a JSON object of field names and values, a JSON array of workflow ids,
            // and a group id, which is null here.
            var result = (ProcessResult)((ViewResultBase)Home().ActionCreateBasic("{\"assignment_group\":\"Windows\",\"urgency\":\"2\"}",
                JsonConvert.SerializeObject(new[] { disk, heartbeat }), null)).Model;

            Assert.True(result.Successful);
            // One alert source per id, in the order given, each typed by whether its id is a rule
            // or a monitor.
            Assert.Equal(new[] { "Rule", "Monitor" }, Sources().Select(s => s.Type));
            // Each source gets every field from the JSON object, in key order.
            Assert.All(Sources(), s => Assert.Equal(new[] { "assignment_group", "urgency" }, s.PropertiesToModify.Property.Select(p => p.Name)));
        }

        [Fact]
        public void ActionCreateBasicWithNoRulesWritesNothing()
        {
            var result = (ProcessResult)((ViewResultBase)Home().ActionCreateBasic("{\"urgency\":\"2\"}", "[]", null)).Model;
            // An empty id array fails with an HTML-formatted message and writes no source.
            Assert.False(result.Successful);
            Assert.Equal("<b>Error:</b> No Rules or Monitors Selected", result.Message);
            Assert.Empty(Sources());
        }

        [Fact]
        public void SelectedWorkflowsShowTheWrittenPropertiesWithGroupNames()
        {
            string disk = WorkflowId("Logical Disk Free Space Low");
            string web = ScomObjects.GetGroupsSQL().Single(g => g.objname == "Web Servers").objguid;
            // The group id passed as the third argument is stored as the property's group filter.
            Home().ActionCreateBasic("{\"urgency\":\"2\"}", JsonConvert.SerializeObject(new[] { disk }), web);

            var view = Home().GetSelectedWorkflows(disk, "Rule");
            Assert.Equal("GetSelectedWorkflows", view.ViewName);
            var property = ((RootObject)view.Model).ConnectorConfig.AlertSources.AlertSource.Single().PropertiesToModify.Property.Single();
            // GroupName is filled in from the stored group id when the properties are shown.
            Assert.Equal("Web Servers", property.GroupName);

            // Two comma-separated ids and types select the multi-workflow view, and empty strings
            // select the no-workflow view.
            Assert.Equal("GetMultiSelectedWorkflows", Home().GetSelectedWorkflows(disk + ",x", "Rule,Monitor").ViewName);
            Assert.Equal("GetNoWorkflows", Home().GetSelectedWorkflows("", "").ViewName);
        }

        [Fact]
        public void PropertiesAreCreatedEditedAndDeleted()
        {
            string disk = WorkflowId("Logical Disk Free Space Low");
            string web = ScomObjects.GetGroupsSQL().Single(g => g.objname == "Web Servers").objguid;

            var create = (FixedAlertSource)Home().PartialCreate(disk, "Rule").Model;
            Assert.Contains(create.CustomFieldsList, i => i.Value == "urgency");
            // Arguments are workflow id, field, group id (empty for none), value and workflow
            // type; two different fields give two properties.
            Home().ActionCreate(disk, "urgency", "", "2", "Rule");
            Home().ActionCreate(disk, "impact", web, "1", "Rule");
            Assert.Equal(2, Sources().Single().PropertiesToModify.Property.Count);

            // Index "1" loads the second property, so its field, group and value come preselected
            // in the edit model.
            var edit = (EditAlertSource)Home().PartialEdit(disk, "1").Model;
            Assert.Equal("impact", edit.EditCustomFieldsList.Single(i => i.Selected).Value);
            Assert.Equal(web, edit.EditTargetObjectsList.Single(i => i.Selected).Value);
            Assert.Equal("1", edit.EditNewValue);

            // The longer overload saves the edit, and its last argument is the index of the
            // property to change.
            Home().PartialEdit(disk, "impact", web, "3", "Rule", "1");
            Assert.Equal("3", Sources().Single().PropertiesToModify.Property[1].NewValue);

            // Deleting index 0 shifts impact down to index 0, so the second delete removes it.
            Home().PartialDelete(disk, "0");
            Assert.Equal("impact", Sources().Single().PropertiesToModify.Property.Single().Name);
            Home().PartialDelete(disk, "0");
            // Once its last property is deleted, the alert source itself is gone.
            Assert.Empty(Sources());
        }

        [Fact]
        public void AdvancedListsTheSeedWorkflowsAndSelectedWorkflowsTheConfiguredOnes()
        {
            // With a valid license the Advanced view lists all nine seed workflows.
            Assert.Equal(9, ((IEnumerable<Workflow>)((ViewResult)Home(Licensed).Advanced()).Model).Count());

            string disk = WorkflowId("Logical Disk Free Space Low");
            Home().ActionCreate(disk, "urgency", "", "2", "Rule");
            // SelectedWorkflows reuses the Advanced view but lists only workflows that have stored
            // properties.
            var selected = (ViewResult)Home(Licensed).SelectedWorkflows();
            Assert.Equal("Advanced", selected.ViewName);
            Assert.Equal(new[] { disk }, ((IEnumerable<Workflow>)selected.Model).Select(w => w.iD));
        }
    
        [Fact]
        public void ThePrecompiledAdvancedViewRendersTheSeedWorkflows()
        {
            // Rendering outside ASP.NET changes how the process reads its settings, so it gets a domain of its own.
            AppDomain domain = AppDomain.CreateDomain("render", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // DoCallBack runs the static RenderAdvanced inside the new domain, and the HTML
                // comes back as a string through the domain's data slot.
                domain.DoCallBack(RenderAdvanced);
                string html = (string)domain.GetData("html");
                Assert.Contains("Processor Time Collection", html);
                Assert.Contains(WorkflowId("SQL Server Service State"), html);
            }
            finally
            {
                // Unloading in finally keeps a failed assertion from leaving the render domain
                // loaded.
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Runs inside the render domain, so it builds its own controller there.
        /// </summary>
        private static void RenderAdvanced()
        {
            var home = Home(Licensed);
            var advanced = (ViewResult)home.Advanced();
            // Render receives an explicit view name, the same one SelectedWorkflows returns.
            advanced.ViewName = "Advanced";
            AppDomain.CurrentDomain.SetData("html", Render(home, advanced));
        }
    }
}

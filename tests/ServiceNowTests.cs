/*
 * Drives the ServiceNow actions through HomeController and ServiceNowFunctions against a local
 * HTTPS endpoint. Results are checked in two places: the incident table, read over the REST Table
 * API, and the alert rows in the database. Incidents reads the whole table on every call, so tests
 * take the count first and treat later rows as new. The error test switches SiteGlobal.snowUrl and
 * the account through UseServiceNowAccount to produce each failure.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web.Mvc;
using AlertUpdate.Controllers;
using AlertUpdate.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlertUpdate.Tests
{
    /// <summary>The web console's ServiceNow jobs, through HomeController and ServiceNowFunctions, on the ServiceNow stand-in.</summary>
    public class ServiceNowTests : Fixture
    {
        private static HomeController Home()
        {
            return WithSession(new HomeController());
        }

        private static JArray Incidents()
        {
            var client = new HttpClient();
            // Reads with a separate read-only account using Basic authentication, apart from the
            // account the web console uses.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.ASCII.GetBytes("readonly:Read0nly-Pass!")));
            // The Table API returns a JSON object whose "result" array holds the rows; .Result
            // blocks until the response arrives.
            return (JArray)JObject.Parse(client.GetStringAsync("https://127.0.0.1:8443/api/now/v1/table/incident").Result)["result"];
        }

        private static string OpenAlert(string name)
        {
            // Closed alerts (255) are left out, so only the open alert with that name is returned.
            return (string)Scalar("SELECT Id FROM AlertView WHERE ResolutionState <> 255 AND AlertStringName = '" + name + "'");
        }

        [Fact]
        public void SnowFieldsAreListedInLabelOrderAfterOneBlankEntry()
        {
            // Passing true returns the _PartialInitialSnow partial view.
            var view = (PartialViewResult)Home().GetSnowFieldSet(true);
            Assert.Equal("_PartialInitialSnow", view.ViewName);
            var labels = ((MMTargetObjects)view.Model).TargetObjectsList.Select(i => i.Text).ToList();
            Assert.Equal("", labels[0]);
            Assert.DoesNotContain("", labels.Skip(1));
            // Labels after the blank entry are in ordinal order.
            Assert.Equal(labels.Skip(1).OrderBy(l => l, StringComparer.Ordinal), labels.Skip(1));
            Assert.Contains("Assignment group", labels);
        }

        [Fact]
        public void ActionCreateIncidentMakesOneIncidentPerAlertAndUpdatesTheAlerts()
        {
            string disk = OpenAlert("Logical Disk Free Space Low"), heartbeat = OpenAlert("Health Service Heartbeat Failure");
            // Taking the count first lets Skip(before) pick out only the incidents this call
            // creates.
            int before = Incidents().Count;

            var view = (PartialViewResult)Home().ActionCreateIncident("{\"assignment_group\":\"Windows Team\",\"short_description\":\"Server down\"}",
                JsonConvert.SerializeObject(new[] { disk, heartbeat }));
            Assert.True(((ProcessResult)view.Model).Successful);

            var made = Incidents().Skip(before).ToList();
            Assert.Equal(2, made.Count);
            // With no caller in the JSON, the incident's caller is the connector account.
            Assert.All(made, i => Assert.Equal("scomconnector", (string)i["caller_id"]));
            Assert.All(made, i => Assert.Equal("Server down", (string)i["short_description"]));
            // The second incident belongs to the heartbeat alert, and its configuration item is
            // that alert's computer.
            Assert.Equal("web01.contoso.local", (string)made[1]["cmdb_ci"]);
            // The description links to the alert's drilldown page by alert id.
            Assert.Contains("Alert Link: http://127.0.0.1:8080/OperationsManager/#/monitoring/drilldown/alert/" + disk, (string)made[0]["description"]);

            // The alert's TicketId becomes the incident number.
            Assert.Equal((string)made[0]["number"], Scalar("SELECT TicketId FROM AlertView WHERE Id = '" + disk + "'"));
            // Owner is set to the assignment group, and ResolutionState to 10.
            Assert.Equal("Windows Team", Scalar("SELECT Owner FROM AlertView WHERE Id = '" + heartbeat + "'"));
            Assert.Equal(10L, Scalar("SELECT ResolutionState FROM AlertView WHERE Id = '" + heartbeat + "'"));

            // A caller or configuration item that the user sets replaces the alert's own.
            Home().ActionCreateIncident("{\"caller_id\":\"sql.team\",\"cmdb_ci\":\"SQL Cluster\"}", JsonConvert.SerializeObject(new[] { OpenAlert("SQL Server Service State") }));
            Assert.Equal("sql.team", (string)Incidents().Last()["caller_id"]);
            Assert.Equal("SQL Cluster", (string)Incidents().Last()["cmdb_ci"]);
        }

        [Fact]
        public void ErrorsOfServiceNowReachThePage()
        {
            // A port with nothing listening produces the connection error, which GetSnowFieldSet
            // places in ViewData and ActionCreateIncident returns as an HTML-formatted message.
            SiteGlobal.snowUrl = "127.0.0.1:1";
            Assert.Equal("Error Msg: Error connecting to ServiceNow URL", ((PartialViewResult)Home().GetSnowFieldSet(true)).ViewData["myException"]);
            var failed = (ProcessResult)((PartialViewResult)Home().ActionCreateIncident("{}", JsonConvert.SerializeObject(new[] { OpenAlert("SQL Server Service State") }))).Model;
            Assert.Equal("<b>Error:</b> Creating Incident", failed.Message);

            SiteGlobal.snowUrl = "127.0.0.1:8443";
            // A wrong password is reported as an expired OAuth refresh token.
            UseServiceNowAccount("scomconnector", "wrong");
            Assert.Equal("ServiceNow Oauth Refresh Token Expired.", ((PartialViewResult)Home().GetSnowFieldSet(true)).ViewData["myException"]);

            UseServiceNowAccount("readonly", "Read0nly-Pass!");
            // With the read-only account, CreateIncidentNow throws a plain Exception carrying a
            // permissions message.
            var denied = Assert.Throws<Exception>(() => ServiceNowFunctions.CreateIncidentNow("", "{\"short_description\":\"x\"}"));
            Assert.Equal("Error Msg: ServiceNow User doesn't have enough permissions", denied.Message);
            // None of the failures in this test gave any alert a ticket id.
            Assert.Null(Scalar("SELECT TicketId FROM AlertView WHERE TicketId IS NOT NULL"));
        }
    }
}

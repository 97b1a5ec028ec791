/*
 * Drives the running web console over HTTP. xUnit creates a new instance for each test, so each
 * test gets its own HttpClient, and that client's cookie container carries the session and
 * anti-forgery cookies between requests. Get and Post fail the test on any status other than 200
 * and return the page text. Tests that rewrite files the console reads, either Web.config or the
 * rule file, restore those files in finally. Some tests also read the console's event-log files
 * and the incidents file under Root/.run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using Xunit;

namespace AlertUpdate.Tests
{
    /// <summary>Jobs checked through the web console that scripts/console started on 127.0.0.1:8080.</summary>
    public class ConsoleTests
    {
        /// <summary>
        /// Four folders up from the test binaries is the folder that holds AlertUpdate and .run.
        /// </summary>
        private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri("http://127.0.0.1:8080/") };

        private string Get(string path)
        {
            var response = client.GetAsync(path).Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Arguments alternate between names and values. For example, Post(p, "a", "1", "b", "2")
        /// sends a=1&amp;b=2. An odd count makes pairs[i + 1] throw IndexOutOfRangeException.
        /// </summary>
        private string Post(string path, params string[] pairs)
        {
            var form = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < pairs.Length; i += 2)
            {
                form.Add(new KeyValuePair<string, string>(pairs[i], pairs[i + 1]));
            }
            var response = client.PostAsync(path, new FormUrlEncodedContent(form)).Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>Runs a test that changes the console's Web.config, then puts the file back and lets the console restart.</summary>
        private static void WithWebConfigRestored(Action<string> test)
        {
            string webConfig = Path.Combine(Root, "AlertUpdate/Web.config");
            string original = File.ReadAllText(webConfig);
            try
            {
                test(webConfig);
            }
            finally
            {
                // The file is written back even when the test fails. ASP.NET restarts an
                // application whose Web.config changes, and the three-second sleep gives that
                // restart time to finish before the next request.
                File.WriteAllText(webConfig, original);
                Thread.Sleep(3000);
            }
        }

        private void AssertGuardedPagesLocked()
        {
            foreach (string page in new[] { "Home/Index", "Home/CreateIncident", "Home/Advanced", "Home/SelectedWorkflows" })
            {
                // Get has already checked for a 200 answer. The navbar shows the message appears
                // inside the normal layout rather than on a bare error page.
                string html = Get(page);
                Assert.Contains("License Expired", html);
                Assert.Contains("navbar", html);
            }
        }

        [Fact]
        public void GuardedPagesShowLicenseExpiredInTheLayoutAndLogIt()
        {
            AssertGuardedPagesLocked();
            string log = string.Join("\n", Directory.GetFiles(Path.Combine(Root, ".run/eventlog"), "*.log", SearchOption.AllDirectories).Select(File.ReadAllText));
            Assert.Contains("SCOM To ServiceNow Connector License Expired", log);
        }

        [Fact]
        public void ResolutionStatesAnswerADropdownOrAnEmptyTextBox()
        {
            // status=Yes gives a dropdown, and formType=edit names its field EditNewValue.
            // status=No with no formType gives an empty text box named NewValue.
            string dropdown = Get("Home/GetResolutionStates?status=Yes&formType=edit");
            Assert.Contains("<select class=\"form-control\" id=\"EditNewValue\" name=\"EditNewValue\"", dropdown);
            Assert.Contains("<option value=\"10\">Sent to ServiceNow</option>", dropdown);

            string textBox = Get("Home/GetResolutionStates?status=No");
            Assert.Contains("name=\"NewValue\" type=\"text\" value=\"\"", textBox);
        }

        [Fact]
        public void SeveralSelectedWorkflowsAnswerTheMultiSelectPage()
        {
            // Two ids and two types, comma-separated. The page echoes the ids in the hidden
            // globalID paragraph and declines to show a single configuration.
            string html = Post("Home/GetSelectedWorkflows", "id", "a,b", "workflowType", "Rule,Monitor");
            Assert.Contains("<p id=\"globalID\" hidden>a,b</p>", html);
            Assert.Contains("Cannot display individual configuration", html);
        }

        [Fact]
        public void SettingsPageShowsVersionLicenseAndTheFourSettings()
        {
            string html = Get("Settings");
            Assert.Contains("1.0.0", html);
            // The same expired licence that locks the guarded pages shows here as 0 days.
            Assert.Contains("Your license will expire in 0 days", html);
            foreach (string id in new[] { "ExcludedMpIDs", "PerformanceCollectionDisabled", "EventCollectionDisabled", "DeprecatedDisabled" })
            {
                Assert.Contains("id=\"" + id + "\"", html);
            }
        }

        [Fact]
        public void SavedSettingsChangeWebConfigAndTheRuleList()
        {
            WithWebConfigRestored(webConfig =>
            {
                // MsServer is posted empty, yet the next assertion expects Web.config to keep
                // MSServer at localhost, under a key with different casing.
                Assert.Contains("Settings saved", Post("Settings/Index", "MsServer", "", "ExcludedMpIDs", "",
                    "PerformanceCollectionDisabled", "True", "EventCollectionDisabled", "False", "DeprecatedDisabled", "False"));
                Assert.Contains("key=\"PerformanceCollectionDisabled\" value=\"True\"", File.ReadAllText(webConfig));
                Assert.Contains("key=\"MSServer\" value=\"localhost\"", File.ReadAllText(webConfig));
                // With performance collection disabled, the processor-time collection rule drops
                // out of the rule list. Posting False brings it back, and WithWebConfigRestored
                // undoes the file change afterwards.
                Assert.DoesNotContain("Processor Time Collection", Get("Home/RuleMonitors"));

                Post("Settings/Index", "MsServer", "", "ExcludedMpIDs", "",
                    "PerformanceCollectionDisabled", "False", "EventCollectionDisabled", "False", "DeprecatedDisabled", "False");
                Assert.Contains("Processor Time Collection", Get("Home/RuleMonitors"));
            });
        }

        [Fact]
        public void OAuthGetsANewRefreshTokenWhenTheSavedOneIsRefusedAndSavesIt()
        {
            // Encrypted with WebKey, the way the console stores it. The console is expected to be
            // refused with this token, get a new refresh token and write that back encrypted.
            string stale = Models.Quarovel.TurtleIn("stale-refresh-token", Fixture.WebKey);
            WithWebConfigRestored(webConfig =>
            {
                string original = File.ReadAllText(webConfig);
                File.WriteAllText(webConfig, Fixture.WithOAuth(original, stale));
                string saved = stale;
                // Checks once a second, for at most 30 seconds, until oRefresh in Web.config
                // differs from the stale value.
                for (int i = 0; i < 30 && saved == stale; i++)
                {
                    Thread.Sleep(1000);
                    // A separate client without the test's cookies. Once the token has been
                    // replaced, the field set must show Assignment group.
                    string html = new HttpClient().GetStringAsync("http://127.0.0.1:8080/Home/GetSnowFieldSet?initial=true").Result;
                    saved = Fixture.RefreshToken.Match(File.ReadAllText(webConfig)).Groups[1].Value;
                    if (saved != stale)
                    {
                        Assert.Contains("Assignment group", html);
                    }
                }
                // If the loop ran out, saved still decrypts to the stale token and this assertion
                // fails.
                Assert.NotEqual("stale-refresh-token", Models.Quarovel.TurtleOut(saved, Fixture.WebKey));
            });
        }

        [Fact]
        public void CreateActionsTakeOnlyAPostWithTheAntiForgeryToken()
        {
            string rules = Path.Combine(Root, "AlertUpdate/App_Data/ConnectorConfig.json");
            string original = File.ReadAllText(rules);
            string incidents = Path.Combine(Root, ".run/servicenow/incidents.json");
            string made = File.Exists(incidents) ? File.ReadAllText(incidents) : "";
            try
            {
                // URL-encoded items={"urgency":"2"}, with rulemon opening a one-element JSON array
                // that each URL below completes with a GUID.
                var query = "?items=%7B%22urgency%22%3A%222%22%7D&rulemon=%5B%22";
                foreach (string create in new[] { "Home/ActionCreateBasic" + query + "d4465b70-85e0-5e1c-92c2-ef64dfc11251%22%5D",
                    "Home/ActionCreateIncident" + query + "b097408f-ba51-5929-9748-8b96a8b9cb16%22%5D" })
                {
                    // GET must answer 404, and a POST without the anti-forgery token must not
                    // succeed. The comparisons after the loop show that neither the rule file nor
                    // the incidents file was changed.
                    Assert.Equal(HttpStatusCode.NotFound, client.GetAsync(create).Result.StatusCode);
                    Assert.NotEqual(HttpStatusCode.OK, client.PostAsync(create, new StringContent("")).Result.StatusCode);
                }
                Assert.Equal(original, File.ReadAllText(rules));
                Assert.Equal(made, File.Exists(incidents) ? File.ReadAllText(incidents) : "");

                // The hidden field holds the form half of the token. The cookie half is in this
                // client's cookie container, which is why the same client must post it.
                string token = System.Text.RegularExpressions.Regex.Match(Get("Settings"), "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
                Assert.Contains("ServiceNow Workflow has been created successfully", Post("Home/ActionCreateBasic", "__RequestVerificationToken", token,
                    "items", "{\"urgency\":\"2\"}", "rulemon", "[\"d4465b70-85e0-5e1c-92c2-ef64dfc11251\"]"));
                Assert.Contains("d4465b70-85e0-5e1c-92c2-ef64dfc11251", File.ReadAllText(rules));
            }
            finally
            {
                // The rule file is written back even when an assertion failed.
                File.WriteAllText(rules, original);
            }
        }

        [Fact]
        public void ActivatingAnEmptyOrMalformedKeyAnswersAMessageAndUnlocksNothing()
        {
            // An empty key and an unreadable one get different messages. Afterwards the guarded
            // pages must still be locked.
            Assert.Contains("The license key is not valid", Post("Settings/SetKey", "LicenseKey", ""));
            Assert.Contains("The license key could not be read", Post("Settings/SetKey", "LicenseKey", "abc"));
            AssertGuardedPagesLocked();
        }

        [Fact]
        public void EachHelpPageLinksToTheOthers()
        {
            string[] pages = { "Index", "Individual", "Group", "AdvancedAlert", "Manage", "ServiceNow" };
            Assert.Contains("href=\"/Help\"", Get("Settings"));
            foreach (string page in pages)
            {
                string html = Get("Help/" + page);
                // Index is left out because pages reach it as /Help, and that link is checked on
                // the Settings page only.
                foreach (string other in pages.Skip(1))
                {
                    Assert.Contains("href=\"/Help/" + other + "\"", html);
                }
            }
        }
    }
}

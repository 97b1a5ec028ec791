using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlertUpdate.Tests
{
    /// <summary>A fresh stand-in database and an empty rule file for each test.</summary>
    public abstract class Fixture
    {
        /// <summary>
        /// GlobalResolutionState 0 and no alert sources. ConnectorTests overwrites this file
        /// through WriteRules.
        /// </summary>
        public const string EmptyRules = "{\"ConnectorConfig\":{\"GlobalResolutionState\":\"0\",\"AlertSources\":{\"AlertSource\":[]}}}";

        protected Fixture()
        {
            // File.Delete does not throw when the file is missing, so the first run needs no
            // check. Opening the connection then creates the file that seed.sql fills.
            File.Delete("OperationsManager.db");
            using (var conn = new SqliteConnection("Data Source=OperationsManager.db"))
            {
                conn.Open();
                new SqliteCommand(File.ReadAllText("seed.sql"), conn).ExecuteNonQuery();
            }
            File.WriteAllText("ConnectorConfig.json", EmptyRules);
            // SiteGlobal settings are static, so without this reset one test's values would carry
            // into the next.
            SiteGlobal.ExcludedMpIDs = "";
            // The web console's ServiceNow account, written with its own key as in its Web.config.
            UseServiceNowAccount("scomconnector", "Sn0w-Pass!");
            SiteGlobal.snowUrl = "127.0.0.1:8443";
            SiteGlobal.snowOauth = false;
            SiteGlobal.PerformanceCollectionDisabled = SiteGlobal.EventCollectionDisabled = SiteGlobal.DeprecatedDisabled = false;
        }

        public const string WebKey = "ENCRYPTION_KEY_PLACEHOLDER";

        /// <summary>
        /// Group 1 captures the value of oRefresh, which may be empty. ConsoleTests reads the saved
        /// token through this pattern.
        /// </summary>
        public static readonly System.Text.RegularExpressions.Regex RefreshToken =
            new System.Text.RegularExpressions.Regex("key=\"oRefresh\" value=\"([^\"]*)\"");

        /// <summary>A settings file's text with snowOauth on and oRefresh set to the given (encrypted) value.</summary>
        public static string WithOAuth(string settings, string encryptedRefreshToken)
        {
            // Only the exact text value="false" on snowOauth is switched to true. The token is
            // used as regex replacement text, in which $ has a special meaning; base64 text
            // contains none.
            return RefreshToken.Replace(settings.Replace("key=\"snowOauth\" value=\"false\"", "key=\"snowOauth\" value=\"true\""),
                "key=\"oRefresh\" value=\"" + encryptedRefreshToken + "\"");
        }

        public static void UseServiceNowAccount(string user, string password)
        {
            SiteGlobal.snowUsr = Models.Quarovel.TurtleIn(user, WebKey);
            SiteGlobal.snowPass = Models.Quarovel.TurtleIn(password, WebKey);
        }

        public static object Scalar(string sql)
        {
            // Opens a new SQLite connection for each call, without the SqlCommand wrapper, so
            // COUNT comes back as long.
            using (var conn = new SqliteConnection("Data Source=OperationsManager.db"))
            {
                conn.Open();
                return new SqliteCommand(sql, conn).ExecuteScalar();
            }
        }

        /// <summary>Renders a view result as a partial (no layout) through the application's precompiled view engine.</summary>
        public static string Render(Controller controller, ViewResultBase result)
        {
            // Routes and view engines are global. They are set up on the first render, and later
            // calls reuse them.
            if (RouteTable.Routes.Count == 0)
            {
                ASP.global_asax.RegisterRoutes(RouteTable.Routes);
                // Outside ASP.NET only the precompiled views can be found (templates included).
                ViewEngines.Engines.Clear();
                ViewEngines.Engines.Add(new PrecompiledViewEngine());
            }
            var context = controller.ControllerContext;
            // Views are looked up under Home whatever the controller is.
            context.RouteData.Values["controller"] = "Home";
            // If no view matches, View is null and the Render call below throws
            // NullReferenceException.
            var view = ViewEngines.Engines.FindPartialView(context, result.ViewName).View;
            var writer = new StringWriter();
            view.Render(new ViewContext(context, view, result.ViewData, new TempDataDictionary(), writer), writer);
            return writer.ToString();
        }

        /// <summary>A controller with a session of its own, as the application hands it one.</summary>
        public static T WithSession<T>(T controller, object checkStatus = null) where T : Controller
        {
            var context = new FakeContext();
            // The key is stored even when checkStatus is null. The fake session returns null for a
            // missing key too, so both cases read the same.
            context.Session["CheckStatus"] = checkStatus;
            controller.ControllerContext = new ControllerContext(context, new RouteData(), controller);
            return controller;
        }

        private class FakeSession : HttpSessionStateBase
        {
            private readonly Dictionary<string, object> values = new Dictionary<string, object>();

            public override object this[string name]
            {
                // A missing key reads as null rather than throwing.
                get { object v; return values.TryGetValue(name, out v) ? v : null; }
                set { values[name] = value; }
            }
        }

        private class FakeRequest : HttpRequestBase
        {
            public override string ApplicationPath { get { return "/"; } }
            public override string AppRelativeCurrentExecutionFilePath { get { return "~/"; } }
            public override string PathInfo { get { return ""; } }
            public override System.Collections.Specialized.NameValueCollection ServerVariables { get { return new System.Collections.Specialized.NameValueCollection(); } }
            /// <summary>
            /// Each read returns a new empty collection, so cookies set during a render are not
            /// kept.
            /// </summary>
            public override HttpCookieCollection Cookies { get { return new HttpCookieCollection(); } }
            public override HttpBrowserCapabilitiesBase Browser { get { return new FakeBrowser(); } }
            public override string UserAgent { get { return "test"; } }
            public override bool IsLocal { get { return false; } }
        }

        private class FakeBrowser : HttpBrowserCapabilitiesBase
        {
            public override bool IsMobileDevice { get { return false; } }
        }

        private class FakeResponse : HttpResponseBase
        {
            public override HttpCookieCollection Cookies { get { return new HttpCookieCollection(); } }

            public override string ApplyAppPathModifier(string virtualPath)
            {
                // Paths pass through unchanged, with no session segment added.
                return virtualPath;
            }
        }

        private class FakeContext : HttpContextBase
        {
            private readonly FakeSession session = new FakeSession();
            /// <summary>
            /// Items is created once per context and kept across reads, unlike Request and
            /// Response, which are new objects on every read.
            /// </summary>
            private readonly System.Collections.IDictionary items = new System.Collections.Hashtable();

            public override HttpSessionStateBase Session { get { return session; } }
            public override HttpRequestBase Request { get { return new FakeRequest(); } }
            public override HttpResponseBase Response { get { return new FakeResponse(); } }
            public override System.Collections.IDictionary Items { get { return items; } }
        }
    }
}

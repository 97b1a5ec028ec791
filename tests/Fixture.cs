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
        public const string EmptyRules = "{\"ConnectorConfig\":{\"GlobalResolutionState\":\"0\",\"AlertSources\":{\"AlertSource\":[]}}}";

        protected Fixture()
        {
            File.Delete("OperationsManager.db");
            using (var conn = new SqliteConnection("Data Source=OperationsManager.db"))
            {
                conn.Open();
                new SqliteCommand(File.ReadAllText("seed.sql"), conn).ExecuteNonQuery();
            }
            File.WriteAllText("ConnectorConfig.json", EmptyRules);
            SiteGlobal.ExcludedMpIDs = "";
            // The web console's ServiceNow account, written with its own key as in its Web.config.
            UseServiceNowAccount("scomconnector", "Sn0w-Pass!");
            SiteGlobal.snowUrl = "127.0.0.1:8443";
            SiteGlobal.snowOauth = false;
            SiteGlobal.PerformanceCollectionDisabled = SiteGlobal.EventCollectionDisabled = SiteGlobal.DeprecatedDisabled = false;
        }

        public const string WebKey = "ENCRYPTION_KEY_PLACEHOLDER";

        public static void UseServiceNowAccount(string user, string password)
        {
            SiteGlobal.snowUsr = Models.Quarovel.TurtleIn(user, WebKey);
            SiteGlobal.snowPass = Models.Quarovel.TurtleIn(password, WebKey);
        }

        public static object Scalar(string sql)
        {
            using (var conn = new SqliteConnection("Data Source=OperationsManager.db"))
            {
                conn.Open();
                return new SqliteCommand(sql, conn).ExecuteScalar();
            }
        }

        /// <summary>A controller with a session of its own, as the application hands it one.</summary>
        public static T WithSession<T>(T controller, object checkStatus = null) where T : Controller
        {
            var context = new FakeContext();
            context.Session["CheckStatus"] = checkStatus;
            controller.ControllerContext = new ControllerContext(context, new RouteData(), controller);
            return controller;
        }

        private class FakeSession : HttpSessionStateBase
        {
            private readonly Dictionary<string, object> values = new Dictionary<string, object>();

            public override object this[string name]
            {
                get { object v; return values.TryGetValue(name, out v) ? v : null; }
                set { values[name] = value; }
            }
        }

        private class FakeContext : HttpContextBase
        {
            private readonly FakeSession session = new FakeSession();

            public override HttpSessionStateBase Session
            {
                get { return session; }
            }
        }
    }
}

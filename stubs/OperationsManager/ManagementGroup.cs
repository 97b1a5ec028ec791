// Stand-in for the Operations Manager SDK (Microsoft.EnterpriseManagement): only the members that
// the web console and the connector call, reading and writing the stand-in's SQLite database.
using System;
using System.Collections.Generic;
using Microsoft.EnterpriseManagement.Administration;
using Microsoft.EnterpriseManagement.Common;
using Microsoft.EnterpriseManagement.Configuration;
using Microsoft.EnterpriseManagement.ConnectorFramework;
using Microsoft.EnterpriseManagement.Monitoring;
using Microsoft.EnterpriseManagement.Stub;

namespace Microsoft.EnterpriseManagement
{
    public class ManagementGroupConnectionSettings
    {
        public ManagementGroupConnectionSettings(string serverName)
        {
            ServerName = serverName;
        }

        public string ServerName { get; private set; }
    }

    public class ManagementGroup : IDisposable
    {
        /// <summary>
        /// The server name is ignored here, and every instance uses the one local database, whereas
        /// the SDK connects to the management server it names.
        /// </summary>
        public ManagementGroup(string serverName)
        {
            // Opening the database is the stand-in's connection: it fails when the file is missing.
            StubDatabase.Open().Close();
            OperationalData = new OperationalDataManagement();
            EntityTypes = new EntityTypeManagement();
            EntityObjects = new EntityObjectsManagement();
        }

        public static ManagementGroup Connect(ManagementGroupConnectionSettings settings)
        {
            return new ManagementGroup(settings.ServerName);
        }

        /// <summary>The stand-in keeps no connection open between calls, so there is nothing to close.</summary>
        public void Dispose()
        {
        }

        public OperationalDataManagement OperationalData { get; private set; }
        public EntityTypeManagement EntityTypes { get; private set; }
        public EntityObjectsManagement EntityObjects { get; private set; }

        public Version Version
        {
            get { return new Version(ManagementGroupAdministration.ReadSetting("Version")); }
        }

        public ManagementGroupAdministration GetAdministration()
        {
            return new ManagementGroupAdministration();
        }

        public ConnectorFrameworkAdministration GetConnectorFrameworkAdministration()
        {
            return new ConnectorFrameworkAdministration();
        }

        public PartialMonitoringObject GetPartialMonitoringObject(Guid id)
        {
            var found = PartialMonitoringObject.Query("WHERE BaseManagedEntityId = @p0 AND IsDeleted = 0", id.ToString());
            if (found.Count == 0)
            {
                throw new ObjectNotFoundException("No monitoring object with id " + id);
            }
            return found[0];
        }

        public MonitoringClass GetMonitoringClass(string name)
        {
            return new MonitoringClass { Id = new Guid(EntityTypeManagement.ReadId("ManagedTypeView", name)) };
        }

        public MonitoringRelationshipClass GetMonitoringRelationshipClass(string name)
        {
            return new MonitoringRelationshipClass { Id = new Guid(EntityTypeManagement.ReadId("RelationshipType", name)) };
        }
    }

    public class ObjectNotFoundException : Exception
    {
        public ObjectNotFoundException(string message) : base(message)
        {
        }
    }

    public class OperationalDataManagement
    {
        public IList<MonitoringAlert> GetMonitoringAlerts(MonitoringAlertCriteria criteria, DateTime lastModified)
        {
            return MonitoringAlert.Query<MonitoringAlert>("WHERE Id = @p0", criteria.Id);
        }
    }

    public class EntityTypeManagement
    {
        internal static string ReadId(string table, string name)
        {
            using (var conn = StubDatabase.Open())
            {
                object id = StubDatabase.Command(conn, "SELECT Id FROM " + table + " WHERE Name = @p0", name).ExecuteScalar();
                if (id == null)
                {
                    throw new ObjectNotFoundException("No " + table + " named " + name);
                }
                return id.ToString();
            }
        }

        public ManagementPackClass GetClass(Guid id)
        {
            var found = Query("WHERE Id = @p0", id.ToString());
            if (found.Count == 0)
            {
                throw new ObjectNotFoundException("No class with id " + id);
            }
            return found[0];
        }

        public IList<ManagementPackClass> GetClasses()
        {
            return Query("");
        }

        private static List<ManagementPackClass> Query(string where, params object[] args)
        {
            var list = new List<ManagementPackClass>();
            using (var conn = StubDatabase.Open())
            using (var reader = StubDatabase.Command(conn, "SELECT Id, Name, DisplayName FROM ManagedTypeView " + where, args).ExecuteReader())
            {
                while (reader.Read())
                {
                    list.Add(new ManagementPackClass { Id = new Guid(reader.GetString(0)), Name = reader.GetString(1), DisplayName = reader[2] as string });
                }
            }
            return list;
        }
    }

    public class EntityObjectsManagement
    {
        /// <summary>
        /// This stub returns a list sorted only by display name, whatever property was passed to
        /// AddSortProperty, whereas the SDK returns an object reader sorted by the named property.
        /// </summary>
        public IList<T> GetObjectReader<T>(ManagementPackClass managementPackClass, ObjectQueryOptions options) where T : EnterpriseManagementObject, new()
        {
            var list = new List<T>();
            string sql = "SELECT b.BaseManagedEntityId, b.DisplayName, b.Path FROM BaseManagedEntity b JOIN TypedManagedEntity t ON t.BaseManagedEntityId = b.BaseManagedEntityId " +
                "WHERE t.ManagedTypeId = @p0 AND t.IsDeleted = 0 AND b.IsDeleted = 0 ORDER BY b.DisplayName " + (options.Descending ? "DESC" : "ASC");
            using (var conn = StubDatabase.Open())
            using (var reader = StubDatabase.Command(conn, sql, managementPackClass.Id.ToString()).ExecuteReader())
            {
                while (reader.Read())
                {
                    list.Add(new T { Id = new Guid(reader.GetString(0)), DisplayName = reader[1] as string, Path = reader[2] as string });
                }
            }
            return list;
        }
    }
}

namespace Microsoft.EnterpriseManagement.Administration
{
    public class ManagementGroupAdministration
    {
        public ManagementGroupSettings Settings
        {
            get { return new ManagementGroupSettings(); }
        }

        internal static string ReadSetting(string name)
        {
            using (var conn = StubDatabase.Open())
            {
                return StubDatabase.Command(conn, "SELECT Value FROM ManagementGroupSetting WHERE Name = @p0", name).ExecuteScalar() as string;
            }
        }
    }

    public class ManagementGroupSettings
    {
        public string GetDefaultValue(Settings.Setting setting)
        {
            return ManagementGroupAdministration.ReadSetting(setting.Name);
        }
    }
}

namespace Microsoft.EnterpriseManagement.Administration.Settings
{
    public class Setting
    {
        public string Name { get; set; }
    }
}

namespace Microsoft.EnterpriseManagement.Administration.Settings.NotificationServer
{
    public static class WebAddresses
    {
        public static readonly Setting WebConsole = new Setting { Name = "WebConsole" };
    }
}

namespace Microsoft.EnterpriseManagement.Configuration
{
    public class ManagementPackClass
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
    }

    public enum DerivedClassTraversalDepth
    {
        None,
        Recursive
    }
}

namespace Microsoft.EnterpriseManagement.Common
{
    public enum ObjectPropertyRetrievalBehavior
    {
        None,
        All
    }

    public enum EnterpriseManagementObjectGenericPropertyName
    {
        DisplayName
    }

    public enum SortingOrder
    {
        Ascending,
        Descending
    }

    public enum TraversalDepth
    {
        OneLevel,
        Recursive
    }

    public class EnterpriseManagementObjectGenericProperty
    {
        public EnterpriseManagementObjectGenericProperty(EnterpriseManagementObjectGenericPropertyName name)
        {
        }
    }

    public class ObjectQueryOptions
    {
        public ObjectQueryOptions(ObjectPropertyRetrievalBehavior behavior)
        {
        }

        internal bool Descending { get; private set; }

        public void AddSortProperty(EnterpriseManagementObjectGenericProperty property, SortingOrder order)
        {
            Descending = order == SortingOrder.Descending;
        }
    }

    public class EnterpriseManagementObject
    {
        public Guid Id { get; set; }
        public string DisplayName { get; set; }
        public string Path { get; set; }
    }
}

// Stand-in for the Operations Manager SDK's alerts, monitoring objects, criteria and connector
// framework: only the members that the web console and the connector call, on the SQLite database.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.EnterpriseManagement.Common;
using Microsoft.EnterpriseManagement.Configuration;
using Microsoft.EnterpriseManagement.Monitoring;
using Microsoft.EnterpriseManagement.Stub;

namespace Microsoft.EnterpriseManagement.Monitoring
{
    /// <summary>Parses the only criteria form that the code builds: Id = '…' with '' for a quote.</summary>
    public abstract class IdCriteria
    {
        protected IdCriteria(string criteria)
        {
            // Any other criteria text throws ArgumentException here, whereas the SDK's criteria
            // classes accept a fuller expression language over many properties and operators.
            Match m = Regex.Match(criteria, @"^\s*Id\s*=\s*'((?:[^']|'')*)'\s*$");
            if (!m.Success)
            {
                throw new ArgumentException("Unsupported criteria: " + criteria);
            }
            Id = m.Groups[1].Value.Replace("''", "'");
        }

        public string Id { get; private set; }
    }

    public class MonitoringAlertCriteria : IdCriteria
    {
        public MonitoringAlertCriteria(string criteria) : base(criteria)
        {
        }
    }

    public class MonitoringObjectGenericCriteria : IdCriteria
    {
        public MonitoringObjectGenericCriteria(string criteria) : base(criteria)
        {
        }
    }

    public class MonitoringClass
    {
        public Guid Id { get; set; }
    }

    public class MonitoringRelationshipClass
    {
        public Guid Id { get; set; }
    }

    public class MonitoringRelationshipObject
    {
        public PartialMonitoringObject SourceMonitoringObject { get; set; }
    }

    public class PartialMonitoringObject
    {
        public Guid Id { get; set; }
        public string DisplayName { get; set; }
        public Guid LeastDerivedNonAbstractMonitoringClassId { get; set; }

        internal static List<PartialMonitoringObject> Query(string where, params object[] args)
        {
            var list = new List<PartialMonitoringObject>();
            using (var conn = StubDatabase.Open())
            using (var reader = StubDatabase.Command(conn, "SELECT BaseManagedEntityId, DisplayName, BaseManagedTypeId FROM BaseManagedEntity " + where, args).ExecuteReader())
            {
                while (reader.Read())
                {
                    list.Add(new PartialMonitoringObject
                    {
                        Id = new Guid(reader.GetString(0)),
                        DisplayName = reader[1] as string,
                        LeastDerivedNonAbstractMonitoringClassId = new Guid(reader.GetString(2))
                    });
                }
            }
            return list;
        }

        /// <summary>Objects that this one holds (a group's members), filtered by the criteria's id.</summary>
        public IList<PartialMonitoringObject> GetRelatedPartialMonitoringObjects(MonitoringObjectGenericCriteria criteria, TraversalDepth depth)
        {
            // The traversal depth is ignored here, and only objects directly related through any
            // relationship type are returned, whereas the SDK with Recursive follows further
            // levels.
            return Query("WHERE BaseManagedEntityId IN (SELECT TargetEntityId FROM Relationship WHERE SourceEntityId = @p0) AND BaseManagedEntityId = @p1 COLLATE NOCASE AND IsDeleted = 0",
                Id.ToString(), criteria.Id);
        }

        public IList<MonitoringRelationshipObject> GetMonitoringRelationshipObjectsWhereTarget(MonitoringRelationshipClass relationshipClass,
            DerivedClassTraversalDepth classDepth, TraversalDepth depth)
        {
            var list = new List<MonitoringRelationshipObject>();
            foreach (var source in Query("WHERE BaseManagedEntityId IN (SELECT SourceEntityId FROM Relationship WHERE TargetEntityId = @p0 AND RelationshipTypeId = @p1)",
                Id.ToString(), relationshipClass.Id.ToString()))
            {
                list.Add(new MonitoringRelationshipObject { SourceMonitoringObject = source });
            }
            return list;
        }
    }

    public class MonitoringAlert
    {
        private const string Columns = "Id, AlertStringName, AlertDescription, MonitoringObjectId, MonitoringObjectPath, MonitoringObjectFullName, MonitoringRuleId, ProblemId, IsMonitorAlert, ResolutionState, TicketId, Owner";

        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Guid MonitoringObjectId { get; set; }
        public string MonitoringObjectPath { get; set; }
        public string MonitoringObjectFullName { get; set; }
        public Guid MonitoringRuleId { get; set; }
        public Guid ProblemId { get; set; }
        public bool IsMonitorAlert { get; set; }
        public byte ResolutionState { get; set; }
        public string TicketId { get; set; }
        public string Owner { get; set; }
        public string CustomField1 { get; set; }
        public string CustomField2 { get; set; }
        public string CustomField3 { get; set; }
        public string CustomField4 { get; set; }
        public string CustomField5 { get; set; }
        public string CustomField6 { get; set; }
        public string CustomField7 { get; set; }
        public string CustomField8 { get; set; }
        public string CustomField9 { get; set; }
        public string CustomField10 { get; set; }

        internal static List<T> Query<T>(string where, params object[] args) where T : MonitoringAlert, new()
        {
            var list = new List<T>();
            using (var conn = StubDatabase.Open())
            using (var reader = StubDatabase.Command(conn, "SELECT " + Columns + " FROM AlertView " + where, args).ExecuteReader())
            {
                while (reader.Read())
                {
                    // The ten custom fields are not read, so each loaded alert starts with them
                    // null, unlike an SDK alert, which carries its stored values. Update then
                    // writes those nulls back.
                    list.Add(new T
                    {
                        Id = new Guid(reader.GetString(0)),
                        Name = reader[1] as string,
                        Description = reader[2] as string,
                        MonitoringObjectId = new Guid(reader.GetString(3)),
                        MonitoringObjectPath = reader[4] as string,
                        MonitoringObjectFullName = reader[5] as string,
                        MonitoringRuleId = new Guid(reader.GetString(6)),
                        ProblemId = reader[7] is string ? new Guid((string)reader[7]) : Guid.Empty,
                        IsMonitorAlert = Convert.ToInt32(reader[8]) != 0,
                        ResolutionState = Convert.ToByte(reader[9]),
                        TicketId = reader[10] as string,
                        Owner = reader[11] as string
                    });
                }
            }
            return list;
        }

        /// <summary>Persists the fields that the code writes and keeps the comment in the alert's history.</summary>
        public void Update(string comment)
        {
            int changed = StubDatabase.Execute(
                "UPDATE AlertView SET ResolutionState = @p1, TicketId = @p2, Owner = @p3, CustomField1 = @p4, CustomField2 = @p5, CustomField3 = @p6, " +
                "CustomField4 = @p7, CustomField5 = @p8, CustomField6 = @p9, CustomField7 = @p10, CustomField8 = @p11, CustomField9 = @p12, " +
                "CustomField10 = @p13, LastComment = @p14 WHERE Id = @p0",
                Id.ToString(), ResolutionState, TicketId, Owner, CustomField1, CustomField2, CustomField3, CustomField4, CustomField5,
                CustomField6, CustomField7, CustomField8, CustomField9, CustomField10, comment);
            if (changed == 0)
            {
                throw new ObjectNotFoundException("No alert with id " + Id);
            }
        }
    }
}

namespace Microsoft.EnterpriseManagement.ConnectorFramework
{
    public class ConnectorInfo
    {
        public string Description { get; set; }
        public string DisplayName { get; set; }
        public string Name { get; set; }
    }

    public class ConnectorMonitoringAlert : MonitoringAlert
    {
    }

    public class MonitoringConnectorSubscription
    {
        public Guid Id { get; set; }
        public Guid MonitoringConnectorId { get; set; }
    }

    public class MonitoringConnector
    {
        public Guid Id { get; set; }

        public bool Initialized
        {
            get { return Convert.ToInt32(Read("SELECT Initialized FROM Connector WHERE Id = @p0")) != 0; }
        }

        private object Read(string sql)
        {
            using (var conn = StubDatabase.Open())
            {
                return StubDatabase.Command(conn, sql, Id.ToString()).ExecuteScalar();
            }
        }

        public void Initialize()
        {
            StubDatabase.Execute("UPDATE Connector SET Initialized = 1 WHERE Id = @p0", Id.ToString());
        }

        public void Uninitialize()
        {
            StubDatabase.Execute("UPDATE Connector SET Initialized = 0 WHERE Id = @p0", Id.ToString());
        }

        /// <summary>Open alerts that a subscription of this connector forwards and that it has not acknowledged.</summary>
        public IList<ConnectorMonitoringAlert> GetMonitoringAlerts()
        {
            if (!Initialized)
            {
                throw new InvalidOperationException("The connector is not initialized.");
            }
            // This stub returns every open, unacknowledged alert once the connector has any
            // subscription, without applying the subscription's own criteria as the SDK does.
            return MonitoringAlert.Query<ConnectorMonitoringAlert>(
                "WHERE ResolutionState <> 255 AND EXISTS (SELECT 1 FROM ConnectorSubscription WHERE MonitoringConnectorId = @p0) " +
                "AND Id NOT IN (SELECT AlertId FROM ConnectorAlertAck WHERE ConnectorId = @p0)", Id.ToString());
        }

        public void AcknowledgeMonitoringAlerts(IList<ConnectorMonitoringAlert> alerts)
        {
            foreach (var alert in alerts)
            {
                StubDatabase.Execute("INSERT OR IGNORE INTO ConnectorAlertAck (ConnectorId, AlertId) VALUES (@p0, @p1)", Id.ToString(), alert.Id.ToString());
            }
        }
    }

    public class ConnectorFrameworkAdministration
    {
        public MonitoringConnector Setup(ConnectorInfo info, Guid id)
        {
            StubDatabase.Execute("INSERT INTO Connector (Id, Name, DisplayName, Description, Initialized) VALUES (@p0, @p1, @p2, @p3, 0)",
                id.ToString(), info.Name, info.DisplayName, info.Description);
            return new MonitoringConnector { Id = id };
        }

        public MonitoringConnector GetMonitoringConnector(Guid id)
        {
            using (var conn = StubDatabase.Open())
            {
                if (StubDatabase.Command(conn, "SELECT Id FROM Connector WHERE Id = @p0", id.ToString()).ExecuteScalar() == null)
                {
                    throw new ObjectNotFoundException("No connector with id " + id);
                }
            }
            return new MonitoringConnector { Id = id };
        }

        public IList<MonitoringConnectorSubscription> GetConnectorSubscriptions()
        {
            var list = new List<MonitoringConnectorSubscription>();
            using (var conn = StubDatabase.Open())
            using (var reader = StubDatabase.Command(conn, "SELECT Id, MonitoringConnectorId FROM ConnectorSubscription").ExecuteReader())
            {
                while (reader.Read())
                {
                    list.Add(new MonitoringConnectorSubscription { Id = new Guid(reader.GetString(0)), MonitoringConnectorId = new Guid(reader.GetString(1)) });
                }
            }
            return list;
        }

        public void DeleteConnectorSubscription(MonitoringConnectorSubscription subscription)
        {
            StubDatabase.Execute("DELETE FROM ConnectorSubscription WHERE Id = @p0", subscription.Id.ToString());
        }

        public void Cleanup(MonitoringConnector connector)
        {
            StubDatabase.Execute("DELETE FROM ConnectorAlertAck WHERE ConnectorId = @p0", connector.Id.ToString());
            StubDatabase.Execute("DELETE FROM Connector WHERE Id = @p0", connector.Id.ToString());
        }
    }
}

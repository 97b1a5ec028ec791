/*
 * Reads SCOM entities and classes for selection lists, either straight from the operations
 * database with SQL or through a caller-supplied ManagementGroup SDK connection. The SQL methods
 * build a Windows-authenticated connection string from SiteGlobal.DBSvr and DBName and open a new
 * connection on each call. Ids come back as strings, and GetClassObjects turns its class id back
 * into a Guid.
 */
using Microsoft.EnterpriseManagement;
using Microsoft.EnterpriseManagement.Common;
using Microsoft.EnterpriseManagement.Configuration;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;


namespace AlertUpdate.Models
{
    /// <summary>
    /// Pairs a display label with an entity id held as text.
    /// </summary>
    public class ScomObjects
    {
        public string objname { get; set; }
        public string objguid { get; set; }

        /// <summary>
        /// Lists non-deleted entities whose type derives from a fixed base type id and whose Name
        /// is null, sorted by display name.
        /// </summary>
        public static List<ScomObjects> GetGroupsSQL()
        {
            string sqlConn = "Server=" + SiteGlobal.DBSvr + ";Database=" + SiteGlobal.DBName + ";Integrated Security=SSPI";
            List<ScomObjects> scominfo = new List<ScomObjects>();
            SqlConnection conn = new SqlConnection(sqlConn);
            conn.Open();
            string sql = "SELECT DISTINCT Id,DisplayName FROM dbo.EnterpriseManagementObjectView AS SourceView INNER JOIN (SELECT DISTINCT [BaseManagedEntityId] FROM dbo.[TypedManagedEntity] TME WITH(NOLOCK) JOIN [dbo].[DerivedManagedTypes] DT ON DT.[DerivedTypeId] = TME.[ManagedTypeId] WHERE DT.[BaseTypeId] = 'D0B32736-5344-2FCC-74B3-F72DC64EF572' AND TME.IsDeleted = 0) AS ManagedTypeIdForManagedEntitiesByManagedTypeAndDerived ON ManagedTypeIdForManagedEntitiesByManagedTypeAndDerived.[BaseManagedEntityId] = SourceView.[BaseManagedEntityId] where Name IS Null ORDER BY DisplayName";


            SqlCommand command = new SqlCommand(sql, conn);
            SqlDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                scominfo.Add(new ScomObjects()
                {
                    objname = reader["DisplayName"].ToString(),
                    objguid = reader["Id"].ToString()
                });
            }
            conn.Close();
            return scominfo;
        }


        /// <summary>
        /// Counts non-deleted health-service and Unix computer entities by full-name prefix;
        /// COUNT(*) yields an int, so the cast holds, and no matches gives 0.
        /// </summary>
        public static int GetAgentCount()
        {
            string sqlConn = "Server=" + SiteGlobal.DBSvr + ";Database=" + SiteGlobal.DBName + ";Integrated Security=SSPI";

            SqlConnection conn = new SqlConnection(sqlConn);
            conn.Open();
            int sqlc = (int)new SqlCommand(("SELECT COUNT(*) FROM BaseManagedEntity\r\n" +
"                                WHERE (FullName like 'Microsoft.SystemCenter.HealthService:%'\r\n" +
"                                OR FullName like 'Microsoft.Unix.Computer:%')\r\n" +
"                                AND IsDeleted = 0"), conn).ExecuteScalar();

            conn.Close();


            return sqlc;
        }

        /// <summary>
        /// Loads every instance of the class with all properties, sorted by display name by the
        /// server. Example: an instance "Disk C" with path "srv01" is labelled "Disk C | srv01";
        /// without a path only "Disk C". A malformed id throws FormatException.
        /// </summary>
        public static List<ScomObjects> GetClassObjects(string currentClassId, ManagementGroup mg)
        {
            List<ScomObjects> scominfo = new List<ScomObjects>();
            var myClass = mg.EntityTypes.GetClass(new Guid(currentClassId));

            var myColl = new List<EnterpriseManagementObject>();

            ObjectQueryOptions options = new ObjectQueryOptions(ObjectPropertyRetrievalBehavior.All);
            EnterpriseManagementObjectGenericProperty p = new EnterpriseManagementObjectGenericProperty(EnterpriseManagementObjectGenericPropertyName.DisplayName);
            options.AddSortProperty(p, SortingOrder.Ascending);
            var myResults = mg.EntityObjects.GetObjectReader<EnterpriseManagementObject>(myClass, options);


            myColl.AddRange(myResults);


            foreach (var entity in myColl)
            {
                string objname;
                if (entity.Path != null)
                {
                    objname = entity.DisplayName + " | " + entity.Path;
                }
                else
                {
                    objname = entity.DisplayName;
                }

                scominfo.Add(new ScomObjects()
                {
                    objname = objname,
                    objguid = entity.Id.ToString()
                });
            }
            return scominfo;
        }

        /// <summary>
        /// Sorts all classes of the management group by display name on the client.
        /// </summary>
        public static List<ManagementPackClass> GetClasses(ManagementGroup mg)
        {
            return mg.EntityTypes.GetClasses().OrderBy(o => o.DisplayName).ToList();
        }
    }
}

/*
 * Lists SCOM rules and monitors, and open alerts, by querying the operations database directly and
 * mapping each row into Workflow. GetWorkflowsSQL builds extra WHERE conditions from SiteGlobal
 * flags and the excluded management pack list, passed as @mp0, @mp1 and so on. GetSCOMAlertsSQL
 * reuses the same fields with other meanings, putting severity text in WorkFlowType. Each method
 * opens a new Windows-authenticated connection.
 */
using Microsoft.Ajax.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Web;
using System.Web.Mvc;

namespace AlertUpdate.Models
{
    public class Workflow
    {
        public string iD { get; set; }
        public string Name { get; set; }


        [DisplayName("Type")]
        public string WorkFlowType { get; set; }

        [DisplayName("Management Pack")]
        public string ManagementPack { get; set; }


        public string Description { get; set; }
        [DisplayName("Default")]
        public string Enabled { get; set; }


        [DisplayName("Class")]
        public string ClassName { get; set; }

        public string FullName { get; set; }



        /// <summary>
        /// Unites a rule SELECT and a monitor SELECT, each limited to English or language-neutral
        /// text; UNION also drops exact duplicate rows. DisplayName falls back to the internal name
        /// in SQL.
        /// </summary>
        public static List<Workflow> GetWorkflowsSQL()
        {

            string excludedMpsWhere = "";

            string excludedMpIds = SiteGlobal.ExcludedMpIDs;
            string performanceCollectionWhere = "";
            string eventCollectionWhere = "";
            string deprecatedRulesWhere = "";
            string deprecatedMonitorsWhere = "";
            List<string> excludedIds = new List<string>();


            if (!excludedMpIds.IsNullOrWhiteSpace())
            {
                excludedMpIds = excludedMpIds.Replace(" ", "");
                // Example: "MP.A, MP.B" becomes "MP.A,MP.B" and adds " and mpv.Name <> @mp0 and
                // mpv.Name <> @mp1"; the count taken before each Add keeps names and parameters
                // aligned, and a trailing comma adds an empty name.
                if (excludedMpIds.Contains(","))
                {
                    foreach (string excludedId in excludedMpIds.Split(','))
                    {
                        excludedMpsWhere = excludedMpsWhere + " and mpv.Name <> @mp" + excludedIds.Count;
                        excludedIds.Add(excludedId);
                    }
                }
                else
                {
                    // The missing leading space is harmless because this text always follows a
                    // newline or a fragment ending in a space.
                    excludedMpsWhere = "and mpv.Name <> @mp0";
                    excludedIds.Add(excludedMpIds);


                }

            }

            // Performance and event filters apply only to rules, the deprecated filter has a rule
            // and a monitor form, and the pack exclusion goes on both halves.
            if (SiteGlobal.PerformanceCollectionDisabled)
            {
                performanceCollectionWhere = "AND rv.Category <> 'PerformanceCollection' ";
            }

            if (SiteGlobal.EventCollectionDisabled)
            {
                eventCollectionWhere = "and rv.Category <> 'EventCollection' ";
            }


            if (SiteGlobal.DeprecatedDisabled)
            {
                // A NULL display name makes NOT LIKE unknown, so such rows also drop out while
                // this filter is on.
                deprecatedRulesWhere = "and rv.DisplayName NOT Like '%Deprecated%' ";
                deprecatedMonitorsWhere = "and mv.DisplayName NOT Like '%Deprecated%' ";


            }

            string sqlConn = "Server=" + SiteGlobal.DBSvr + ";Database=" + SiteGlobal.DBName + ";Integrated Security=SSPI";


            


            List<Workflow> alertinfo = new List<Workflow>();
            SqlConnection conn = new SqlConnection(sqlConn);
            conn.Open();




            string sql = @"
SELECT rv.Id AS 'Id',
rv.Name AS 'FullName',
rv.Category as 'Category',
rv.Description,
mtv.DisplayName AS 'ClassName',
mpv.DisplayName AS 'MPName',
'Rule' AS 'Type',
(CASE
    WHEN rv.DisplayName IS NULL THEN rv.Name
    ELSE rv.DisplayName
END) AS 'DisplayName',
(CASE rv.Enabled
WHEN '0' THEN 'Disabled'
ELSE 'Enabled'
End) AS 'Enabled'
FROM RuleView rv
JOIN ManagementPackView mpv ON mpv.Id = rv.ManagementPackId
JOIN ManagedTypeView mtv ON mtv.Id = rv.TargetMonitoringClassId
WHERE (mpv.LanguageCode = 'ENU' OR mpv.LanguageCode IS NULL)
AND (mtv.LanguageCode = 'ENU' OR mtv.LanguageCode IS NULL)
AND (rv.LanguageCode = 'ENU' OR rv.LanguageCode IS NULL)
" + performanceCollectionWhere + eventCollectionWhere + deprecatedRulesWhere + excludedMpsWhere + @"
UNION
SELECT mv.Id AS 'Id',
mv.Name AS 'FullName',
mv.Category as 'Category',
mv.Description,
mtv.DisplayName AS 'ClassName',
mpv.DisplayName AS 'MPName',
'Monitor' AS 'Type',
(CASE
    WHEN mv.DisplayName IS NULL THEN mv.Name
    ELSE mv.DisplayName
END) AS 'DisplayName',
(CASE mv.Enabled
WHEN '0' THEN 'Disabled'
ELSE 'Enabled'
End) AS 'Enabled'
FROM MonitorView mv
JOIN ManagementPackView mpv ON mpv.Id = mv.ManagementPackId
JOIN ManagedTypeView mtv ON mtv.Id = mv.TargetMonitoringClassId
WHERE (mpv.LanguageCode = 'ENU' OR mpv.LanguageCode IS NULL)
AND (mtv.LanguageCode = 'ENU' OR mtv.LanguageCode IS NULL)
AND (mv.LanguageCode = 'ENU' OR mv.LanguageCode IS NULL)
" + deprecatedMonitorsWhere + excludedMpsWhere;


            SqlCommand command = new SqlCommand(sql, conn);
            // Both halves reference the same @mpN names, and each needs exactly one value added
            // here.
            for (int n = 0; n < excludedIds.Count; n++)
            {
                command.Parameters.AddWithValue("@mp" + n, excludedIds[n]);
            }
            SqlDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                alertinfo.Add(new Workflow()
                {
                    Name = reader["DisplayName"].ToString(),
                    FullName = reader["FullName"].ToString(),
                    iD = reader["Id"].ToString(),
                    Description = reader["Description"].ToString(),
                    ManagementPack = reader["MPName"].ToString(),
                    WorkFlowType = reader["Type"].ToString(),
                    Enabled = reader["Enabled"].ToString(),
                    ClassName = reader["ClassName"].ToString()
                });
            }
            conn.Close();

            // ToString turns DBNull into an empty string, so Name is never null; this fills empty
            // or whitespace names from FullName.
            foreach (var item in alertinfo)
            {
                if(item.Name.IsNullOrWhiteSpace())
                {
                    item.Name = item.FullName;
                }
            }





            return alertinfo;

        }


        /// <summary>
        /// Returns alerts whose resolution state is not 255, sorted from highest severity down and
        /// newest first within each. Severity 2 maps to Critical, 1 to Warning, anything else to
        /// Informational.
        /// </summary>
        public static List<Workflow> GetSCOMAlertsSQL()
        {
            string sqlConn = "Server=" + SiteGlobal.DBSvr + ";Database=" + SiteGlobal.DBName + ";Integrated Security=SSPI";
            
            List<Workflow> alertinfo = new List<Workflow>();
            SqlConnection conn = new SqlConnection(sqlConn);
            conn.Open();

            // CONCAT treats NULL as empty, so an alert with no object name becomes "Name ()"
            // rather than NULL.
            string sql = @"SELECT CONCAT(AlertStringName,' (', MonitoringObjectDisplayName, ')') as AlertCombinedName, Id, MonitoringObjectDisplayName, MonitoringRuleId, ResolutionState, AlertStringName,
(CASE Severity
WHEN '2' THEN 'Critical'
WHEN '1' THEN 'Warning'
ELSE 'Informational'
End) AS 'AlertSeverity'
  FROM AlertView
  where ResolutionState != 255
  order by Severity desc, TimeAdded desc";


            SqlCommand command = new SqlCommand(sql, conn);
            SqlDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                alertinfo.Add(new Workflow()
                {
                    Name = reader["AlertCombinedName"].ToString(),
                    iD = reader["Id"].ToString(),
                    WorkFlowType = reader["AlertSeverity"].ToString()
                });
            }
            conn.Close();
            return alertinfo;
        }


    }
}

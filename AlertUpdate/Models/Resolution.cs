/*
 * Holds one SCOM resolution state for forms and loads the full list from dbo.ResolutionStateView
 * in the database named by SiteGlobal.DBSvr and DBName.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Web;
using System.Web.Mvc;

namespace AlertUpdate.Models
{
    public class Resolution
    {
        public string ResolutionStateName { get; set; }
        public string ResolutionState { get; set; }
        public string Status { get; set; }
        public string FormType { get; set; }
        public IEnumerable<SelectListItem> Values { get; set; }
        public static List<Resolution> GetResolutionStateSQL()
        {

            // Integrated Security=SSPI logs in as the Windows identity that the web process runs
            // under, so the string holds no credentials.
            string connectionString = "Server="+ SiteGlobal.DBSvr + ";Database="+ SiteGlobal.DBName + ";Integrated Security=SSPI";

            List<Resolution> dbResolutionStates = new List<Resolution>();

            SqlConnection cn = new SqlConnection(connectionString);

            cn.Open();

            string sql = "SELECT ResolutionStateName, ResolutionState FROM dbo.ResolutionStateView";
            SqlCommand cmd = new SqlCommand(sql, cn);

            SqlDataReader dr = cmd.ExecuteReader();

            while (dr.Read())
            {
                // Both columns are converted with ToString, so a DBNull value becomes an empty
                // string.
                dbResolutionStates.Add(new Resolution() { ResolutionStateName = dr["ResolutionStateName"].ToString(), ResolutionState = dr["ResolutionState"].ToString() });
            }
            cn.Close();

            return dbResolutionStates;

        }

    }
}

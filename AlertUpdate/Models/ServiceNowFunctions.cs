/*
 * Calls a ServiceNow instance's REST API through RestSharp to read incident and task field names,
 * create incidents and obtain OAuth tokens. Each call builds its URL from SiteGlobal.snowUrl and
 * sets TLS 1.2 for the process before sending. When SiteGlobal.snowOauth is set the caller's
 * bearer token is sent; otherwise the stored user name and password are decrypted with
 * Quarovel.TurtleOut and sent as basic auth. A missing response, 401 and 403 raise exceptions,
 * while other statuses fall through to parsing the body. GetToken falls back to GetRefreshToken
 * when its refresh token is rejected and writes the new one, encrypted, to web.config.
 */
using RestSharp;
using System;
using System.Net;
using Newtonsoft.Json.Linq;
using Microsoft.Ajax.Utilities;
using Newtonsoft.Json;
using System.Configuration;
using System.Web.Configuration;
using System.Web.UI.WebControls.WebParts;

namespace AlertUpdate.Models
{
    /// <summary>
    /// One shape serves two replies: the table API fills result, the token endpoint fills the token
    /// fields, and absent members keep their defaults.
    /// </summary>
    public class Rootobject
    {
        public Result[] result { get; set; }
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        public string scope { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }

    }

    /// <summary>
    /// One sys_dictionary row: a field's label and its column name.
    /// </summary>
    public class Result
    {
        public string column_label { get; set; }
        public string element { get; set; }
    }






    public class ServiceNowFunctions
    {



        /// <summary>
        /// Requests sys_dictionary rows for the incident and task tables, returning only label and
        /// column name. The encoded query reads as name=incident^ORname=task^ORDERBYcolumn_label.
        /// </summary>
        public static Rootobject GetSnowAPIFields(string token)
        {
            var client = new RestClient("https://" + SiteGlobal.snowUrl + "/api/now/table/sys_dictionary?sysparm_query=name%3Dincident%5EORname%3Dtask%5EORDERBYcolumn_label&sysparm_fields=column_label%2Celement");

            client.Timeout = -1;
            var request = new RestRequest(Method.GET);

            // This setting is process-wide, so it also governs every later HTTPS call made by the
            // application.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            if (SiteGlobal.snowOauth)
            {
                request.AddHeader("Authorization", "Bearer " + token);
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Content-Type", "text/plain");
            }
            else
            {
                // Credentials are kept encrypted in settings and decrypted on each call with the
                // same key used for license parts.
                var snowU = Quarovel.TurtleOut(SiteGlobal.snowUsr, "ENCRYPTION_KEY_PLACEHOLDER");
                var snowP = Quarovel.TurtleOut(SiteGlobal.snowPass, "ENCRYPTION_KEY_PLACEHOLDER");
                client.Authenticator = new RestSharp.Authenticators.HttpBasicAuthenticator(snowU,snowP);
            }

            IRestResponse response = client.Execute(request);

            // Exception handling here..
            if (response.StatusCode == 0)
            {
                string snowErr = "Error Msg: Error connecting to ServiceNow URL";
                Common.LogEvent(snowErr + " HTTPStatusCode == 0",
            System.Diagnostics.EventLogEntryType.Error, 11);
                throw new System.Exception(snowErr);
            }

            // Any 401 is reported as an expired refresh token, even when the call used basic auth.
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                string snowErr = "ServiceNow Oauth Refresh Token Expired.";

                Common.LogEvent(snowErr + " HttpStatusCode.Unauthorized",
                    System.Diagnostics.EventLogEntryType.Error, 11);  
                
                throw new System.Exception(snowErr);
            }

            // Statuses other than 0, 401 and 403, such as 404 or 500, are not checked, so an error
            // body is deserialized as if it were a result.
            if (response.StatusCode == HttpStatusCode.Forbidden)
            {
                string snowErr = "Error Msg: ServiceNow User doesn't have enough permissions";
                Common.LogEvent(snowErr + " HttpStatusCode.Forbidden",
                    System.Diagnostics.EventLogEntryType.Error, 11);
                throw new System.Exception(snowErr);
            }

            // End Exception handling

            return Newtonsoft.Json.JsonConvert.DeserializeObject<Rootobject>(response.Content);

        }




        /// <summary>
        /// Posts recordJson unchanged as a new incident and returns the reply as a JObject typed
        /// dynamic, so callers read fields without a declared class. An empty or non-JSON body
        /// makes JObject.Parse throw.
        /// </summary>
        public static dynamic CreateIncidentNow(string token, string recordJson)
        {
            var client = new RestClient("https://" + SiteGlobal.snowUrl + "/api/now/v1/table/incident");

            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");


            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            if (SiteGlobal.snowOauth)
            {
                request.AddHeader("Authorization", "Bearer " + token);
            }
            else
            {
                var snowU = Quarovel.TurtleOut(SiteGlobal.snowUsr, "ENCRYPTION_KEY_PLACEHOLDER");
                var snowP = Quarovel.TurtleOut(SiteGlobal.snowPass, "ENCRYPTION_KEY_PLACEHOLDER");
                client.Authenticator = new RestSharp.Authenticators.HttpBasicAuthenticator(snowU, snowP);
            }


            // RestSharp uses a body parameter's name as its content type, so recordJson goes out
            // as application/json.
            request.AddParameter("application/json", recordJson, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            // Exception handling here..
            if (response.StatusCode == 0)
            {
                string snowErr = "Error Msg: Error connecting to ServiceNow URL";
                Common.LogEvent(snowErr + " HTTPStatusCode == 0",
            System.Diagnostics.EventLogEntryType.Error, 11);
                throw new System.Exception(snowErr);
            }

            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                string snowErr = "HttpStatusCode.Unauthorized";

                Common.LogEvent(snowErr + " HttpStatusCode.Unauthorized",
                    System.Diagnostics.EventLogEntryType.Error, 11);

                throw new System.Exception(snowErr);
            }

            if (response.StatusCode == HttpStatusCode.Forbidden)
            {
                string snowErr = "Error Msg: ServiceNow User doesn't have enough permissions";
                Common.LogEvent(snowErr + " HttpStatusCode.Forbidden",
                    System.Diagnostics.EventLogEntryType.Error, 11);
                throw new System.Exception(snowErr);
            }

            // End Exception handling

            return JObject.Parse(response.Content);
        }



        /// <summary>
        /// Exchanges the stored refresh token for an access token. On 401 it logs a warning, gets a
        /// new refresh token with the password grant, retries once on the same client, and saves
        /// that token. The retry's response meets only the 403 check, so a second 401 or failed
        /// connection is deserialized as is.
        /// </summary>
        public static Rootobject GetToken()
        {

            string clientID = Quarovel.TurtleOut(SiteGlobal.oClientID, "ENCRYPTION_KEY_PLACEHOLDER");
            string clientSec = Quarovel.TurtleOut(SiteGlobal.oCliSec, "ENCRYPTION_KEY_PLACEHOLDER");
            string oRefresh = Quarovel.TurtleOut(SiteGlobal.oRefresh, "ENCRYPTION_KEY_PLACEHOLDER");

            var client = new RestClient("https://" + SiteGlobal.snowUrl + "/oauth_token.do");
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddParameter("grant_type", "refresh_token");
            request.AddParameter("client_id", clientID);
            request.AddParameter("client_secret", clientSec);
            request.AddParameter("refresh_token", oRefresh);

            IRestResponse response = client.Execute(request);


            // Exception handling here..

            if (response.StatusCode == 0)
            {
                string snowErr = "Error Msg: Error connecting to ServiceNow URL";
                Common.LogEvent(snowErr + " HTTPStatusCode == 0",
                System.Diagnostics.EventLogEntryType.Error, 11);
                throw new System.Exception(snowErr);
            }

            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                Common.LogEvent("ServiceNow Oauth Refresh Token Expired." + " HttpStatusCode.Unauthorized: Getting New Refresh Token",
                    System.Diagnostics.EventLogEntryType.Warning, 11);

                // GetRefreshToken throws on its own failures, so rejected credentials end GetToken
                // here with web.config unchanged.
                string refreshtoken = GetRefreshToken().refresh_token;

                var request2 = new RestRequest(Method.POST);

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                request2.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                request2.AddParameter("grant_type", "refresh_token");
                request2.AddParameter("client_id", clientID);
                request2.AddParameter("client_secret", clientSec);
                request2.AddParameter("refresh_token", refreshtoken);

                response = client.Execute(request2);

                // Save New Refresh Token To Web.Confg
                System.Configuration.Configuration config = WebConfigurationManager.OpenWebConfiguration("~");
                // The root web.config is opened for writing; saving needs write access to the file
                // and normally makes ASP.NET restart the application.
                System.Configuration.AppSettingsSection appSetting = (System.Configuration.AppSettingsSection)config.GetSection("appSettings");

                if (appSetting != null)
                {
                        // Requires an existing oRefresh entry; without one the indexer returns
                        // null and this line throws.
                        appSetting.Settings["oRefresh"].Value = Quarovel.TurtleIn(refreshtoken, "ENCRYPTION_KEY_PLACEHOLDER");
                        config.Save();
                }
            }

            if (response.StatusCode == HttpStatusCode.Forbidden)
            {
                string snowErr = "Error Msg: ServiceNow User doesn't have enough permissions";
                Common.LogEvent(snowErr + " HttpStatusCode.Forbidden",
                    System.Diagnostics.EventLogEntryType.Error, 11);
                throw new System.Exception(snowErr);
            }

            // End Exception handling


            return Newtonsoft.Json.JsonConvert.DeserializeObject<Rootobject>(response.Content);
        }




        /// <summary>
        /// Gets a new token pair with the OAuth password grant from the stored client id, secret,
        /// user name and password; failures throw without logging.
        /// </summary>
        public static Rootobject GetRefreshToken()
        {

            string clientID = Quarovel.TurtleOut(SiteGlobal.oClientID, "ENCRYPTION_KEY_PLACEHOLDER");
            string clientSec = Quarovel.TurtleOut(SiteGlobal.oCliSec, "ENCRYPTION_KEY_PLACEHOLDER");
            string snowU = Quarovel.TurtleOut(SiteGlobal.snowUsr, "ENCRYPTION_KEY_PLACEHOLDER");
            string snowP = Quarovel.TurtleOut(SiteGlobal.snowPass, "ENCRYPTION_KEY_PLACEHOLDER");


            var client = new RestClient("https://" + SiteGlobal.snowUrl + "/oauth_token.do");
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddParameter("grant_type", "password");
            request.AddParameter("client_id", clientID);
            request.AddParameter("client_secret", clientSec);
            request.AddParameter("username", snowU);
            request.AddParameter("password", snowP);
            IRestResponse response = client.Execute(request);



            // Exception handling here..
            if (response.StatusCode == 0)
            {
                throw new System.Exception("Error Msg: Error connecting to ServiceNow URL");
            }

            // A 401 here means the stored credentials or client details were refused, and there is
            // no further fallback.
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new System.Exception("Error Msg: Error connecting to ServiceNow");
            }

            if (response.StatusCode == HttpStatusCode.Forbidden)
            {
                throw new System.Exception("Error Msg: ServiceNow User doesn't have enough permissions");
            }

            // End Exception handling

            return Newtonsoft.Json.JsonConvert.DeserializeObject<Rootobject>(response.Content);
        }
    }
}

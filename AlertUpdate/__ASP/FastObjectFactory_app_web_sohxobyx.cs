/*
 * Holds five private static methods, each returning a new instance of one view page class as a
 * plain object. The class has only a private constructor and no fields, so it is never
 * instantiated and every call builds a fresh page with no shared state.
 */
namespace __ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Configuration;
    using System.Web.Routing;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.ComponentModel.DataAnnotations;
    using AlertUpdate.Models;
    using AlertUpdate.Helpers;
    using System.Web.Optimization;
    using System.Web.UI.WebControls.Expressions;
    using System.Xml.XPath;
    
    
    internal class FastObjectFactory_app_web_sohxobyx {
        
        /// <summary>
        /// The private constructor blocks creating instances, so the class is used only through its
        /// static methods.
        /// </summary>
        private FastObjectFactory_app_web_sohxobyx() {
        }
        
        private static object Create_ASP__Page_Views_Home_Advanced_cshtml() {
            return new ASP._Page_Views_Home_Advanced_cshtml();
        }
        
        private static object Create_ASP__Page_Views_Home_GetMultiSelectedWorkflows_cshtml() {
            return new ASP._Page_Views_Home_GetMultiSelectedWorkflows_cshtml();
        }
        
        private static object Create_ASP__Page_Views_Home__PartialInitialSnow_cshtml() {
            return new ASP._Page_Views_Home__PartialInitialSnow_cshtml();
        }
        
        private static object Create_ASP__Page_Views_Home_CreateIncident_cshtml() {
            return new ASP._Page_Views_Home_CreateIncident_cshtml();
        }
        
        private static object Create_ASP__Page_Views_Home__PartialResolution_cshtml() {
            return new ASP._Page_Views_Home__PartialResolution_cshtml();
        }
    }
}

using System.Web;
using System.Web.Mvc;
using System.Web.Optimization;
using System.Web.Routing;
using AlertUpdate;
using AlertUpdate.Models;

namespace ASP
{
    /// <summary>
    /// The web console's application class (Global.asax), which every view class casts
    /// Context.ApplicationInstance to.
    /// </summary>
    public class global_asax : HttpApplication
    {
        protected void Application_Start()
        {
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
            ViewEngines.Engines.Add(new PrecompiledViewEngine());
            BundleTable.Bundles.Add(new ScriptBundle("~/bundles/jqueryval").Include(
                "~/node_modules/jquery-validation/dist/jquery.validate.min.js",
                "~/node_modules/jquery-validation-unobtrusive/dist/jquery.validate.unobtrusive.min.js"));
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional });
        }

        /// <summary>Every licence-guarded action reads the licence state that is checked here.</summary>
        protected void Session_Start()
        {
            Session["CheckStatus"] = Quarovel.CheckLicense();
        }
    }
}

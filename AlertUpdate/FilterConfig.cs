/*
 * Adds MVC's HandleErrorAttribute as a global filter, so every action gets its unhandled-exception
 * handling.
 */
using System.Web;
using System.Web.Mvc;

namespace AlertUpdate
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}

/*
 * Serves the help pages. Each action takes no input and returns View() with no model, so MVC looks
 * up the view named after the action, such as ~/Views/Help/Group.cshtml for Group.
 */
using System.Web.Mvc;

namespace AlertUpdate.Controllers
{
    /// <summary>The help pages, each a precompiled view.</summary>
    public class HelpController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Individual()
        {
            return View();
        }

        public ActionResult Group()
        {
            return View();
        }

        public ActionResult AdvancedAlert()
        {
            return View();
        }

        public ActionResult Manage()
        {
            return View();
        }

        public ActionResult ServiceNow()
        {
            return View();
        }
    }
}

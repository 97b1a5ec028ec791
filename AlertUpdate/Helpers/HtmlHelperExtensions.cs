/*
 * Extension methods that let views read the current route values. One marks a navigation link with
 * a CSS class when the link's controller and action match the current route, and the other returns
 * the action name for use as a page class.
 */
using System;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace AlertUpdate.Helpers
{

    public static class HtmlHelperExtensions
    {

        public static string IsSelected(this HtmlHelper html, string controller = null, string action = null, string cssClass = null)
        {
            if (String.IsNullOrEmpty(cssClass))
            {
                cssClass = "active";
            }

            string currentAction = (string)html.ViewContext.RouteData.Values["action"];
            string currentController = (string)html.ViewContext.RouteData.Values["controller"];

            // An omitted controller or action falls back to the current value. For example,
            // IsSelected(action: "Index") matches any Index page whatever its controller, and with
            // both omitted the class is always returned.
            if (String.IsNullOrEmpty(controller))
            {
                controller = currentController;
            }

            if (String.IsNullOrEmpty(action))
            {
                action = currentAction;
            }

            return controller == currentController && action == currentAction
                ? cssClass
                : String.Empty;
        }
        public static string PageClass(this HtmlHelper html)
        {
            return (string)html.ViewContext.RouteData.Values["action"];
        }
    }
}

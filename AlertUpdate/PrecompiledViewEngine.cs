/*
 * Lets MVC find and render views from precompiled page classes. A static table maps each view's
 * virtual path to the static method that creates its page, and FileExists answers from that table.
 * Each returned view creates and runs a fresh page when rendered; full views run the _ViewStart
 * pages above them, and partial views do not.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Mvc;
using System.Web.WebPages;

namespace AlertUpdate
{
    /// <summary>
    /// Finds the precompiled view classes by their virtual path, as the FastObjectFactory classes
    /// list them (Create_ASP__Page_Views_Home_Advanced_cshtml is ~/Views/Home/Advanced.cshtml).
    /// </summary>
    public class PrecompiledViewEngine : VirtualPathProviderViewEngine
    {
        /// <summary>
        /// Built once, when the class is first used, from this assembly's non-public static creator
        /// methods. Keys ignore case, and two methods giving the same path would make ToDictionary
        /// throw and the type fail to initialize.
        /// </summary>
        private static readonly Dictionary<string, MethodInfo> Creators = typeof(PrecompiledViewEngine).Assembly.GetTypes()
            .Where(t => t.Name.StartsWith("FastObjectFactory_app_web_", StringComparison.Ordinal))
            .SelectMany(t => t.GetMethods(BindingFlags.NonPublic | BindingFlags.Static))
            .Where(m => m.Name.StartsWith("Create_ASP__Page_", StringComparison.Ordinal))
            .ToDictionary(m => VirtualPathOf(m.Name), StringComparer.OrdinalIgnoreCase);

        public PrecompiledViewEngine()
        {
            // {1} is the controller name and {0} the view name, so Help's Group action tries
            // ~/Views/Help/Group.cshtml and then ~/Views/Shared/Group.cshtml.
            ViewLocationFormats = new[] { "~/Views/{1}/{0}.cshtml", "~/Views/Shared/{0}.cshtml" };
            MasterLocationFormats = ViewLocationFormats;
            PartialViewLocationFormats = ViewLocationFormats;
            FileExtensions = new[] { "cshtml" };
        }

        internal static string VirtualPathOf(string creatorName)
        {
            // For example, Create_ASP__Page_Views_Home_Advanced_cshtml loses its prefix and splits
            // into Views, Home and Advanced_cshtml. The last part then loses _cshtml, giving
            // ~/Views/Home/Advanced.cshtml. The split stops at three parts, so only the file name
            // may itself contain underscores.
            string[] parts = creatorName.Substring("Create_ASP__Page_".Length).Split(new[] { '_' }, 3);
            return "~/" + parts[0] + "/" + parts[1] + "/" + parts[2].Substring(0, parts[2].Length - "_cshtml".Length) + ".cshtml";
        }

        protected override bool FileExists(ControllerContext controllerContext, string virtualPath)
        {
            return Creators.ContainsKey(virtualPath);
        }

        protected override IView CreatePartialView(ControllerContext controllerContext, string partialPath)
        {
            return new PrecompiledView(partialPath, false);
        }

        protected override IView CreateView(ControllerContext controllerContext, string viewPath, string masterPath)
        {
            return new PrecompiledView(viewPath, true);
        }

        private class PrecompiledView : IView
        {
            private readonly string virtualPath;
            private readonly bool runViewStartPages;

            public PrecompiledView(string virtualPath, bool runViewStartPages)
            {
                this.virtualPath = virtualPath;
                this.runViewStartPages = runViewStartPages;
            }

            public void Render(ViewContext viewContext, TextWriter writer)
            {
                var page = (WebViewPage)Creators[virtualPath].Invoke(null, null);
                page.VirtualPath = virtualPath;
                page.ViewContext = viewContext;
                page.ViewData = viewContext.ViewData;
                page.InitHelpers();
                // GetStartPage looks for _ViewStart.cshtml from the page's folder upward, which is
                // why VirtualPath is set first.
                WebPageRenderingBase startPage = runViewStartPages
                    ? StartPage.GetStartPage(page, "_ViewStart", new[] { "cshtml" })
                    : null;
                page.ExecutePageHierarchy(new WebPageContext(viewContext.HttpContext, null, null), writer, startPage);
            }
        }
    }
}

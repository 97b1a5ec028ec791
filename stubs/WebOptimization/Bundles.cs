// Stand-in for System.Web.Optimization: a bundle is a list of script files, and Render writes one
// script tag for each of them (no minifying or joining).
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace System.Web.Optimization
{
    public class ScriptBundle
    {
        public ScriptBundle(string virtualPath)
        {
            Path = virtualPath;
            Files = new List<string>();
        }

        public string Path { get; private set; }
        public List<string> Files { get; private set; }

        /// <summary>
        /// Paths are stored exactly as given, so a {version} or * pattern stays literal here,
        /// whereas the real ScriptBundle expands it to matching files.
        /// </summary>
        public ScriptBundle Include(params string[] virtualPaths)
        {
            Files.AddRange(virtualPaths);
            return this;
        }
    }

    public class BundleCollection : List<ScriptBundle>
    {
    }

    public static class BundleTable
    {
        private static readonly BundleCollection bundles = new BundleCollection();

        public static BundleCollection Bundles
        {
            get { return bundles; }
        }
    }

    public static class Scripts
    {
        public static IHtmlString Render(params string[] paths)
        {
            var html = new StringBuilder();
            foreach (string path in paths)
            {
                ScriptBundle bundle = BundleTable.Bundles.Find(b => b.Path == path);
                foreach (string file in bundle != null ? bundle.Files : new List<string> { path })
                {
                    html.AppendLine("<script src=\"" + HttpUtility.HtmlAttributeEncode(VirtualPathUtility.ToAbsolute(file)) + "\"></script>");
                }
            }
            return new HtmlString(html.ToString());
        }
    }
}

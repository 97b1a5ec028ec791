// Stand-in for Microsoft.Ajax.Utilities (WebGrease/AjaxMin): only the string extension that the code calls.
namespace Microsoft.Ajax.Utilities
{
    public static class StringExtensions
    {
        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }
}

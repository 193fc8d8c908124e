// Stand-in for dotnetCHARTING (not served here): legend entry text templates such as "%Icon %Name".
using System.Linq;

namespace dotnetCHARTING.WinForms.Templates
{
    internal static class LegendTemplate
    {
        // Without a template an entry shows its name and, where it differs, its value.
        internal static string Expand(string template, string name, string value)
        {
            if (template == null)
            {
                return string.Join(" ", new[] { name, value }.Where(s => !string.IsNullOrEmpty(s)).Distinct());
            }
            return template.Replace("%Icon", "").Replace("%Name", name).Replace("%Value", value).Trim();
        }
    }
}

/*
 * Builds a text describing the current Navisworks session. It holds the active document's file
 * name, then the product name, major version and build joined with separator strings. Each part is
 * placed through a format string taken from StringTable.
 */
using System.Text;

internal sealed class NavisworksVersionInfo
{
    public static string BuildHostInfo()
    {
        StringBuilder builder = new StringBuilder();
        builder.AppendFormat(StringTable.Get(319416817), Autodesk.Navisworks.Api.Application.ActiveDocument.CurrentFileName);
        builder.AppendFormat(StringTable.Get(319416800), string.Concat(new string[]
        {
            Autodesk.Navisworks.Api.Application.Version.RuntimeProductName,
            StringTable.Get(319354399),
            Autodesk.Navisworks.Api.Application.Version.RuntimeMajor.ToString(),
            StringTable.Get(319341099),
            Autodesk.Navisworks.Api.Application.Version.Build.ToString()
        }));
        return builder.ToString();
    }
}

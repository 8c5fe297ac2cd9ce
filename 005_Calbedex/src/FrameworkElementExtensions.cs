/*
 * Fills an existing element from a XAML resource in the executing assembly. LoadXaml builds a
 * relative pack URI from the assembly name and the lower-cased path, then opens that resource part
 * through a non-public Application method found by reflection. It then derives a base URI so
 * relative references inside the XAML resolve, and passes the stream, context and target element
 * to a non-public XamlReader method.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Navigation;
using System.IO.Packaging;

public static class FrameworkElementExtensions
{
    public static void LoadXaml(this FrameworkElement fe, string xamlPath)
    {
        string formattedFolder = xamlPath.ToLower();
        string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
        string packUriPath = ResourceStringCache.GetString(-1250841624) + assemblyName + ResourceStringCache.GetString(-1250871251) + formattedFolder + ResourceStringCache.GetString(-1250871245);
        try
        {
            Uri relativeUri = new Uri(packUriPath, UriKind.Relative);
            Stream stream = ((PackagePart)typeof(Application).GetMethod(ResourceStringCache.GetString(-1250871217), BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[1] { relativeUri })).GetStream();
            // The base URI combines a non-public static BaseUriHelper property with the relative
            // resource URI, and the ParserContext uses it to resolve paths.
            Uri baseUri = new Uri((Uri)typeof(BaseUriHelper).GetProperty(ResourceStringCache.GetString(-1250871186), BindingFlags.Static | BindingFlags.NonPublic).GetValue(null, null), relativeUri);
            ParserContext parserContext = new ParserContext
            {
                BaseUri = baseUri
            };
            // If the XamlReader method is not found, the null-conditional call skips it. The
            // element then stays unfilled and no exception is raised.
            typeof(XamlReader).GetMethod(ResourceStringCache.GetString(-1250871181), BindingFlags.Static | BindingFlags.NonPublic)?.Invoke(null, new object[4] { stream, parserContext, fe, true });
        }
        catch (Exception ex)
        {
            Logger.dsw(ResourceStringCache.GetString(-1250871166), ex);
            // Failures are logged and rethrown with their original stack, so callers still see the
            // exception.
            throw;
        }
    }
}

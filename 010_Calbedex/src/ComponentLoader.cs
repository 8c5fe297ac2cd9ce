/*
 * Extension that loads a component's compiled markup into an existing element. It builds a
 * relative resource path from the lowercased component name and the executing assembly's name. It
 * opens that part's stream through a non-public static Application method and passes it, with a
 * base URI, to a non-public XamlReader method that fills the element. Any failure is logged as
 * fatal and rethrown.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Navigation;

public static class ComponentLoader
{
	public static void LoadComponent(this FrameworkElement element, string componentName)
	{
		// Lowercasing makes "MainView" and "mainview" resolve to the same path.
		string lowerName    = componentName.ToLower();
		string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
		string resourcePath = StringResolver.ResolveString(194122046) + assemblyName + StringResolver.ResolveString(194151163) + lowerName + StringResolver.ResolveString(194151141);
		try
		{
			var resourceUri = new Uri(resourcePath, UriKind.Relative);
			Stream stream = ((PackagePart)typeof(Application).GetMethod(StringResolver.ResolveString(194151065), BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { resourceUri })).GetStream();
			// Combining the resource URI with the non-public BaseUriHelper value lets relative
			// references inside the markup resolve.
			var baseUri = new Uri((Uri)typeof(BaseUriHelper).GetProperty(StringResolver.ResolveString(194151096), BindingFlags.Static | BindingFlags.NonPublic).GetValue(null, null), resourceUri);
			var parserContext = new ParserContext { BaseUri = baseUri };
			// Because of the null-conditional call, nothing is loaded and no error is raised if
			// the method is not found.
			typeof(XamlReader).GetMethod(StringResolver.ResolveString(194151077), BindingFlags.Static | BindingFlags.NonPublic)?.Invoke(null, new object[] { stream, parserContext, element, true });
		}
		catch (Exception e)
		{
			Logger.LogFatal(StringResolver.ResolveString(194150996), e);
			// A bare throw keeps the original stack trace for the caller.
			throw;
		}
	}
}

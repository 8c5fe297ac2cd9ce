using System.Resources;

/// <summary>
/// The named texts of the resource table StaticStrings.resx (beside it, plain texts after their
/// names), read the way a resource class reads them.
/// </summary>
internal static class StaticStrings
{
    private static readonly ResourceManager Table = new ResourceManager(nameof(StaticStrings), typeof(StaticStrings).Assembly);
    internal static string Get(string name) => Table.GetString(name);
    internal static string ErrorApplyingNavigation => Table.GetString(nameof(ErrorApplyingNavigation));
    internal static string ErrorCannotCreateViewPoint => Table.GetString(nameof(ErrorCannotCreateViewPoint));
    internal static string ErrorClashTestNotSaved => Table.GetString(nameof(ErrorClashTestNotSaved));
    internal static string ErrorCreatingCommentModel => Table.GetString(nameof(ErrorCreatingCommentModel));
    internal static string ErrorLoadingNavigation => Table.GetString(nameof(ErrorLoadingNavigation));
    internal static string ErrorRemovingNavigeateToCommentContent => Table.GetString(nameof(ErrorRemovingNavigeateToCommentContent));
    internal static string LoadingNavigationProgress => Table.GetString(nameof(LoadingNavigationProgress));
}

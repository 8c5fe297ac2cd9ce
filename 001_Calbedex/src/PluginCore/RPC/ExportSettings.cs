namespace PluginCore.RPC;

/// <summary>
/// <para>
/// Creates object with overall settings for Model Export.
/// </para>
/// <para>
/// This object, together with before exporting model, affects next: 
/// <list type="bullet">
///     <item>
///         <description>
///             Selected Site
///         </description>
///     </item>
///     <item>
///         <description>
///             Selected Building
///         </description>
///     </item>
///     <item>
///         <description>
///             Selected Model/Build
///         </description>
///     </item>
///     <item>
///         <description>
///             Additional message if model conflicts (if not null)
///         </description>
///     </item>
/// </list>
/// </para>
/// </summary>
public class ExportSettings{
	/// <summary>
	///     Gets/Sets Site ID selected by user.
	/// </summary>
	public int SelectedSiteID { get; set; } = -1;

	/// <summary>
	///     Gets/Sets Building ID selected by user.
	/// </summary>
	public int SelectedBuildingID { get; set; }

	/// <summary>
	///     Gets/Sets Building Name selected by user.
	/// </summary>
	public string SelectedBuildingName { get; set; }

	/// <summary>
	///     Gets/Sets Model ID selected by user.
	/// </summary>
	public int SelectedModelID { get; set; }

	/// <summary>
	///     Gets/Sets Model Name selected by user.
	/// </summary>
	public string SelectedModelName { get; set; } = null;

	/// <summary>
	///     Gets/Sets Additional error/warning message if model conflicts.
	/// </summary>
	public string ModelConflictMessage { get; set; } = null;
}

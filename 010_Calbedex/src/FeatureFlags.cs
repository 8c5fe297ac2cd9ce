using System.Collections.Generic;

/// <summary>
/// Static front of the signed-in session: the host view, the selected project and the features the
/// project may use; the sign-in and the project selection set it. Partial, so that other parts add
/// the members they call in their own file.
/// </summary>
internal static partial class FeatureFlags
{
	private static ICadView view;

	private static UploadJob project = new UploadJob(new StorageItem());

	private static readonly Dictionary<ChildItem, bool> features = new Dictionary<ChildItem, bool>();

	/// <summary>
	/// Null while signed out.
	/// </summary>
	public static ICadView GetCadView()
	{
		return view;
	}

	public static void SetCadView(ICadView value)
	{
		view = value;
	}

	/// <summary>
	/// Id 0 while no project is selected.
	/// </summary>
	public static UploadJob GetProject()
	{
		return project;
	}

	public static void SetProject(UploadJob value)
	{
		project = value;
	}

	/// <summary>
	/// A feature the project has not set takes the given default.
	/// </summary>
	public static bool IsAvailable(ChildItem feature, bool defaultValue)
	{
		bool available;
		return features.TryGetValue(feature, out available) ? available : defaultValue;
	}

	public static void SetAvailable(ChildItem feature, bool available)
	{
		features[feature] = available;
	}

	/// <summary>
	/// The signed-in view's services (project API, uploader).
	/// </summary>
	public static IDocumentGateway GetCurrent()
	{
		return view.GetDocumentGateway();
	}

	/// <summary>
	/// The signed-in view's document.
	/// </summary>
	public static ICadDocument GetCadDocument()
	{
		return GetCurrent().GetCadDocument();
	}
}

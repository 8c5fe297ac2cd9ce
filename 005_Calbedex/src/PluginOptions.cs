#region

using Calbedex.Plugins.Core.Shared.Models;

#endregion Usings.

/// <summary>
///     Plugin data holding an enabled flag and a label.
/// </summary>
public sealed class PluginOptions : Plugin_AbstractData
{

	/// <summary>
	///     Whether the option is enabled.
	/// </summary>
	public bool GetEnabled()
	{
		return _enabled;
	}

	/// <summary>
	///     Sets whether the option is enabled.
	/// </summary>
	public void SetEnabled(bool value)
	{
		_enabled = value;
	}

	/// <summary>
	///     The label of the option.
	/// </summary>
	public string GetLabel()
	{
		return _label;
	}

	/// <summary>
	///     Sets the label of the option.
	/// </summary>
	public void SetLabel(string value)
	{
		_label = value;
	}

	/// <summary>
	/// The default is false until SetEnabled is called.
	/// </summary>
	private bool _enabled;
	/// <summary>
	/// The default is null until SetLabel is called.
	/// </summary>
	private string _label;

}

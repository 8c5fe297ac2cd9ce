/*
 * Plugin data subtype that adds a private name with get and set methods, plus public Title and
 * Subtitle fields.
 */
using Calbedex.Plugins.Core.Shared.Models;
using System.Numerics;

public sealed class PluginMetadata : Plugin_AbstractData
{
	private string name;
	public string Title;
	public string Subtitle;

	public string GetName() {
		var @this = this;
		var value = @this.name;
		return value;
	}

	public void SetName(string value) {
		name = value;
	}
}

/*
 * Event arguments that carry an environment, a label and a description, each kept in a private
 * field behind a plain get and set method pair with no checks.
 */
using Calbedex.Plugins.Core.RPC;
using System;
using System.Collections.Concurrent;
using Environment = Calbedex.Plugins.Core.RPC.Environment;

public sealed class EnvironmentEventArgs : EventArgs
{
	private Environment environment;
	private string label;
	private string description;

	public Environment GetEnvironment() { var @this = this; var environment = @this.environment; return environment; }
	public void SetEnvironment(Environment environment) { this.environment = environment; }

	/// <summary>
	/// Label and description stay null until their setters run, and the getters return the field
	/// exactly as stored.
	/// </summary>
	public string GetLabel() { var @this = this; var label = @this.label; return label; }
	public void SetLabel(string label) { this.label = label; }

	public string GetDescription() { var @this = this; var description = @this.description; return description; }
	public void SetDescription(string description) { this.description = description; }
}

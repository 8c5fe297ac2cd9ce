using System;
using System.Windows;

public sealed class DisplayLimits : App.Export.SettingsBase2
{
	/// <summary>
	/// Ninety percent, floored, read once at type load: a height of 1080 gives 972.
	/// </summary>
	public static int MaxWindowHeight = (int)Math.Floor(SystemParameters.PrimaryScreenHeight * 0.9);
	public static int MaxWindowWidth = (int)Math.Floor(SystemParameters.PrimaryScreenWidth * 0.9);
}

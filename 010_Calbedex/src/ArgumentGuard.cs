using System;

/// <summary>
/// Argument checks.
/// </summary>
internal static class ArgumentGuard
{
	/// <summary>
	/// Throws ArgumentNullException for the named parameter, with the message, when the value is null.
	/// </summary>
	public static void RequireNotNull<T>(T value, string paramName, string message)
	{
		if (value == null)
		{
			throw new ArgumentNullException(paramName, message);
		}
	}
}

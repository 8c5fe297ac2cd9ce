/*
 * Holds one shared string read from StringResources when the type is first initialized.
 */
using System.Runtime.CompilerServices;
using System.Resources;

internal sealed class StringConstants
{
	public static string Text = StringResources.tvu(-1362722698);
}

/*
 * Wraps a maximum size fixed at construction and exposes it through GetMaxSize.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Runtime.CompilerServices;

public sealed class SizeLimit
{
	private readonly int maxSize;

	public SizeLimit(int dataFileSize)
	{
		maxSize = dataFileSize;
	}

	public int GetMaxSize()
	{
		return maxSize;
	}
}

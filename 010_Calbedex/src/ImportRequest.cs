/*
 * Carries the inputs of an import: lists of file and folder names, a source path, and three lists
 * of KeyValueStringString entries, each behind a plain getter and setter.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Calbedex.Plugins.Core.Client.Shared.Models;

public sealed class ImportRequest
{
	private List<string> fileNames;

	private List<string> folderNames;

	private string sourcePath;

	/// <summary>
	/// The setters store the given list reference without copying, and a getter returns null if its
	/// setter was never called.
	/// </summary>
	private List<KeyValueStringString> headers;

	private List<KeyValueStringString> properties;

	private List<KeyValueStringString> metadata;

	public List<string> GetFileNames()
	{
		return fileNames;
	}

	public void SetFileNames(List<string> value)
	{
		fileNames = value;
	}

	public List<string> GetFolderNames()
	{
		return folderNames;
	}

	public void SetFolderNames(List<string> value)
	{
		folderNames = value;
	}

	public string GetSourcePath()
	{
		return sourcePath;
	}

	public void SetSourcePath(string value)
	{
		sourcePath = value;
	}

	public List<KeyValueStringString> GetHeaders()
	{
		return headers;
	}

	public void SetHeaders(List<KeyValueStringString> value)
	{
		headers = value;
	}

	public List<KeyValueStringString> GetProperties()
	{
		return properties;
	}

	public void SetProperties(List<KeyValueStringString> value)
	{
		properties = value;
	}

	public List<KeyValueStringString> GetMetadata()
	{
		return metadata;
	}

	public void SetMetadata(List<KeyValueStringString> value)
	{
		metadata = value;
	}
}

/*
 * Holds one mapping row that links a local file, by name, GUID string and sheet number, to a
 * platform file picked from a dropdown, plus a model flag; the class is plain get/set storage with
 * no checks.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models;

using System.Diagnostics.CodeAnalysis;

using Client.Build.Models.BoxCad;
using Client.Shared.Models;

/// <summary>
/// Maps one local file to a platform entry; the cloud file is chosen through the CalbedexFiles
/// dropdown.
/// </summary>
internal class PluginWeb_LocalFileMappingData
{
	[SuppressMessage( "ReSharper", "UnusedAutoPropertyAccessor.Local" )]
	public string LocalFileName
	{
		get => _localFileName;
		set => _localFileName = value;
	}

	[SuppressMessage( "ReSharper", "UnusedAutoPropertyAccessor.Local" )]
	public string NativeFileGuid
	{
		get => _nativeFileGuid;
		set => _nativeFileGuid = value;
	}

	public string SheetNumber
	{
		get => _sheetNumber;
		set => _sheetNumber = value;
	}

	public BoxPropertyDropdown CalbedexFiles
	{
		get => _calbedexFiles;
		set => _calbedexFiles = value;
	}

	public bool IsModel
	{
		get => _isModel;
		set => _isModel = value;
	}

	private string _localFileName;
	private string _nativeFileGuid;
	/// <summary>
	/// Sheet number starts as an empty string, while the other strings start null until set.
	/// </summary>
	private string _sheetNumber = string.Empty;
	private BoxPropertyDropdown _calbedexFiles;
	private bool _isModel;
}

/*
 * Holds a building's identifiers, name, file name and icon URL as mutable properties. Each
 * property reads and writes its own private field with no checks, so null strings and zero or
 * negative ids are stored and returned unchanged.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Calbedex.Plugins.Core.Upload.Internal.Validators;
using Calbedex.Plugins.Core.Upload.Internal.ViewModels;
using FluentValidation;
using FluentValidation.Results;

namespace Calbedex.Plugins.Core.Upload.Internal.Models
{
	/// <summary>
	/// Internal, so it is visible only inside its own assembly.
	/// </summary>
	internal class BuildingModel
	{
		private string _ExternalID;

		private string _FileID;

		/// <summary>
		/// BuildingID, BuildingBaseID and BuildingModelID are stored independently, and nothing
		/// here keeps them consistent with one another.
		/// </summary>
		private int _BuildingID;

		private int _BuildingBaseID;

		private int _BuildingModelID;

		private string _Name;

		private string _FileName;

		private string _IconUrl;

		public string ExternalID
		{
			get
			{
				return _ExternalID;
			}

			set
			{
				_ExternalID = value;
			}
		}

		public string FileID
		{
			get
			{
				return _FileID;
			}

			set
			{
				_FileID = value;
			}
		}

		public int BuildingID
		{
			get
			{
				return _BuildingID;
			}

			set
			{
				_BuildingID = value;
			}
		}

		public int BuildingBaseID
		{
			get
			{
				return _BuildingBaseID;
			}

			set
			{
				_BuildingBaseID = value;
			}
		}

		public int BuildingModelID
		{
			get
			{
				return _BuildingModelID;
			}

			set
			{
				_BuildingModelID = value;
			}
		}

		public string Name
		{
			get
			{
				return _Name;
			}

			set
			{
				_Name = value;
			}
		}

		public string FileName
		{
			get
			{
				return _FileName;
			}

			set
			{
				_FileName = value;
			}
		}

		/// <summary>
		/// The URL is kept as a raw string, and its format is never checked.
		/// </summary>
		public string IconUrl
		{
			get
			{
				return _IconUrl;
			}

			set
			{
				_IconUrl = value;
			}
		}
	}
}

/*
 * Defines plain data holders for the RPC layer: each class keeps private fields behind get/set
 * properties and has no constructors, validation or other logic. Some types nest others:
 * UploadResult holds a list of UploadResultDrawingInfo, ViewBuildingModel points to one
 * ViewFragment through MainUpload, and ViewLevel carries a LevelUserTypeEnum. Nothing initializes
 * strings, lists or nested objects, so they stay null until a caller or deserializer assigns them.
 * A few properties are marked DataMember(IsRequired = false) so that serializers which honor that
 * attribute may leave them out.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
	/// <summary>
	/// Date and time split into five integer parts, with no seconds and no time zone. No setter
	/// checks ranges, so an instance never assigned stays at 0/0/0 00:00, which is not a valid
	/// calendar date.
	/// </summary>
	public class SimpleDateTime
	{
		private int year;

		private int month;

		private int day;

		private int hour;

		private int minute;

		public int Year
		{
			get
			{
				return year;
			}
			set
			{
				year = value;
			}
		}

		public int Month
		{
			get
			{
				return month;
			}
			set
			{
				month = value;
			}
		}

		public int Day
		{
			get
			{
				return day;
			}
			set
			{
				day = value;
			}
		}

		public int Hour
		{
			get
			{
				return hour;
			}
			set
			{
				hour = value;
			}
		}

		public int Minute
		{
			get
			{
				return minute;
			}
			set
			{
				minute = value;
			}
		}
	}

	/// <summary>
	/// Limits paired with current usage, as max/used counts for building polygons and for drawings,
	/// plus three flags. Nothing checks that a used count stays at or below its max, or that counts
	/// are non-negative.
	/// </summary>
	public class SiteRestrictions
	{
		private int maxBuildingPolygons;

		private int usedBuildingPolygons;

		private int maxDrawings;

		private int usedDrawings;

		private bool hasElements;

		private bool surroundings;

		private bool levelsAllowed;

		public int MaxBuildingPolygons
		{
			get
			{
				return maxBuildingPolygons;
			}
			set
			{
				maxBuildingPolygons = value;
			}
		}

		public int UsedBuildingPolygons
		{
			get
			{
				return usedBuildingPolygons;
			}
			set
			{
				usedBuildingPolygons = value;
			}
		}

		public int MaxDrawings
		{
			get
			{
				return maxDrawings;
			}
			set
			{
				maxDrawings = value;
			}
		}

		public int UsedDrawings
		{
			get
			{
				return usedDrawings;
			}
			set
			{
				usedDrawings = value;
			}
		}

		public bool HasElements
		{
			get
			{
				return hasElements;
			}
			set
			{
				hasElements = value;
			}
		}

		public bool Surroundings
		{
			get
			{
				return surroundings;
			}
			set
			{
				surroundings = value;
			}
		}

		/// <summary>
		/// Marked IsRequired = false, so a serializer that honors DataMember accepts input without
		/// this member and leaves it at false.
		/// </summary>
		[System.Runtime.Serialization.DataMember(IsRequired = false)]
		public bool LevelsAllowed
		{
			get
			{
				return levelsAllowed;
			}
			set
			{
				levelsAllowed = value;
			}
		}
	}

	/// <summary>
	/// Reports the two integer IDs and one entry per drawing. Drawings is null unless assigned, so
	/// callers should check it before iterating.
	/// </summary>
	public class UploadResult
	{
		private int buildingModelBaseID;

		private int buildingModelID;

		private List<UploadResultDrawingInfo> drawings;

		public int BuildingModelBaseID
		{
			get
			{
				return buildingModelBaseID;
			}
			set
			{
				buildingModelBaseID = value;
			}
		}

		public int BuildingModelID
		{
			get
			{
				return buildingModelID;
			}
			set
			{
				buildingModelID = value;
			}
		}

		public List<UploadResultDrawingInfo> Drawings
		{
			get
			{
				return drawings;
			}
			set
			{
				drawings = value;
			}
		}
	}

	/// <summary>
	/// Pairs an ExternalID string with an integer ID. This lets an item known by its external
	/// string be matched to the numeric ID in the same entry.
	/// </summary>
	public class UploadResultDrawingInfo
	{
		private string externalID;

		private int id;

		public string ExternalID
		{
			get
			{
				return externalID;
			}
			set
			{
				externalID = value;
			}
		}

		public int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
	}

	/// <summary>
	/// Two independent string lists. Either one is null until set, so a null list and an empty list
	/// can both show up.
	/// </summary>
	public class ValidationResult
	{
		private List<string> errorList;

		private List<string> warningList;

		/// <summary>
		/// Unlike the other classes, these property names are lowercase. Renaming them changes the
		/// member names that any name-based serializer reads or writes.
		/// </summary>
		public List<string> errors
		{
			get
			{
				return errorList;
			}
			set
			{
				errorList = value;
			}
		}

		public List<string> warnings
		{
			get
			{
				return warningList;
			}
			set
			{
				warningList = value;
			}
		}
	}

	/// <summary>
	/// Holds a list of integers and does no work of its own. The list is null until assigned.
	/// </summary>
	public class VersionParser
	{
		private List<int> versionNumbers;

		public List<int> VersionNumbers
		{
			get
			{
				return versionNumbers;
			}
			set
			{
				versionNumbers = value;
			}
		}
	}

	public class ViewBuilding
	{
		private int buildingID;

		private int baseID;

		private string name;

		private string cachePath;

		private string tag;

		public int BuildingID
		{
			get
			{
				return buildingID;
			}
			set
			{
				buildingID = value;
			}
		}

		public int BaseID
		{
			get
			{
				return baseID;
			}
			set
			{
				baseID = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string CachePath
		{
			get
			{
				return cachePath;
			}
			set
			{
				cachePath = value;
			}
		}

		/// <summary>
		/// Optional under serializers that honor DataMember; when missing, Tag stays null.
		/// </summary>
		[System.Runtime.Serialization.DataMember(IsRequired = false)]
		public string Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}
	}

	public class ViewBuildingModel
	{
		private int id;

		private int buildingID;

		private string name;

		private string externalID;

		private bool surroundings;

		private string fileName;

		/// <summary>
		/// Nullable, so "no upload date" stays distinct from a real date.
		/// ViewFragment.UploadedDate, by contrast, is a plain DateTime.
		/// </summary>
		private DateTime? uploadedDate;

		/// <summary>
		/// A single nested fragment. It is null unless assigned, and nothing here ties its
		/// IsMainFile flag to being the main upload.
		/// </summary>
		private ViewFragment mainUpload;

		public int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public int BuildingID
		{
			get
			{
				return buildingID;
			}
			set
			{
				buildingID = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string ExternalID
		{
			get
			{
				return externalID;
			}
			set
			{
				externalID = value;
			}
		}

		public bool Surroundings
		{
			get
			{
				return surroundings;
			}
			set
			{
				surroundings = value;
			}
		}

		/// <summary>
		/// Optional under serializers that honor DataMember; when missing, FileName stays null.
		/// </summary>
		[System.Runtime.Serialization.DataMember(IsRequired = false)]
		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}

		/// <summary>
		/// Optional and nullable, so a missing value reads as null rather than DateTime.MinValue.
		/// </summary>
		[System.Runtime.Serialization.DataMember(IsRequired = false)]
		public DateTime? UploadedDate
		{
			get
			{
				return uploadedDate;
			}
			set
			{
				uploadedDate = value;
			}
		}

		public ViewFragment MainUpload
		{
			get
			{
				return mainUpload;
			}
			set
			{
				mainUpload = value;
			}
		}
	}

	public class ViewFragment
	{
		private string fileName;

		private string externalID;

		private string geometrySelection;

		private string boundingVolume;

		/// <summary>
		/// Non-nullable, so an unset value reads as DateTime.MinValue instead of null.
		/// </summary>
		private DateTime uploadedDate;

		private bool isMainFile;

		private string packagePath;

		private string sheetName;

		/// <summary>
		/// Holds a drawing's external ID string. Nothing in this class links it to ExternalID or to
		/// UploadResultDrawingInfo entries.
		/// </summary>
		private string drawingExternalID;

		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}

		public string ExternalID
		{
			get
			{
				return externalID;
			}
			set
			{
				externalID = value;
			}
		}

		public string GeometrySelection
		{
			get
			{
				return geometrySelection;
			}
			set
			{
				geometrySelection = value;
			}
		}

		public string BoundingVolume
		{
			get
			{
				return boundingVolume;
			}
			set
			{
				boundingVolume = value;
			}
		}

		public DateTime UploadedDate
		{
			get
			{
				return uploadedDate;
			}
			set
			{
				uploadedDate = value;
			}
		}

		public bool IsMainFile
		{
			get
			{
				return isMainFile;
			}
			set
			{
				isMainFile = value;
			}
		}

		public string PackagePath
		{
			get
			{
				return packagePath;
			}
			set
			{
				packagePath = value;
			}
		}

		public string SheetName
		{
			get
			{
				return sheetName;
			}
			set
			{
				sheetName = value;
			}
		}

		public string DrawingExternalID
		{
			get
			{
				return drawingExternalID;
			}
			set
			{
				drawingExternalID = value;
			}
		}
	}

	public class ViewLevel
	{
		private string name;

		private string externalID;

		/// <summary>
		/// Nullable, so a level without elevation data stays null instead of reading as 0.0.
		/// </summary>
		private double? elevation;

		private string defaultDrawingName;

		private string defaultDrawingExternalID;

		/// <summary>
		/// An enum field with no initializer, so it defaults to the LevelUserTypeEnum member whose
		/// value is zero, if one is defined.
		/// </summary>
		private LevelUserTypeEnum userType;

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string ExternalID
		{
			get
			{
				return externalID;
			}
			set
			{
				externalID = value;
			}
		}

		public double? Elevation
		{
			get
			{
				return elevation;
			}
			set
			{
				elevation = value;
			}
		}

		public string DefaultDrawingName
		{
			get
			{
				return defaultDrawingName;
			}
			set
			{
				defaultDrawingName = value;
			}
		}

		public string DefaultDrawingExternalID
		{
			get
			{
				return defaultDrawingExternalID;
			}
			set
			{
				defaultDrawingExternalID = value;
			}
		}

		public LevelUserTypeEnum UserType
		{
			get
			{
				return userType;
			}
			set
			{
				userType = value;
			}
		}
	}
}

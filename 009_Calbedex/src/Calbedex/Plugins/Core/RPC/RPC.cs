/*
 * Plain transfer objects for the RPC layer: each class pairs private fields with public get/set
 * properties that store and return values unchanged, with no validation, defaults or cross-field
 * checks. Objects nest by reference: a FragmentInfo can carry a DrawingInfo, which holds three
 * DrawingInfoVec3 instances, while DrawingModelData and LevelMapping hold ViewBuildingModel,
 * ViewLevel and ResponseLevelsElevationMapping objects. Properties can be set in any order, and an
 * unset reference field stays null while a value field keeps its type default.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	/// <summary>
	/// Describes one drawing: identifiers, naming, discipline strings, a type, and placement data
	/// made of an optional elevation, an optional scale and three vectors.
	/// </summary>
	public class DrawingInfo
	{
		private string externalId;

		private string levelExternalId;

		private string name;

		private string drawingNumber;

		private bool mapped;

		/// <summary>
		/// Nullable, so "no elevation" (null) is kept distinct from an elevation of 0.0; callers
		/// must check HasValue before reading it.
		/// </summary>
		private double? originalElevation;

		/// <summary>
		/// Origin, UVec and VVec are class references, so each may be null, and assigning one
		/// shares the same DrawingInfoVec3 instance rather than copying its X, Y and Z values.
		/// </summary>
		private DrawingInfoVec3 origin;

		private DrawingInfoVec3 uVec;

		private DrawingInfoVec3 vVec;

		private string discipline;

		private string subDiscipline;

		private DrawingTypeEnum type;

		/// <summary>
		/// Nullable like originalElevation: null means no scale was given, and a value of 0 is
		/// stored as given without any check.
		/// </summary>
		private double? scale;

		public string ExternalID
		{
			get
			{
				return externalId;
			}
			set
			{
				externalId = value;
			}
		}

		public string LevelExternalID
		{
			get
			{
				return levelExternalId;
			}
			set
			{
				levelExternalId = value;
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

		public string DrawingNumber
		{
			get
			{
				return drawingNumber;
			}
			set
			{
				drawingNumber = value;
			}
		}

		public bool Mapped
		{
			get
			{
				return mapped;
			}
			set
			{
				mapped = value;
			}
		}

		public double? OriginalElevation
		{
			get
			{
				return originalElevation;
			}
			set
			{
				originalElevation = value;
			}
		}

		public DrawingInfoVec3 Origin
		{
			get
			{
				return origin;
			}
			set
			{
				origin = value;
			}
		}

		public DrawingInfoVec3 UVec
		{
			get
			{
				return uVec;
			}
			set
			{
				uVec = value;
			}
		}

		public DrawingInfoVec3 VVec
		{
			get
			{
				return vVec;
			}
			set
			{
				vVec = value;
			}
		}

		public string Discipline
		{
			get
			{
				return discipline;
			}
			set
			{
				discipline = value;
			}
		}

		public string SubDiscipline
		{
			get
			{
				return subDiscipline;
			}
			set
			{
				subDiscipline = value;
			}
		}

		public DrawingTypeEnum Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		/// <summary>
		/// IsRequired = false lets a payload without Scale pass without being rejected for the
		/// missing member; the property then stays null.
		/// </summary>
		[DataMember(IsRequired = false)]
		public double? Scale
		{
			get
			{
				return scale;
			}
			set
			{
				scale = value;
			}
		}
	}
	/// <summary>
	/// Three doubles with no invariants: values are not normalized, bounded or checked for NaN, and
	/// a new instance starts at (0, 0, 0).
	/// </summary>
	public class DrawingInfoVec3
	{
		private double x;

		private double y;

		private double z;

		public double X
		{
			get
			{
				return x;
			}
			set
			{
				x = value;
			}
		}

		public double Y
		{
			get
			{
				return y;
			}
			set
			{
				y = value;
			}
		}

		public double Z
		{
			get
			{
				return z;
			}
			set
			{
				z = value;
			}
		}
	}
	/// <summary>
	/// Pairs a building model with a fragment identifier string; both start as null until a caller
	/// assigns them.
	/// </summary>
	public class DrawingModelData
	{
		private ViewBuildingModel buildingModel;

		private string fragmentExternalId;

		public ViewBuildingModel BuildingModel
		{
			get
			{
				return buildingModel;
			}
			set
			{
				buildingModel = value;
			}
		}

		public string FragmentExternalID
		{
			get
			{
				return fragmentExternalId;
			}
			set
			{
				fragmentExternalId = value;
			}
		}
	}
	/// <summary>
	/// Holds the user's site, building and model choices plus a conflict message string.
	/// </summary>
	public class ExportSettings
	{
		/// <summary>
		/// The int IDs default to 0 when unset, so 0 cannot be told apart from "not selected" by
		/// this class alone.
		/// </summary>
		private int selectedSiteId;

		private int selectedBuildingId;

		private string selectedBuildingName;

		private int selectedModelId;

		private string selectedModelName;

		private string modelConflictMessage;

		public int SelectedSiteID
		{
			get
			{
				return selectedSiteId;
			}
			set
			{
				selectedSiteId = value;
			}
		}

		public int SelectedBuildingID
		{
			get
			{
				return selectedBuildingId;
			}
			set
			{
				selectedBuildingId = value;
			}
		}

		public string SelectedBuildingName
		{
			get
			{
				return selectedBuildingName;
			}
			set
			{
				selectedBuildingName = value;
			}
		}

		public int SelectedModelID
		{
			get
			{
				return selectedModelId;
			}
			set
			{
				selectedModelId = value;
			}
		}

		public string SelectedModelName
		{
			get
			{
				return selectedModelName;
			}
			set
			{
				selectedModelName = value;
			}
		}

		public string ModelConflictMessage
		{
			get
			{
				return modelConflictMessage;
			}
			set
			{
				modelConflictMessage = value;
			}
		}
	}
	/// <summary>
	/// Building record whose masterId is always present as an int, while bimBuildingBaseId is
	/// nullable.
	/// </summary>
	public class FmBuildingInfo
	{
		private string location;

		private string estate;

		private string name;

		private string address;

		private int masterId;

		/// <summary>
		/// Null here means no base ID is set, which is distinct from an ID of 0.
		/// </summary>
		private int? bimBuildingBaseId;

		public string Location
		{
			get
			{
				return location;
			}
			set
			{
				location = value;
			}
		}

		public string Estate
		{
			get
			{
				return estate;
			}
			set
			{
				estate = value;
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

		public string Address
		{
			get
			{
				return address;
			}
			set
			{
				address = value;
			}
		}

		public int MasterId
		{
			get
			{
				return masterId;
			}
			set
			{
				masterId = value;
			}
		}

		public int? BimBuildingBaseId
		{
			get
			{
				return bimBuildingBaseId;
			}
			set
			{
				bimBuildingBaseId = value;
			}
		}
	}
	/// <summary>
	/// Describes one file fragment: its identifier, raw bytes, geometry and bounding strings,
	/// counts, a main-file flag and an optional drawing.
	/// </summary>
	public class FragmentInfo
	{
		private string fileId;

		/// <summary>
		/// The setter keeps the array reference, so changing the array's contents after assignment
		/// also changes what this fragment carries.
		/// </summary>
		private byte[] fileData;

		private string geometrySelection;

		private string boundingVolume;

		private int roomCount;

		private int polygonCount;

		private bool isMainFile;

		private int grossPolygonCount;

		private string payloadGuid;

		private DrawingInfo drawing;

		public string FileID
		{
			get
			{
				return fileId;
			}
			set
			{
				fileId = value;
			}
		}

		public byte[] FileData
		{
			get
			{
				return fileData;
			}
			set
			{
				fileData = value;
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

		public int RoomCount
		{
			get
			{
				return roomCount;
			}
			set
			{
				roomCount = value;
			}
		}

		public int PolygonCount
		{
			get
			{
				return polygonCount;
			}
			set
			{
				polygonCount = value;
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

		/// <summary>
		/// GrossPolygonCount, PayloadGuid and Drawing are marked IsRequired = false, so a payload
		/// lacking them is not rejected for their absence; they then stay 0 or null.
		/// </summary>
		[DataMember(IsRequired = false)]
		public int GrossPolygonCount
		{
			get
			{
				return grossPolygonCount;
			}
			set
			{
				grossPolygonCount = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string PayloadGuid
		{
			get
			{
				return payloadGuid;
			}
			set
			{
				payloadGuid = value;
			}
		}

		/// <summary>
		/// Null when the fragment has no drawing attached, so callers must check it before reading
		/// DrawingInfo members.
		/// </summary>
		[DataMember(IsRequired = false)]
		public DrawingInfo Drawing
		{
			get
			{
				return drawing;
			}
			set
			{
				drawing = value;
			}
		}
	}
	/// <summary>
	/// Key/value pair whose key is an RPC_ID and whose value is a string.
	/// </summary>
	public class KeyValueRPC_IDString
	{
		private RPC_ID key;

		private string value;

		public RPC_ID Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}

		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				// "this." is needed because the setter's implicit value parameter hides the field;
				// without it the parameter would be assigned to itself and the field would never
				// change.
				this.value = value;
			}
		}
	}
	/// <summary>
	/// KeyValueShared, KeyValueSharedIntString and KeyValueStringString differ only in key type;
	/// none checks for null keys or duplicates, as each instance holds just one pair.
	/// </summary>
	public class KeyValueShared
	{
		private string key;

		private string value;

		public string Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}

		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}
	}
	public class KeyValueSharedIntString
	{
		private int key;

		private string value;

		public int Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}

		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}
	}
	public class KeyValueStringString
	{
		private string key;

		private string value;

		public string Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}

		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}
	}
	/// <summary>
	/// One level: identifier, name, elevation, a 3D flag, an optional default drawing ID and a
	/// user-type enum.
	/// </summary>
	public class LevelInfo
	{
		private string externalId;

		private string name;

		/// <summary>
		/// Not nullable, unlike DrawingInfo.OriginalElevation, so a level always reports an
		/// elevation, 0.0 if never set.
		/// </summary>
		private double elevation;

		private bool has3D;

		private string defaultDrawingExternalId;

		private LevelUserTypeEnum userType;

		public string ExternalID
		{
			get
			{
				return externalId;
			}
			set
			{
				externalId = value;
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

		public double Elevation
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

		public bool Has3D
		{
			get
			{
				return has3D;
			}
			set
			{
				has3D = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string DefaultDrawingExternalID
		{
			get
			{
				return defaultDrawingExternalId;
			}
			set
			{
				defaultDrawingExternalId = value;
			}
		}

		/// <summary>
		/// When absent from a payload, UserType keeps default(LevelUserTypeEnum), the enum's
		/// numeric zero.
		/// </summary>
		[DataMember(IsRequired = false)]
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
	/// <summary>
	/// Pairs a list of levels with a list of elevation mappings; the class does not relate the two
	/// lists or check their lengths.
	/// </summary>
	public class LevelMapping
	{
		/// <summary>
		/// Both lists start null, so a caller must assign a list before adding items, or calling
		/// Add throws a NullReferenceException.
		/// </summary>
		private List<ViewLevel> levels;

		private List<ResponseLevelsElevationMapping> elevationMappings;

		public List<ViewLevel> Levels
		{
			get
			{
				return levels;
			}
			set
			{
				levels = value;
			}
		}

		public List<ResponseLevelsElevationMapping> ElevationMappings
		{
			get
			{
				return elevationMappings;
			}
			set
			{
				elevationMappings = value;
			}
		}
	}
}

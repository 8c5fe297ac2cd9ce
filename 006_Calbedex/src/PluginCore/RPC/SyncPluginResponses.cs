/*
 * Three plain data-holder classes carry property definitions, rooms and sites as RPC payloads.
 * Each one keeps its state in private backing fields behind get/set properties. No accessor
 * validates, copies or computes anything, so a setter stores exactly what it is given and the
 * getter hands back that same reference or value. ViewPropertyDefinition can nest further
 * definitions through its Children list, and a few members are marked optional for data contract
 * serialization.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
	/// <summary>
	/// A single property definition, possibly with nested child definitions. No constructor is
	/// declared, so a new instance starts with every int at 0, every bool false, every nullable int
	/// null and every string and list null.
	/// </summary>
	public class ViewPropertyDefinition
	{
		private int id;

		/// <summary>
		/// A plain int, so a definition that was never given a master id reads 0 rather than
		/// "absent"; callers cannot tell those two cases apart.
		/// </summary>
		private int masterId;

		/// <summary>
		/// Holds the parent's master id as a plain int, so a definition with no parent has the
		/// default of 0 unless the sender sets something else.
		/// </summary>
		private int parentMasterId;

		private int commitLogId;

		private int projectTemplateId;

		private string name;

		private bool isDeleted;

		private bool isActive;

		private bool isVariable;

		private PropertyTypeEnum valueType;

		private PropertyUsageEnum usage;

		private string valueDefinition;

		private int order;

		/// <summary>
		/// These ids are nullable, unlike the ids above, so null ("not set") stays distinct from an
		/// id of 0.
		/// </summary>
		private int? typeId;

		private int? tenderId;

		private int? namingElementId;

		private int? paymentAgreementId;

		private string legacyId;

		private string matchName;

		/// <summary>
		/// None of the list fields is initialised here, so they stay null until assigned, and code
		/// that enumerates them must handle null as well as empty.
		/// </summary>
		private List<EnumerationItem> enumListItems;

		private List<EnumerationItemSafety> enumListItemsSafety;

		private string defaultValue;

		private int columnInCOBie;

		private int? projectId;

		private string nameInCOBie;

		private bool isRequired;

		private bool isRequiredOnClose;

		private bool summationEnabled;

		private bool containsCorruptData;

		private TenderPropertyTypeEnum tenderType;

		private bool isSelected;

		private string description;

		private List<RemoteDescriptionFile> descriptionFiles;

		private bool requiredAtHandover;

		private int columnWidth;

		private bool showInList;

		private bool isHardcoded;

		private bool canBeDeleted;

		private bool isSystemProperty;

		private bool enabledOnDrawings;

		private bool enabledOnDocuments;

		private bool enabledOnModels;

		private bool requiredOnDrawings;

		private bool requiredOnDocuments;

		private bool requiredOnModels;

		private List<string> conditionValues;

		/// <summary>
		/// Nested definitions of the same type, which makes the structure a tree. Nothing here
		/// stops an instance from being placed in its own subtree, so recursive walks rely on the
		/// data being acyclic.
		/// </summary>
		private List<ViewPropertyDefinition> children;

		/// <summary>
		/// Nullable, so null can mean the definition was not copied, while a value points at a
		/// master id.
		/// </summary>
		private int? copiedFromMasterId;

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

		public int MasterID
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

		public int ParentMasterID
		{
			get
			{
				return parentMasterId;
			}
			set
			{
				parentMasterId = value;
			}
		}

		public int CommitLogID
		{
			get
			{
				return commitLogId;
			}
			set
			{
				commitLogId = value;
			}
		}

		public int ProjectTemplateID
		{
			get
			{
				return projectTemplateId;
			}
			set
			{
				projectTemplateId = value;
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

		public bool IsDeleted
		{
			get
			{
				return isDeleted;
			}
			set
			{
				isDeleted = value;
			}
		}

		public bool IsActive
		{
			get
			{
				return isActive;
			}
			set
			{
				isActive = value;
			}
		}

		public bool IsVariable
		{
			get
			{
				return isVariable;
			}
			set
			{
				isVariable = value;
			}
		}

		public PropertyTypeEnum ValueType
		{
			get
			{
				return valueType;
			}
			set
			{
				valueType = value;
			}
		}

		public PropertyUsageEnum Usage
		{
			get
			{
				return usage;
			}
			set
			{
				usage = value;
			}
		}

		public string ValueDefinition
		{
			get
			{
				return valueDefinition;
			}
			set
			{
				valueDefinition = value;
			}
		}

		public int Order
		{
			get
			{
				return order;
			}
			set
			{
				order = value;
			}
		}

		public int? TypeID
		{
			get
			{
				return typeId;
			}
			set
			{
				typeId = value;
			}
		}

		public int? TenderID
		{
			get
			{
				return tenderId;
			}
			set
			{
				tenderId = value;
			}
		}

		public int? NamingElementID
		{
			get
			{
				return namingElementId;
			}
			set
			{
				namingElementId = value;
			}
		}

		public int? PaymentAgreementID
		{
			get
			{
				return paymentAgreementId;
			}
			set
			{
				paymentAgreementId = value;
			}
		}

		public string LegacyID
		{
			get
			{
				return legacyId;
			}
			set
			{
				legacyId = value;
			}
		}

		public string MatchName
		{
			get
			{
				return matchName;
			}
			set
			{
				matchName = value;
			}
		}

		public List<EnumerationItem> EnumListItems
		{
			get
			{
				return enumListItems;
			}
			set
			{
				enumListItems = value;
			}
		}

		/// <summary>
		/// IsRequired = false marks this member as optional for data contract serialization, so a
		/// payload without it is accepted and the field keeps its default of null.
		/// </summary>
		[DataMember(IsRequired = false)]
		public List<EnumerationItemSafety> EnumListItemsSafety
		{
			get
			{
				return enumListItemsSafety;
			}
			set
			{
				enumListItemsSafety = value;
			}
		}

		public string DefaultValue
		{
			get
			{
				return defaultValue;
			}
			set
			{
				defaultValue = value;
			}
		}

		public int ColumnInCOBie
		{
			get
			{
				return columnInCOBie;
			}
			set
			{
				columnInCOBie = value;
			}
		}

		/// <summary>
		/// Optional in the serialized form; when it is absent the nullable field stays null rather
		/// than becoming 0.
		/// </summary>
		[DataMember(IsRequired = false)]
		public int? ProjectID
		{
			get
			{
				return projectId;
			}
			set
			{
				projectId = value;
			}
		}

		public string NameInCOBie
		{
			get
			{
				return nameInCOBie;
			}
			set
			{
				nameInCOBie = value;
			}
		}

		public bool IsRequired
		{
			get
			{
				return isRequired;
			}
			set
			{
				isRequired = value;
			}
		}

		public bool IsRequiredOnClose
		{
			get
			{
				return isRequiredOnClose;
			}
			set
			{
				isRequiredOnClose = value;
			}
		}

		public bool SummationEnabled
		{
			get
			{
				return summationEnabled;
			}
			set
			{
				summationEnabled = value;
			}
		}

		public bool ContainsCorruptData
		{
			get
			{
				return containsCorruptData;
			}
			set
			{
				containsCorruptData = value;
			}
		}

		public TenderPropertyTypeEnum TenderType
		{
			get
			{
				return tenderType;
			}
			set
			{
				tenderType = value;
			}
		}

		public bool IsSelected
		{
			get
			{
				return isSelected;
			}
			set
			{
				isSelected = value;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		public List<RemoteDescriptionFile> DescriptionFiles
		{
			get
			{
				return descriptionFiles;
			}
			set
			{
				descriptionFiles = value;
			}
		}

		/// <summary>
		/// The property name starts with a lower-case letter while the field does not; serializers
		/// that key on member names use this exact spelling.
		/// </summary>
		public bool isRequiredAtHandover
		{
			get
			{
				return requiredAtHandover;
			}
			set
			{
				requiredAtHandover = value;
			}
		}

		public int ColumnWidth
		{
			get
			{
				return columnWidth;
			}
			set
			{
				columnWidth = value;
			}
		}

		public bool ShowInList
		{
			get
			{
				return showInList;
			}
			set
			{
				showInList = value;
			}
		}

		public bool IsHardcoded
		{
			get
			{
				return isHardcoded;
			}
			set
			{
				isHardcoded = value;
			}
		}

		public bool CanBeDeleted
		{
			get
			{
				return canBeDeleted;
			}
			set
			{
				canBeDeleted = value;
			}
		}

		public bool IsSystemProperty
		{
			get
			{
				return isSystemProperty;
			}
			set
			{
				isSystemProperty = value;
			}
		}

		public bool EnabledOnDrawings
		{
			get
			{
				return enabledOnDrawings;
			}
			set
			{
				enabledOnDrawings = value;
			}
		}

		public bool EnabledOnDocuments
		{
			get
			{
				return enabledOnDocuments;
			}
			set
			{
				enabledOnDocuments = value;
			}
		}

		public bool EnabledOnModels
		{
			get
			{
				return enabledOnModels;
			}
			set
			{
				enabledOnModels = value;
			}
		}

		public bool RequiredOnDrawings
		{
			get
			{
				return requiredOnDrawings;
			}
			set
			{
				requiredOnDrawings = value;
			}
		}

		public bool RequiredOnDocuments
		{
			get
			{
				return requiredOnDocuments;
			}
			set
			{
				requiredOnDocuments = value;
			}
		}

		public bool RequiredOnModels
		{
			get
			{
				return requiredOnModels;
			}
			set
			{
				requiredOnModels = value;
			}
		}

		public List<string> ConditionValues
		{
			get
			{
				return conditionValues;
			}
			set
			{
				conditionValues = value;
			}
		}

		/// <summary>
		/// The getter returns the stored list itself, not a copy, so changes made through it alter
		/// this definition's children in place.
		/// </summary>
		public List<ViewPropertyDefinition> Children
		{
			get
			{
				return children;
			}
			set
			{
				children = value;
			}
		}

		/// <summary>
		/// Marked optional like ProjectID, so a payload missing this member leaves it null.
		/// </summary>
		[DataMember(IsRequired = false)]
		public int? CopiedFromMasterID
		{
			get
			{
				return copiedFromMasterId;
			}
			set
			{
				copiedFromMasterId = value;
			}
		}
	}
	/// <summary>
	/// A room, held as a name and a unique id string; neither is checked, so either may be null or
	/// empty.
	/// </summary>
	public class ViewRoom
	{
		private string name;

		private string uniqueId;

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

		public string UniqueID
		{
			get
			{
				return uniqueId;
			}
			set
			{
				uniqueId = value;
			}
		}
	}
	/// <summary>
	/// A site entry: its id and name, the application types it offers, an admin rights id and an
	/// optional proxy URL.
	/// </summary>
	public class ViewSite
	{
		private int id;

		private string name;

		/// <summary>
		/// Null until assigned; the getter exposes the stored list itself, so callers that add or
		/// remove entries change this site's data directly.
		/// </summary>
		private List<ViewSiteApplicationTypeEnum> applications;

		/// <summary>
		/// A plain int, so an unset value reads 0.
		/// </summary>
		private int adminSiteRightsId;

		private string proxyUrl;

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

		public List<ViewSiteApplicationTypeEnum> Applications
		{
			get
			{
				return applications;
			}
			set
			{
				applications = value;
			}
		}

		public int AdminSiteRightsID
		{
			get
			{
				return adminSiteRightsId;
			}
			set
			{
				adminSiteRightsId = value;
			}
		}

		/// <summary>
		/// Marked optional, so a payload without a proxy URL is accepted and the property stays
		/// null; callers must allow for null here.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string ProxyUrl
		{
			get
			{
				return proxyUrl;
			}
			set
			{
				proxyUrl = value;
			}
		}
	}
}

/*
 * Holds one property definition as a plain data object: each member is a public get/set property
 * over a private field, with no constructor, validation or logic, so values come back exactly as
 * they were assigned. Ids are split between plain ints, which default to 0, and nullable ints,
 * which stay null until set, so an absent link can be told apart from id 0. The Children list lets
 * definitions nest into a tree of the same type. No field has an initializer, so every string and
 * list starts as null and callers must check before reading or iterating.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using System;

namespace PluginCore.RPC
{
    public class ViewPropertyDefinition
    {
        private int _id;
        public int ID { get { return _id; } set { _id = value; } }
        private int _masterID;
        public int MasterID { get { return _masterID; } set { _masterID = value; } }
        private int _parentMasterID;
        public int ParentMasterID { get { return _parentMasterID; } set { _parentMasterID = value; } }


        private int _commitLogID;
        public int CommitLogID { get { return _commitLogID; } set { _commitLogID = value; } }



        private int _projectTemplateID;
        public int ProjectTemplateID { get { return _projectTemplateID; } set { _projectTemplateID = value; } }

        private string _name;
        public string Name { get { return _name; } set { _name = value; } }
        private bool _isDeleted;
        public bool IsDeleted { get { return _isDeleted; } set { _isDeleted = value; } }
        private bool _isActive;
        public bool IsActive { get { return _isActive; } set { _isActive = value; } }
        private bool _isVariable;
        public bool IsVariable { get { return _isVariable; } set { _isVariable = value; } }
        /// <summary>
        /// Left unassigned, this and Usage hold their enum's zero value rather than null.
        /// </summary>
        private PropertyTypeEnum _valueType;
        public PropertyTypeEnum ValueType { get { return _valueType; } set { _valueType = value; } }
        private PropertyUsageEnum _usage;
        public PropertyUsageEnum Usage { get { return _usage; } set { _usage = value; } }
        private string _valueDefinition;
        public string ValueDefinition { get { return _valueDefinition; } set { _valueDefinition = value; } }
        /// <summary>
        /// Defaults to 0 when not assigned, so unassigned definitions share the same order value.
        /// </summary>
        private int _order;
        public int Order { get { return _order; } set { _order = value; } }
        /// <summary>
        /// Nullable, so an unset link stays null instead of becoming 0. TenderID, NamingElementID,
        /// PaymentAgreementID and ProjectID follow the same rule.
        /// </summary>
        private int? _typeID;
        public int? TypeID { get { return _typeID; } set { _typeID = value; } }
        private int? _tenderID;
        public int? TenderID { get { return _tenderID; } set { _tenderID = value; } }
        private int? _namingElementID;
        public int? NamingElementID { get { return _namingElementID; } set { _namingElementID = value; } }
        private int? _paymentAgreementID;
        public int? PaymentAgreementID { get { return _paymentAgreementID; } set { _paymentAgreementID = value; } }
        private string _legacyID;
        public string LegacyID { get { return _legacyID; } set { _legacyID = value; } }
        private string _matchName;
        public string MatchName { get { return _matchName; } set { _matchName = value; } }
        /// <summary>
        /// Starts as null, not as an empty list, because nothing here creates it. The same holds
        /// for EnumListItemsSafety, DescriptionFiles, ConditionValues and Children.
        /// </summary>
        private List<EnumerationItem> _enumListItems;
        public List<EnumerationItem> EnumListItems { get { return _enumListItems; } set { _enumListItems = value; } }

        private List<EnumerationItemSafety> _enumListItemsSafety;
        /// <summary>
        /// DataMember with IsRequired = false marks this member as optional in serialized data, so
        /// it may come back null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<EnumerationItemSafety> EnumListItemsSafety { get { return _enumListItemsSafety; } set { _enumListItemsSafety = value; } }
        private string _defaultValue;
        public string DefaultValue { get { return _defaultValue; } set { _defaultValue = value; } }
        private int _columnInCOBie;
        public int ColumnInCOBie { get { return _columnInCOBie; } set { _columnInCOBie = value; } }

        private int? _projectID;
        /// <summary>
        /// Optional in serialized data, like EnumListItemsSafety, so it may stay null after a round
        /// trip.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? ProjectID { get { return _projectID; } set { _projectID = value; } }
        private string _nameInCOBie;
        public string NameInCOBie { get { return _nameInCOBie; } set { _nameInCOBie = value; } }



        /// <summary>
        /// Like every bool here, this defaults to false, so a newly built definition is required
        /// nowhere until flags are set.
        /// </summary>
        private bool _isRequired;
        public bool IsRequired { get { return _isRequired; } set { _isRequired = value; } }
        private bool _isRequiredOnClose;
        public bool IsRequiredOnClose { get { return _isRequiredOnClose; } set { _isRequiredOnClose = value; } }
        private bool _summationEnabled;
        public bool SummationEnabled { get { return _summationEnabled; } set { _summationEnabled = value; } }
        private bool _containsCorruptData;
        public bool ContainsCorruptData { get { return _containsCorruptData; } set { _containsCorruptData = value; } }
        private TenderPropertyTypeEnum _tenderType;
        public TenderPropertyTypeEnum TenderType { get { return _tenderType; } set { _tenderType = value; } }

        private bool _isSelected;
        public bool IsSelected { get { return _isSelected; } set { _isSelected = value; } }

        private string _description;
        public string Description { get { return _description; } set { _description = value; } }

        private List<RemoteDescriptionFile> _descriptionFiles;
        public List<RemoteDescriptionFile> DescriptionFiles { get { return _descriptionFiles; } set { _descriptionFiles = value; } }

        private bool _isRequiredAtHandover;
        /// <summary>
        /// The property name starts in lower case, so anything that binds by member name must use
        /// isRequiredAtHandover, not the field's casing.
        /// </summary>
        public bool isRequiredAtHandover { get { return _isRequiredAtHandover; } set { _isRequiredAtHandover = value; } }




        private int _columnWidth;
        public int ColumnWidth { get { return _columnWidth; } set { _columnWidth = value; } }

        private bool _showInList;
        public bool ShowInList { get { return _showInList; } set { _showInList = value; } }

        private bool _isHardcoded;
        public bool IsHardcoded { get { return _isHardcoded; } set { _isHardcoded = value; } }

        private bool _canBeDeleted;
        public bool CanBeDeleted { get { return _canBeDeleted; } set { _canBeDeleted = value; } }

        private bool _isSystemProperty;
        public bool IsSystemProperty { get { return _isSystemProperty; } set { _isSystemProperty = value; } }

        private bool _enabledOnDrawings;
        public bool EnabledOnDrawings { get { return _enabledOnDrawings; } set { _enabledOnDrawings = value; } }

        private bool _enabledOnDocuments;
        public bool EnabledOnDocuments { get { return _enabledOnDocuments; } set { _enabledOnDocuments = value; } }

        private bool _enabledOnModels;
        public bool EnabledOnModels { get { return _enabledOnModels; } set { _enabledOnModels = value; } }

        /// <summary>
        /// These three flags are stored separately from EnabledOnDrawings, EnabledOnDocuments and
        /// EnabledOnModels, and nothing here keeps a required flag in step with its enabled flag.
        /// </summary>
        private bool _requiredOnDrawings;
        public bool RequiredOnDrawings { get { return _requiredOnDrawings; } set { _requiredOnDrawings = value; } }

        private bool _requiredOnDocuments;
        public bool RequiredOnDocuments { get { return _requiredOnDocuments; } set { _requiredOnDocuments = value; } }

        private bool _requiredOnModels;
        public bool RequiredOnModels { get { return _requiredOnModels; } set { _requiredOnModels = value; } }

        private List<string> _conditionValues;
        public List<string> ConditionValues { get { return _conditionValues; } set { _conditionValues = value; } }

        private List<ViewPropertyDefinition> _children;
        /// <summary>
        /// Each child is itself a ViewPropertyDefinition with its own Children, so code that walks
        /// the tree must recurse and handle a null list at every level.
        /// </summary>
        public List<ViewPropertyDefinition> Children { get { return _children; } set { _children = value; } }

        private int? _copiedFromMasterID;
        /// <summary>
        /// Optional in serialized data, so it may be null even after a round trip.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? CopiedFromMasterID { get { return _copiedFromMasterID; } set { _copiedFromMasterID = value; } }

    }
}

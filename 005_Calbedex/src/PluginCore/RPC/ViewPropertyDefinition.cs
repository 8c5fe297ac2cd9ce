/*
 * Holds one property definition as get/set properties, each backed by a private field that it
 * reads and writes with no checks, conversion or side effects. Definitions can nest because
 * Children holds further instances of this same type, so one definition can head a tree of any
 * depth. MasterID and ParentMasterID are plain integers stored beside that list. No member reads
 * another member's field, so no rule linking two values is enforced here. For example, IsRequired
 * and RequiredOnModels are kept apart, and DefaultValue is never checked against ValueType or
 * EnumListItems.
 */
namespace PluginCore.RPC
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using PropertyTypeEnum = Calbedex.Plugins.Core.RPC.PropertyTypeEnum;

    /// <summary>
    /// A newly created instance is all defaults. Int members read 0, bool members read false, and
    /// nullable ints, strings and lists read null. Enum members read whatever member has the
    /// underlying number 0.
    /// </summary>
    public class ViewPropertyDefinition
    {
        private int idField;
        /// <summary>
        /// These two ints are not nullable, so an unset master or parent reads 0 rather than null;
        /// callers cannot tell "unset" apart from a stored 0.
        /// </summary>
        private int masterIDField;
        private int parentMasterIDField;
        private int commitLogIDField;
        private int projectTemplateIDField;
        private string nameField;
        private bool isDeletedField;
        private bool isActiveField;
        private bool isVariableField;
        private PropertyTypeEnum valueTypeField;
        private PropertyUsageEnum usageField;
        private string valueDefinitionField;
        private int orderField;
        /// <summary>
        /// Unlike the plain ints above, these four nullable IDs can hold null, which is distinct
        /// from 0; a new instance starts with all four null.
        /// </summary>
        private int? typeIDField;
        private int? tenderIDField;
        private int? namingElementIDField;
        private int? paymentAgreementIDField;
        private string legacyIDField;
        private string matchNameField;
        /// <summary>
        /// The list fields start as null, not empty, so code reading them through their properties
        /// has to handle null as well as an empty list.
        /// </summary>
        private List<EnumerationItem> enumListItemsField;
        private List<EnumerationItemSafety> enumListItemsSafetyField;
        private string defaultValueField;
        private int ColumnInCOBieField;
        private int? projectIDField;
        private string nameInCOBieField;
        private bool isRequiredField;
        private bool isRequiredOnCloseField;
        private bool summationEnabledField;
        /// <summary>
        /// Only a stored flag: nothing in this class inspects the other fields to set or clear it.
        /// </summary>
        private bool containsCorruptDataField;
        private TenderPropertyTypeEnum tenderTypeField;
        private bool isSelectedField;
        private string descriptionField;
        private List<RemoteDescriptionFile> descriptionFilesField;
        private bool isRequiredAtHandoverField;
        private int columnWidthField;
        private bool showInListField;
        private bool isHardcodedField;
        private bool canBeDeletedField;
        private bool isSystemPropertyField;
        private bool enabledOnDrawingsField;
        private bool enabledOnDocumentsField;
        private bool enabledOnModelsField;
        private bool requiredOnDrawingsField;
        private bool requiredOnDocumentsField;
        private bool requiredOnModelsField;
        private List<string> conditionValuesField;
        /// <summary>
        /// Holds child definitions of the same type, which makes each instance a possible tree
        /// node.
        /// </summary>
        private List<ViewPropertyDefinition> childrenField;
        /// <summary>
        /// Nullable, so a definition with no value here reads null rather than 0.
        /// </summary>
        private int? copiedFromMasterIDField;

        /// <summary>
        /// Reads and writes idField directly; this property and MasterID are separate fields and
        /// neither is derived from the other.
        /// </summary>
        public int ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public int MasterID
        {
            get
            {
                return this.masterIDField;
            }
            set
            {
                this.masterIDField = value;
            }
        }

        public int ParentMasterID
        {
            get
            {
                return this.parentMasterIDField;
            }
            set
            {
                this.parentMasterIDField = value;
            }
        }

        public int CommitLogID
        {
            get
            {
                return this.commitLogIDField;
            }
            set
            {
                this.commitLogIDField = value;
            }
        }

        public int ProjectTemplateID
        {
            get
            {
                return this.projectTemplateIDField;
            }
            set
            {
                this.projectTemplateIDField = value;
            }
        }

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public bool IsDeleted
        {
            get
            {
                return this.isDeletedField;
            }
            set
            {
                this.isDeletedField = value;
            }
        }

        public bool IsActive
        {
            get
            {
                return this.isActiveField;
            }
            set
            {
                this.isActiveField = value;
            }
        }

        public bool IsVariable
        {
            get
            {
                return this.isVariableField;
            }
            set
            {
                this.isVariableField = value;
            }
        }

        /// <summary>
        /// Typed with the PropertyTypeEnum alias, so the value comes from the
        /// Calbedex.Plugins.Core.RPC enumeration. Any integer cast to that enum is stored as given,
        /// since the setter does not check that it names a defined member.
        /// </summary>
        public PropertyTypeEnum ValueType
        {
            get
            {
                return this.valueTypeField;
            }
            set
            {
                this.valueTypeField = value;
            }
        }

        public PropertyUsageEnum Usage
        {
            get
            {
                return this.usageField;
            }
            set
            {
                this.usageField = value;
            }
        }

        /// <summary>
        /// Stored verbatim; the string is not parsed or checked against ValueType when set.
        /// </summary>
        public string ValueDefinition
        {
            get
            {
                return this.valueDefinitionField;
            }
            set
            {
                this.valueDefinitionField = value;
            }
        }

        /// <summary>
        /// Any int is accepted, including negatives and duplicates across definitions; this class
        /// never sorts Children or any other list by it.
        /// </summary>
        public int Order
        {
            get
            {
                return this.orderField;
            }
            set
            {
                this.orderField = value;
            }
        }

        /// <summary>
        /// A null here and a stored 0 are different values; the getter hands back exactly what was
        /// set.
        /// </summary>
        public int? TypeID
        {
            get
            {
                return this.typeIDField;
            }
            set
            {
                this.typeIDField = value;
            }
        }

        public int? TenderID
        {
            get
            {
                return this.tenderIDField;
            }
            set
            {
                this.tenderIDField = value;
            }
        }

        public int? NamingElementID
        {
            get
            {
                return this.namingElementIDField;
            }
            set
            {
                this.namingElementIDField = value;
            }
        }

        public int? PaymentAgreementID
        {
            get
            {
                return this.paymentAgreementIDField;
            }
            set
            {
                this.paymentAgreementIDField = value;
            }
        }

        public string LegacyID
        {
            get
            {
                return this.legacyIDField;
            }
            set
            {
                this.legacyIDField = value;
            }
        }

        public string MatchName
        {
            get
            {
                return this.matchNameField;
            }
            set
            {
                this.matchNameField = value;
            }
        }

        /// <summary>
        /// The getter returns the stored list itself, not a copy, so adding or removing items
        /// through it changes this object. The setter keeps the caller's reference, so later
        /// changes to that list show here too.
        /// </summary>
        public List<EnumerationItem> EnumListItems
        {
            get
            {
                return this.enumListItemsField;
            }
            set
            {
                this.enumListItemsField = value;
            }
        }

        /// <summary>
        /// IsRequired = false marks this member as optional for data-contract serialization, so
        /// input that leaves it out is not rejected on that account.
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public List<EnumerationItemSafety> EnumListItemsSafety
        {
            get
            {
                return this.enumListItemsSafetyField;
            }
            set
            {
                this.enumListItemsSafetyField = value;
            }
        }

        /// <summary>
        /// Kept as a plain string; it is not compared with ValueType, EnumListItems or
        /// EnumListItemsSafety.
        /// </summary>
        public string DefaultValue
        {
            get
            {
                return this.defaultValueField;
            }
            set
            {
                this.defaultValueField = value;
            }
        }

        /// <summary>
        /// Reads 0 until set; any int, including negatives, is accepted.
        /// </summary>
        public int ColumnInCOBie
        {
            get
            {
                return this.ColumnInCOBieField;
            }
            set
            {
                this.ColumnInCOBieField = value;
            }
        }

        /// <summary>
        /// Optional for data-contract serialization like EnumListItemsSafety; because the type is
        /// nullable, an absent value and an explicit null both read as null.
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public int? ProjectID
        {
            get
            {
                return this.projectIDField;
            }
            set
            {
                this.projectIDField = value;
            }
        }

        public string NameInCOBie
        {
            get
            {
                return this.nameInCOBieField;
            }
            set
            {
                this.nameInCOBieField = value;
            }
        }

        /// <summary>
        /// One of several independent requirement flags alongside IsRequiredOnClose,
        /// isRequiredAtHandover and the three RequiredOn flags; setting this one changes none of
        /// the others.
        /// </summary>
        public bool IsRequired
        {
            get
            {
                return this.isRequiredField;
            }
            set
            {
                this.isRequiredField = value;
            }
        }

        public bool IsRequiredOnClose
        {
            get
            {
                return this.isRequiredOnCloseField;
            }
            set
            {
                this.isRequiredOnCloseField = value;
            }
        }

        public bool SummationEnabled
        {
            get
            {
                return this.summationEnabledField;
            }
            set
            {
                this.summationEnabledField = value;
            }
        }

        /// <summary>
        /// Returns whatever was last assigned; the class performs no check of its own data behind
        /// this flag.
        /// </summary>
        public bool ContainsCorruptData
        {
            get
            {
                return this.containsCorruptDataField;
            }
            set
            {
                this.containsCorruptDataField = value;
            }
        }

        /// <summary>
        /// Stored apart from TenderID, so a tender type can be set while TenderID is null, and the
        /// reverse.
        /// </summary>
        public TenderPropertyTypeEnum TenderType
        {
            get
            {
                return this.tenderTypeField;
            }
            set
            {
                this.tenderTypeField = value;
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelectedField;
            }
            set
            {
                this.isSelectedField = value;
            }
        }

        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        /// <summary>
        /// Same sharing as the other lists: the getter returns the stored instance, and it is null
        /// until assigned.
        /// </summary>
        public List<RemoteDescriptionFile> DescriptionFiles
        {
            get
            {
                return this.descriptionFilesField;
            }
            set
            {
                this.descriptionFilesField = value;
            }
        }

        /// <summary>
        /// The public name starts with a lower-case letter, and callers as well as any name-based
        /// mapping see it exactly as spelled here.
        /// </summary>
        public bool isRequiredAtHandover
        {
            get
            {
                return this.isRequiredAtHandoverField;
            }
            set
            {
                this.isRequiredAtHandoverField = value;
            }
        }

        /// <summary>
        /// Any int is accepted, including 0 and negatives; no minimum width is applied.
        /// </summary>
        public int ColumnWidth
        {
            get
            {
                return this.columnWidthField;
            }
            set
            {
                this.columnWidthField = value;
            }
        }

        public bool ShowInList
        {
            get
            {
                return this.showInListField;
            }
            set
            {
                this.showInListField = value;
            }
        }

        public bool IsHardcoded
        {
            get
            {
                return this.isHardcodedField;
            }
            set
            {
                this.isHardcodedField = value;
            }
        }

        /// <summary>
        /// Not tied to IsHardcoded or IsSystemProperty here; each flag is set on its own, so a
        /// hardcoded or system definition can still read true.
        /// </summary>
        public bool CanBeDeleted
        {
            get
            {
                return this.canBeDeletedField;
            }
            set
            {
                this.canBeDeletedField = value;
            }
        }

        public bool IsSystemProperty
        {
            get
            {
                return this.isSystemPropertyField;
            }
            set
            {
                this.isSystemPropertyField = value;
            }
        }

        /// <summary>
        /// The Enabled and Required flags for drawings, documents and models are six separate
        /// booleans. A definition can read RequiredOnModels true while EnabledOnModels is false,
        /// because no setter looks at its partner.
        /// </summary>
        public bool EnabledOnDrawings
        {
            get
            {
                return this.enabledOnDrawingsField;
            }
            set
            {
                this.enabledOnDrawingsField = value;
            }
        }

        public bool EnabledOnDocuments
        {
            get
            {
                return this.enabledOnDocumentsField;
            }
            set
            {
                this.enabledOnDocumentsField = value;
            }
        }

        public bool EnabledOnModels
        {
            get
            {
                return this.enabledOnModelsField;
            }
            set
            {
                this.enabledOnModelsField = value;
            }
        }

        public bool RequiredOnDrawings
        {
            get
            {
                return this.requiredOnDrawingsField;
            }
            set
            {
                this.requiredOnDrawingsField = value;
            }
        }

        public bool RequiredOnDocuments
        {
            get
            {
                return this.requiredOnDocumentsField;
            }
            set
            {
                this.requiredOnDocumentsField = value;
            }
        }

        public bool RequiredOnModels
        {
            get
            {
                return this.requiredOnModelsField;
            }
            set
            {
                this.requiredOnModelsField = value;
            }
        }

        /// <summary>
        /// Returned as the stored list reference, so callers share one list with this object; null
        /// until assigned.
        /// </summary>
        public List<string> ConditionValues
        {
            get
            {
                return this.conditionValuesField;
            }
            set
            {
                this.conditionValuesField = value;
            }
        }

        /// <summary>
        /// The setter does not inspect the list, so nothing stops it from containing this instance
        /// or an ancestor. Code that walks Children recursively cannot rely on this class to rule
        /// out a cycle.
        /// </summary>
        public List<ViewPropertyDefinition> Children
        {
            get
            {
                return this.childrenField;
            }
            set
            {
                this.childrenField = value;
            }
        }

        /// <summary>
        /// Optional for data-contract serialization; reads null when never set or when left out of
        /// serialized input.
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public int? CopiedFromMasterID
        {
            get
            {
                return this.copiedFromMasterIDField;
            }
            set
            {
                this.copiedFromMasterIDField = value;
            }
        }
    }
}

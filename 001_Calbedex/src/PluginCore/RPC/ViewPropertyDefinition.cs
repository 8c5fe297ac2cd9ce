/*
 * Holds one property definition as a plain set of auto-properties with no logic, so each value is
 * whatever the caller or a serializer assigns. Through Children, a definition can nest others of
 * the same type and form a tree of any depth. The nullable ints let a link be absent, rather than
 * forced to zero. The lists and strings stay null until they are set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using PluginCore.BimPropertyDefinitions;

namespace PluginCore.RPC
{
    public class ViewPropertyDefinition
    {
        public int ID { get; set; }
        public int MasterID { get; set; }
        public int ParentMasterID { get; set; }
        public int CommitLogID { get; set; }
        public int ProjectTemplateID { get; set; }
        public string Name { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsActive { get; set; }
        public bool IsVariable { get; set; }
        public PropertyTypeEnum ValueType { get; set; }
        public PropertyUsageEnum Usage { get; set; }
        public string ValueDefinition { get; set; }
        public int Order { get; set; }
        /// <summary>
        /// A null here means no value, which keeps "unset" apart from a real ID of 0.
        /// </summary>
        public int? TypeID { get; set; }
        public int? TenderID { get; set; }
        public int? NamingElementID { get; set; }
        public int? PaymentAgreementID { get; set; }
        public string LegacyID { get; set; }        
        public string MatchName { get; set; }
        /// <summary>
        /// The list is null until assigned, so code that iterates it must check for null first.
        /// </summary>
        public List<EnumerationItem> EnumListItems { get; set; }
        /// <summary>
        /// The attribute marks this member as optional, so a payload without it can still be read
        /// and the list stays null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<EnumerationItemSafety> EnumListItemsSafety { get; set; }
        public string DefaultValue { get; set; }
        public int ColumnInCOBie { get; set; }
        [DataMember(IsRequired = false)]
        public int? ProjectID { get; set; }
        public string NameInCOBie { get; set; }
        public bool IsRequired { get; set; }
        public bool IsRequiredOnClose { get; set; }
        public bool SummationEnabled { get; set; }
        public bool ContainsCorruptData { get; set; }
        public TenderPropertyTypeEnum TenderType { get; set; }
        public bool IsSelected { get; set; }
        public string Description { get; set; }
        public List<RemoteDescriptionFile> DescriptionFiles { get; set; }
        public bool isRequiredAtHandover { get; set; }
        public int ColumnWidth { get; set; }
        public bool ShowInList { get; set; }
        public bool IsHardcoded { get; set; }
        public bool CanBeDeleted { get; set; }
        public bool IsSystemProperty { get; set; }
        public bool EnabledOnDrawings { get; set; }
        public bool EnabledOnDocuments { get; set; }
        public bool EnabledOnModels { get; set; }
        public bool RequiredOnDrawings { get; set; }
        public bool RequiredOnDocuments { get; set; }
        public bool RequiredOnModels { get; set; }
        public List<string> ConditionValues { get; set; }
        /// <summary>
        /// Each child can have its own Children, so a tree walk must handle both null and empty
        /// lists at every level.
        /// </summary>
        public List<ViewPropertyDefinition> Children { get; set; }
        /// <summary>
        /// The attribute marks this member as optional, and when it is absent the value stays null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? CopiedFromMasterID { get; set; }
    }
}

/*
 * Carries one property definition as plain data for the RPC layer. Every member is an
 * auto-property with no logic, validation or defaults. The collection members are not initialized,
 * so a new instance holds null lists until a caller or serializer sets them. Definitions can nest
 * through Children, which forms a tree of the same type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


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
        /// The nullable links from here down use null for "no value", unlike the non-nullable int
        /// IDs above, which default to 0 when unset.
        /// </summary>
        public int? TypeID { get; set; }
        public int? TenderID { get; set; }
        public int? NamingElementID { get; set; }
        public int? PaymentAgreementID { get; set; }
        public string LegacyID { get; set; }
        public string MatchName { get; set; }
        public List<EnumerationItem> EnumListItems { get; set; }
        /// <summary>
        /// DataMember with IsRequired = false declares this member optional for data contract
        /// serialization, as on ProjectID and CopiedFromMasterID.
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
        /// Each child is a full ViewPropertyDefinition, so code walking this tree must recurse and
        /// handle a null Children list at every level.
        /// </summary>
        public List<ViewPropertyDefinition> Children { get; set; }
        [DataMember(IsRequired = false)]
        public int? CopiedFromMasterID { get; set; }
    }
}

/*
 * Holds one property definition as a plain data object whose members are all auto-implemented
 * properties, with no logic, so values are kept exactly as set. Definitions can nest through
 * Children, a list of this same type, forming a tree. A few members carry serialization attributes
 * marking them as optional.
 */
using Autodesk.Navisworks.Api;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization;
using System.Web;
using System.Windows.Documents;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.Plugins;

namespace PluginCore.RPC
{
	public class ViewPropertyDefinition
	{
		public Int32 ID { get; set; }

		public Int32 MasterID { get; set; }

		public Int32 ParentMasterID { get; set; }

		public Int32 CommitLogID { get; set; }

		public Int32 ProjectTemplateID { get; set; }

		public string Name { get; set; }

		public Boolean IsDeleted { get; set; }

		public Boolean IsActive { get; set; }

		public Boolean IsVariable { get; set; }

		public PropertyTypeEnum ValueType { get; set; }

		public PropertyUsageEnum Usage { get; set; }

		public string ValueDefinition { get; set; }

		public Int32 Order { get; set; }

		/// <summary>
		/// These nullable IDs can hold null for "no value", unlike the plain Int32 IDs above, which
		/// read as 0 when never set.
		/// </summary>
		public Int32? TypeID { get; set; }

		public Int32? TenderID { get; set; }

		public Int32? NamingElementID { get; set; }

		public Int32? PaymentAgreementID { get; set; }

		public string LegacyID { get; set; }

		public string MatchName { get; set; }

		/// <summary>
		/// Like every list here, this starts as null, not empty, until assigned, so check for null
		/// before iterating.
		/// </summary>
		public List<EnumerationItem> EnumListItems { get; set; }

		/// <summary>
		/// DataMember with IsRequired = false appears only here, on ProjectID and on
		/// CopiedFromMasterID.
		/// </summary>
		[DataMember(IsRequired = false)]
		public List<EnumerationItemSafety> EnumListItemsSafety { get; set; }

		public string DefaultValue { get; set; }

		public Int32 ColumnInCOBie { get; set; }

		[DataMember(IsRequired = false)]
		public Int32? ProjectID { get; set; }

		public string NameInCOBie { get; set; }

		public Boolean IsRequired { get; set; }

		public Boolean IsRequiredOnClose { get; set; }

		public Boolean SummationEnabled { get; set; }

		public Boolean ContainsCorruptData { get; set; }

		public TenderPropertyTypeEnum TenderType { get; set; }

		public Boolean IsSelected { get; set; }

		public string Description { get; set; }

		public List<RemoteDescriptionFile> DescriptionFiles { get; set; }

		public Boolean isRequiredAtHandover { get; set; }

		public Int32 ColumnWidth { get; set; }

		public Boolean ShowInList { get; set; }

		public Boolean IsHardcoded { get; set; }

		public Boolean CanBeDeleted { get; set; }

		public Boolean IsSystemProperty { get; set; }

		public Boolean EnabledOnDrawings { get; set; }

		public Boolean EnabledOnDocuments { get; set; }

		public Boolean EnabledOnModels { get; set; }

		public Boolean RequiredOnDrawings { get; set; }

		public Boolean RequiredOnDocuments { get; set; }

		public Boolean RequiredOnModels { get; set; }

		public List<string> ConditionValues { get; set; }

		/// <summary>
		/// Each child is a full ViewPropertyDefinition that may have its own Children, so code
		/// walking the tree must recurse and handle null lists at any level.
		/// </summary>
		public List<ViewPropertyDefinition> Children { get; set; }

		[DataMember(IsRequired = false)]
		public Int32? CopiedFromMasterID { get; set; }
	}
}

/*
 * Defines the data objects that the upload RPC layer passes around: a local-file mapping record, a
 * property record, a set of property changes and a mapping dropdown. PluginWeb_Property is the
 * only class with logic. From builds a property from a definition node and an optional versioned
 * value, using CreateBoxPropertyDropdown to build the dropdown and its selection. ToBoxCADProperty
 * converts the result into a BoxCadProperty, and CopySharedValues moves the definition-side fields
 * from one record to another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
	internal class PluginWeb_LocalFileMappingData
	{
		public PluginWeb_LocalFileMappingData()
		{

		}

		public string LocalFileName
		{
			get => this._localFileName;
			set => this._localFileName = value;
		}
		private string _localFileName;
		
		public string NativeFileGuid
		{
			get => this._nativeFileGuid;
			set => this._nativeFileGuid = value;
		}
		private string _nativeFileGuid;

		public string SheetNumber
		{
			get => this._sheetNumber;
			set => this._sheetNumber = value;
		}
		/// <summary>
		/// SheetNumber starts as an empty string, while the other string fields here start as null.
		/// </summary>
		private string _sheetNumber = string.Empty;
		
		public BoxPropertyDropdown CalbedexFiles
		{
			get => this._calbedexFiles;
			set => this._calbedexFiles = value;
		}
		private BoxPropertyDropdown _calbedexFiles;
		
		public bool IsModel
		{
			get => this._isModel;
			set => this._isModel = value;
		}
		private bool _isModel;
	}
	
	public class PluginWeb_Property
	{
		public bool IsFontSubtle;

		/// <summary>
		/// Either argument may be null. With no definition, the name and master ID stay null,
		/// IsEditable becomes true and PropertyType falls back to ItemKind.Text. With no value, the
		/// text and date stay null and the dropdown has no selection. EditableReason and IsRequired
		/// are always reset to empty and false.
		/// </summary>
		public static PluginWeb_Property From(IItemNode propertyDefinition, 
			IVersionedItem propertyValue)
		{
			PluginWeb_Property pluginProperty = new PluginWeb_Property()
			{
				PropertyName = propertyDefinition?.GetTitle(),
				IsEditable = propertyDefinition?.IsFolder() ?? true,
				PropertyDefinitionMasterID = propertyDefinition?.GetCurrentUser(),
				PropertyType = (ItemKind)((int?)propertyDefinition?.GetKind() ?? 
				                                 (int)ItemKind.Text),
				TextValue = propertyValue?.GetLabel(),
				DateTimeValue = propertyValue?.GetModifiedDate(),
				DropdownValue = CreateBoxPropertyDropdown(propertyDefinition, propertyValue),
				RequiredForAssetTypes = propertyDefinition?.GetChildren(),
				EditableReason = string.Empty,
				IsRequired = false
			};
			
			return pluginProperty;
	    }

			private static BoxPropertyDropdown 
				CreateBoxPropertyDropdown(IItemNode propertyDefinition, 
					IVersionedItem propertyValue)
            {
                // Each definition pair becomes one entry whose Key and Id both hold the pair's key
                // and whose DisplayValue holds its value. Entries is null when there is no
                // definition or no properties.
                BoxPropertyDropdown boxDropdown = new BoxPropertyDropdown
                {
                    Entries = propertyDefinition?.GetProperties()
	                    ?.Select(x => new BoxPropertyDropdownEntry
	                    {
	                        Key = x.Key,
	                        DisplayValue = x.Value,
	                        Id = x.Key
	                    }).ToList()
                };
                
                // The first entry whose key matches the value's key is selected, so with duplicate
                // keys the earliest entry wins. For example, entries "A" and "B" with a value
                // keyed "B" set SelectedKey to "B". No value or no match leaves the selection
                // null.
                boxDropdown.SelectedEntry = propertyValue == null ? null : boxDropdown?.Entries
                	?.FirstOrDefault(x => x?.Key == propertyValue.GetKeyValue()?.Key);
                boxDropdown.SelectedKey = boxDropdown.SelectedEntry?.Key;

				return boxDropdown;
            }

        /// <summary>
        /// Throws on a null argument because fields are read directly. The entry list passed on
        /// holds only display values, or an empty list when there are none. IsRequired, IsEditable,
        /// EditableReason and AdditionalText are not carried over.
        /// </summary>
        public static BoxCadProperty ToBoxCADProperty(PluginWeb_Property pluginProperty)
        {
            BoxCadProperty boxProperty = new BoxCadProperty();
            boxProperty.SetPropertyMasterID(pluginProperty.PropertyDefinitionMasterID);
            boxProperty.SetDisplayName(pluginProperty.PropertyName);
            boxProperty.SetPropertyType(pluginProperty.PropertyType);
            boxProperty.SetDropdownEntries((List<string>) (pluginProperty.DropdownValue?.Entries?
                        .Select(x => x.DisplayValue).ToList()) ?? new List<string>());
            boxProperty.SetDateTimeValue(pluginProperty.DateTimeValue);
            boxProperty.SetDropdownValue(pluginProperty.DropdownValue);
            boxProperty.SetTextValue(pluginProperty.TextValue);

            return boxProperty;
        }

        /// <summary>
        /// The name, the values, AdditionalText and IsFontSubtle on the target are left unchanged.
        /// RequiredForAssetTypes is assigned by reference, so both records then share one list.
        /// </summary>
        public static void CopySharedValues(PluginWeb_Property from, PluginWeb_Property to)
        {
            to.EditableReason = from.EditableReason;
            to.IsEditable = from.IsEditable;
            to.DoubleClickToEdit = from.DoubleClickToEdit;
            to.PropertyDefinitionMasterID = from.PropertyDefinitionMasterID;
            to.PropertyType = from.PropertyType;
            to.RequiredForAssetTypes = from.RequiredForAssetTypes;
            to.IsRequired = from.IsRequired;
        }
        
        public string PropertyName
        {
            get => this._propertyName;
            set => this._propertyName = value;
        }
        private string _propertyName;
        
        public bool IsRequired
        {
            get => this._isRequired;
            set => this._isRequired = value;
        }
        private bool _isRequired;

	    public bool IsEditable
	    {
		    get => this._isEditable;
		    set => this._isEditable = value;
	    }
	    private bool _isEditable;
	    
	    public bool DoubleClickToEdit
	    {
		    get => this._doubleClickToEdit;
		    set => this._doubleClickToEdit = value;
	    }
	    private bool _doubleClickToEdit;

	    public EntityId PropertyDefinitionMasterID
	    {
		    get => this._propertyDefinitionMasterId;
		    set => this._propertyDefinitionMasterId = value;
	    }
	    private EntityId _propertyDefinitionMasterId;

	    public ItemKind PropertyType
	    {
		    get => this._propertyType;
		    set => this._propertyType = value;
	    }
	    private ItemKind _propertyType;

	    public string TextValue
	    {
		    get => this._textValue;
		    set => this._textValue = value;
	    }
	    private string _textValue;

	    public DateTime? DateTimeValue
	    {
		    get => this._dateTimeValue;
		    set => this._dateTimeValue = value;
	    }
	    private DateTime? _dateTimeValue;

	    public BoxPropertyDropdown DropdownValue
	    {
		    get => this._dropdownValue;
		    set => this._dropdownValue = value;
	    }
	    private BoxPropertyDropdown _dropdownValue;

	    public List<ViewType> RequiredForAssetTypes
	    {
		    get => this._requiredForAssetTypes;
		    set => this._requiredForAssetTypes = value;
	    }
	    private List<ViewType> _requiredForAssetTypes;

	    public string EditableReason
	    {
		    get => this._editableReason;
		    set => this._editableReason = value;
	    }
	    private string _editableReason;

	    public string AdditionalText
	    {
		    get => this._additionalText;
		    set => this._additionalText = value;
		    
	    }
	    private string _additionalText;

	    public EntityId GetProperty()
	    {
		    return this.PropertyDefinitionMasterID;
	    }
    }

    class PluginWeb_PropertyChanges
    {
	    public string Guid
	    {
		    get => this._guid;
		    set => this._guid = value;
	    }
	    private string _guid;
	    
	    public List<KeyValueRpc_IdObject> Changes
	    {
		    get => this._changes;
		    set => this._changes = value;
	    }
	    private List<KeyValueRpc_IdObject> _changes;
    }
    
    class PluginWeb_PropertyMappingDropdown
    {
	    public EntityId PropertyMasterID;
	    public string PropertyValue;
	    public string SelectedValue;
	    public bool AllowCustomValue;
	    public List<string> Entries;

	    /// <summary>
	    /// Returns this instance so calls can be chained. AllowCustomValue is left unchanged, an
	    /// omitted selectedValue sets SelectedValue to null, and the entries list is stored as
	    /// given.
	    /// </summary>
	    public PluginWeb_PropertyMappingDropdown SetValue(EntityId id, string propertyValue, List<string> entries, 
		    string selectedValue = null)
	    {
		    this.PropertyMasterID = id;
		    this.PropertyValue = propertyValue;
		    this.Entries = entries;
		    this.SelectedValue = selectedValue;
		    
		    return this;
	    }
	    
    }
}

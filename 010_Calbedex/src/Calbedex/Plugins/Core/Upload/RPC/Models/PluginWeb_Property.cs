/*
 * Converts property data between three shapes. From builds a web-facing property out of an
 * IPropertyGroup definition and an IDatedItem value, and tolerates either argument being null.
 * ToBoxCADProperty turns a web-facing property into a BoxCadProperty, and CopySharedValues carries
 * metadata from one web-facing instance to another.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Client.Build.Models.BoxCad;

public class PluginWeb_Property
{
	/// <summary>
	/// Each definition-derived field has a fallback when the definition is null: the title and
	/// children become null, IsEditable becomes true, the ID becomes default and the type becomes
	/// Unknown. EditableReason is always empty and IsRequired is always false here.
	/// DoubleClickToEdit and IsFontSubtle are left at false.
	/// </summary>
	public static PluginWeb_Property From( IPropertyGroup propertyDefinition, IDatedItem propertyValue )
	{
		var bpProperty = new PluginWeb_Property
		{
			PropertyName             = propertyDefinition?.GetTitle(),
			IsEditable               = propertyDefinition?.IsLocked() ?? true,
			PropertyDefinitionMasterID = propertyDefinition?.GetStatus() ?? default( EntityId ),
			PropertyType             = propertyDefinition?.GetKind() ?? ParentModel.Unknown,
			TextValue                = propertyValue?.GetLabel(),
			DateTimeValue            = propertyValue?.GetUpdatedDate(),
			DropdownValue            = CreateBoxPropertyDropdown( propertyDefinition, propertyValue ),
			RequiredForAssetTypes    = propertyDefinition?.GetChildren(),
			EditableReason           = string.Empty,
			IsRequired               = false,
		};

		return bpProperty;
	}


	/// <summary>
	/// Each key/value pair from GetProperties becomes an entry whose Key and Id are both the pair's
	/// key and whose DisplayValue is the pair's value. Entries is null when the definition or its
	/// properties are null.
	/// </summary>
	private static BoxPropertyDropdown CreateBoxPropertyDropdown( IPropertyGroup propertyDefinition, IDatedItem propertyValue )
	{
		var bpDropdown = new BoxPropertyDropdown
		{
			Entries = propertyDefinition?.GetProperties()?
				.Select( keyValue => new BoxPropertyDropdownEntry { Key = keyValue.Key, DisplayValue = keyValue.Value, Id = keyValue.Key } )
				.ToList(),
		};
		// Takes the first entry whose key matches the key of the value's pair. For example, with
		// entries keyed a and b and a value whose pair key is b, entry b is selected and
		// SelectedKey becomes b. With a null value or no match, both stay null.
		bpDropdown.SelectedEntry = propertyValue == null ? null : bpDropdown?.Entries?.FirstOrDefault( T => T?.Key == propertyValue?.GetPair()?.Key );
		bpDropdown.SelectedKey   = bpDropdown.SelectedEntry?.Key;

		return bpDropdown;
	}

	/// <summary>
	/// Reads pluginProperty's members directly, so a null argument throws. Editability, required
	/// flags and AdditionalText are not carried over.
	/// </summary>
	public static BoxCadProperty ToBoxCADProperty( PluginWeb_Property pluginProperty )
	{
		var res = new BoxCadProperty();
		res.SetPropertyDefinitionMasterID( pluginProperty.PropertyDefinitionMasterID );
		res.SetPropertyName( pluginProperty.PropertyName );
		res.SetPropertyType( pluginProperty.PropertyType );

		// The accepted values are the entries' display texts, not their keys, and an empty list
		// stands in when the dropdown or its entries are null.
		var accepted_dropdowns = pluginProperty.DropdownValue?.Entries?.Select( T => T.DisplayValue ).ToList();
		if( accepted_dropdowns == null )
		{
			accepted_dropdowns = new List<string>();
		}

		res.SetAcceptedDropdownValues( accepted_dropdowns );

		res.SetDateTimeValue( pluginProperty.DateTimeValue );
		res.SetDropdownValue( pluginProperty.DropdownValue );
		res.SetTextValue( pluginProperty.TextValue );

		return res;
	}

	/// <summary>
	/// Copies only metadata. Name, text, date, dropdown value, AdditionalText and IsFontSubtle stay
	/// as they were on the target, and both arguments must be non-null.
	/// </summary>
	public static void CopySharedValues( PluginWeb_Property from, PluginWeb_Property to )
	{
		to.EditableReason             = from.EditableReason;
		to.IsEditable                 = from.IsEditable;
		to.DoubleClickToEdit          = from.DoubleClickToEdit;
		to.PropertyDefinitionMasterID = from.PropertyDefinitionMasterID;
		to.PropertyType               = from.PropertyType;
		to.RequiredForAssetTypes      = from.RequiredForAssetTypes;
		to.IsRequired                 = from.IsRequired;
	}

	public string PropertyName
	{
		get => _propertyName;
		set => _propertyName = value;
	}

	public bool IsRequired
	{
		get => _isRequired;
		set => _isRequired = value;
	}

	public bool IsEditable
	{
		get => _isEditable;
		set => _isEditable = value;
	}

	public EntityId PropertyDefinitionMasterID
	{
		get => _propertyDefinitionMasterId;
		set => _propertyDefinitionMasterId = value;
	}

	public ParentModel PropertyType
	{
		get => _propertyType;
		set => _propertyType = value;
	}

	public string TextValue
	{
		get => _textValue;
		set => _textValue = value;
	}

	public DateTime? DateTimeValue
	{
		get => _dateTimeValue;
		set => _dateTimeValue = value;
	}

	public BoxPropertyDropdown DropdownValue
	{
		get => _dropdownValue;
		set => _dropdownValue = value;
	}

	public List<DocumentKind> RequiredForAssetTypes
	{
		get => _requiredForAssetTypes;
		set => _requiredForAssetTypes = value;
	}

	public string EditableReason
	{
		get => _editableReason;
		set => _editableReason = value;
	}

	[SuppressMessage( "ReSharper", "UnusedAutoPropertyAccessor.Local" )]
	public string AdditionalText
	{
		get => _additionalText;
		set => _additionalText = value;
	}

	/// <summary>
	/// Returns the same ID as PropertyDefinitionMasterID.
	/// </summary>
	public EntityId GetProperty() => PropertyDefinitionMasterID;
	private string                     _propertyName;
	private bool                       _isRequired;
	private bool                       _isEditable;
	private bool                       _doubleClickToEdit;
	private EntityId                   _propertyDefinitionMasterId;
	private ParentModel                _propertyType;
	private string                   _textValue;
	private DateTime?                _dateTimeValue;
	private BoxPropertyDropdown      _dropdownValue;
	private List<DocumentKind>       _requiredForAssetTypes;
	private string                   _editableReason;
	private string                   _additionalText;

	/// <summary>
	/// A public field that none of the factory or copy methods above set or copy.
	/// </summary>
	public bool IsFontSubtle;

	public bool DoubleClickToEdit
	{
		get => _doubleClickToEdit;
		set => _doubleClickToEdit = value;
	}
}

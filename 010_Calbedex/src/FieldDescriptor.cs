/*
 * Describes one mapped field: its value type, a native label, access category, optionality,
 * optional element type, and a name held through SetErrorMessage. The FieldKind constructor maps
 * each supported kind to a fixed name and defaults access to AlwaysReadWrite. The other
 * constructor takes the name, category and element type directly. GetDictionaryTypes reads the
 * value type's generic arguments only when IsDictionary is set.
 */
using System;
using System.ComponentModel;
using Calbedex.Plugins.Core.Upload.RPC.Models;

sealed class FieldDescriptor
{
    private readonly Type valueType;
    private string errorMessage;
    public string Label;
    public bool IsOptional;
    /// <summary>
    /// Neither constructor sets this; it must be set before GetDictionaryTypes can return anything
    /// but an empty array.
    /// </summary>
    public bool IsDictionary;
    public bool IsSearchable;
    public FieldCategory Category;
    public string Format;
    public string Suffix;
    public Type ElementType;

    public FieldDescriptor(Type type, string nativePropertyName, FieldKind customPropertyId, bool vertical = false)
    {
        valueType = type;
        Category = FieldCategory.AlwaysReadWrite;
        // The vertical flag becomes IsOptional in both constructors.
        IsOptional = vertical;
        Label = nativePropertyName;
        // Each listed kind stores a fixed name and returns; stringTag and throwingSum both map to
        // "phone".
        switch (customPropertyId)
        {
        case FieldKind.birthStoryHeight:
            SetErrorMessage("Level");
            return;
        case FieldKind.dateTimeEnd:
            SetErrorMessage("Finish Date");
            return;
        case FieldKind.dateTimeStart:
            SetErrorMessage("Start Date");
            return;
        case FieldKind.decimalDurationEarlyProgress:
            SetErrorMessage("Current Progress Duration");
            return;
        case FieldKind.decimalDurationLateProgress:
            SetErrorMessage("Planned Progress Duration");
            return;
        case FieldKind.number:
            SetErrorMessage("height");
            return;
        case FieldKind.stringTag:
            SetErrorMessage("phone");
            return;
        case FieldKind.throwingSum:
            SetErrorMessage("phone");
            return;
        case FieldKind.volumeArea:
            SetErrorMessage("area");
            return;
        }
        // Any kind without a case ends here with an ArgumentException, so a new FieldKind member
        // needs its own case.
        throw new ArgumentException();
    }

    public FieldDescriptor(Type type, string nativePropertyName, string customPropertyName, FieldCategory access, bool vertical = false, Type mapType = null)
    {
        valueType = type;
        SetErrorMessage(customPropertyName);
        Label = nativePropertyName;
        Category = access;
        IsOptional = vertical;
        // mapType defaults to null, which leaves ElementType unset.
        ElementType = mapType;
    }

    public Type GetValueType()
    {
        return valueType;
    }

    public Type[] GetDictionaryTypes()
    {
        if (!IsDictionary)
            return new Type[0];
        // Needs a generic value type with at least two type arguments; Dictionary<string, int>
        // yields [string, int], while a non-generic type gives an empty argument array and the
        // indexing throws IndexOutOfRangeException.
        Type type = GetValueType().GetGenericArguments()[0];
        Type type2 = GetValueType().GetGenericArguments()[1];
        return new Type[]
        {
            type,
            type2
        };
    }

    public string GetErrorMessage()
    {
        return errorMessage;
    }

    private void SetErrorMessage(string message)
    {
        errorMessage = message;
    }
}

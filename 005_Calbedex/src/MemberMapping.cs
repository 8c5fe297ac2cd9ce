/*
 * Describes one member by name and type, working out its type categories once in the constructor
 * through TypeInspector, so the accessors only return stored flags. A second constructor adds a
 * label on top of the first.
 */
using System;

/// <summary>
/// Describes a mapped member by its name and type.
/// </summary>
internal struct MemberMapping
{
    public Type Type;
    public string Name;
    private readonly bool isPrimitive;
    private readonly bool isComplex;
    private readonly bool isEnumLike;
    private readonly bool isNullableValue;
    private readonly bool hasLabel;
    private readonly string label;
    private readonly bool isRequired;
    private readonly bool isExcluded;

    public MemberMapping(string name, Type type, bool isRequired)
    {
        this.Type = type;
        this.Name = name;
        this.isPrimitive = TypeInspector.IsPrimitive(this.Type);
        this.isComplex = TypeInspector.IsComplex(this.Type);
        // True only for Nullable of an enum; a plain enum type gives false.
        this.isEnumLike = TypeInspector.IsNullable(this.Type) && Nullable.GetUnderlyingType(this.Type).IsEnum;
        this.isNullableValue = TypeInspector.IsNullable(this.Type) && TypeInspector.IsSimpleValue(Nullable.GetUnderlyingType(this.Type));
        this.hasLabel = false;
        this.label = null;
        this.isRequired = isRequired;
        this.isExcluded = TypeInspector.IsExcluded(this.Type);
    }

    public MemberMapping(string name, Type type, bool isRequired, string label)
    {
        // Runs the main constructor first, then overrides the label fields.
        this = new MemberMapping(name, type, isRequired);
        // HasLabel is true even for a blank label, so a label of "  " gives HasLabel true and
        // Label null.
        this.hasLabel = true;
        this.label = string.IsNullOrWhiteSpace(label) ? null : label;
    }

    public bool IsPrimitive()
    {
        return this.isPrimitive;
    }

    public bool IsComplex()
    {
        return this.isComplex;
    }

    public bool IsEnumLike()
    {
        return this.isEnumLike;
    }

    public bool IsNullableValue()
    {
        return this.isNullableValue;
    }

    /// <summary>
    /// Primitive and not complex; a type that TypeInspector puts in both categories gives false.
    /// </summary>
    public bool IsPrimitiveOnly()
    {
        return this.IsPrimitive() && !this.IsComplex();
    }

    public bool HasLabel()
    {
        return this.hasLabel;
    }

    public string Label()
    {
        return this.label;
    }

    public bool IsRequired()
    {
        return this.isRequired;
    }

    public bool IsExcluded()
    {
        return this.isExcluded;
    }
}

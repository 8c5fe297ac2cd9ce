/*
 * Wraps a reflected type as a class-kind definition, caching its name and hidden flag at
 * construction and exposing the given member and constructor lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class TypeDescriptor : FieldDefinition
{
    private readonly string name;

    private readonly bool hidden;

    public MemberInfoItem[] parts;

    public List<ConstructorEntry> details;

    public TypeDescriptor(Type t, MemberInfoItem[] parts, List<ConstructorEntry> details)
        : base(t)
    {
        // First throws if the Name attribute yields no values.
        this.name = ReflectionHelper.GetAttribute(t, AttributeKind.Name).GetValues().First();
        this.parts = parts;
        this.details = details;
        this.hidden = ReflectionHelper.IsHidden(t);
    }

    public override string Name
    {
        get
        {
            string result = this.name;
            return result;
        }
    }

    public bool IsFlagged()
    {
        bool result = this.hidden;
        return result;
    }

    public override TypeKind GetKind()
    {
        // Reported for every wrapped type, whatever t is.
        return TypeKind.Class;
    }
}

/*
 * Wraps a CLR type fixed at construction; subclasses add a name and create the matching TypeKind
 * descriptor.
 */
using System;

internal abstract class TypeBinding
{
    private readonly Type _type;

    protected TypeBinding(Type type)
    {
        this._type = type;
    }

    public Type GetClrType()
    {
        return this._type;
    }

    public string GetClrTypeFullName()
    {
        return GetClrType().FullName;
    }

    public abstract TypeKind CreateDescriptor();

    public abstract string Name { get; }
}

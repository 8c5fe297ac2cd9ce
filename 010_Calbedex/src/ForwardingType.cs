using System.Collections.Generic;
using Autodesk.Navisworks.Api;

sealed class ForwardingType : KeyedEquatable
{
    public readonly ISemanticVersion Inner;

    public ForwardingType(ISemanticVersion inner)
    {
        Inner = inner;
    }

    public override string __n926b38b2a764f41a9beed99a()
    {
        if (!(Inner is CompositeValue composite))
            return Inner.__n926b38b2a764f41a9beed99a() + "of:string";
        return "[" + composite.__n926b38b2a764f41a9beed99a() + "]";
    }

    public override IReadOnlyList<string> GetSegments()
    {
        return Inner.GetSegments();
    }

    public override ISemanticVersion __ndff7243d331c483e1d2daebe()
    {
        return this;
    }

    public override ISemanticVersion GetPrevious()
    {
        return new CompositeValue(new ISemanticVersion[]
        {
            this,
            new NullItem()
        });
    }

    public override bool __n14948659f95f4be26fa4bffa()
    {
        return false;
    }
}

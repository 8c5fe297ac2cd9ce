/*
 * Wraps another ISemanticVersion and derives its key from it. Segments come straight from the
 * inner value. GetNext returns the wrapper itself, and GetPrevious pairs the wrapper with a
 * NullItem in a new CompositeValue.
 */
using System.Collections.Generic;
using Autodesk.Navisworks.Api;

sealed class ForwardingType : KeyedEquatable
{
    public readonly ISemanticVersion Inner;

    public ForwardingType(ISemanticVersion inner)
    {
        Inner = inner;
    }

    public override string GetKey()
    {
        // A non-composite inner with key "a" gives "aof:string"; a CompositeValue with key "a,b"
        // gives "[a,b]".
        if (!(Inner is CompositeValue composite))
            return Inner.GetKey() + "of:string";
        return "[" + composite.GetKey() + "]";
    }

    public override IReadOnlyList<string> GetSegments()
    {
        return Inner.GetSegments();
    }

    public override ISemanticVersion GetNext()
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

    public override bool IsPrerelease()
    {
        return false;
    }
}

/*
 * Holds LabeledMeasure children under a SessionData element: merging accepts only a LabeledMeasure
 * with a new label, and the XML output appends each child's XML to the base element.
 */
using System;
using System.Linq;

internal sealed class ReferenceList : IElementNode
{
    public override string ElementName => "SessionData";

    public sealed override void MergeFrom(IElementNode other)
    {
        LabeledMeasure dto = other as LabeledMeasure;
        if (dto == null)
        {
            throw new InvalidCastException(string.Format("Cannot convert {0} to {1}", "this", typeof(LabeledMeasure), other.GetType().Name));
        }

        // A duplicate label throws before base.MergeFrom runs, so nothing is merged in that call.
        if (this.GetChildren().Cast<LabeledMeasure>().Any(found => found.GetLabel() == dto.GetLabel()))
        {
            throw new ArgumentException("conversion already tried");
        }

        base.MergeFrom(dto);
    }

    public override System.Xml.Linq.XElement ToXml()
    {
        // With no children, null is returned instead of an empty element.
        if (!GetChildren().Any())
        {
            return null;
        }
        System.Xml.Linq.XElement xml = base.ToXml();

        foreach (var dto1 in GetChildren().Cast<LabeledMeasure>())
        {
            xml.Add(dto1.ToXml());
        }

        return xml;
    }
}

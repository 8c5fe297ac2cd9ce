/*
 * Holds an immutable overlay entry: an identifier, a position, a rotation in degrees and the
 * identifier it refers to. It writes these as XML attributes. The constructor checks every
 * argument before assigning any field, so a built instance carries only accepted values. ToXml
 * adds the four attributes to the element produced by the base class.
 */
using System;
using System.Xml.Linq;

internal sealed class OverlayLayer : ModelBase
{
    /// <summary>
    /// 識別子
    /// </summary>
    private readonly string identifier;

    /// <summary>
    /// 位置
    /// </summary>
    private readonly Vector32 location;

    /// <summary>
    /// 回転角（度）
    /// </summary>
    private readonly double rotation;

    /// <summary>
    /// 参照先の識別子
    /// </summary>
    private readonly string referenceIdentifier;

    public OverlayLayer(string id, Vector32 position, double angleDegrees, string referenceId)
    {
        //コンストラクタの引数を確認

        //ID 確認
        if (string.IsNullOrWhiteSpace(id))
        {
            throw new ArgumentException(ResourceStringCache.GetString(-1250879555));
        }
        if (id == Guid.Empty.ToString())
        {
            throw new ArgumentException(ResourceStringCache.GetString(-1250879507));
        }

        //位置 確認
        if (!position.iij())
        {
            // Whether the position is acceptable is decided by position.iij(). The rejected value
            // is placed into the message through the format string.
            throw new ArgumentException(string.Format(ResourceStringCache.GetString(-1250879245), ResourceStringCache.GetString(-1250884381), position));
        }

        //角度 確認
        if (angleDegrees < -360 || angleDegrees > 360)
        {
            // The range is inclusive: -360 and 360 are accepted, while 360.5 throws.
            throw new ArgumentException(ResourceStringCache.GetString(-1250879705));
        }

        //参照先の識別子 確認
        if (string.IsNullOrWhiteSpace(referenceId))
        {
            throw new ArgumentException(ResourceStringCache.GetString(-1250879973));
        }

        identifier = id;
        location = position;
        rotation = angleDegrees;
        referenceIdentifier = referenceId;
    }

    public override string Kind() => ResourceStringCache.GetString(-1250884193);

    public override XElement ToXml()
    {
        XElement XElement = base.ToXml();

        // The constructor rejects null and blank strings, so these calls always add attributes.
        // SetAttributeValue would remove an attribute if given null.
        XElement.SetAttributeValue(ResourceStringCache.GetString(-1250885362), identifier);

        // Location is written through Vector32's string form, while rotation, a double, is written
        // in XmlConvert's culture-invariant format.
        XElement.SetAttributeValue(ResourceStringCache.GetString(-1250884381), location);

        XElement.SetAttributeValue(ResourceStringCache.GetString(-1250836762), rotation);

        XElement.SetAttributeValue(ResourceStringCache.GetString(-1250841836), referenceIdentifier);

        return XElement;
    }
}

// Stand-in members of the host's property values (Autodesk.Navisworks.Api), written for this
// project: a value's type and its typed readings, and a property's display name (its name unless set).
using System;
using System.Globalization;

namespace Autodesk.Navisworks.Api
{
    public enum VariantDataType
    {
        None, Double, Int32, Boolean, DisplayString, DateTime, DoubleLength, DoubleAngle, NamedConstant,
        IdentifierString, DoubleArea, DoubleVolume, Point3D, Point2D
    }

    public partial class VariantData
    {
        public VariantDataType DataType =>
            value == null ? VariantDataType.None
            : value is bool ? VariantDataType.Boolean
            : value is int ? VariantDataType.Int32
            : value is double ? VariantDataType.Double
            : value is DateTime ? VariantDataType.DateTime
            : VariantDataType.DisplayString;

        /// <summary>
        /// Always false in this stub; the host gives true for values of that type.
        /// </summary>
        public bool IsNamedConstant => false;
        public bool IsPoint2D => false;
        public bool IsPoint3D => false;
        public double ToAnyDouble() => Convert.ToDouble(value, CultureInfo.InvariantCulture);
        public int ToInt32() => Convert.ToInt32(value, CultureInfo.InvariantCulture);
        public bool ToBoolean() => (bool)value;
        public DateTime ToDateTime() => (DateTime)value;
        public string ToIdentifierString() => Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    public partial class DataProperty
    {
        private string displayName;

        public string DisplayName { get => displayName ?? Name; set => displayName = value; }
    }
}

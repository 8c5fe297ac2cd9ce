/*
 * Builds view and perspective projection matrices as ValueSource values, using a layout where
 * basis axes fill the columns and translation fills the fourth row. LookAt makes the camera's z
 * axis point from target toward eye. The angle helpers are inverses, so they convert between a
 * cotangent value and a field-of-view angle.
 */
using System;

internal sealed class ViewMatrixFactory
{
    public static ValueSource LookAt(DoubleVector3 eye, DoubleVector3 target)
    {
        DoubleVector3 direction = eye - target;
        DoubleVector3 forward = direction.Normalized;
        // When the view direction is nearly vertical, world Y would be almost parallel to it and
        // the cross product near zero, so world X is used as up instead. Example: eye (0,10,0),
        // target at origin gives forward Y of 1, so up is (1,0,0).
        return LookAt(eye, target, forward.Y > -0.95 && forward.Y < 0.95 ? new DoubleVector3(0d, 1d, 0d) : new DoubleVector3(1d, 0d, 0d));
    }

    public static ValueSource LookAt(DoubleVector3 eye, DoubleVector3 target, DoubleVector3 up)
    {
        ValueSource matrix = ValueSource.Identity();
        DoubleVector3 zAxis = (eye - target).Normalized;
        DoubleVector3 xAxis = DoubleVector3.CrossProduct(up, zAxis).Normalized;
        // Both inputs are unit length and perpendicular, so this cross product is already unit
        // length and needs no normalizing.
        DoubleVector3 yAxis = DoubleVector3.CrossProduct(zAxis, xAxis);
        matrix.M11 = xAxis.X;
        matrix.M12 = yAxis.X;
        matrix.M13 = zAxis.X;
        matrix.M14 = 0d;
        matrix.M21 = xAxis.Y;
        matrix.M22 = yAxis.Y;
        matrix.M23 = zAxis.Y;
        matrix.M24 = 0d;
        matrix.M31 = xAxis.Z;
        matrix.M32 = yAxis.Z;
        matrix.M33 = zAxis.Z;
        matrix.M34 = 0d;
        // The fourth row moves the eye to the origin by projecting it onto each camera axis.
        matrix.M41 = -xAxis.Dot(eye);
        matrix.M42 = -yAxis.Dot(eye);
        matrix.M43 = -zAxis.Dot(eye);
        matrix.M44 = 1d;
        return matrix;
    }

    public static double ComputeAngle(double value)
    {
        // Example: value 1 gives 2·atan(1) = π/2; ComputeCotangentHalf(π/2) gives 1/tan(π/4) = 1,
        // recovering the input.
        return 2d * Math.Atan(1d / value);
    }

    public static double ComputeCotangentHalf(double angle)
    {
        return 1d / Math.Tan(angle * 0.5);
    }

    public static ValueSource CreatePerspective(double aspectRatio, double cotangentHalf, double nearPlane, double farPlane)
    {
        ValueSource matrix = ValueSource.Identity();
        // The frustum is symmetric, so offsetX and offsetY below are zero, scaleY equals
        // cotangentHalf and scaleX equals cotangentHalf divided by aspectRatio.
        double top = nearPlane * (1d / cotangentHalf);
        double bottom = -top;
        double left = bottom * aspectRatio;
        double right = top * aspectRatio;
        double scaleX = 2d * nearPlane / (right - left);
        double scaleY = 2d * nearPlane / (top - bottom);
        double offsetX = (right + left) / (right - left);
        double offsetY = (top + bottom) / (top - bottom);
        // View depth −near maps to 0 and −far to 1 after the divide by w: at z = −near the terms
        // cancel to 0, at z = −far the result is far over w = far. Equal planes divide by zero and
        // give infinite or NaN entries.
        double depthScale = -farPlane / (farPlane - nearPlane);
        double depthOffset = -farPlane * nearPlane / (farPlane - nearPlane);
        matrix.M11 = scaleX;
        matrix.M12 = 0d;
        matrix.M13 = offsetX;
        matrix.M14 = 0d;
        matrix.M21 = 0d;
        matrix.M22 = scaleY;
        matrix.M23 = offsetY;
        matrix.M24 = 0d;
        matrix.M31 = 0d;
        matrix.M32 = 0d;
        matrix.M33 = depthScale;
        // This −1, with M44 cleared below, makes w equal to the negated view depth for the
        // perspective divide.
        matrix.M34 = -1d;
        matrix.M41 = 0d;
        matrix.M42 = 0d;
        matrix.M43 = depthOffset;
        matrix.M44 = 0d;
        return matrix;
    }
}

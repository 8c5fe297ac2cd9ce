using System;

/// <summary>
/// Creates view and projection matrices.
/// </summary>
internal sealed class ViewMatrices
{
  /// <summary>
  /// Creates a view matrix looking from the eye towards the target.
  /// </summary>
  /// <param name="eye">The eye position.</param>
  /// <param name="target">The target position.</param>
  /// <returns>The view matrix.</returns>
  public static Matrix4 CreateLookAt(Vector33 eye, Vector33 target)
  {
    var direction = eye - target;
    var normalized = Vector33.Normalize(direction);
    // Near a vertical view direction the Y up vector would be almost parallel to it and the cross
    // product would vanish, so X is used instead.
    return CreateLookAt(eye, target, normalized.Y > -0.95 && normalized.Y < 0.95 ? new Vector33(0d, 1d, 0d) : new Vector33(1d, 0d, 0d));
  }

  /// <summary>
  /// Creates a view matrix looking from the eye towards the target.
  /// </summary>
  /// <param name="eye">The eye position.</param>
  /// <param name="target">The target position.</param>
  /// <param name="up">The up direction.</param>
  /// <returns>The view matrix.</returns>
  public static Matrix4 CreateLookAt(Vector33 eye, Vector33 target, Vector33 up)
  {
    var matrix = Matrix4.Identity();
    var direction = eye - target;
    var zAxis = Vector33.Normalize(direction);
    // The side axis is normalized because up need not be perpendicular to the view direction.
    var side = Vector33.Cross(up, zAxis);
    var xAxis = Vector33.Normalize(side);
    var yAxis = Vector33.Cross(zAxis, xAxis);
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
    // The translation row expresses the eye in camera axes, so the eye maps to the origin.
    matrix.M41 = -xAxis.Dot(eye);
    matrix.M42 = -yAxis.Dot(eye);
    matrix.M43 = -zAxis.Dot(eye);
    matrix.M44 = 1d;
    return matrix;
  }

  /// <summary>
  /// Computes the view angle for a focal length.
  /// </summary>
  /// <param name="focalLength">The focal length.</param>
  /// <returns>The view angle in radians.</returns>
  public static double ComputeViewAngle(double focalLength)
  {
    // Inverse of ComputeFocalLength; a focal length of 1 gives a view angle of pi/2.
    return 2d * Math.Atan(1d / focalLength);
  }

  /// <summary>
  /// Computes the focal length for a view angle.
  /// </summary>
  /// <param name="viewAngle">The view angle in radians.</param>
  /// <returns>The focal length.</returns>
  public static double ComputeFocalLength(double viewAngle)
  {
    return 1d / Math.Tan(viewAngle * 0.5);
  }

  /// <summary>
  /// Creates a perspective projection matrix.
  /// </summary>
  /// <param name="aspectRatio">The aspect ratio.</param>
  /// <param name="focalLength">The focal length.</param>
  /// <param name="nearPlane">The near plane distance.</param>
  /// <param name="farPlane">The far plane distance.</param>
  /// <returns>The projection matrix.</returns>
  public static Matrix4 CreateFrustum(double aspectRatio, double focalLength, double nearPlane, double farPlane)
  {
    var matrix = Matrix4.Identity();
    // The frustum is symmetric, so the offsets below are always zero; a focal length of 1 and a
    // near plane of 0.1 give top 0.1.
    var top = nearPlane * (1d / focalLength);
    var bottom = -top;
    var left = bottom * aspectRatio;
    var right = top * aspectRatio;
    var scaleX = 2d * nearPlane / (right - left);
    var scaleY = 2d * nearPlane / (top - bottom);
    var offsetX = (right + left) / (right - left);
    var offsetY = (top + bottom) / (top - bottom);
    // Maps depth from the near plane to 0 and the far plane to 1 with a camera looking down -Z;
    // equal near and far planes divide by zero.
    var depthScale = -farPlane / (farPlane - nearPlane);
    var depthOffset = -farPlane * nearPlane / (farPlane - nearPlane);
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
    matrix.M34 = -1d;
    matrix.M41 = 0d;
    matrix.M42 = 0d;
    matrix.M43 = depthOffset;
    matrix.M44 = 0d;
    return matrix;
  }
}

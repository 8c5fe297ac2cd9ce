using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Static helpers: ending tracked helper processes, box and plane geometry, angle conversion and a
/// size limit warning.
/// </summary>
public sealed class ProcessCleaner
{

	/// <summary>
	/// Reads a JSON file in the temp folder keyed by process id, kills listed processes whose names
	/// match either expected name, and writes back the entries that were not killed.
	/// </summary>
	public static void KillTrackedProcesses()
	{
		string filePath = Path.GetTempPath() + StringResolver.ResolveString(194133152);
		if (!File.Exists(filePath))
		{
			return;
		}
		byte[] bytes = File.ReadAllBytes(filePath);
		string buffer = System.Text.Encoding.UTF8.GetString(bytes);
		JObject messages = JObject.Parse(buffer);
		JObject messagesNotProcessed = new JObject();
		foreach (var message in messages)
		{
			// Keys are parsed as unsigned and then converted, so a negative or non-numeric key
			// throws instead of being skipped.
			int processID = Convert.ToInt32(uint.Parse(message.Key));
			Process p = null;
			try
			{
				p = Process.GetProcessById(processID);
				if ((p != null && p.ProcessName.ToLower().Contains(StringResolver.ResolveString(194133063))) || (p != null && p.ProcessName.ToLower().Contains(StringResolver.ResolveString(194133109))))
				{
					p.Kill();
				}
				else
				{
					Logger.LogDebug(StringResolver.ResolveString(194133090), null);
					messagesNotProcessed[message.Key] = message.Value;
				}
			}
			catch (ArgumentException)
			{
				continue;
			}
		}
		byte[] updateNewMessages = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messagesNotProcessed));
		File.WriteAllBytes(filePath, updateNewMessages);
	}

	/// <summary>
	/// Returns six points, one per face, each holding only the face's coordinate on its own axis
	/// with the other two at zero. Example: min (0,0,0), max (4,2,6) gives X at 0 and 4, Y at 0 and
	/// 2, Z at 0 and 6.
	/// </summary>
	public static List<Vector33> GetBoxFaceMidpoints(Vector33 min, Vector33 max)
	{
		if (min.X > max.X || min.Y > max.Y || min.Z > max.Z)
		{
			throw new ArgumentException(StringResolver.ResolveString(194133002));
		}

		var dif = (min + max) * 0.5;

		double halfWidth = Math.Abs(min.X - max.X) / 2.0;
		double halfDepth = Math.Abs(min.Y - max.Y) / 2.0;
		double halfHeight = Math.Abs(min.Z - max.Z) / 2.0;

		Vector33 p1 = new Vector33(dif.X - halfWidth, 0, 0);
		Vector33 p2 = new Vector33(dif.X + halfWidth, 0, 0);
		Vector33 p3 = new Vector33(0, dif.Y - halfDepth, 0);
		Vector33 p4 = new Vector33(0, dif.Y + halfDepth, 0);
		Vector33 p5 = new Vector33(0, 0, dif.Z - halfHeight);
		Vector33 p6 = new Vector33(0, 0, dif.Z + halfHeight);

		return new List<Vector33> {p1, p2, p3, p4, p5, p6};
	}

	/// <summary>
	/// A null list gives the origin; a list with fewer than three values throws.
	/// </summary>
	public static Vector33 PointFromCoordinates(List<double> points)
	{
		double x = points?[0] ?? 0;
		double y = points?[1] ?? 0;
		double z = points?[2] ?? 0;

		return new Vector33(x, y, z);
	}

	/// <summary>
	/// True only for exactly six planes whose normals are all parallel or at right angles to the
	/// first, within 0.001.
	/// </summary>
	public static bool HasUniformPositions(List<Plane> allPlanes)
	{
		if (allPlanes.Count != 6)
		{
			return false;
		}

		Plane first = allPlanes[0];

		foreach (var current in allPlanes)
		{
			Vector33 currentNormal = current.GetNormal();
			if (SphereGeometry.IsParallel(currentNormal, first.GetNormal(), 0.001) || SphereGeometry.IsRightAngle(currentNormal, first.GetNormal(), 0.001))
			{
				continue;
			}

			return false;
		}

		return true;
	}

	/// <summary>
	/// Example: 180 degrees gives pi, about 3.14159.
	/// </summary>
	public static double DegreesToRadians(double degrees)
	{
		const double DegToRadians = Math.PI / 180.0;
		return 1 * (DegToRadians * degrees);
	}

	public static double RadiansToDegrees(double radians)
	{
		const double radiansToDegrees = 180.0 / Math.PI;
		return 1 * (radiansToDegrees * radians);
	}

	/// <summary>
	/// Records dimensions above 1000 and warns about them.
	/// </summary>
	public sealed class ResourceLimitTracker
	{
		private int _width;
		private int _depth;
		private int _height;

		public void ReportLimitExceeded()
		{
			// Returns without warning when the height and at least one of width and depth are
			// within 1000.
			if (_height <= 1000)
			{
				if (_width <= 1000 || _depth <= 1000)
				{
					return;
				}
			}

			string how = Localizer.Translate(StringResolver.ResolveString(194133365));

			if (_width > 1000)
				if (_depth > 1000)
					how += Localizer.Translate(StringResolver.ResolveString(194133266), new object[] { _width, _depth, 1000 });
			if (_height > 1000)
				how += Localizer.Translate(StringResolver.ResolveString(194133224), new object[] { _height, 1000 });

			Logger.ShowNotification(Logger.LogWarning(how, null));
		}

		/// <summary>
		/// Stores the values only when both exceed 1000; otherwise leaves the fields unchanged and
		/// returns false.
		/// </summary>
		public bool TrySetWidthAndDepth(int width, int depth)
		{
			if (width <= 1000 || depth <= 1000)
			{
				return false;
			}

			_width = width;
			_depth = depth;
			return true;
		}

		public bool TrySetHeight(int height)
		{
			if (height > 1000)
			{
				_height = height;
				return true;
			}
			return false;
		}
	}
}

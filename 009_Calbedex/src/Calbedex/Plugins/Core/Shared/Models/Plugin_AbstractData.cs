/*
 * Base for named data items whose identity is their Guid string: equality, ordering and hashing
 * all use Guid alone, and ToString joins Name and Guid with a semicolon.
 */
using System;

namespace Calbedex.Plugins.Core.Shared.Models
{
	public abstract class Plugin_AbstractData : IComparable, IIdentifiedItem
	{
		private string name;

		private string guid;

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string Guid
		{
			get
			{
				return guid;
			}
			set
			{
				guid = value;
			}
		}

		public override bool Equals(object obj)
		{
			bool flag = ((obj as Plugin_AbstractData) != null && (obj as Plugin_AbstractData).Guid == Guid);
			return flag;
		}

		public int CompareTo(object obj)
		{
			// Throws if this item's Guid is null; an argument of another type, or a null argument,
			// compares as null, which sorts before any string and gives a positive result.
			int result = Guid.CompareTo((obj as Plugin_AbstractData)?.Guid);
			return result;
		}

		/// <summary>
		/// Returns 0 when Guid is null, otherwise the Guid's hash plus a fixed constant, with
		/// overflow wrapping; items that are equal by Guid therefore hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int num = -1407724873 * -1521134295;
				int? num2 = Guid?.GetHashCode();
				int? num3 = ((!num2.HasValue) ? null : new int?(num + num2.GetValueOrDefault()));
				int num5;
				if (!num3.HasValue)
				{
					int? num4 = null;
					num3 = num4;
					num5 = num4.GetValueOrDefault();
				}
				else
				{
					num5 = num3.GetValueOrDefault();
				}
				return num5;
			}
		}

		public override string ToString()
		{
			return Name + ";" + Guid;
		}
	}
}

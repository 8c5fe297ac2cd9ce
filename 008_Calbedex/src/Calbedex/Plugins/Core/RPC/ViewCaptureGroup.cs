/*
 * Pairs a capture group's integer ID with its name in two plain properties that store values
 * unchanged.
 */
using System.Xml.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class ViewCaptureGroup
	{
		private int id;

		private string name;

		public int ID
		{
			get
			{
				return this.id;
			}

			set
			{
				id = value;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}

			set
			{
				name = value;
			}
		}
	}
}

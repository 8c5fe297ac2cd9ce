/*
 * Pairs an lk key with a value of any type.
 */
using Calbedex.Plugins.Core;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class KeyValueRPC_IDObject
    {
		private lk _key;

		private object _value;

		public lk Key
		{
			get
			{
				return _key;
			}
			set
			{
				_key = value;
			}
		}

		public object Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}

		/// <summary>
		/// Returns Value only when it is a string; any other value, or null, gives null.
		/// </summary>
		public override string ToString()
		{
			return Value as string;
		}
	}
}

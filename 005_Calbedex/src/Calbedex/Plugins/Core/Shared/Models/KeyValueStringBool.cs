/*
 * Pairs a string key with a boolean value through two plain properties; by default they are null
 * and false.
 */
namespace Calbedex.Plugins.Core.Shared.Models
{
    internal class KeyValueStringBool
    {
		private string _key;

		private bool _value;

		public string Key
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

		public bool Value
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
	}
}

/*
 * Pairs an RPC_ID key with a value of any type.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class KeyValueRPC_IDObject
    {
        private RPC_ID _Key;

        private object _Value;

        public RPC_ID Key
        {
            get
            {
                return this._Key;
            }
            set
            {
                this._Key = value;
            }
        }

        public object Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
            }
        }

        /// <summary>
        /// Returns Value only when it is a string; any other value, or null, gives null instead of
        /// a text form.
        /// </summary>
        public override string ToString()
        {
            return this.Value as string;
        }
    }
}

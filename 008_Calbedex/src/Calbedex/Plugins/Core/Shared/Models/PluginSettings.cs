/*
 * Stores two independent string values, each read and replaced through its own get and set method
 * pair, keeping any string, null included, exactly as given.
 */
using Newtonsoft.Json;

namespace Calbedex.Plugins.Core.Shared.Models
{
    public sealed class PluginSettings : Plugin_AbstractData
    {
        /// <summary>
        /// Null until set, so GetFirstValue returns null before any SetFirstValue call.
        /// </summary>
        private string firstValue;

        private string secondValue;

        public string GetFirstValue()
        {
            return firstValue;
        }

        public void SetFirstValue(string value)
        {
            firstValue = value;
        }

        public string GetSecondValue()
        {
            return secondValue;
        }

        public void SetSecondValue(string value)
        {
            secondValue = value;
        }
    }
}

using System;
using System.Linq;

namespace Calbedex.Plugins.Core.Validation.VersionValidation
{
    /// <summary>
    /// A plugin version of three numeric parts, such as "2.0.0", compared part by part.
    /// </summary>
    public sealed class PluginVersion : IComparable<PluginVersion>
    {
        private readonly int[] parts;
        private readonly string text;

        public PluginVersion(string version)
        {
            text = version;
            // Null becomes empty, which splits into one part and so is invalid.
            string[] split = (version ?? string.Empty).Trim().Split('.');
            if (split.Length == 3 && split.All(p => int.TryParse(p, out int n) && n >= 0))
            {
                parts = split.Select(int.Parse).ToArray();
            }
        }

        public bool IsValid => parts != null;

        /// <summary>
        /// Both versions must be valid, since parts is null otherwise.
        /// </summary>
        public int CompareTo(PluginVersion other)
        {
            for (int i = 0; i < 3; i++)
            {
                int c = parts[i].CompareTo(other.parts[i]);
                if (c != 0)
                {
                    return c;
                }
            }
            return 0;
        }

        public override bool Equals(object obj)
        {
            // Valid versions compare by value, so "02.0.0" equals "2.0.0". Any other pair compares
            // by raw text.
            return obj is PluginVersion other && (IsValid && other.IsValid ? CompareTo(other) == 0 : text == other.text);
        }

        public override int GetHashCode()
        {
            // Agrees with Equals: equal valid versions hash their parts, and invalid ones hash
            // their text.
            return IsValid ? (parts[0] * 397 ^ parts[1]) * 397 ^ parts[2] : (text ?? string.Empty).GetHashCode();
        }

        public override string ToString()
        {
            return text;
        }

        /// <summary>
        /// Null equals only null.
        /// </summary>
        public static bool operator ==(PluginVersion a, PluginVersion b) => ReferenceEquals(a, b) || (a is object && a.Equals(b));
        public static bool operator !=(PluginVersion a, PluginVersion b) => !(a == b);
        /// <summary>
        /// The left side must not be null, and both sides must be valid.
        /// </summary>
        public static bool operator <(PluginVersion a, PluginVersion b) => a.CompareTo(b) < 0;
        public static bool operator >(PluginVersion a, PluginVersion b) => a.CompareTo(b) > 0;
        public static bool operator <=(PluginVersion a, PluginVersion b) => a.CompareTo(b) <= 0;
        public static bool operator >=(PluginVersion a, PluginVersion b) => a.CompareTo(b) >= 0;
    }
}

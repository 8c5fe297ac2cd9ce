/*
 * Holds two string lists, errors and warnings, each null until assigned, so a null list and an
 * empty list are distinct states.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class ValidationResult
    {
        private List<string> _errors;
        private List<string> _warnings;
        public List<string> errors { get { return _errors; } set { _errors = value; } }
        public List<string> warnings { get { return _warnings; } set { _warnings = value; } }
    }
}

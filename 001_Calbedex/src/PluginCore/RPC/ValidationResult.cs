/*
 * Collects error and warning messages as two string lists behind lowercase properties; the class
 * never creates the lists, so both are null until assigned.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class ValidationResult
    {
        private List<string> errorList;
        private List<string> warningList;

        public List<string> errors
        {
            get => this.errorList;
            set => this.errorList = value;
        }

        public List<string> warnings
        {
            get => this.warningList;
            set => this.warningList = value;
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_DisciplineSelection
    {
        public string Discipline;

        public string SubDiscipline;

        /// <summary>
        /// Blank and Constant flags exist for discipline and subdiscipline alike; the ConstantValue
        /// fields hold the constant text.
        /// </summary>
        public bool BlankDiscipline;

        public bool BlankSubDiscipline;

        public bool ConstantDiscipline;

        public bool ConstantSubDiscipline;

        public string ConstantValueDiscipline;

        public string ConstantValueSubDiscipline;
    }
}

/*
 * Pairs a clash test name with its Guid identifier and has no behavior.
 */
using System;

namespace Calbedex.Plugins.Core.Comments.Models
{
    public class ClashTests
    {
        public string name;
        public Guid GUID;
    }
}

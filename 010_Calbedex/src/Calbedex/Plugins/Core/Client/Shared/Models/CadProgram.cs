namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    public enum CadProgram
    {
        /// <summary>
        /// Unknown is zero, the value of an unset CadProgram.
        /// </summary>
        Unknown = 0,
        Revit = 1,
        ArchiCad = 2,
        Navisworks = 3,
        Tekla = 4
    }
}

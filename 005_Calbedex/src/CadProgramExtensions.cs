/*
 * Maps the shared CadProgram enum onto CadApplication with one case for each of the four supported
 * programs. Any other value throws EnumValueException instead of falling back to a default, so a
 * new or undefined enum member fails loudly until a case is added here.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;

internal static class CadProgramExtensions
{
    public static CadApplication ToSupportedProgram(this Calbedex.Plugins.Core.Client.Shared.Models.CadProgram cadProgram)
    {
        switch (cadProgram)
        {
            case Calbedex.Plugins.Core.Client.Shared.Models.CadProgram.Revit:
                return CadApplication.Revit;
            case Calbedex.Plugins.Core.Client.Shared.Models.CadProgram.ArchiCad:
                return CadApplication.ArchiCAD;
            case Calbedex.Plugins.Core.Client.Shared.Models.CadProgram.Navisworks:
                return CadApplication.Navisworks;
            case Calbedex.Plugins.Core.Client.Shared.Models.CadProgram.Tekla:
                return CadApplication.Tekla;
            default:
                throw new EnumValueException(cadProgram);
        }
    }
}

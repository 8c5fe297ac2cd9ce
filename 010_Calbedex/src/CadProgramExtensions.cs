using Calbedex.Plugins.Core.Client.Shared.Models;

/// <summary>
/// This class is used to convert a <see cref="CadProgram"/> type to a <see cref="ProgramElement.CadProgramEnum"/> type.
/// </summary>
internal static class CadProgramExtensions
{
    /// <summary>
    /// Converts the cad program to the enum value used in the system.
    /// </summary>
    /// <param name="cadProgram">Enum used in client code.</param>
    /// <returns>Enum used in the system.</returns>
    public static ProgramElement.CadProgramEnum ToCadProgramEnum(this CadProgram cadProgram)
    {
        // Any value not listed, including ones added to the enum later, maps to Unknown rather
        // than throwing.
        switch (cadProgram)
        {
            case CadProgram.Revit:
                return ProgramElement.CadProgramEnum.Revit;
            case CadProgram.ArchiCad:
                return ProgramElement.CadProgramEnum.ArchiCAD;
            case CadProgram.Navisworks:
                return ProgramElement.CadProgramEnum.Navisworks;
            case CadProgram.Tekla:
                return ProgramElement.CadProgramEnum.Tekla;
            default:
                return ProgramElement.CadProgramEnum.Unknown;
        }
    }
}

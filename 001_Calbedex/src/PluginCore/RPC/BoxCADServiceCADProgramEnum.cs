/*
 * CAD program codes 1 to 4, with the same names and values as CADServiceCommandsCADProgramEnum.
 */
namespace PluginCore.RPC
{
    public enum BoxCADServiceCADProgramEnum
    {
        Revit = 1,
        ArchiCAD = 2,
        Navisworks = 3,
        Tekla = 4,
    }
}

/*
 * CAD program codes 1 to 4, matching BoxCADServiceCADProgramEnum member for member.
 */
namespace PluginCore.RPC
{
    public enum CADServiceCommandsCADProgramEnum
    {
        Revit = 1,
        ArchiCAD = 2,
        Navisworks = 3,
        Tekla = 4,
    }
}

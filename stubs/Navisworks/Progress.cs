// Stand-in written for this project: the host's progress type, as named by the built code.
namespace Autodesk.Navisworks.Api
{
    public partial class Progress
    {
    }
}
